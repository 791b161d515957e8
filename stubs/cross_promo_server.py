#!/usr/bin/env python3
"""Stand-in for the cross-promotion server: answers every POST with
{"message":1,"build":BUILD,"bundleId":BUNDLE_ID,"jumpUrl":JUMP_URL} taken from its command line.
Usage: python3 stubs/cross_promo_server.py PORT BUILD BUNDLE_ID JUMP_URL"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

port, build, bundle_id, jump_url = sys.argv[1:5]
body = json.dumps({"message": 1, "build": build, "bundleId": bundle_id, "jumpUrl": jump_url}).encode()


class handler(BaseHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(port)), handler).serve_forever()
