#!/usr/bin/env python3
"""Stand-in for WhatsApp Web, the page that WhatsAppAutoSendMessage drives through Chrome.

The real site can't be had here. This server keeps the chats and serves index.html, a page
with just the parts that WhatsAppAutoSendMessage reads and clicks. Tries and tests drive it:

    POST /incoming  {"chat": "<phone or group name>", "text": "...", "kind": "text"|"image"|"voice",
                     "group": true, "picture": false, "new_contact": true}
    GET  /chats     every chat with its unread count, marked_unread and messages in order

The page itself calls GET /chats, POST /open, POST /send and POST /mark_unread.

    python3 stubs/whatsapp_web/server.py --port 8471
"""
import argparse
import json
import os
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

PAGE = os.path.join(os.path.dirname(os.path.abspath(__file__)), "index.html")
AVATAR = ('<svg xmlns="http://www.w3.org/2000/svg" width="40" height="40">'
          '<circle cx="20" cy="20" r="20" fill="#7a9"/></svg>')

lock = threading.Lock()
chats = []
state = {"open": None}


def find_chat(name):
    return next((chat for chat in chats if chat["name"] == name), None)


def incoming(body):
    chat = find_chat(body["chat"])
    if chat is None:
        chat = {"name": body["chat"], "group": bool(body.get("group", False)),
                "picture": bool(body.get("picture", True)), "new_contact": bool(body.get("new_contact", False)),
                "unread": 0, "marked_unread": False, "live": False, "messages": []}
        chats.append(chat)
    chat["messages"].append({"dir": "in", "kind": body.get("kind", "text"), "text": body.get("text", "")})
    chat["unread"] += 1
    if state["open"] == chat["name"]:
        chat["live"] = True
    return chat


def open_chat(body):
    chat = find_chat(body["chat"])
    state["open"] = chat["name"]
    chat["unread"] = 0
    chat["marked_unread"] = False
    chat["live"] = False
    return chat


def send(body):
    chat = find_chat(body["chat"])
    chat["messages"].append({"dir": "out", "kind": body.get("kind", "text"), "text": body.get("text", "")})
    return chat


def mark_unread(body):
    chat = find_chat(body["chat"])
    chat["marked_unread"] = True
    return chat


ACTIONS = {"/incoming": incoming, "/open": open_chat, "/send": send, "/mark_unread": mark_unread}


class Handler(BaseHTTPRequestHandler):
    def answer(self, body, content_type="application/json", status=200):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Cache-Control", "no-store")
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        path = urlsplit(self.path).path
        if path == "/":
            with open(PAGE, encoding="utf-8") as page:
                self.answer(page.read(), "text/html")
        elif path == "/chats":
            with lock:
                self.answer(json.dumps([dict(chat, open=chat["name"] == state["open"]) for chat in chats]))
        elif path == "/avatar":
            self.answer(AVATAR, "image/svg+xml")
        else:
            self.answer('{"error": "not found"}', status=404)

    def do_POST(self):
        action = ACTIONS.get(urlsplit(self.path).path)
        length = int(self.headers.get("Content-Length") or 0)
        try:
            body = json.loads(self.rfile.read(length).decode("utf-8") or "{}")
            with lock:
                self.answer(json.dumps(action(body)))
        except (TypeError, KeyError, ValueError) as error:
            self.answer(json.dumps({"error": repr(error)}), status=400)

    def log_message(self, *args):
        pass


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8471)
    args = parser.parse_args()
    ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()


if __name__ == "__main__":
    main()
