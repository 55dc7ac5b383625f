#!/usr/bin/env python3
"""Stand-in for a vCenter/ESXi SDK endpoint (the vSphere vim25 SOAP API), which can't be had here.

Usage: vsphere_standin.py PORT INVENTORY.json [CERTDIR]

Serves HTTPS on 127.0.0.1:PORT at /sdk (PORT 0 picks a free one; the line printed at start
names it). CERTDIR holds cert.pem/key.pem; missing ones are made there (self-signed, openssl),
and without CERTDIR in a temporary folder. Answers RetrieveServiceContent, Login (user and
password from the inventory; a wrong one is an InvalidLogin fault; sets the vmware_soap_session
cookie), Logout, RetrievePropertiesEx (the objects of each PropertySpec's type, with the asked
properties the inventory holds, at most pageSize or options/maxObjects a page, a token for the
rest), ContinueRetrievePropertiesEx, and InstallIoFilter_Task (a VIB URL and a compute resource
of the inventory give a new Task; else an InvalidArgument fault).

Inventory values are written as XML: a dict is an element ("_type" gives its xsi:type, "@name"
an attribute, "_text" its text), a list repeats the element, a plain string property value is
sent as xsd:string.
"""
import http.server
import json
import os
import ssl
import subprocess
import sys
import tempfile
import threading
import uuid
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape, quoteattr

VIM = "urn:vim25"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
ENVELOPE = ('<?xml version="1.0" encoding="UTF-8"?>\n'
            '<soapenv:Envelope xmlns:soapenv="%s" xmlns:xsd="http://www.w3.org/2001/XMLSchema"'
            ' xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"><soapenv:Body>%%s'
            '</soapenv:Body></soapenv:Envelope>' % SOAP)


def to_xml(name, value):
    """Writes one inventory value as the element `name`."""
    if isinstance(value, list):
        return "".join(to_xml(name, v) for v in value)
    if isinstance(value, dict):
        attrs = "".join(" %s=%s" % (k[1:], quoteattr(str(v))) for k, v in value.items() if k.startswith("@"))
        if "_type" in value:
            attrs += ' xsi:type="%s"' % value["_type"]
        body = escape(str(value.get("_text", "")))
        body += "".join(to_xml(k, v) for k, v in value.items() if not k.startswith(("@", "_")))
        return "<%s%s>%s</%s>" % (name, attrs, body, name)
    if isinstance(value, bool):
        value = "true" if value else "false"
    return "<%s>%s</%s>" % (name, escape(str(value)), name)


def mor(name, kind, value):
    return '<%s type="%s">%s</%s>' % (name, kind, escape(value), name)


class Fault(Exception):
    def __init__(self, kind, message):
        Exception.__init__(self, message)
        self.kind = kind


class Server(http.server.ThreadingHTTPServer):
    daemon_threads = True

    def __init__(self, port, inventory):
        http.server.ThreadingHTTPServer.__init__(self, ("127.0.0.1", port), Handler)
        self.inventory = inventory
        self.sessions = {}
        self.pages = {}
        self.tasks = 0
        self.lock = threading.Lock()


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        pass

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        cookie = None
        if self.path.split("?")[0] != "/sdk":
            return self.reply(404, "")
        try:
            call = ET.fromstring(body).find("{%s}Body" % SOAP)[0]
            name = call.tag.split("}")[-1]
            if name == "RetrieveServiceContent":
                result = self.retrieve_service_content()
            elif name == "Login":
                result, cookie = self.login(call)
            else:
                session = self.session()
                if name == "Logout":
                    with self.server.lock:
                        self.server.sessions.pop(session, None)
                    result = ""
                elif name == "RetrievePropertiesEx":
                    result = self.retrieve(call)
                elif name == "ContinueRetrievePropertiesEx":
                    result = self.next_page(call.findtext("{%s}token" % VIM))
                elif name == "InstallIoFilter_Task":
                    result = self.install_io_filter(call)
                else:
                    raise Fault("NotSupported", "The operation %s is not supported by this stand-in." % name)
            xml = '<%sResponse xmlns="%s">%s</%sResponse>' % (name, VIM, result, name)
            self.reply(200, ENVELOPE % xml, cookie)
        except Fault as f:
            xml = ('<soapenv:Fault><faultcode>ServerFaultCode</faultcode><faultstring>%s</faultstring>'
                   '<detail><%sFault xmlns="%s" xsi:type="%s"></%sFault></detail></soapenv:Fault>'
                   % (escape(str(f)), f.kind, VIM, f.kind, f.kind))
            self.reply(500, ENVELOPE % xml)
        except (ET.ParseError, IndexError, TypeError):
            self.reply(400, "")

    def reply(self, status, text, cookie=None):
        data = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        if cookie:
            self.send_header("Set-Cookie", 'vmware_soap_session="%s"; Path=/; HttpOnly; Secure' % cookie)
        self.end_headers()
        self.wfile.write(data)

    def session(self):
        for part in self.headers.get("Cookie", "").split(";"):
            key, _, value = part.strip().partition("=")
            value = value.strip('"')
            if key == "vmware_soap_session" and value in self.server.sessions:
                return value
        raise Fault("NotAuthenticated", "The session is not authenticated.")

    def retrieve_service_content(self):
        about = self.server.inventory.get("about", {})
        return ("<returnval>%s%s%s%s</returnval>"
                % (mor("rootFolder", "Folder", "group-d1"),
                   mor("propertyCollector", "PropertyCollector", "propertyCollector"),
                   to_xml("about", about), mor("sessionManager", "SessionManager", "SessionManager")))

    def login(self, call):
        inv = self.server.inventory
        user = call.findtext("{%s}userName" % VIM)
        password = call.findtext("{%s}password" % VIM)
        if user != inv["user"] or password != inv["password"]:
            raise Fault("InvalidLogin", "Cannot complete login due to an incorrect user name or password.")
        key = str(uuid.uuid4())
        with self.server.lock:
            self.server.sessions[key] = user
        return ("<returnval><key>%s</key><userName>%s</userName><fullName>%s</fullName>"
                "<locale>en</locale><messageLocale>en</messageLocale></returnval>"
                % (key, escape(user), escape(user)), key)

    def install_io_filter(self, call):
        url = call.findtext("{%s}vibUrl" % VIM) or ""
        target = call.find("{%s}compRes" % VIM)
        ids = [o["id"] for o in self.server.inventory["objects"]]
        if not url.startswith(("http://", "https://")) or target is None or target.text not in ids:
            raise Fault("InvalidArgument", "A specified parameter was not correct: vibUrl, compRes")
        with self.server.lock:
            self.server.tasks += 1
            task = "task-%d" % self.server.tasks
        return mor("returnval", "Task", task)

    def retrieve(self, call):
        contents = []
        for spec in call.findall("{%s}specSet" % VIM):
            for prop in spec.findall("{%s}propSet" % VIM):
                kind = prop.findtext("{%s}type" % VIM)
                every = prop.findtext("{%s}all" % VIM) == "true"
                paths = [p.text for p in prop.findall("{%s}pathSet" % VIM)]
                for obj in self.server.inventory["objects"]:
                    if obj["type"] != kind:
                        continue
                    props = "".join(
                        "<propSet><name>%s</name>%s</propSet>"
                        % (escape(n), to_xml("val", {"_type": "xsd:string", "_text": v} if isinstance(v, str) else v))
                        for n, v in obj["props"].items() if every or n in paths)
                    contents.append("<objects>%s%s</objects>" % (mor("obj", kind, obj["id"]), props))
        page = int(self.server.inventory.get("pageSize", 100))
        asked = call.findtext("{%s}options/{%s}maxObjects" % (VIM, VIM))
        if asked and 0 < int(asked) < page:
            page = int(asked)
        token = str(uuid.uuid4())
        with self.server.lock:
            self.server.pages[token] = (page, contents)
        return self.next_page(token)

    def next_page(self, token):
        with self.server.lock:
            if token not in self.server.pages:
                raise Fault("InvalidArgument", "A specified parameter was not correct: token")
            page, contents = self.server.pages.pop(token)
            if not contents:
                return ""
            rest = contents[page:]
            head = ""
            if rest:
                head = to_xml("token", token)
                self.server.pages[token] = (page, rest)
        return "<returnval>%s%s</returnval>" % (head, "".join(contents[:page]))


def certificate(folder):
    cert, key = os.path.join(folder, "cert.pem"), os.path.join(folder, "key.pem")
    if not (os.path.exists(cert) and os.path.exists(key)):
        subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2",
                        "-subj", "/CN=127.0.0.1", "-keyout", key, "-out", cert],
                       check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
    return cert, key


def main():
    if len(sys.argv) < 3:
        sys.exit(__doc__)
    with open(sys.argv[2]) as f:
        inventory = json.load(f)
    folder = sys.argv[3] if len(sys.argv) > 3 else tempfile.mkdtemp(prefix="vsphere-")
    os.makedirs(folder, exist_ok=True)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(*certificate(folder))
    server = Server(int(sys.argv[1]), inventory)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print("vSphere stand-in listening on https://127.0.0.1:%d/sdk" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
