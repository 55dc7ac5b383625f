/*
 * Stand-in for Windows' kernel32 profile (INI file) API, built as libkernel32.so for Mono.
 * Only the two functions Utility.Ini.IniFile calls, with the Windows semantics it relies on:
 * sections and keys match case-insensitively, an absent key gives the default, the value is
 * copied into the caller's buffer cut at its size, and writing creates the file, the section
 * or the key as needed and replaces an existing value (a NULL value deletes the key, a NULL
 * key the whole section). Strings arrive as UTF-8 (Mono's marshalling of CharSet.Ansi);
 * backslashes in the path are taken as separators and a drive letter is dropped, as Windows
 * paths are here.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **line; int count; } Lines;

/* The path with '\' turned into '/' and any "X:" drive prefix dropped. */
static char *unix_path(const char *path)
{
	char *p = strdup(path[0] && path[1] == ':' ? path + 2 : path), *c;
	for (c = p; *c; c++)
		if (*c == '\\') *c = '/';
	return p;
}

/* Start and length of s without surrounding white space. */
static const char *trim(const char *s, int len, int *outLen)
{
	while (len > 0 && isspace((unsigned char)*s)) { s++; len--; }
	while (len > 0 && isspace((unsigned char)s[len - 1])) len--;
	*outLen = len;
	return s;
}

/* The file's lines without their line endings; no file gives no lines. */
static Lines read_lines(const char *path)
{
	Lines l = { NULL, 0 };
	FILE *f = fopen(path, "rb");
	char *buf = NULL;
	size_t cap = 0;
	ssize_t n;
	if (!f) return l;
	while ((n = getline(&buf, &cap, f)) >= 0) {
		while (n > 0 && (buf[n - 1] == '\n' || buf[n - 1] == '\r')) buf[--n] = 0;
		l.line = realloc(l.line, (l.count + 1) * sizeof(char *));
		l.line[l.count++] = strdup(buf);
	}
	free(buf);
	fclose(f);
	return l;
}

static void free_lines(Lines *l)
{
	int i;
	for (i = 0; i < l->count; i++) free(l->line[i]);
	free(l->line);
}

/* Nonzero when line is "name=..." (or "[name]" when header), names compared ignoring case. */
static int line_is(const char *line, const char *name, int header)
{
	int len;
	const char *s = trim(line, strlen(line), &len), *end;
	if (header) {
		if (len < 2 || s[0] != '[' || !(end = memchr(s, ']', len))) return 0;
		s = trim(s + 1, end - s - 1, &len);
	} else {
		if (len == 0 || s[0] == '[' || !(end = memchr(s, '=', len))) return 0;
		s = trim(s, end - s, &len);
	}
	return len == (int)strlen(name) && strncasecmp(s, name, len) == 0;
}

static int is_header(const char *line)
{
	int len;
	const char *s = trim(line, strlen(line), &len);
	return len > 0 && s[0] == '[';
}

/* Index of the section's header, or -1; *end gets the index of the next header (or count). */
static int find_section(Lines *l, const char *section, int *end)
{
	int i, s = -1;
	for (i = 0; i < l->count && s < 0; i++)
		if (line_is(l->line[i], section, 1)) s = i;
	for (*end = l->count, i = s + 1; s >= 0 && i < l->count; i++)
		if (is_header(l->line[i])) { *end = i; break; }
	return s;
}

static int find_key(Lines *l, int start, int end, const char *key)
{
	int i;
	for (i = start + 1; i < end; i++)
		if (line_is(l->line[i], key, 0)) return i;
	return -1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
	char *buffer, int size, const char *fileName)
{
	char *path;
	Lines l;
	int s, e, k, len;
	const char *value = def ? def : "";

	if (!buffer || size <= 0) return 0;
	path = unix_path(fileName);
	l = read_lines(path);
	len = strlen(value);
	if (section && key && (s = find_section(&l, section, &e)) >= 0 && (k = find_key(&l, s, e, key)) >= 0) {
		const char *eq = strchr(l.line[k], '=') + 1;
		value = trim(eq, strlen(eq), &len);
		/* A value in matching quotes is given without them. */
		if (len >= 2 && (value[0] == '"' || value[0] == '\'') && value[len - 1] == value[0]) {
			value++;
			len -= 2;
		}
	} else {
		value = trim(value, len, &len);
	}
	if (len > size - 1) {
		len = size - 1;
		/* Cut at a character boundary so the UTF-8 text stays whole. */
		while (len > 0 && ((unsigned char)value[len] & 0xC0) == 0x80) len--;
	}
	memcpy(buffer, value, len);
	buffer[len] = 0;
	free_lines(&l);
	free(path);
	return len;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
	const char *fileName)
{
	char *path, *entry = NULL;
	Lines l;
	int s, e, k, i, at, removeFrom = -1, removeTo = -1;
	FILE *f;

	if (!section || !fileName) return 0;
	path = unix_path(fileName);
	l = read_lines(path);
	if (key && value) {
		entry = malloc(strlen(key) + strlen(value) + 2);
		sprintf(entry, "%s=%s", key, value);
	}
	s = find_section(&l, section, &e);
	if (s < 0 && !entry) {
		/* Nothing to delete. */
		free_lines(&l);
		free(path);
		return 1;
	}
	if (s < 0) {
		/* A new section goes at the end of the file. */
		l.line = realloc(l.line, (l.count + 2) * sizeof(char *));
		l.line[l.count] = malloc(strlen(section) + 3);
		sprintf(l.line[l.count++], "[%s]", section);
		l.line[l.count++] = entry;
	} else if (s >= 0 && !key) {
		removeFrom = s;
		removeTo = e;
	} else if (s >= 0 && (k = find_key(&l, s, e, key)) >= 0) {
		if (entry) {
			free(l.line[k]);
			l.line[k] = entry;
		} else {
			removeFrom = k;
			removeTo = k + 1;
		}
	} else if (s >= 0 && entry) {
		/* A new key follows the section's last non-empty line. */
		int len;
		for (at = e; at > s + 1; at--)
			if (trim(l.line[at - 1], strlen(l.line[at - 1]), &len), len > 0) break;
		l.line = realloc(l.line, (l.count + 1) * sizeof(char *));
		memmove(l.line + at + 1, l.line + at, (l.count - at) * sizeof(char *));
		l.line[at] = entry;
		l.count++;
	}
	if (removeFrom >= 0) {
		for (i = removeFrom; i < removeTo; i++) free(l.line[i]);
		memmove(l.line + removeFrom, l.line + removeTo, (l.count - removeTo) * sizeof(char *));
		l.count -= removeTo - removeFrom;
	}
	if (!(f = fopen(path, "wb"))) {
		free_lines(&l);
		free(path);
		return 0;
	}
	for (i = 0; i < l.count; i++)
		fprintf(f, "%s\r\n", l.line[i]);
	fclose(f);
	free_lines(&l);
	free(path);
	return 1;
}
