#!/usr/bin/env python3
"""Stand-in for the CCB bank card/QR terminal service that 008 CCBWebSocketBusiness talks to (ws://127.0.0.1:30035
on the till; the parameter CCBPayURL points the code at this one).

One request per connection: the client opens a WebSocket, sends one JSON text message with "trantp", the terminal
answers one JSON message {"rspcde": "00" | error, "rspmes", "ylywm" (payment reference), "amount", "merord"} and
then closes the connection (the client waits for the close, not for the message).
  trantp 51  sign-in                   61  settlement (totals of the day)
  trantp 94  refund of merord (amount in fen, 12 digits; must not exceed what is left of the payment)
  trantp 04  reprint / query of merord
  any other  payment of amount with the scanned code lqrpay: a code ending in 9 is refused (rspcde 51),
             any other is paid; a payment before sign-in is refused (rspcde A0).
It keeps the payments it took in memory. Listens on 127.0.0.1; --port 0 picks a free port, printed as "PORT <n>".
Run: python3 ccb_ws.py --port 0
"""
import argparse, base64, hashlib, json, socketserver, struct, threading, time

LOCK = threading.Lock()
STATE = {"signed": False, "payments": {}, "seq": 0}
GUID = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11"


def handle_request(req):
    tp = str(req.get("trantp", "")).strip()
    merord = str(req.get("merord") or "").strip()
    amount = int(str(req.get("amount") or "0").strip() or 0)
    with LOCK:
        pays = STATE["payments"]
        if tp == "51":
            STATE["signed"] = True
            return {"rspcde": "00", "rspmes": "签到成功"}
        if not STATE["signed"]:
            return {"rspcde": "A0", "rspmes": "终端未签到"}
        if tp == "61":
            total = sum(p["amount"] - p["refunded"] for p in pays.values())
            return {"rspcde": "00", "rspmes": "结算成功", "amount": "%012d" % total}
        if tp == "94":
            p = pays.get(merord)
            if p is None:
                return {"rspcde": "25", "rspmes": "原交易不存在"}
            if amount <= 0 or p["refunded"] + amount > p["amount"]:
                return {"rspcde": "13", "rspmes": "退货金额超限"}
            p["refunded"] += amount
            return {"rspcde": "00", "rspmes": "退货成功", "ylywm": p["ylywm"], "amount": "%012d" % amount, "merord": merord}
        if tp == "04":
            p = pays.get(merord)
            return {"rspcde": "00", "rspmes": "查询成功", "ylywm": p["ylywm"], "amount": "%012d" % p["amount"], "merord": merord} if p \
                else {"rspcde": "25", "rspmes": "原交易不存在"}
        code = str(req.get("lqrpay") or "").strip()
        if amount <= 0 or not code:
            return {"rspcde": "12", "rspmes": "无效交易"}
        if code.endswith("9"):
            return {"rspcde": "51", "rspmes": "余额不足"}
        if merord in pays:
            return {"rspcde": "94", "rspmes": "重复交易"}
        STATE["seq"] += 1
        p = {"ylywm": time.strftime("%Y%m%d") + "%06d" % STATE["seq"], "amount": amount, "refunded": 0}
        pays[merord] = p
        return {"rspcde": "00", "rspmes": "交易成功", "ylywm": p["ylywm"], "amount": "%012d" % amount, "merord": merord}


def read_frame(rfile):
    head = rfile.read(2)
    if len(head) < 2:
        return None, None
    op, n = head[0] & 0x0F, head[1] & 0x7F
    if n == 126:
        n = struct.unpack(">H", rfile.read(2))[0]
    elif n == 127:
        n = struct.unpack(">Q", rfile.read(8))[0]
    mask = rfile.read(4) if head[1] & 0x80 else b"\0\0\0\0"
    data = bytes(b ^ mask[i % 4] for i, b in enumerate(rfile.read(n)))
    return op, data


def frame(op, data):
    n = len(data)
    if n < 126:
        head = struct.pack(">BB", 0x80 | op, n)
    elif n < 65536:
        head = struct.pack(">BBH", 0x80 | op, 126, n)
    else:
        head = struct.pack(">BBQ", 0x80 | op, 127, n)
    return head + data


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        headers = {}
        line = self.rfile.readline()
        while line and line not in (b"\r\n", b"\n"):
            k, _, v = line.decode("latin-1").partition(":")
            headers[k.strip().lower()] = v.strip()
            line = self.rfile.readline()
        key = headers.get("sec-websocket-key")
        if not key:
            return
        accept = base64.b64encode(hashlib.sha1((key + GUID).encode()).digest()).decode()
        self.wfile.write(("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n"
                          "Sec-WebSocket-Accept: %s\r\n\r\n" % accept).encode())
        while True:
            op, data = read_frame(self.rfile)
            if op is None or op == 8:
                return
            if op == 9:
                self.wfile.write(frame(10, data))
                continue
            if op != 1:
                continue
            try:
                reply = handle_request(json.loads(data.decode("utf-8")))
            except ValueError:
                reply = {"rspcde": "30", "rspmes": "报文格式错误"}
            self.wfile.write(frame(1, json.dumps(reply, ensure_ascii=False).encode("utf-8")))
            self.wfile.write(frame(8, struct.pack(">H", 1000)))
            self.wfile.flush()
            time.sleep(0.05)
            return


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=0)
    a = ap.parse_args()
    srv = Server(("127.0.0.1", a.port), Handler)
    print("PORT %d" % srv.server_address[1], flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
