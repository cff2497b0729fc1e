#!/usr/bin/env python3
# Stand-in for the licence server, which can't be had here. It answers LicenseServerConnection on
# this machine and refuses every licence: GET /license/check gives {"status": 0, "message": ...}.
# POST /license/offline is accepted. Each request is logged to stdout.
# Start: python3 stubs/LicenseServer/server.py [port]   (default 19527, as in DrawerConfig.xml)
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body):
        data = json.dumps(body, ensure_ascii=False).encode('utf-8')
        self.send_response(code)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if self.path.startswith('/license/check'):
            self.answer(200, {'status': 0, 'message': f'许可服务器 {self.server.server_port} 拒绝了本机的许可'})
        else:
            self.answer(404, {'status': 0, 'message': 'not found'})

    def do_POST(self):
        self.answer(200 if self.path.startswith('/license/offline') else 404, {'status': 1, 'message': ''})

    def log_message(self, format, *args):
        print(f'{self.command} {self.path}', flush=True)


port = int(sys.argv[1]) if len(sys.argv) > 1 else 19527
server = ThreadingHTTPServer(('localhost', port), Handler)
print(f'listening on {port}', flush=True)
server.serve_forever()
