#!/usr/bin/env python3
"""Stand-in for the ads mediation config server. On 127.0.0.1:PORT it serves mediator.txt (kept
beside this file, or the file named) at /static/mediator.txt, also when it is asked as an HTTP
proxy, so that http_proxy can point the game's fixed address here.
Usage: server.py PORT [FILE]"""
import http.server
import os
import sys
from urllib.parse import urlsplit

port = int(sys.argv[1])
path = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "mediator.txt")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        if urlsplit(self.path).path != "/static/mediator.txt":
            self.send_error(404)
            return
        with open(path, "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
