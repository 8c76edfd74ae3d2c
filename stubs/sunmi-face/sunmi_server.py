#!/usr/bin/env python3
"""Stand-in for the Sunmi open API that 012 DralaLio SunmiFaceHttpRequestService posts to (base .../SunmiFaceWebApi/).

Replaces: the face-group routes (ai/face/group/list, ai/face/group/, ai/face/, ai/face/info, ai/face/delete) used by
SunmiFaceService, and product/update (electronic labels, 001/003). Every POST is a signed form (urlencoded, or
multipart with image_file): vipKey must be the configured key, timestamp within 10 minutes, nonce not reused, and
signature = upper-case MD5 of the fields but signature, ordered by key, joined "k=v&", followed by "secret=<secret>".
It keeps the groups, faces and products it is sent (in memory) per secret_id / shop. Listens on 127.0.0.1;
`--port 0` picks a free port, printed as "PORT <n>" on the first line of stdout.
Run: python3 sunmi_server.py --port 0 --key YOUR_VIP_KEY --secret YOUR_SIGN_SECRET
"""
import argparse, hashlib, json, sys, threading, time, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

LOCK = threading.Lock()
GROUPS = {}     # secret_id -> {group_id: {"group_name", "group_type", "faces": {face_id: {"name", "md5"}}}}
PRODUCTS = {}   # shop_id -> {product key: product}
NONCES = {}
SEQ = [0]


def parse_multipart(raw, ctype):
    boundary = ctype.split("boundary=", 1)[1].strip().strip('"').encode()
    fields, files = {}, {}
    for part in raw.split(b"--" + boundary):
        if b"\r\n\r\n" not in part:
            continue
        head, _, body = part.partition(b"\r\n\r\n")
        body = body[:-2] if body.endswith(b"\r\n") else body
        disp = [h for h in head.decode("utf-8", "replace").split("\r\n") if h.lower().startswith("content-disposition")]
        if not disp:
            continue
        attrs = {}
        for item in disp[0].split(";")[1:]:
            k, _, v = item.strip().partition("=")
            attrs[k] = v.strip('"')
        if "filename" in attrs:
            files[attrs.get("name")] = body
        else:
            fields[attrs.get("name")] = body.decode("utf-8")
    return fields, files


def sort_key(k):
    # 调用方按 .NET 默认字符串比较排序：不分大小写优先、标点在字母数字之前
    return (k.lower().replace("_", "\x01"), k.swapcase())


def check_sign(f):
    for n in ("vipKey", "timestamp", "nonce", "signature"):
        if not f.get(n):
            return 10001, "缺少参数 %s" % n
    if f["vipKey"] != ARGS.key:
        return 10003, "vipKey 无效"
    if not f["timestamp"].isdigit() or len(f["timestamp"]) != 10 or abs(int(f["timestamp"]) - time.time()) > 600:
        return 10002, "timestamp 已过期"
    text = "".join("%s=%s&" % (k, f[k]) for k in sorted((k for k in f if k != "signature"), key=sort_key))
    if hashlib.md5((text + "secret=" + ARGS.secret).encode("utf-8")).hexdigest().upper() != f["signature"]:
        return 10003, "签名错误"
    if (f["nonce"], f["timestamp"]) in NONCES:
        return 10004, "nonce 已使用"
    NONCES[(f["nonce"], f["timestamp"])] = time.time()
    return 0, ""


def ok(data=None):
    return {"code": 0, "msg": "OK", "data": data}


def fail(code, msg):
    return {"code": code, "msg": msg, "data": None}


def route(path, f, files):
    if path == "product/update":
        if not f.get("shop_id"):
            return fail(40001, "缺少 shop_id")
        try:
            items = json.loads(f.get("product_list") or "[]")
        except ValueError:
            return fail(40002, "product_list 格式错误")
        shop = PRODUCTS.setdefault(f["shop_id"], {})
        for i, item in enumerate(items):
            key = str(item.get("id") or item.get("product_id") or item.get("seq_num") or len(shop) + i)
            shop[key] = item
        return ok({"count": len(items)})
    if not path.startswith("ai/face"):
        return fail(404, "接口不存在")
    if not f.get("secret_id"):
        return fail(40001, "缺少 secret_id")
    groups = GROUPS.setdefault(f["secret_id"], {})
    if path == "ai/face/group/list":
        return ok({"group_list": [{"group_id": g, "group_name": v["group_name"], "group_type": v["group_type"],
                                   "face_count": len(v["faces"])} for g, v in groups.items()]})
    if path == "ai/face/group":
        if not f.get("group_name"):
            return fail(40001, "缺少 group_name")
        SEQ[0] += 1
        gid = (f.get("group_id") or "group_") + str(SEQ[0])
        groups[gid] = {"group_name": f["group_name"], "group_type": f.get("group_type", "face"), "faces": {}}
        return ok({"group_id": gid})
    if path == "ai/face":
        if f.get("group_id") not in groups:
            return fail(40004, "分组不存在")
        image = files.get("image_file")
        if not image:
            return fail(40001, "缺少人脸图片")
        face_id = uuid.uuid4().hex[:16]
        groups[f["group_id"]]["faces"][face_id] = {"name": f.get("name", ""), "md5": hashlib.md5(image).hexdigest()}
        return ok({"face_id": face_id, "group_id": f["group_id"]})
    if path == "ai/face/info":
        for gid, g in groups.items():
            if f.get("face_id") in g["faces"]:
                face = g["faces"][f["face_id"]]
                return ok({"face_id": f["face_id"], "group_id": gid, "name": face["name"]})
        return fail(40004, "未找到与该 检测ID 关联的信息")
    if path == "ai/face/delete":
        try:
            ids = json.loads(f.get("face_ids") or "[]")
        except ValueError:
            return fail(40002, "face_ids 格式错误")
        g = groups.get(f.get("group_id"))
        if g is None:
            return fail(40004, "分组不存在")
        missing = [i for i in ids if i not in g["faces"]]
        if not ids or missing:
            return fail(40004, "未找到与该 检测ID 关联的信息")
        for i in ids:
            del g["faces"][i]
        return ok({"face_ids": ids})
    return fail(404, "接口不存在")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("sunmi-stub: " + (fmt % args) + "\n")

    def do_POST(self):
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        ctype = self.headers.get("Content-Type") or ""
        # 带文件时 RestSharp 106 发 multipart 正文，但 Content-Type 仍是调用方设的 x-www-form-urlencoded（带 boundary）
        if "boundary=" in ctype:
            fields, files = parse_multipart(raw, ctype)
        else:
            fields, files = {k: v[0] for k, v in parse_qs(raw.decode("utf-8"), keep_blank_values=True).items()}, {}
        path = urlparse(self.path).path
        while "//" in path:
            path = path.replace("//", "/")
        path = path.strip("/")
        if path.startswith(ARGS.base.strip("/") + "/"):
            path = path[len(ARGS.base.strip("/")) + 1:]
        with LOCK:
            code, msg = check_sign(fields)
            reply = fail(code, msg) if code else route(path, fields, files)
        body = json.dumps(reply, ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json;charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    global ARGS
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=0)
    ap.add_argument("--key", default="YOUR_VIP_KEY")
    ap.add_argument("--secret", default="YOUR_SIGN_SECRET")
    ap.add_argument("--base", default="SunmiFaceWebApi")
    ARGS = ap.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", ARGS.port), Handler)
    print("PORT %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
