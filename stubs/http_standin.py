#!/usr/bin/env python3
"""Stand-in for the monitoring backend and the retail data service (RDS), on 127.0.0.1.

A POST appends its body as one line to REPORTS_FILE; a GET answers the file of that path
from FOLDER, 404 when absent.

Usage: http_standin.py PORT FOLDER REPORTS_FILE
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

port, folder, reports = int(sys.argv[1]), os.path.abspath(sys.argv[2]), sys.argv[3]


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        with open(reports, "ab") as f:
            f.write(body.replace(b"\n", b" ") + b"\n")
        self.send_response(200)
        self.send_header("Content-Length", "0")
        self.end_headers()

    def do_GET(self):
        path = os.path.abspath(os.path.join(folder, self.path.split("?")[0].lstrip("/")))
        if not path.startswith(folder + os.sep) or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


HTTPServer(("127.0.0.1", port), Handler).serve_forever()
