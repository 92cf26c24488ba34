"""Stand-in for the mail server's admin API that the add-in calls (login.php, calendar_add.php).

Not the real server: Python 3 standard library only, bound to 127.0.0.1, everything in memory;
the data file is only read at start.  Usage: server.py [port] [data.json]
A user's secret is Base64("<salt>" + password), as the add-in derives it; every request carries
account, timestamp and sign = Base64(HMAC-SHA256(secret, secret + ":" + timestamp)).
Replies are JSON {"status", "msg", "data"} with HTTP 200.
"""
import base64
import hashlib
import hmac
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 18080
DATA = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "data.json")
with open(DATA, encoding="utf-8") as f:
    USERS = json.load(f)["users"]
NEXT_ID = [max([int(c["calendar_id"]) for u in USERS for c in u["calendars"]] +
               [e["event_id"] for u in USERS for c in u["calendars"] for e in c["events"]] + [0])]


def new_id():
    NEXT_ID[0] += 1
    return NEXT_ID[0]


def signed_user(form):
    """The user whose secret signed this request, else None."""
    user = next((u for u in USERS if u["account"] == form.get("account")), None)
    if user is None:
        return None
    secret = base64.b64encode(("<salt>" + user["password"]).encode("utf-8"))
    message = secret + b":" + form.get("timestamp", "").encode("utf-8")
    sign = base64.b64encode(hmac.new(secret, message, hashlib.sha256).digest()).decode()
    return user if hmac.compare_digest(sign, form.get("sign", "")) else None


def calendar_add(user, form):
    """Each posted calendar replaces the events of the user's calendar of that name."""
    for posted in json.loads(form.get("parms") or "{}").get("data") or []:
        if not posted or not posted.get("name"):
            continue
        calendar = next((c for c in user["calendars"] if c["name"] == posted["name"]), None)
        if calendar is None:
            calendar = {"calendar_id": str(new_id()), "user_id": user["account"], "name": posted["name"],
                        "showalarms": "0", "events": []}
            user["calendars"].append(calendar)
        events = [e for e in posted.get("events") or [] if e]
        for event in events:
            event["event_id"] = event.get("event_id") or new_id()
            event["calendar_id"] = calendar["calendar_id"]
        calendar["events"] = events


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")
        form = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}
        page = self.path.rsplit("/", 1)[-1]
        if page not in ("login.php", "calendar_add.php"):
            return self.send_error(404)
        user = signed_user(form)
        if not form.get("account"):
            reply = {"status": "401", "msg": "账户不能为空", "data": None}
        elif user is None:
            reply = {"status": "401", "msg": "账户或密码错误", "data": None}
        else:
            if page == "calendar_add.php":
                calendar_add(user, form)
            reply = {"status": "200", "msg": "成功", "data": user["calendars"] if page == "login.php" else None}
        data = json.dumps(reply, ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
