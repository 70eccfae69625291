#!/usr/bin/python3
"""Stand-in for the SMS provider: an HTTP receiver on 127.0.0.1.
A POST of form fields account, password, phone, message with the account and password it was
started with appends "phone<TAB>message" to the --out file and answers 200 "OK"; a wrong login
answers 401 with an error text.
Usage: gateway.py --port N --account A --password P --out FILE"""
import argparse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

args = argparse.ArgumentParser()
for name in ("--port", "--account", "--password", "--out"):
    args.add_argument(name, required=True)
args = args.parse_args()


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        form = parse_qs(self.rfile.read(int(self.headers.get("Content-Length", 0))).decode())
        field = lambda name: form.get(name, [""])[0]
        if field("account") == args.account and field("password") == args.password:
            with open(args.out, "a", encoding="utf-8") as out:
                out.write(field("phone") + "\t" + field("message") + "\n")
            status, text = 200, "OK"
        else:
            status, text = 401, "Sai tài khoản hoặc mật khẩu"
        body = text.encode()
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


ThreadingHTTPServer(("127.0.0.1", int(args.port)), Handler).serve_forever()
