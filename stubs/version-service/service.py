#!/usr/bin/env python3
"""Stand-in for the vendor's version web service, which the Data Logger asks at start-up.

Serves POST /Payment/sqlQuery over HTTPS. The program posts one form field whose name and value
are encoded with its EncodeString scheme (the protocol's encoding): an offset letter, then for
each character its code plus the offset in base-26 lowercase digits, least significant first,
closed by an uppercase letter. The service decodes the query, takes the Product ID from it, looks
the version up in its table (a JSON object: product ID -> version, read on every request) and
answers it encoded the same way, as the program's DecodeString expects. A product that is not
in the table gets no version (404 and an empty body).
"""
import argparse
import json
import random
import re
import ssl
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qsl


def encode(text):
    offset = random.randrange(52)
    out = [chr(offset + (ord("G") if offset > 25 else ord("A")))]
    for char in text:
        code = ord(char) + offset
        while code > 0:
            out.append(chr(ord("a") + code % 26))
            code //= 26
        out.append(chr(ord("A") + random.randrange(26)))
    return "".join(out)


def decode(text):
    offset = ord(text[0]) - ord("a") + 26 if text[0] >= "a" else ord(text[0]) - ord("A")
    out, code, place = [], 0, 1
    for char in text[1:]:
        if char.isupper():
            out.append(chr(code - offset))
            code, place = 0, 1
        else:
            code += (ord(char) - ord("a")) * place
            place *= 26
    return "".join(out)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--cert", required=True)
    parser.add_argument("--key", required=True)
    parser.add_argument("--table", required=True, help="JSON file: product ID -> version")
    parser.add_argument("--log", required=True, help="one line per query answered")
    parser.add_argument("--port", type=int, default=443)
    args = parser.parse_args()

    class Handler(BaseHTTPRequestHandler):
        def do_POST(self):
            body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("ascii")
            fields = {decode(name): decode(value) for name, value in parse_qsl(body) if name and value}
            match = re.search(r"\[Product ID\]\s*=\s*(\d+)", fields.get("Query", ""))
            with open(args.table) as file:
                versions = json.load(file)
            version = versions.get(match.group(1)) if match and self.path == "/Payment/sqlQuery" else None
            with open(args.log, "a") as log:
                print(f"{match.group(1) if match else '-'} {version}", file=log)
            answer = encode(version).encode("ascii") if version else b""
            self.send_response(200 if version else 404)
            self.send_header("Content-Type", "text/plain")
            self.send_header("Content-Length", str(len(answer)))
            self.end_headers()
            self.wfile.write(answer)

    server = HTTPServer(("127.0.0.1", args.port), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(args.cert, args.key)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
