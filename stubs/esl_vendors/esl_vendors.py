#!/usr/bin/env python3
"""Stand-in for the electronic shelf-label (ESL) vendors' servers that 001 BribeVio and 003 IxroLix send price
changes to (through 008 ClientSynBusiness.SendLabelHttpRequest / SendLabelHttpRequestSmart / SendSiFeiLabelHttpRequest
and 013 HttpUtils). The apps read each vendor's address from a setting in t_bi_parameter; point them here:
  HanShuoLabelSendURL  = <base>/hanshow    汉朔: POST /{account}/{store}, {"resultCode":1001} (003 prismart-http: <base>/prismart, 0)
  SiFeiLabelSendURL    = <base>/sifei      思飞: POST, sign = md5(account + storeCode + timestamp + appKey) -> {"code":200}
  ZhiKongLabelSendURL  = <base>/zhikong    智控: GET /user/getErpPublicKey, POST /user/login (RSA password), /item/batchImportItem (token)
  BaoZiLabelSendURL    = <base>/baozi | /pangyou | /yijietong | /xulong  (保资 {"code":0}; 胖柚 {"code":0};
                         易捷通 headers account + sign = md5(app_secret + body) -> {"success":true};
                         旭龙 /v2/sys/api/register|tToken|rToken sign = md5("sid=..&key=..&uid=..&timestamp=..") -> token,
                         /goods/goods/batch/edit with header token -> {"code":200})
What each vendor was sent is kept in memory; GET /_stub/state returns it. The vendor credentials are the options below.
Listens on 127.0.0.1; --port 0 picks a free port, printed as "PORT <n>" on the first line of stdout.
Run: python3 esl_vendors.py --port 0
"""
import argparse, base64, hashlib, json, random, sys, threading, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse

LOCK = threading.Lock()
STATE = {"hanshow": [], "prismart": [], "sifei": [], "zhikong": [], "baozi": [], "pangyou": [], "yijietong": [],
         "xulong": [], "tokens": []}
OPT = None
RSA = {}


def md5(text):
    return hashlib.md5(text.encode("utf-8")).hexdigest()


# ---- RSA (PKCS#1 v1.5) for the 智控 login: the app encrypts the password with the public key it fetched ----
def is_prime(n):
    if n < 2:
        return False
    for p in (2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37):
        if n % p == 0:
            return n == p
    d, s = n - 1, 0
    while d % 2 == 0:
        d, s = d // 2, s + 1
    for _ in range(24):
        x = pow(random.randrange(2, n - 1), d, n)
        if x in (1, n - 1):
            continue
        for _ in range(s - 1):
            x = pow(x, 2, n)
            if x == n - 1:
                break
        else:
            return False
    return True


def prime(bits):
    while True:
        n = random.getrandbits(bits) | (1 << (bits - 1)) | 1
        if is_prime(n):
            return n


def der_len(n):
    if n < 0x80:
        return bytes([n])
    b = n.to_bytes((n.bit_length() + 7) // 8, "big")
    return bytes([0x80 | len(b)]) + b


def der(tag, body):
    return bytes([tag]) + der_len(len(body)) + body


def der_int(v):
    b = v.to_bytes((v.bit_length() + 8) // 8, "big")
    return der(0x02, b)


def make_key():
    e = 65537
    while True:
        p, q = prime(512), prime(512)
        phi = (p - 1) * (q - 1)
        if p != q and phi % e:
            break
    n = p * q
    RSA.update(n=n, d=pow(e, -1, phi), size=(n.bit_length() + 7) // 8)
    rsa_oid = der(0x06, bytes([0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01]))
    spki = der(0x30, der(0x30, rsa_oid + b"\x05\x00") + der(0x03, b"\x00" + der(0x30, der_int(n) + der_int(e))))
    RSA["public"] = base64.b64encode(spki).decode()


def rsa_decrypt(b64):
    c = int.from_bytes(base64.b64decode(b64), "big")
    m = pow(c, RSA["d"], RSA["n"]).to_bytes(RSA["size"], "big")
    if m[0:2] != b"\x00\x02" or b"\x00" not in m[2:]:
        raise ValueError("bad padding")
    return m[m.index(b"\x00", 2) + 1:].decode("utf-8")


def new_token(vendor):
    t = uuid.uuid4().hex
    STATE["tokens"].append({"vendor": vendor, "token": t})
    return t


def has_token(vendor, token):
    return any(x["vendor"] == vendor and x["token"] == token for x in STATE["tokens"])


class Handler(BaseHTTPRequestHandler):
    def log_message(self, *a):
        pass

    def reply(self, obj, code=200):
        data = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json;charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        path = urlparse(self.path).path
        if path == "/_stub/state":
            with LOCK:
                return self.reply(STATE)
        if path == "/zhikong/user/getErpPublicKey":
            return self.reply({"success": True, "data": RSA["public"]})
        self.reply({"success": False, "message": "no such path " + path}, 404)

    def do_POST(self):
        path = urlparse(self.path).path.rstrip("/")
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")
        try:
            body = json.loads(raw) if raw else {}
        except ValueError:
            return self.reply({"code": 400, "resultCode": 400, "success": False, "message": "not json"})
        parts = path.strip("/").split("/")
        with LOCK:
            vendor = parts[0] if parts else ""
            if vendor in ("hanshow", "prismart"):
                return self.reply(self.hanshow(vendor, parts[1:], body))
            if vendor == "sifei":
                return self.reply(self.sifei(body))
            if vendor == "zhikong":
                return self.reply(self.zhikong("/".join(parts[1:]), body))
            if vendor == "baozi":
                ok = body.get("operator") == OPT.baozi_operator and body.get("token") == OPT.baozi_token
                if ok:
                    STATE["baozi"].extend(body.get("goodsInfos") or [])
                return self.reply({"code": 0, "msg": "ok"} if ok else {"code": 1001, "msg": "token无效"})
            if vendor == "pangyou":
                items = body.get("erpGoodInfoList") or []
                ok = body.get("shopCode") == OPT.pangyou_shop and all(i.get("shopCode") == OPT.pangyou_shop for i in items)
                if ok:
                    STATE["pangyou"].extend(items)
                return self.reply({"code": 0, "msg": "ok"} if ok else {"code": 500, "msg": "门店编码错误"})
            if vendor == "yijietong":
                ok = self.headers.get("account") == OPT.yjt_app_id and self.headers.get("sign") == md5(OPT.yjt_app_secret + raw)
                if ok:
                    STATE["yijietong"].extend(body if isinstance(body, list) else [])
                return self.reply({"success": ok, "message": "ok" if ok else "签名错误"})
            if vendor == "xulong":
                return self.reply(self.xulong("/".join(parts[1:]), body))
        self.reply({"code": 404, "message": "no such path " + path}, 404)

    def hanshow(self, vendor, segs, body):
        good = 1001 if vendor == "hanshow" else 0
        items = body.get("items") or []
        if segs != [str(body.get("customerStoreCode")), str(body.get("storeCode"))] or segs != [OPT.hanshow_account, OPT.hanshow_store]:
            return {"resultCode": 2001, "message": "门店不存在"}
        if str(body.get("batchSize")) != str(len(items)):
            return {"resultCode": 2002, "message": "batchSize与商品数不符"}
        STATE[vendor].extend(items)
        return {"resultCode": good, "batchNo": body.get("batchNo")}

    def sifei(self, body):
        sign = md5(str(body.get("account")) + str(body.get("storeCode")) + str(body.get("timestamp")) + OPT.sifei_key)
        if str(body.get("sign")).lower() != sign or str(body.get("account")) != OPT.sifei_account:
            return {"code": 401, "msg": "签名错误"}
        STATE["sifei"].extend(body.get("items") or [])
        return {"code": 200, "msg": "ok"}

    def zhikong(self, sub, body):
        if sub == "user/login":
            try:
                pwd = rsa_decrypt(body.get("password") or "")
            except Exception:
                return {"success": False, "message": "密码解密失败"}
            if body.get("account") != OPT.zhikong_user or pwd != OPT.zhikong_pwd:
                return {"success": False, "message": "账号或密码错误"}
            return {"success": True, "data": {"token": new_token("zhikong")}}
        if sub == "item/batchImportItem":
            if not has_token("zhikong", self.headers.get("token")):
                return {"success": False, "message": "token无效"}
            STATE["zhikong"].extend(body.get("itemList") or [])
            return {"success": True}
        return {"success": False, "message": "no such path"}

    def xulong(self, sub, body):
        if sub in ("v2/sys/api/register", "v2/sys/api/tToken", "v2/sys/api/rToken"):
            text = "sid=" + str(body.get("sid")) + "&key=" + OPT.xulong_key + "&uid=" + str(body.get("uid")) + "&timestamp=" + str(body.get("timestamp"))
            if body.get("sign") != md5(text):
                return {"code": 401, "msg": "签名错误"}
            return {"code": 200, "data": {"token": new_token("xulong")}}
        if sub == "goods/goods/batch/edit":
            if not has_token("xulong", self.headers.get("token")):
                return {"code": 401, "msg": "token无效"}
            STATE["xulong"].extend(body if isinstance(body, list) else [])
            return {"code": 200, "msg": "ok"}
        return {"code": 404, "msg": "no such path"}


def main():
    global OPT
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=0)
    ap.add_argument("--hanshow-account", default="C001")
    ap.add_argument("--hanshow-store", default="S001")
    ap.add_argument("--sifei-account", default="1001")
    ap.add_argument("--sifei-key", default="sifei-key")
    ap.add_argument("--zhikong-user", default="zkuser")
    ap.add_argument("--zhikong-pwd", default="zkpwd")
    ap.add_argument("--baozi-operator", default="bzuser")
    ap.add_argument("--baozi-token", default="bztoken")
    ap.add_argument("--pangyou-shop", default="PY01")
    ap.add_argument("--yjt-app-id", default="yjt-app")
    ap.add_argument("--yjt-app-secret", default="yjt-secret")
    ap.add_argument("--xulong-key", default="xl-key")
    OPT = ap.parse_args()
    make_key()
    server = ThreadingHTTPServer(("127.0.0.1", OPT.port), Handler)
    print("PORT %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    sys.exit(main())
