#!/usr/bin/env python3
"""Stand-in for TordeTec's licence and version server (VariableClass.ApiDomain).

The real server can't be had here. This one refuses every licence: activate and check both
answer {"result":"false","error":"..."} naming the refused key. The version check answers
true only for the version given as --latest, and download is a page naming that version.

    python3 stubs/license_api.py --port 8470 --latest 1.3
"""
import argparse
import html
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit


class Handler(BaseHTTPRequestHandler):
    latest = ""

    def answer(self, body, content_type="application/json"):
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", content_type + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def refuse(self, fields):
        key = fields.get("license_key", [""])[0]
        self.answer(json.dumps({"result": "false", "error": "License key '%s' is not valid for this device." % key}))

    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query, keep_blank_values=True)
        if url.path == "/api/license/check":
            self.refuse(query)
        elif url.path == "/api/version/check":
            self.answer("true" if query.get("version", [""])[0] == self.latest else "false", "text/plain")
        elif url.path == "/download":
            self.answer("<html><body><h1>TordeTec %s</h1><p>The latest version is %s.</p></body></html>"
                        % ((html.escape(self.latest),) * 2), "text/html")
        else:
            self.send_error(404)

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        form = parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True)
        if urlsplit(self.path).path == "/api/license/activate":
            self.refuse(form)
        else:
            self.send_error(404)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8470)
    parser.add_argument("--latest", default="1.3")
    args = parser.parse_args()
    Handler.latest = args.latest
    ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()


if __name__ == "__main__":
    main()
