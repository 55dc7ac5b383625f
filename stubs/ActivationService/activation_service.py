#!/usr/bin/env python3
"""Stand-in for the vendor's activation web service (fmit_na_ws, a SOAP 1.1 ASMX service).

Answers GetNdGlueActivation on 127.0.0.1 only, from a tab-separated data file of known
collector IDs (id, account id, organization, location per line; '#' starts a comment).
An unknown ID gets a response without a result element, which the client reads as null.

    python3 activation_service.py <port> [datafile]

Port 0 picks a free port. The first line printed is "listening on <port>". The service's
address is then http://127.0.0.1:<port>/fmit_na_ws.asmx.
"""
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

NS = "http://tempuri.org/"
SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/"
ACTION = '"' + NS + 'GetNdGlueActivation"'


def load(path):
    agents = {}
    with open(path, encoding="utf-8") as f:
        for line in f:
            line = line.rstrip("\r\n")
            if not line or line.startswith("#"):
                continue
            cols = (line.split("\t") + ["", "", "", ""])[:4]
            agents[cols[0]] = cols[1:]
    return agents


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="' + SOAP_NS + '" '
            'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" '
            'xmlns:xsd="http://www.w3.org/2001/XMLSchema"><soap:Body>'
            + body + '</soap:Body></soap:Envelope>').encode("utf-8")


def fault(code, text):
    return envelope('<soap:Fault><faultcode>soap:' + code + '</faultcode><faultstring>'
                    + escape(text) + '</faultstring></soap:Fault>')


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    agents = {}

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", "0")))
        status, reply = self.answer(data)
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)

    def answer(self, data):
        if self.path.split("?")[0].lower() != "/fmit_na_ws.asmx":
            return 404, fault("Client", "No service at " + self.path)
        if self.headers.get("SOAPAction") != ACTION:
            return 500, fault("Client", "Unknown SOAPAction: " + str(self.headers.get("SOAPAction")))
        try:
            root = ET.fromstring(data)
        except ET.ParseError as e:
            return 500, fault("Client", "Bad XML: " + str(e))
        call = root.find("{%s}Body/{%s}GetNdGlueActivation" % (SOAP_NS, NS))
        if call is None:
            return 500, fault("Client", "No GetNdGlueActivation element in namespace " + NS)
        id_el = call.find("{%s}id" % NS)
        agent = self.agents.get((id_el.text or "") if id_el is not None else "")
        result = ""
        if agent is not None:
            result = ("<GetNdGlueActivationResult><AccountId>%s</AccountId><Organization>%s"
                      "</Organization><Location>%s</Location></GetNdGlueActivationResult>"
                      % tuple(escape(v) for v in agent))
        return 200, envelope('<GetNdGlueActivationResponse xmlns="' + NS + '">' + result
                             + '</GetNdGlueActivationResponse>')

    def log_message(self, fmt, *args):
        sys.stderr.write("%s\n" % (fmt % args))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 0
    datafile = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "collectors.tsv")
    Handler.agents = load(datafile)
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.daemon_threads = True
    print("listening on %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
