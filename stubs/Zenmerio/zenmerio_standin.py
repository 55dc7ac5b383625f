#!/usr/bin/env python3
"""Stand-in for the backup appliance REST API and the MSP REST API (with its token service),
the hosts ZenmerioUtil talks to. HTTPS on 127.0.0.1 with a self-signed certificate made at start
(openssl), data from a JSON file. A reply is gzip-encoded when the request's Accept-Encoding asks
for gzip, as a real server's would be.

    python3 zenmerio_standin.py <port|0> <data.json>

Prints "listening on 127.0.0.1:<port>" once ready (port 0 picks a free one).
Appliance: POST /api/login {username,password} -> {auth_token} or 401 {error};
GET /api/backups, /api/restore with the AuthToken header.
MSP: POST /connect/token (Basic client id:secret, grant_type=client_credentials) -> {access_token}
or 400 {error}; GET /v1/appliances, /v1/assets (customer_id), /v1/backupiq/alerts (type),
/v1/backups, /v1/customers with "Authorization: Bearer <token>", paged by page_size/page_number
(capped at the data's max_page_size), total pages in the Paging-Total-Pages header.
"""
import base64
import gzip
import json
import math
import os
import secrets
import shutil
import ssl
import subprocess
import sys
import tempfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

DATA = {}
APPLIANCE_TOKENS = set()
MSP_TOKENS = set()
LISTS = {"/v1/appliances": "appliances", "/v1/assets": "assets", "/v1/backupiq/alerts": "alerts",
         "/v1/backups": "backups", "/v1/customers": "customers"}
FILTERS = {"customer_id": "customer_id", "type": "type"}


class Handler(BaseHTTPRequestHandler):
    def send_json(self, status, obj, headers=None):
        body = json.dumps(obj).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        if "gzip" in self.headers.get("Accept-Encoding", ""):
            body = gzip.compress(body)
            self.send_header("Content-Encoding", "gzip")
        self.send_header("Content-Length", str(len(body)))
        for k, v in (headers or {}).items():
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(body)

    def read_body(self):
        return self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")

    def do_POST(self):
        path = urlsplit(self.path).path
        if path == "/api/login":
            try:
                req = json.loads(self.read_body())
            except ValueError:
                return self.send_json(400, {"error": "bad request", "message": "body is not JSON"})
            app = DATA["appliance"]
            if req.get("username") != app["username"] or req.get("password") != app["password"]:
                return self.send_json(401, {"error": "unauthorized", "message": "invalid username or password"})
            token = secrets.token_hex(16)
            APPLIANCE_TOKENS.add(token)
            return self.send_json(200, {"auth_token": token})
        if path == "/connect/token":
            form = parse_qs(self.read_body())
            if form.get("grant_type") != ["client_credentials"]:
                return self.send_json(400, {"error": "unsupported_grant_type"})
            auth = self.headers.get("Authorization", "")
            try:
                cid, _, secret = base64.b64decode(auth[6:]).decode("ascii").partition(":")
            except ValueError:
                cid, secret = None, None
            msp = DATA["msp"]
            if not auth.startswith("Basic ") or cid != msp["client_id"] or secret != msp["client_secret"]:
                return self.send_json(400, {"error": "invalid_client"})
            token = secrets.token_hex(16)
            MSP_TOKENS.add(token)
            return self.send_json(200, {"access_token": token, "token_type": "Bearer", "expires_in": 3600})
        self.send_json(404, {"error": "not found"})

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path in ("/api/backups", "/api/restore"):
            if self.headers.get("AuthToken") not in APPLIANCE_TOKENS:
                return self.send_json(401, {"error": "unauthorized", "message": "invalid auth token"})
            return self.send_json(200, DATA["appliance"][url.path[5:]])
        if url.path in LISTS:
            auth = self.headers.get("Authorization", "")
            if not auth.startswith("Bearer ") or auth[7:] not in MSP_TOKENS:
                return self.send_json(401, {"message": "Authorization has been denied for this request."})
            q = {k: v[0] for k, v in parse_qs(url.query).items()}
            items = [i for i in DATA["msp"][LISTS[url.path]]
                     if all(str(i.get(f)) == q[f] for f in FILTERS if f in q)]
            if "order_by" in q:
                items.sort(key=lambda i: str(i.get(q["order_by"])))
            try:
                size = min(int(q.get("page_size", 50)), DATA["msp"]["max_page_size"])
                number = int(q.get("page_number", 1))
            except ValueError:
                return self.send_json(400, {"message": "page_size and page_number must be numbers"})
            pages = max(1, math.ceil(len(items) / size))
            page = items[(number - 1) * size:number * size]
            return self.send_json(200, page, {"Paging-Total-Pages": str(pages), "Paging-Page-Number": str(number)})
        self.send_json(404, {"error": "not found"})

    def log_message(self, fmt, *args):
        sys.stderr.write("zenmerio stand-in: " + (fmt % args) + "\n")


def main():
    if len(sys.argv) != 3:
        sys.exit("usage: zenmerio_standin.py <port|0> <data.json>")
    with open(sys.argv[2], encoding="utf-8") as f:
        DATA.update(json.load(f))
    work = tempfile.mkdtemp()
    cert, key = os.path.join(work, "cert.pem"), os.path.join(work, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "1", "-subj",
                    "/CN=127.0.0.1", "-keyout", key, "-out", cert], check=True, capture_output=True)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    shutil.rmtree(work)
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print("listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
