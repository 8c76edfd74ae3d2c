#!/usr/bin/env python3
"""Stand-in for the Baidu AI open platform (aip.baidubce.com) and the weight-print dish server, used by 012 DralaLio.

Replaces: the OAuth token route, the face v3 API that the Baidu.AI package's Face client calls (FaceHelper),
the dish realtime_search / object_detect image API (ByDishDetectService) and the weight-print server's
by-ingredient route (ByDishDetectService.byingredient, base address from AIWeightPrintInit).
It keeps the groups, users, faces and dishes it is sent (in memory) and answers searches from them:
images are compared by a small colour thumbnail (8x8) of the picture's subject (PNG is decoded; other bytes are
compared by their byte histogram). person/verify compares with the faces kept under the user id equal to
the ID-card number (the stand-in has no ID photo register); faceverify cannot tell liveness from a still picture
and gives 0. Listens on 127.0.0.1; `--port 0` picks a free port, printed as
"PORT <n>" on the first line of stdout. `--client AK:SK` (repeatable) limits the accepted key pairs.
Run: python3 aip_server.py --port 0
"""
import argparse, base64, hashlib, json, math, struct, sys, threading, time, uuid, zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

LOCK = threading.Lock()
TOKENS = {}          # access_token -> expiry time
CLIENTS = {}         # api key -> secret key (empty: any non-blank pair)
GROUPS = {}          # group_id -> {user_id: {"user_info": str, "faces": [{"face_token", "feature", "location", "ctime"}]}}
DISHES = {}          # cont_sign -> {"brief": str, "feature": ...}
SESSIONS = {}
LOG_ID = [int(time.time())]


def next_log_id():
    LOG_ID[0] += 1
    return LOG_ID[0]


# ---------- images ----------
def decode_png(data):
    """Returns (width, height, rows of (r,g,b)) for 8-bit PNG (grey, RGB, RGBA, grey+alpha), else None."""
    if data[:8] != b"\x89PNG\r\n\x1a\n":
        return None
    pos, idat, width = 8, b"", 0
    while pos + 8 <= len(data):
        length, kind = struct.unpack(">I4s", data[pos:pos + 8])
        chunk = data[pos + 8:pos + 8 + length]
        if kind == b"IHDR":
            width, height, depth, ctype, _, _, interlace = struct.unpack(">IIBBBBB", chunk)
            if depth != 8 or interlace or ctype not in (0, 2, 4, 6):
                return None
        elif kind == b"IDAT":
            idat += chunk
        pos += 12 + length
    if not width:
        return None
    bpp = {0: 1, 2: 3, 4: 2, 6: 4}[ctype]
    raw = zlib.decompress(idat)
    stride = width * bpp
    rows, prev, i = [], bytearray(stride), 0
    for _ in range(height):
        ftype, line = raw[i], bytearray(raw[i + 1:i + 1 + stride])
        i += 1 + stride
        for x in range(stride):
            a = line[x - bpp] if x >= bpp else 0
            b = prev[x]
            c = prev[x - bpp] if x >= bpp else 0
            if ftype == 1:
                line[x] = (line[x] + a) & 255
            elif ftype == 2:
                line[x] = (line[x] + b) & 255
            elif ftype == 3:
                line[x] = (line[x] + (a + b) // 2) & 255
            elif ftype == 4:
                p = a + b - c
                pa, pb, pc = abs(p - a), abs(p - b), abs(p - c)
                line[x] = (line[x] + (a if pa <= pb and pa <= pc else b if pb <= pc else c)) & 255
        prev = line
        if bpp in (1, 2):
            rows.append([(line[x * bpp],) * 3 for x in range(width)])
        else:
            rows.append([tuple(line[x * bpp:x * bpp + 3]) for x in range(width)])
    return width, height, rows


def analyse(b64):
    """Feature and subject location of a base64 image; raises ValueError when it is not an image."""
    try:
        data = base64.b64decode(b64, validate=False)
    except Exception:
        raise ValueError("image format error")
    if not data:
        raise ValueError("image format error")
    png = decode_png(data)
    if png is None:
        hist = [0] * 256
        for byte in data:
            hist[byte] += 1
        return {"kind": "hist", "v": hist}, None
    width, height, rows = png
    bg = rows[0][0]
    xs = [x for y in range(height) for x in range(width) if rows[y][x] != bg]
    ys = [y for y in range(height) for x in range(width) if rows[y][x] != bg]
    if not xs:
        return {"kind": "thumb", "v": None}, None
    left, top, right, bottom = min(xs), min(ys), max(xs), max(ys)
    w, h = right - left + 1, bottom - top + 1
    thumb = []
    for ty in range(8):
        for tx in range(8):
            thumb.extend(rows[top + ty * h // 8][left + tx * w // 8])
    return {"kind": "thumb", "v": thumb}, {"left": float(left), "top": float(top), "width": w, "height": h, "rotation": 0}


def similarity(f1, f2):
    """0..1: 1 for the same subject."""
    if f1["kind"] != f2["kind"] or f1["v"] is None or f2["v"] is None:
        return 0.0
    if f1["kind"] == "thumb":
        diff = sum(abs(a - b) for a, b in zip(f1["v"], f2["v"])) / float(len(f1["v"]))
        return max(0.0, 1.0 - diff / 64.0)
    dot = sum(a * b for a, b in zip(f1["v"], f2["v"]))
    norm = math.sqrt(sum(a * a for a in f1["v"])) * math.sqrt(sum(b * b for b in f2["v"]))
    return dot / norm if norm else 0.0


class AipError(Exception):
    def __init__(self, code, msg):
        Exception.__init__(self, msg)
        self.code, self.msg = code, msg


def need(p, *names):
    for n in names:
        if p.get(n) in (None, ""):
            raise AipError(222001, "param[%s] is null" % n)


def face_of(p):
    need(p, "image")
    if p.get("image_type", "BASE64") != "BASE64":
        raise AipError(222200, "image_type only BASE64 supported here")
    try:
        feature, location = analyse(p["image"])
    except ValueError:
        raise AipError(222203, "image check fail")
    if feature["v"] is None:
        raise AipError(222202, "pic not has face")
    return feature, location


def group(gid):
    if gid not in GROUPS:
        raise AipError(223100, "group is not exist")
    return GROUPS[gid]


def user(gid, uid):
    users = group(gid)
    if uid not in users:
        raise AipError(223103, "user is not exist")
    return users[uid]


def add_face(u, p):
    feature, location = face_of(p)
    token = hashlib.md5(base64.b64decode(p["image"])).hexdigest()
    u["faces"] = [f for f in u["faces"] if f["face_token"] != token]
    u["faces"].append({"face_token": token, "feature": feature, "location": location,
                       "ctime": time.strftime("%Y-%m-%d %H:%M:%S")})
    return {"face_token": token, "location": location}


def best_users(feature, gids, only_user, limit):
    found = []
    for gid in gids:
        for uid, u in GROUPS.get(gid, {}).items():
            if only_user and uid != only_user:
                continue
            score = max([similarity(feature, f["feature"]) for f in u["faces"]] or [0.0])
            found.append({"group_id": gid, "user_id": uid, "user_info": u["user_info"], "score": round(score * 100, 2)})
    found.sort(key=lambda x: -x["score"])
    return found[:limit]


# ---------- face v3 ----------
def face_api(route, p):
    if route == "detect":
        feature, location = face_of(p)
        token = hashlib.md5(base64.b64decode(p["image"])).hexdigest()
        return {"face_num": 1, "face_list": [{"face_token": token, "location": location, "face_probability": 1}]}
    if route == "search":
        need(p, "group_id_list")
        feature, _ = face_of(p)
        gids = [g for g in str(p["group_id_list"]).split(",") if g]
        for gid in gids:
            group(gid)
        found = [f for f in best_users(feature, gids, p.get("user_id"), int(p.get("max_user_num") or 1)) if f["score"] > 0]
        if not found:
            raise AipError(222207, "match user is not found")
        return {"face_token": hashlib.md5(base64.b64decode(p["image"])).hexdigest(), "user_list": found}
    if route == "faceset/user/add":
        need(p, "group_id", "user_id")
        u = GROUPS.setdefault(p["group_id"], {}).setdefault(p["user_id"], {"user_info": "", "faces": []})
        if p.get("user_info"):
            u["user_info"] = p["user_info"]
        return add_face(u, p)
    if route == "faceset/user/update":
        need(p, "group_id", "user_id")
        u = user(p["group_id"], p["user_id"])
        face_of(p)
        u["faces"] = []
        if p.get("user_info"):
            u["user_info"] = p["user_info"]
        return add_face(u, p)
    if route == "faceset/face/delete":
        need(p, "group_id", "user_id", "face_token")
        u = user(p["group_id"], p["user_id"])
        left = [f for f in u["faces"] if f["face_token"] != p["face_token"]]
        if len(left) == len(u["faces"]):
            raise AipError(223106, "face is not exist")
        u["faces"] = left
        return None
    if route == "faceset/user/get":
        need(p, "user_id", "group_id")
        gids = list(GROUPS) if p["group_id"] == "@ALL" else [p["group_id"]]
        found = [{"user_info": GROUPS[g][p["user_id"]]["user_info"], "group_id": g} for g in gids
                 if p["user_id"] in GROUPS.get(g, {})]
        if not found:
            raise AipError(223103, "user is not exist")
        return {"user_list": found}
    if route == "faceset/face/getlist":
        need(p, "user_id", "group_id")
        u = user(p["group_id"], p["user_id"])
        return {"face_list": [{"face_token": f["face_token"], "ctime": f["ctime"]} for f in u["faces"]]}
    if route == "faceset/group/getusers":
        need(p, "group_id")
        users = sorted(group(p["group_id"]))
        start, length = int(p.get("start") or 0), int(p.get("length") or 100)
        return {"user_id_list": users[start:start + length]}
    if route == "faceset/user/copy":
        need(p, "user_id", "src_group_id", "dst_group_id")
        u = user(p["src_group_id"], p["user_id"])
        for gid in str(p["dst_group_id"]).split(","):
            group(gid)[p["user_id"]] = json.loads(json.dumps(u))
        return None
    if route == "faceset/user/delete":
        need(p, "group_id", "user_id")
        user(p["group_id"], p["user_id"])
        del GROUPS[p["group_id"]][p["user_id"]]
        return None
    if route == "faceset/group/add":
        need(p, "group_id")
        if p["group_id"] in GROUPS:
            raise AipError(223101, "group is already exist")
        GROUPS[p["group_id"]] = {}
        return None
    if route == "faceset/group/delete":
        need(p, "group_id")
        group(p["group_id"])
        del GROUPS[p["group_id"]]
        return None
    if route == "faceset/group/getlist":
        start, length = int(p.get("start") or 0), int(p.get("length") or 100)
        return {"group_id_list": sorted(GROUPS)[start:start + length]}
    if route == "person/verify":
        need(p, "id_card_number", "name")
        feature, _ = face_of(p)
        found = best_users(feature, list(GROUPS), p["id_card_number"], 1)
        if not found:
            raise AipError(222351, "id number and name not match or id number not exist")
        return {"score": found[0]["score"]}
    if route in ("match", "faceverify"):
        items = p.get("__list__") or []
        if not items:
            raise AipError(222001, "param[image] is null")
        faces = [face_of(i) for i in items]
        if route == "faceverify":
            # 一张静止照片看不出活体，活体分数给 0
            return {"face_liveness": 0, "face_list": [{"location": loc, "face_liveness": 0} for _, loc in faces]}
        if len(faces) < 2:
            raise AipError(222001, "param[image] is null")
        return {"score": round(similarity(faces[0][0], faces[1][0]) * 100, 2), "face_list": []}
    if route == "sessioncode":
        sid = "S" + uuid.uuid4().hex[:20]
        code = "%04d" % (int(hashlib.md5(sid.encode()).hexdigest(), 16) % 10000)
        SESSIONS[sid] = code
        return {"session_id": sid, "code": code}
    raise AipError(3, "Unsupported openapi method")


# ---------- dish realtime_search / object_detect / weight print ----------
def dish_api(route, p):
    if route in ("add", "search") or (route == "delete" and p.get("image")):
        need(p, "image")
        try:
            feature, location = analyse(p["image"])
        except ValueError:
            raise AipError(216201, "image format error")
        sign = hashlib.md5(base64.b64decode(p["image"])).hexdigest()
    if route == "add":
        if sign in DISHES:
            raise AipError(216681, "item exist")
        DISHES[sign] = {"brief": p.get("brief", ""), "feature": feature}
        return {"log_id": next_log_id(), "cont_sign": sign}
    if route == "search":
        found = sorted(({"brief": d["brief"], "cont_sign": s, "score": round(similarity(feature, d["feature"]), 4)}
                        for s, d in DISHES.items()), key=lambda x: -x["score"])
        found = [f for f in found if f["score"] >= 0.5][:5]
        return {"log_id": next_log_id(), "result_num": len(found), "result": found}
    if route == "delete":
        if not p.get("image"):
            need(p, "cont_sign")
            sign = p["cont_sign"]
        if sign not in DISHES:
            raise AipError(216680, "item not exist")
        del DISHES[sign]
        return {"log_id": next_log_id(), "cont_sign": sign}
    raise AipError(3, "Unsupported openapi method")


def object_detect(p):
    need(p, "image")
    try:
        feature, location = analyse(p["image"])
    except ValueError:
        raise AipError(216201, "image format error")
    if location is None:
        raise AipError(282810, "image recognize error")
    return {"log_id": next_log_id(), "result": location}


def by_ingredient(p):
    if not p.get("image"):
        return {"code": 1, "msg": "缺少图片", "result": []}
    try:
        feature, _ = analyse(p["image"])
    except ValueError:
        return {"code": 1, "msg": "图片格式错误", "result": []}
    found = []
    for sign, d in DISHES.items():
        score = similarity(feature, d["feature"])
        if score >= 0.5:
            try:
                brief = json.loads(d["brief"]) if d["brief"] else {}
            except ValueError:
                brief = {}
            found.append({"id": brief.get("id"), "name": brief.get("name"), "score": round(score, 4)})
    found.sort(key=lambda x: -x["score"])
    if not found:
        return {"code": 1, "msg": "未识别到菜品", "result": []}
    return {"code": 0, "msg": "OK", "result": found[:5]}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("aip-stub: " + (fmt % args) + "\n")

    def reply(self, obj, status=200):
        body = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json;charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def params(self):
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length) if length else b""
        body = {}
        if raw:
            text = raw.decode("utf-8")
            if text.lstrip().startswith(("{", "[")):
                data = json.loads(text)
                body = data if isinstance(data, dict) else {"__list__": data}
            else:
                body = {k: v[0] for k, v in parse_qs(text, keep_blank_values=True).items()}
        return url.path.replace("//", "/"), q, body

    def do_GET(self):
        self.handle_any()

    def do_POST(self):
        self.handle_any()

    def handle_any(self):
        try:
            path, q, body = self.params()
        except Exception:
            return self.reply({"error_code": 216201, "error_msg": "param format error"})
        with LOCK:
            if path == "/oauth/2.0/token":
                return self.reply(self.token({**body, **q}))
            if path.endswith("/" + ARGS.ingredient.strip("/")):
                return self.reply(by_ingredient(body))
            if q.get("access_token") not in TOKENS or TOKENS[q["access_token"]] < time.time():
                return self.reply({"error_code": 110, "error_msg": "Access token invalid or no longer valid"})
            p = {**q, **body}
            try:
                if path.startswith("/rest/2.0/face/v3/"):
                    result = face_api(path[len("/rest/2.0/face/v3/"):], p)
                elif path == "/rest/2.0/face/v1/faceliveness/sessioncode":
                    result = face_api("sessioncode", p)
                elif path.startswith("/rest/2.0/image-classify/v1/realtime_search/dish/"):
                    return self.reply(dish_api(path.rsplit("/", 1)[1], p))
                elif path == "/rest/2.0/image-classify/v1/object_detect":
                    return self.reply(object_detect(p))
                else:
                    raise AipError(3, "Unsupported openapi method")
                return self.reply({"error_code": 0, "error_msg": "SUCCESS", "log_id": next_log_id(),
                                   "timestamp": int(time.time()), "cached": 0, "result": result})
            except AipError as e:
                return self.reply({"error_code": e.code, "error_msg": e.msg, "log_id": next_log_id()})

    def token(self, p):
        if p.get("grant_type") != "client_credentials":
            return {"error": "unsupported_grant_type", "error_description": "The authorization grant type is not supported"}
        ak, sk = p.get("client_id", ""), p.get("client_secret", "")
        if not ak or (CLIENTS and ak not in CLIENTS):
            return {"error": "invalid_client", "error_description": "unknown client id"}
        if not sk or (CLIENTS and CLIENTS[ak] != sk):
            return {"error": "invalid_client", "error_description": "Client authentication failed"}
        token = "24." + uuid.uuid4().hex
        TOKENS[token] = time.time() + 2592000
        return {"access_token": token, "expires_in": 2592000, "scope": "public brain_all_scope vis-faceverify_faceverify_h5-face-liveness",
                "session_key": uuid.uuid4().hex, "refresh_token": "25." + uuid.uuid4().hex}


def main():
    global ARGS
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=0)
    ap.add_argument("--client", action="append", default=[], help="AK:SK accepted by the token route")
    ap.add_argument("--ingredient", default="api/dish/byingredient", help="weight-print route (ApiForAi.ByImageIngredient)")
    ARGS = ap.parse_args()
    for pair in ARGS.client:
        ak, sk = pair.split(":", 1)
        CLIENTS[ak] = sk
    server = ThreadingHTTPServer(("127.0.0.1", ARGS.port), Handler)
    print("PORT %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
