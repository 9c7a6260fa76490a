#!/usr/bin/env python3
"""Stand-in for TMRApp, the PC-side server the TMR program reaches through HttpHelper.

An HTTP server on 127.0.0.1:8080, path /TMRApp/, telling requests apart by their `request` header:
  GET  request: rations              -> the names of the rations in the folder (<name>.xml), joined by 0x08
  GET  request: ration, name: <name> -> the text of <folder>/<name>.xml (404 if there is none)
  POST request: loading|unloading, name: <file> -> the body is stored as <folder>/<loading|unloading>/<file>
Start: python3 stubs/tmrapp/tmrapp.py [--dir FOLDER]   (default: stubs/tmrapp/data; prints a ready line)
"""
import argparse
import os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

FOLDER = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, body=b""):
        self.send_response(code)
        self.send_header("Content-Type", "text/html")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if self.path != "/TMRApp/":
            self.reply(404)
            return
        request = self.headers.get("request")
        if request == "rations":
            names = sorted(f[:-4] for f in os.listdir(FOLDER) if f.endswith(".xml"))
            self.reply(200, "\x08".join(names).encode("ascii"))
        elif request == "ration":
            path = os.path.join(FOLDER, os.path.basename(self.headers.get("name", "")) + ".xml")
            if os.path.isfile(path):
                with open(path, "rb") as f:
                    self.reply(200, f.read())
            else:
                self.reply(404)
        else:
            self.reply(400)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        request = self.headers.get("request")
        name = os.path.basename(self.headers.get("name", ""))
        if self.path != "/TMRApp/" or request not in ("loading", "unloading") or not name:
            self.reply(400)
            return
        folder = os.path.join(FOLDER, request)
        os.makedirs(folder, exist_ok=True)
        with open(os.path.join(folder, name), "wb") as f:
            f.write(body)
        self.reply(200)

    def log_message(self, format, *args):
        pass


def main():
    global FOLDER
    parser = argparse.ArgumentParser(description="TMRApp stand-in")
    parser.add_argument("--dir", default=FOLDER, help="folder of the rations and the posted files")
    FOLDER = parser.parse_args().dir
    os.makedirs(FOLDER, exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", 8080), Handler)
    print("TMRApp stand-in ready on http://127.0.0.1:8080/TMRApp/ serving %s" % FOLDER, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
