#!/usr/bin/env python3
"""Stand-in for the local AI recognition programs that 008 BYAIBusiness talks to over loopback.

Replaces:
  bzai     the BZAI weighing-recognition service (bzaiweigh.exe): TCP, GBK JSON lines {"PID","CMD",...};
           CMD 31 status, 12 study (DATA1 product id, DATA2 name), 21 detect (answer DATA1/DATA2 = ids/names).
  czlai    the CZLAI service (CraftCata.exe): HTTP GET /predictions, /predict-product-names, /status, /register;
           POST /prediction-feedback, /reset-dynamic-mapping, /register, /update-config, /update-classifier,
           /config/image-crop-window.
  shifang  the ShiFang AI scale service (bycloudzm.exe): TCP frames "FEEE_<json>_EEEF", commands 100, 200, 201,
           202, 203, 207, 209, 210, 211, 212, 217; with --ftp-port also the study-data FTP server
           (USER/PASS, PASV, CWD, MKD, NLST, STOR, RETR, DELE, SIZE) over --ftp-dir.
  sqn      the SanQingNiao AI box: HTTP POST JSON {"code":0,"msg":"","data":...}: /device/getInfo, /plu/learn,
           /plu/remove, /learn/fast, /learn/mark, /camera/getRange, /camera/setRange, /algo/list, /algo/change;
           GET /camera/frame (a BMP of the tray).
The camera is simulated by a tray: the weight in grams now lying on the scale, read from the file --tray
(missing or empty file: empty tray). A study or feedback stores a sample (product, tray weight); a detection
answers the studied products whose samples are nearest the tray weight (within 15 % or 10 g), nearest first
(the SanQingNiao box learns the weight sent with /plu/learn). A ShiFang or SanQingNiao device started with
--activated LIC:STORE was activated before; activation (ShiFang 202, CZLAI /register) succeeds only with the key given as --key.
Listens on 127.0.0.1; --port 0 picks a free port, printed as "PORT <n>" (and "FTP <n>") on stdout; each sample
kept is reported on stderr as "SAMPLE <code> <grams>".
Defaults come from the environment when started by the exe stand-ins: AI_ENGINE_PORT, AI_TRAY_FILE, AI_ENGINE_KEY.
Run: python3 ai_engines.py bzai --port 0 --tray /tmp/tray
"""
import argparse, json, os, socket, socketserver, struct, sys, threading, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

LOCK = threading.Lock()
SAMPLES = []      # [{"code", "name", "weight"}]
DETECTS = {}      # request id -> tray weight at detection
STATE = {"seq": 0, "active": None, "area": None, "algo": 9, "key": ""}
ALGOS = {3: "加餐模型", 9: "顾客智慧识别模型", 10: "买赠业务监控模型"}
ARGS = None


def tray_weight():
    try:
        with open(ARGS.tray) as f:
            return int(float(f.read().strip() or "0"))
    except (OSError, ValueError, TypeError):
        return 0


def study(code, name, weight):
    if weight <= 0 or not code:
        return False
    with LOCK:
        SAMPLES.append({"code": code, "name": name or "", "weight": weight})
    print("SAMPLE %s %d" % (code, weight), file=sys.stderr, flush=True)
    return True


def match(weight, top):
    """Products whose nearest sample is within tolerance of weight, nearest first."""
    if weight <= 0:
        return []
    best = {}
    with LOCK:
        for s in SAMPLES:
            d = abs(s["weight"] - weight)
            if d <= max(10, weight * 0.15) and (s["code"] not in best or d < best[s["code"]][0]):
                best[s["code"]] = (d, s["name"])
    ranked = sorted(best.items(), key=lambda kv: kv[1][0])[:top]
    return [(code, name, 1.0 - d / max(weight, 1)) for code, (d, name) in ranked]


def next_id():
    with LOCK:
        STATE["seq"] += 1
        return STATE["seq"]


# ---------- BZAI: GBK JSON lines ----------
class BZAIHandler(socketserver.StreamRequestHandler):
    def handle(self):
        for raw in self.rfile:
            line = raw.decode("gbk", "replace").strip()
            if not line:
                continue
            try:
                req = json.loads(line)
            except ValueError:
                continue
            cmd = str(req.get("CMD", ""))
            reply = None
            if cmd == "31":
                reply = {"PID": "BZAISERVER", "CMD": "31", "DATA1": "on", "DATA2": "on", "DATA3": "on",
                         "DATA4": "", "DATA5": "", "DATA6": "cv"}
            elif cmd == "12":
                study(req.get("DATA1", ""), req.get("DATA2", ""), tray_weight())
            elif cmd == "21":
                found = match(tray_weight(), 5)
                reply = {"PID": "BZAISERVER", "CMD": "21", "DATA1": ",".join(c for c, _, _ in found),
                         "DATA2": ",".join(n for _, n, _ in found), "DATA3": str(tray_weight())}
            if reply is not None:
                self.wfile.write((json.dumps(reply, ensure_ascii=False) + "\n").encode("gbk"))
                self.wfile.flush()


# ---------- ShiFang: FEEE_ json _EEEF frames ----------
def shifang_reply(req):
    cmd = int(req.get("cmd", 0))
    out = {"cmd": cmd, "status": 0, "message": ""}
    if cmd in (100, 210):
        pass
    elif cmd == 202:
        data = json.loads(req.get("data") or "{}")
        if STATE["key"] and data.get("license") == STATE["key"]:
            STATE["active"] = {"license": data.get("license"), "storeNo": data.get("storeNo", "")}
        else:
            out.update(status=1, message="激活码无效")
    elif cmd == 203:
        if STATE["active"]:
            out["data"] = dict(STATE["active"], activeFlag=True)
        else:
            out.update(status=1, message="设备未激活")
    elif cmd == 209:
        out["ver"] = "2.3.1"
    elif cmd == 200:
        rid = "SF%06d" % next_id()
        weight = tray_weight()
        DETECTS[rid] = weight
        out["requestId"] = rid
        out["data"] = [{"code": c, "confidence": round(p, 3)} for c, _, p in match(weight, int(req.get("topK", 5)))]
    elif cmd in (201, 217):
        data = req.get("data") or {}
        code = data.get("code") if cmd == 201 else req.get("code")
        weight = DETECTS.get(req.get("requestId", ""), tray_weight() if cmd == 201 else 0)
        if not study(code, data.get("name", ""), weight):
            out.update(status=1, message="无对应识别记录")
    elif cmd == 207:
        with LOCK:
            SAMPLES.clear()
    elif cmd == 211:
        # the service runs on Windows: paths come with backslashes
        path = os.path.join(req.get("outputDir", ".").replace("\\", "/"), "study_%d.sfd" % next_id())
        with LOCK, open(path, "w") as f:
            json.dump(SAMPLES, f, ensure_ascii=False)
        out["file"] = path
    elif cmd == 212:
        try:
            with open(req.get("file", "").replace("\\", "/")) as f:
                rows = json.load(f)
            for r in rows:
                study(r["code"], r.get("name", ""), int(r["weight"]))
        except (OSError, ValueError, KeyError, TypeError):
            out.update(status=1, message="导入失败")
    else:
        out.update(status=1, message="不支持的指令")
    return out


class ShiFangHandler(socketserver.BaseRequestHandler):
    def handle(self):
        buf = b""
        while True:
            chunk = self.request.recv(4096)
            if not chunk:
                return
            buf += chunk
            while b"_EEEF" in buf:
                frame, buf = buf.split(b"_EEEF", 1)
                buf = buf.lstrip(b"\r\n")
                start = frame.find(b"FEEE_")
                if start < 0:
                    continue
                try:
                    reply = shifang_reply(json.loads(frame[start + 5:].decode("utf-8")))
                except ValueError:
                    reply = {"status": 1, "message": "格式错误"}
                self.request.sendall(("FEEE_" + json.dumps(reply, ensure_ascii=False) + "_EEEF").encode("utf-8"))


# ---------- minimal FTP (passive mode) ----------
class FTPHandler(socketserver.StreamRequestHandler):
    def reply(self, text):
        self.wfile.write((text + "\r\n").encode("utf-8"))
        self.wfile.flush()

    def local(self, arg):
        path = arg if arg.startswith("/") else self.cwd.rstrip("/") + "/" + arg
        parts = [p for p in path.split("/") if p not in ("", ".", "..")]
        return "/" + "/".join(parts), os.path.join(ARGS.ftp_dir, *parts)

    def data_conn(self):
        conn, _ = self.pasv.accept()
        self.pasv.close()
        self.pasv = None
        return conn

    def handle(self):
        self.cwd, self.pasv, user = "/", None, ""
        self.reply("220 ready")
        for raw in self.rfile:
            line = raw.decode("utf-8", "replace").rstrip("\r\n")
            cmd, _, arg = line.partition(" ")
            cmd = cmd.upper()
            if cmd == "USER":
                user = arg
                self.reply("331 password")
            elif cmd == "PASS":
                self.reply("230 logged in" if user else "530 no user")
            elif cmd in ("TYPE", "MODE", "STRU", "OPTS"):
                self.reply("200 ok")
            elif cmd == "SYST":
                self.reply("215 UNIX Type: L8")
            elif cmd == "PWD":
                self.reply('257 "%s"' % self.cwd)
            elif cmd == "CWD":
                virt, real = self.local(arg)
                if os.path.isdir(real):
                    self.cwd = virt
                    self.reply("250 ok")
                else:
                    self.reply("550 no such directory")
            elif cmd == "PASV":
                self.pasv = socket.socket()
                self.pasv.bind(("127.0.0.1", 0))
                self.pasv.listen(1)
                port = self.pasv.getsockname()[1]
                self.reply("227 Entering Passive Mode (127,0,0,1,%d,%d)" % (port // 256, port % 256))
            elif cmd == "MKD":
                _, real = self.local(arg)
                if os.path.isdir(real):
                    self.reply("550 exists")
                else:
                    os.makedirs(real)
                    self.reply('257 "%s" created' % arg)
            elif cmd in ("NLST", "LIST"):
                _, real = self.local(arg or ".")
                if not os.path.isdir(real):
                    self.reply("550 no such directory")
                    continue
                self.reply("150 listing")
                conn = self.data_conn()
                conn.sendall("".join(n + "\r\n" for n in sorted(os.listdir(real))).encode("utf-8"))
                conn.close()
                self.reply("226 done")
            elif cmd == "STOR":
                _, real = self.local(arg)
                self.reply("150 send")
                conn = self.data_conn()
                with open(real, "wb") as f:
                    while True:
                        data = conn.recv(65536)
                        if not data:
                            break
                        f.write(data)
                conn.close()
                self.reply("226 stored")
            elif cmd == "RETR":
                _, real = self.local(arg)
                if not os.path.isfile(real):
                    self.reply("550 no such file")
                    continue
                self.reply("150 sending")
                conn = self.data_conn()
                with open(real, "rb") as f:
                    conn.sendall(f.read())
                conn.close()
                self.reply("226 done")
            elif cmd == "SIZE":
                _, real = self.local(arg)
                self.reply("213 %d" % os.path.getsize(real) if os.path.isfile(real) else "550 no such file")
            elif cmd == "DELE":
                _, real = self.local(arg)
                if os.path.isfile(real):
                    os.remove(real)
                    self.reply("250 deleted")
                else:
                    self.reply("550 no such file")
            elif cmd == "QUIT":
                self.reply("221 bye")
                return
            else:
                self.reply("502 not implemented")


# ---------- HTTP: CZLAI and SanQingNiao ----------
def bmp(width, height, weight):
    """A grey BMP of the tray, darker the heavier the load."""
    shade = max(0, 255 - min(weight, 2550) // 10)
    row = bytes([shade, shade, shade]) * width + b"\0" * ((4 - width * 3 % 4) % 4)
    size = 54 + len(row) * height
    return (b"BM" + struct.pack("<IHHI", size, 0, 0, 54) + struct.pack("<IiiHHIIiiII", 40, width, height, 1, 24, 0,
            len(row) * height, 2835, 2835, 0, 0) + row * height)


class HttpHandler(BaseHTTPRequestHandler):
    def log_message(self, *a):
        pass

    def send(self, obj, status=200, ctype="application/json;charset=utf-8"):
        body = obj if isinstance(obj, bytes) else json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def body(self):
        n = int(self.headers.get("Content-Length") or 0)
        text = self.rfile.read(n).decode("utf-8") if n else ""
        try:
            return json.loads(text) if text.strip() else {}
        except ValueError:
            return None

    def do_GET(self):
        if ARGS.engine == "czlai":
            found = match(tray_weight(), 5)
            if self.path == "/predictions":
                return self.send([n for _, n, _ in found])
            if self.path == "/predict-product-names":
                return self.send({"hasPrediction": bool(found), "products": [n for _, n, _ in found]})
            if self.path == "/status":
                return self.send({"system": {"releaseVersion": "1.4.2"}, "camera": "ok"})
            if self.path == "/register":
                return self.send(czlai_register())
        elif self.path.startswith("/camera/frame"):
            return self.send(bmp(64, 48, tray_weight()), ctype="image/bmp")
        self.send({"error": "not found"}, 404)

    def do_POST(self):
        req = self.body()
        if req is None:
            return self.send({"error": "bad json"}, 400)
        if ARGS.engine == "czlai":
            if self.path == "/prediction-feedback":
                return self.send({"ok": study(req.get("feedback"), req.get("feedback"), tray_weight())})
            if self.path == "/reset-dynamic-mapping":
                with LOCK:
                    SAMPLES.clear()
                return self.send({"ok": True})
            if self.path == "/register":
                if STATE["key"] and req.get("passphrase") == STATE["key"]:
                    STATE["active"] = {"license": req.get("passphrase")}
                return self.send(czlai_register())
            if self.path in ("/update-config", "/update-classifier", "/config/image-crop-window"):
                return self.send({"ok": True})
            return self.send({"error": "not found"}, 404)
        return self.send(sqn(self.path, req))


def czlai_register():
    act = STATE["active"]
    return {"remoteValidation": True, "remoteAccessed": act is not None, "license": act["license"] if act else "",
            "deviceSerial": "CZL-STANDIN-0001", "deviceId": "standin-0001", "releaseVersion": "1.4.2"}


def sqn(path, req):
    ok = lambda data=None: {"code": 0, "msg": "", "data": data}
    fail = lambda msg: {"code": 1, "msg": msg, "data": None}
    if path == "/device/getInfo":
        act = STATE["active"]
        return ok({"deviceInfo": {"deviceSN": "SQN-STANDIN-0001",
                                  "activateInfo": {"activateCode": act["license"], "activateExpireTime": "2099-12-31T00:00:00.000+08:00"} if act else None,
                                  "shop": {"code": act.get("storeNo", ""), "name": "", "scaleAlias": "", "externalCode": ""} if act else None},
                   "activeFlag": act is not None})
    if path == "/plu/learn":
        return ok() if study(req.get("pluCode"), req.get("pluName"), int(req.get("weight") or 0)) else fail("重量为0，未学习")
    if path == "/plu/remove":
        with LOCK:
            before = len(SAMPLES)
            SAMPLES[:] = [s for s in SAMPLES if s["code"] != req.get("pluCode")]
            removed = before - len(SAMPLES)
        return ok(removed) if removed else fail("无该商品学习数据")
    if path == "/learn/fast":
        rid = next_id()
        DETECTS[rid] = tray_weight()
        return ok(rid) if study(req.get("pluCode"), req.get("pluName"), DETECTS[rid]) else fail("秤盘为空")
    if path == "/learn/mark":
        ids = [i for i in req.get("identifyIDs") or [] if i in DETECTS] or []
        weights = [DETECTS[i] for i in ids] or [int(req.get("weight") or 0)]
        done = sum(study(req.get("pluCode"), req.get("pluName"), w) for w in weights)
        return ok(done) if done else fail("无可标记的识别记录")
    if path == "/camera/getRange":
        w, h = int(req.get("renderWidth") or 640), int(req.get("renderHeight") or 480)
        area = STATE["area"] or {"renderWidth": 1280, "renderHeight": 720,
                                 "dotList": [{"x": 0, "y": 0}, {"x": 1280, "y": 0}, {"x": 1280, "y": 720}, {"x": 0, "y": 720}]}
        sx, sy = w / area["renderWidth"], h / area["renderHeight"]
        return ok({"renderWidth": w, "renderHeight": h,
                   "dotList": [{"x": int(d["x"] * sx), "y": int(d["y"] * sy)} for d in area["dotList"]]})
    if path == "/camera/setRange":
        if len(req.get("dotList") or []) != 4 or not req.get("renderWidth") or not req.get("renderHeight"):
            return fail("识别区域需要4个点")
        STATE["area"] = req
        return ok()
    if path == "/algo/list":
        return ok([{"code": c, "name": n} for c, n in ALGOS.items()])
    if path == "/algo/change":
        if req.get("code") not in ALGOS:
            return fail("无此模型")
        STATE["algo"] = req["code"]
        return ok()
    return fail("不支持的接口")


class TCPServer(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    global ARGS
    p = argparse.ArgumentParser()
    p.add_argument("engine", choices=["bzai", "czlai", "shifang", "sqn"])
    p.add_argument("--port", type=int, default=int(os.environ.get("AI_ENGINE_PORT", "0")))
    p.add_argument("--tray", default=os.environ.get("AI_TRAY_FILE", ""))
    p.add_argument("--key", default=os.environ.get("AI_ENGINE_KEY", ""))
    p.add_argument("--activated", default="", help="LICENSE:STORENO of a device activated before (ShiFang)")
    p.add_argument("--ftp-port", type=int, default=-1)
    p.add_argument("--ftp-dir", default="")
    ARGS = p.parse_args()
    STATE["key"] = ARGS.key
    if ARGS.activated:
        lic, _, store = ARGS.activated.partition(":")
        STATE["active"] = {"license": lic, "storeNo": store}
    if ARGS.engine in ("czlai", "sqn"):
        server = ThreadingHTTPServer(("127.0.0.1", ARGS.port), HttpHandler)
        server.daemon_threads = True
    else:
        server = TCPServer(("127.0.0.1", ARGS.port), BZAIHandler if ARGS.engine == "bzai" else ShiFangHandler)
    print("PORT %d" % server.server_address[1], flush=True)
    if ARGS.ftp_port >= 0:
        os.makedirs(ARGS.ftp_dir, exist_ok=True)
        ftp = TCPServer(("127.0.0.1", ARGS.ftp_port), FTPHandler)
        print("FTP %d" % ftp.server_address[1], flush=True)
        threading.Thread(target=ftp.serve_forever, daemon=True).start()
    server.serve_forever()


if __name__ == "__main__":
    main()
