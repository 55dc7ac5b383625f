#!/usr/bin/env python3
"""Stand-in for the Reporter's ReporterTransfer.svc (a host program that can't be had here).

HTTPS on 127.0.0.1 with a self-signed certificate made at start (openssl). POST
/remotewcf/ReporterTransfer.svc takes the SOAP 1.1 request a WCF client sends for
IReporterTransfer with the contract defaults (SOAPAction http://tempuri.org/IReporterTransfer/<op>,
headers Cipher, Domain, User, Pwd, Key and body <ReporterFileRequest><Contents/> in http://tempuri.org/;
Mono's client puts the MIME headers inside the body, so the envelope is searched for), checks
Domain/User/Pwd against its own settings and answers GetFile with the file named by Key and
GetConnectorFile with its connector file, both from the folder it is given: the request's headers
echoed and the bytes as Contents, in standard MTOM (multipart/related, application/xop+xml, the
bytes in a binary part). Bad credentials or a missing file give a SOAP fault.

    python3 reporter.py PORT FOLDER DOMAIN USER PWD [CONNECTOR_FILE]

PORT 0 takes a free port; the first line printed is "listening on PORT". CONNECTOR_FILE
defaults to connector.zip. Each request's SOAPAction is printed on stderr.
"""
import os
import re
import shutil
import ssl
import subprocess
import sys
import tempfile
import uuid
from html import unescape
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

NS = "http://tempuri.org/"
HEADERS = ("Cipher", "Domain", "User", "Pwd", "Key")
ENV = '<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/">%s<s:Body>%s</s:Body></s:Envelope>'


def read_headers(text):
    """Reads the five message headers leniently: the envelope is found wherever it sits."""
    values = {}
    for name in HEADERS:
        m = re.search(r"<(?:\w+:)?%s\b[^>]*?(?:/>|>(.*?)</(?:\w+:)?%s>)" % (name, name), text, re.S)
        if m and m.group(1) is not None:
            values[name] = unescape(m.group(1))
    return values


def mtom(envelope, parts):
    """Builds a standard MTOM package: the envelope as the root part, then each binary part."""
    boundary = "uuid:" + str(uuid.uuid4())
    out = [("--%s\r\nContent-ID: <root@reporter>\r\nContent-Transfer-Encoding: 8bit\r\n"
            "Content-Type: application/xop+xml;charset=utf-8;type=\"text/xml\"\r\n\r\n" % boundary).encode()
           + envelope.encode("utf-8")]
    for cid, data in parts:
        out.append(("\r\n--%s\r\nContent-ID: <%s>\r\nContent-Transfer-Encoding: binary\r\n"
                    "Content-Type: application/octet-stream\r\n\r\n" % (boundary, cid)).encode() + data)
    out.append(("\r\n--%s--\r\n" % boundary).encode())
    ctype = ('multipart/related; type="application/xop+xml"; start="<root@reporter>"; '
             'start-info="text/xml"; boundary="%s"' % boundary)
    return ctype, b"".join(out)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        action = self.headers.get("SOAPAction", "").strip('"')
        sys.stderr.write("request %s %s\n" % (self.path, action))
        if self.path != "/remotewcf/ReporterTransfer.svc":
            return self.reply(404, "text/plain", b"not found")
        values = read_headers(body.decode("utf-8", "replace"))
        op = action.rsplit("/", 1)[-1]
        settings = self.server.settings
        if op not in ("GetFile", "GetConnectorFile"):
            return self.fault("Unknown action " + action)
        if any(values.get(k) != settings[k] for k in ("Domain", "User", "Pwd")):
            return self.fault("Access denied: bad domain, user or password")
        name = values.get("Key") if op == "GetFile" else settings["Connector"]
        path = os.path.join(settings["Folder"], os.path.basename(name or ""))
        if not name or not os.path.isfile(path):
            return self.fault("File not found: %s" % name)
        with open(path, "rb") as f:
            data = f.read()
        head = "<s:Header>%s</s:Header>" % "".join(
            '<h:%s xmlns:h="%s">%s</h:%s>' % (k, NS, escape(values[k]), k) for k in HEADERS if k in values)
        contents = ('<ReporterFileResponse xmlns="%s"><Contents><xop:Include href="cid:file@reporter" '
                    'xmlns:xop="http://www.w3.org/2004/08/xop/include"/></Contents></ReporterFileResponse>' % NS)
        self.reply(200, *mtom(ENV % (head, contents), [("file@reporter", data)]))

    def fault(self, text):
        detail = "<s:Fault><faultcode>s:Client</faultcode><faultstring xml:lang=\"en-US\">%s</faultstring></s:Fault>" % escape(text)
        self.reply(500, *mtom(ENV % ("", detail), []))

    def reply(self, code, ctype, data):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


def main():
    if len(sys.argv) < 6:
        sys.exit(__doc__)
    port, folder, domain, user, pwd = sys.argv[1:6]
    work = tempfile.mkdtemp()
    cert, key = os.path.join(work, "cert.pem"), os.path.join(work, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "1", "-subj",
                    "/CN=127.0.0.1", "-keyout", key, "-out", cert], check=True, capture_output=True)
    server = ThreadingHTTPServer(("127.0.0.1", int(port)), Handler)
    server.settings = {"Folder": folder, "Domain": domain, "User": user, "Pwd": pwd,
                       "Connector": sys.argv[6] if len(sys.argv) > 6 else "connector.zip"}
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    shutil.rmtree(work)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print("listening on %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
