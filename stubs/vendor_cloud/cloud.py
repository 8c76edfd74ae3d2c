#!/usr/bin/env python3
"""Stand-in for the vendor cloud (Constants.SERVER_URL, ".../YzmSvr") and its takeout bridge (Constants.TakeOutURI,
".../WmSvr/common") that 008 ComBusinessLayer talks to through ClientSynBusiness and HttpUtils.request.

Every request is a form POST; every reply is {"retcode": "200" | other, "retmsg": ..., "data": ...}
(the takeout bridge answers retcode "1" for success, as ClientSynBusiness.isSuccessOne reads it).
It keeps what it is sent, in memory, and answers from it:
  stores / users / machines / parameters (login; a machine's "notify" and the head store's "clearalltime" go out with
  it), tables (paged download, and the remote query /data/query.do run
  over them in an in-memory SQLite), sale bills and logs (uploads; bill, refund, line and payway lookups, deleting one
  product's sales),
  parameter backups, versions, coupons (query / verify / unverify), mall and takeout orders, stock (shelf-life
  warnings and the stock of the products a sale or a label batch asks for), member search and payment reversals,
  scan-code logins, back-office bills (stock-in, stock adjust, allot, price bill), products added quickly, product
  image signs, top sellers and promotion-expiry pushes.
What it serves is loaded with POST /_stub/load (a JSON object merged into the state: "stores", "users",
"tables": {name: [rows]}, "coupons", "versions": {"formal": [...], "test": [...]}, "mall", "takeout",
"takeoutaccounts", "vips", "qddvips", "jkvips", "groupbuys", "bookings", "messages", "stock", "scales",
"labelgroups", "cloudprinters", "ecantong", "verifyorders", "qrlogins", "vipgifts");
A multipart upload's file comes in the form as base64 under "file"; uploaded logs and databases are kept in "uplogs".
A request that carries a queryresultid already answered gets the same answer again (kept in "queryresults").
GET /_stub/state returns the whole state (what was uploaded, coupons' use, orders' status);
POST /_stub/delay {"path": "...", "seconds": n} makes that path answer late (a time-out on the client side);
POST /_stub/drop {"path": "...", "times": n} closes the next n requests to that path without an answer;
POST /_stub/push (form sid, flag[, value]) publishes a push to the RabbitMQ server; the login hands out "rabbitmq" (loaded).
POST /_stub/late {"path": "...", "times": n} does the next n requests to that path but closes them unanswered (the
answer comes after the client gave up).
Listens on 127.0.0.1; --port 0 picks a free port, printed as "PORT <n>" on the first line of stdout.
Run: python3 cloud.py --port 0
"""
import argparse, base64, email, email.policy, hashlib, json, re, sqlite3, sys, threading, time, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

LOCK = threading.Lock()
STATE = {"stores": [], "users": [], "machines": [], "params": [], "tables": {}, "downloaded": {}, "sales": {},
         "logs": [], "serverparams": [], "backups": [], "versions": {"formal": [], "test": []}, "coupons": [],
         "mall": [], "takeout": [], "requests": []}
DELAY = {}
DROP = {}
LATE = {}
SEQ = [0]


def now():
    return time.strftime("%Y-%m-%d %H:%M:%S")


def ok(data=None, **more):
    r = {"retcode": "200", "retmsg": "", "data": data}
    r.update(more)
    return r


def fail(msg, code="500"):
    return {"retcode": code, "retmsg": msg, "data": None}


def vkey(v):
    return [int(x) if x.isdigit() else x for x in str(v).replace("-", ".").split(".")]


def login(f):
    store = next((s for s in STATE["stores"] if s.get("account") == f.get("account")), None)
    if store is None:
        return fail("商户号[" + f.get("account", "") + "]不存在")
    user = next((u for u in STATE["users"] if u.get("sid") == store["id"] and f.get("code") in (u.get("code"), u.get("mobile"))), None)
    if user is None or user.get("pwd") != f.get("pwd"):
        return fail("用户名或密码错误")
    if str(store.get("status", 1)) != "1":
        return fail("该商户已停用")
    pstore = next((s for s in STATE["stores"] if s["id"] == store.get("spid")), store)
    mach = next((m for m in STATE["machines"] if m.get("sid") == store["id"]), None)
    if mach is None:
        mach = {"sid": store["id"], "code": "%02d" % (len(STATE["machines"]) + 1), "machcode": f.get("machcode", ""), "stopflag": 0}
        STATE["machines"].append(mach)
    params = [p for p in STATE["params"] if p.get("sid") in (0, store["id"])]
    if isinstance(mach.get("notify"), dict):  # the terminal's clear notice goes out as JSON text
        mach = dict(mach, notify=json.dumps(mach["notify"], ensure_ascii=False))
    data = {"store": store, "pstore": pstore, "user": user, "mach": mach, "param": json.dumps(params, ensure_ascii=False),
            "verlist": json.dumps(store.get("verlist", []), ensure_ascii=False), "verservicelist": "", "usebillno": "",
            "version": "", "rabbitmq": STATE.get("rabbitmq", ""), "AlternateDomainName": store.get("AlternateDomainName", "")}
    return ok(data, sid=store["id"], spid=store.get("spid", store["id"]), requesttime=now())


def download(f):
    table, page, rows = f.get("table", ""), int(f.get("page", "1")), int(f.get("rows", "5000"))
    allrows = STATE["tables"].get(table)
    if allrows is None:
        return fail("表[" + table + "]不存在")
    key = f.get("sid", "") + "/" + f.get("machno", "") + "/" + table
    since = STATE["downloaded"].get(key, "") if f.get("increment") == "1" else ""
    chosen = [r for r in allrows if str(r.get("updatetime", "")) > since]
    part = chosen[(page - 1) * rows: page * rows]
    if len(part) < rows:
        STATE["downloaded"][key] = now()
    return ok(part)


def upload_sale(f):
    master = json.loads(f.get("master") or "null")
    if not master or not master.get("saleid"):
        return fail("单据为空")
    STATE["sales"][master["saleid"]] = {"master": master, "detail": json.loads(f.get("detail") or "[]"),
                                        "payway": json.loads(f.get("payway") or "[]")}
    return ok()


def backup(f):
    SEQ[0] += 1
    hisid = int(f.get("hisbakid", "0") or 0)
    old = next((b for b in STATE["backups"] if b["id"] == hisid), None)
    if old is not None:
        STATE["backups"].remove(old)
    b = {"id": hisid or SEQ[0], "sid": int(f.get("sid", "0")), "spid": int(f.get("spid", "0")), "code": f.get("code", ""),
         "name": f.get("bakname", ""), "shareflag": int(f.get("shareflag", "0")), "storeshareflag": int(f.get("storeshareflag", "0")),
         "data": json.loads(f.get("data") or "{}")}
    STATE["backups"].append(b)
    return ok({k: v for k, v in b.items() if k != "data"})


def backup_list(f):
    out = []
    for s in STATE["stores"]:
        if s.get("account") != f.get("account"):
            continue
        lst = [{k: v for k, v in b.items() if k != "data"} for b in STATE["backups"] if b["sid"] == s["id"]]
        out.append(dict(s, list=lst))
    return ok(out)


def restore(f):
    b = next((b for b in STATE["backups"] if b["id"] == int(f.get("bakid", "0"))), None)
    if b is None:
        return fail("备份不存在")
    t = f.get("type", "")
    return ok(b["data"] if not t else {k: v for k, v in b["data"].items() if k == t})


def coupon(fno):
    return next((c for c in STATE["coupons"] if c.get("fno") == fno), None)


def coupon_query(f):
    c = coupon(f.get("fno", ""))
    if c is None:
        return fail("优惠券[" + f.get("fno", "") + "]不存在")
    if c.get("useflag") == 1:
        return fail("优惠券[" + c["fno"] + "]已使用")
    if str(c.get("validend", "9999"))[:10] < now()[:10]:
        return fail("优惠券[" + c["fno"] + "]已过期")
    return ok(c, otherdata=c.get("limitids"))


def coupon_verify(f, use):
    items = json.loads(f.get("data") or "[]")
    found = [coupon(i.get("fno", "")) for i in items]
    for i, c in zip(items, found):
        if c is None:
            return fail("优惠券[" + i.get("fno", "") + "]不存在")
        if use and c.get("useflag") == 1:
            return fail("优惠券[" + c["fno"] + "]已使用")
        if not use and (c.get("useflag") != 1 or c.get("billno") != i.get("billno")):
            return fail("优惠券[" + c["fno"] + "]未在单据[" + i.get("billno", "") + "]使用")
    for i, c in zip(items, found):
        c.update({"useflag": 1, "billno": i.get("billno"), "usetime": now(), "realamt": i.get("amt")} if use else
                 {"useflag": 0, "billno": "", "usetime": None})
    return ok()


def mall_find(f):
    return next((o for o in STATE["mall"] if o.get("billid") == f.get("billid") or (f.get("billno") and o.get("billno") == f.get("billno"))), None)


def mall_orders(f, finished):
    d = json.loads(f.get("data") or "{}")
    lst = [o for o in STATE["mall"] if (o.get("orderstatus") in (3, 8)) == finished]
    if d.get("page"):
        size = int(d.get("pagesize", 200))
        lst = lst[(int(d["page"]) - 1) * size: int(d["page"]) * size]
    return ok({"list": lst, "total": len(lst)})


def mall_status(f):
    o = mall_find(f)
    if o is None:
        return fail("订单[" + f.get("billno", "") + "]不存在")
    if str(o.get("orderstatus")) != f.get("orderstatus", str(o.get("orderstatus"))):
        return fail("订单[" + o["billno"] + "]状态已变更，请刷新")
    o["orderstatus"] = int(f.get("status", o.get("orderstatus", 0)))
    if f.get("deliverycode") == "DADA" and not f.get("citycode"):
        return {"retcode": "999", "retmsg": "达达下单失败：未设置城市编码", "data": o}
    return ok(o)


def page_of(lst, f, sums=None):
    page, size = int(f.get("page", "1") or 1), int(f.get("pagesize", "20") or 20)
    r = {"list": lst[(page - 1) * size: page * size], "total": len(lst), "pages": (len(lst) + size - 1) // size}
    if sums is not None:
        r["sumdata"] = sums
    return r


def qdd(name, f):
    vips = STATE.setdefault("qddvips", [])
    flows = STATE.setdefault("qddflows", [])
    if name == "searchVip":
        v = next((v for v in vips if v.get("mobile") == f.get("phone")), None)
        return ok(v) if v else fail("会员[" + f.get("phone", "") + "]不存在")
    if name in ("chanMoney", "chanPoint"):
        v = next((v for v in vips if v.get("vipid") == f.get("vipid")), None)
        if v is None:
            return fail("会员不存在")
        field, amount = ("nowmoney", float(f.get("payamt", "0"))) if name == "chanMoney" else ("nowpoint", float(f.get("point", "0")))
        if v.get(field, 0) + amount < 0:
            return fail("会员余额不足" if name == "chanMoney" else "会员积分不足")
        if any(x["billno"] == f.get("billno") and x["kind"] == name for x in flows):
            return fail("单据[" + f.get("billno", "") + "]已处理")
        v[field] = round(v.get(field, 0) + amount, 2)
        flows.append({"kind": name, "vipid": v["vipid"], "mobile": v.get("mobile"), "billno": f.get("billno"), "memo": f.get("memo"),
                      "addmoney" if name == "chanMoney" else "addpoint": amount, "nowmoney": v.get("nowmoney"), "nowpoint": v.get("nowpoint"),
                      "createtime": now()})
        return ok(v)
    kind = "chanMoney" if name == "getVipMoneyList" else "chanPoint"
    lst = [x for x in flows if x["kind"] == kind and f.get("starttime", "") <= x["createtime"] <= f.get("endtime", "9")
           and (not f.get("mobile") or x["mobile"] == f.get("mobile")) and (not f.get("billno") or x["billno"] == f.get("billno"))]
    key = "addmoney" if kind == "chanMoney" else "addpoint"
    return ok(page_of(lst, f, json.dumps({key: sum(x[key] for x in lst)})))


def booking(name, f):
    books = STATE.setdefault("bookings", [])
    find = lambda: next((b for b in books if b.get("saleid") == f.get("saleid") or b.get("saleid") == json.loads(f.get("data") or "{}").get("saleid")), None)
    if name == "bakingReserSaleflow.do":
        m = json.loads(f.get("data") or "{}")
        if not m.get("detailList"):
            return fail("预定商品不能为空")
        if find() is not None:
            return fail("预定单已存在")
        m["billno"] = m.get("billno") or "YD%06d" % (len(books) + 1)
        books.append(m)
        return ok(m)
    b = find()
    if name == "getBakingReserSaleList":
        lst = [b for b in books if f.get("startdate", "") <= str(b.get("billdate", "")).replace("T", " ") <= f.get("enddate", "9")
               and (not f.get("status") or str(b.get("status")) == f.get("status")) and (not f.get("vipmobile") or b.get("vipmobile") == f.get("vipmobile"))
               and (not f.get("billno") or b.get("billno") == f.get("billno"))]
        return ok(page_of([{k: v for k, v in x.items() if k not in ("detailList", "paywayList")} for x in lst], f,
                          {"amt": sum(x.get("amt", 0) for x in lst), "dueamt": sum(x.get("dueamt", 0) for x in lst)}))
    if b is None:
        return fail("预定单不存在")
    if name == "getBakingReserSaleInfo":
        return ok({"detaillist": b.get("detailList") or [], "paywaylist": b.get("paywayList") or []})
    if b.get("status") == 2:
        return fail("预定单已结账")
    if name == "editBakingReserSaleInfo.do":
        b.update(json.loads(f.get("data") or "{}"))
        return ok(b)
    if name == "delBakingReserSaleInfo":
        books.remove(b)
        return ok()
    if name == "checkBakingReser":
        b.update(status=2, duesaleid=f.get("duesaleid"))
        b["paywayList"] = (b.get("paywayList") or []) + json.loads(f.get("duepayway") or "[]")
        return ok(b)
    return fail("接口不存在", "404")


def messages(name, f):
    msgs = STATE.setdefault("messages", [])
    if name == "showSysUserNotifcation":
        m = next((m for m in msgs if str(m.get("id")) == f.get("id")), None)
        if m is None:
            return fail("消息不存在")
        m["isread"] = 1
        return ok()
    lst = [m for m in msgs if f.get("starttime", "") <= m.get("issuetime", "") <= (f.get("endtime") or "9")
           and (not f.get("msgtype") or m.get("msgtype") == f.get("msgtype")) and f.get("content", "") in m.get("content", "")]
    return ok(page_of(lst, f))


def stock_warnings(f):
    limit = time.strftime("%Y-%m-%d", time.localtime(time.time() + 86400 * int(f.get("datediffs", "0") or 0)))
    lst = [dict(r, diffda=str((time.mktime(time.strptime(r["validdate"][:10], "%Y-%m-%d")) - time.mktime(time.strptime(now()[:10], "%Y-%m-%d"))) // 86400))
           for r in STATE.setdefault("stock", []) if r.get("validdate", "9")[:10] <= limit
           and (f.get("qtyflag") != "1" or r.get("qty", 0) > 0) and (not f.get("typeid") or r.get("typeid") == f.get("typeid"))
           and (not f.get("cond") or f.get("cond") in r.get("name", "") + r.get("barcode", ""))]
    return {"retcode": 0, "retmsg": "", "data": page_of(lst, f)}


def lose_storage(f):
    """The stock of each product in prolist in the store querysid, from the "stock" rows (sid, productid, colorid,
    sizeid, batchno, qty; no colour / size is "00"), summed per product, colour and size; a colour / size / batch given
    in the request narrows the rows. Version "2" (batch exact) keeps each batch apart."""
    wanted = json.loads(f.get("prolist") or "[]")
    exact = f.get("version") == "2"
    sums = {}
    for r in STATE.setdefault("stock", []):
        if str(r.get("sid")) != f.get("querysid"):
            continue
        for w in wanted:
            if r.get("productid") == w.get("productid") and all(not w.get(k) or (r.get(k) or "00") == w.get(k) for k in ("colorid", "sizeid")) \
                    and (not exact or not w.get("batchno") or r.get("batchno") == w.get("batchno")):
                key = (r["productid"], r.get("colorid") or "00", r.get("sizeid") or "00", (r.get("batchno") or "") if exact else "")
                row = sums.setdefault(key, {"sid": r["sid"], "productid": key[0], "colorid": key[1], "sizeid": key[2], "batchno": key[3], "qty": 0})
                qty = row["qty"] + r.get("qty", 0)
                row["qty"] = round(qty, 4) if isinstance(qty, float) else qty
                break
    return ok(list(sums.values()))


def douyin(name, f):
    coupons = STATE.setdefault("groupbuys", [])
    if name in ("getDyCoupunInfo", "getTuanGouCoupunInfo"):
        c = next((c for c in coupons if c.get("code") == f.get("code") or f.get("code") in c.get("certificates", [])), None)
        if c is None:
            return fail("券码[" + f.get("code", "") + "]无效")
        left = [x for x in c.get("certificates", []) if x not in c.setdefault("used", {})]
        if not left:
            return fail("券码[" + f.get("code", "") + "]已核销")
        return ok(dict(c, certificates=left, useQty=1))
    if name == "prepare":
        wanted = f.get("certificates", "").split(",")
        c = next((c for c in coupons if set(wanted) <= set(c.get("certificates", []))), None)
        if c is None or any(x in c.setdefault("used", {}) for x in wanted):
            return fail("券码已核销或无效")
        if c.get("verify_token") != f.get("verify_token"):
            return fail("核销凭证无效，请重新查询")
        for x in wanted:
            c["used"][x] = {"saleid": f.get("saleid"), "billno": f.get("billno")}
        return ok()
    if name == "cancelPrepare":
        hit = [(c, x) for c in coupons for x, u in list(c.get("used", {}).items()) if u["saleid"] == f.get("saleid")]
        if not hit:
            return fail("单据[" + f.get("saleid", "") + "]没有核销的券")
        for c, x in hit:
            del c["used"][x]
        return ok()
    return fail("接口不存在", "404")


def jkcard(name, f):
    vips = STATE.setdefault("jkvips", [])
    flows = STATE.setdefault("jkflows", [])
    if name == "getVipInfo.do":
        cond = f.get("cond", "")
        if f.get("searchtype") == "1":
            return ok([v for v in vips if v.get("vipid") == cond])
        return ok([v for v in vips if cond and (cond in v.get("mobile", "") or cond == v.get("vipno") or cond in v.get("name", ""))])
    v = next((v for v in vips if v.get("vipid") == f.get("vipid")), None)
    if v is None:
        return fail("会员不存在")
    amt = float(f.get("payamt", "0"))
    if amt >= 0:
        if v.get("nowmoney", 0) < amt:
            return fail("会员余额不足")
    else:
        paid = sum(x["payamt"] for x in flows if x["billno"] == f.get("billno") and x["vipid"] == v["vipid"])
        if paid + amt < -0.001:
            return fail("单据[" + f.get("billno", "") + "]没有可退的扣款")
    v["nowmoney"] = round(v.get("nowmoney", 0) - amt, 2)
    flows.append({"vipid": v["vipid"], "billno": f.get("billno"), "payamt": amt, "memo": f.get("memo"), "createtime": now()})
    return ok(v)


def verifyconfirm(f):
    o = STATE.setdefault("verifyorders", {}).get(f.get("billno", ""))
    if o is None:
        return fail("订单[" + f.get("billno", "") + "]不存在")
    if o.get("verified"):
        return fail("订单[" + f.get("billno", "") + "]已核销")
    o["verified"] = 1
    return ok(json.dumps({"data": [o]}, ensure_ascii=False))


def scale(name, f):
    scales = STATE.setdefault("scales", [])
    binds = STATE.setdefault("scalebinds", [])
    sid = int(f.get("sid", "0") or 0)
    if name == "saveScaleInfo":
        m = json.loads(f.get("master") or "{}")
        if any(x.get("ipaddress") == m.get("ipaddress") and x.get("scaleid") != m.get("scaleid") for x in scales):
            return fail("IP地址[" + str(m.get("ipaddress")) + "]已绑定其他条码秤")
        old = next((x for x in scales if m.get("scaleid") and x.get("scaleid") == m.get("scaleid")), None)
        if old is None:
            m.update(scaleid=m.get("scaleid") or uuid.uuid4().hex[:20], sid=sid, createtime=now())
            scales.append(m)
        else:
            old.update(m)
            m = old
        m["updatetime"] = now()
        return ok(m)
    if name == "findList":
        return ok([x for x in scales if x.get("sid") == sid])
    if name == "delScaleInfo":
        if not any(x.get("scaleid") == f.get("scaleid") for x in scales):
            return fail("条码秤不存在")
        scales[:] = [x for x in scales if x.get("scaleid") != f.get("scaleid")]
        binds[:] = [b for b in binds if b.get("scaleid") != f.get("scaleid")]
        return ok()
    if name == "addScaleProductInfo":
        for b in json.loads(f.get("productlist") or "[]"):
            if not any(x.get("scaleid") == b.get("scaleid") and x.get("productid") == b.get("productid") for x in binds):
                binds.append(b)
        return ok()
    if name == "delScaleDetails":
        ids = f.get("productids", "").split(",")
        binds[:] = [b for b in binds if not (b.get("scaleid") == f.get("scaleid") and b.get("productid") in ids)]
        return ok()
    if name == "findDetailsList":
        ids = [x.get("scaleid") for x in scales if f.get("ipaddress") and x.get("ipaddress") == f.get("ipaddress")] + [f.get("scaleid")]
        return ok([b for b in binds if b.get("scaleid") in ids and f.get("cond", "") in str(b.get("productid", "")) + str(b.get("productname", ""))])
    return fail("接口不存在", "404")


def label_group(name, f):
    groups = STATE.setdefault("labelgroups", [])
    g = next((x for x in groups if x["groupid"] == f.get("groupid")), None)
    if name == "add.do":
        if any(x["groupname"] == f.get("groupname") for x in groups):
            return fail("方案[" + f.get("groupname", "") + "]已存在")
        g = {k: f.get(k, "") for k in ("groupname", "datatype", "subtype", "starttime", "endtime")}
        g.update(groupid=uuid.uuid4().hex[:20], detailList=[])
        groups.append(g)
        return ok(g)
    if name == "findList.do":
        return ok({"list": [{k: v for k, v in x.items() if k != "detailList"} for x in groups]})
    if g is None:
        return fail("方案不存在")
    if name == "update.do":
        g.update({k: f.get(k, g.get(k)) for k in ("groupname", "datatype", "subtype", "starttime", "endtime")})
        if f.get("updatetype") == "1" and "orders" in f:
            g["detailList"] = json.loads(f["orders"] or "[]")
        return ok(g)
    if name == "delete.do":
        groups.remove(g)
        return ok()
    if name == "getInfo.do":
        return ok(g)
    return fail("接口不存在", "404")


def cloud_print(name, f):
    printers = STATE.setdefault("cloudprinters", [])
    defaults = STATE.setdefault("printdefaults", {})
    if name == "findBoyouPrintList":
        return ok(printers)
    if name == "setDefData":
        if not f.get("type"):
            return fail("类型不能为空")
        defaults[f["type"]] = {"type": f["type"], "templateid": "T" + f["type"], "name": "默认模板" + f["type"], "isdefault": 1}
        return ok()
    if name == "getPrintTemplateByBoyou":
        return ok([defaults[f.get("type")]] if f.get("type") in defaults else [])
    if name == "printTaskBoyou":
        if not printers:
            return fail("未绑定云打印机")
        if f.get("type") not in defaults:
            return fail("未设置默认打印模板")
        STATE.setdefault("printtasks", []).append({k: f.get(k, "") for k in ("type", "pono", "billid", "code")})
        return ok()
    return fail("接口不存在", "404")


def vip(name, f):
    vips = STATE.setdefault("vips", [])
    v = next((v for v in vips if v.get("vipid") == f.get("vipid")), None)
    if name == "getvipinfo.do":
        return ok(v) if v else fail("会员不存在")
    if name == "pay.do":
        if v is None:
            return fail("会员不存在")
        amt = float(f.get("payamt", "0"))
        STATE.setdefault("vipflows", [])
        if amt > 0 and v.get("nowmoney", 0) < amt:
            r = fail("会员余额不足")
        elif amt < 0 and sum(x["payamt"] for x in STATE["vipflows"] if x["billno"] == f.get("billno", "").lstrip("R") and x["vipid"] == v["vipid"]) + amt < -0.001:
            r = fail("单据[" + f.get("billno", "") + "]没有可退的储值")
        else:
            v["nowmoney"] = round(v.get("nowmoney", 0) - amt, 2)
            STATE["vipflows"].append({"vipid": v["vipid"], "billno": f.get("billno", "").lstrip("R"), "payamt": amt, "createtime": now()})
            r = ok(v)
        return r
    return fail("接口[/vip/" + name + "]不存在", "404")


def query(f):
    """Runs the query the client sends over the tables the cloud holds (in-memory SQLite; SQL Server table hints
    such as with(nolock) are dropped and isnull() is read as ifnull()); page/rows > 0 pages the result."""
    sql = re.sub(r"with\s*\(\s*nolock\s*\)", "", f.get("sql", ""), flags=re.I).strip().rstrip(";")
    sql = re.sub(r"\bisnull\s*\(", "ifnull(", sql, flags=re.I)
    if not re.match(r"(?is)^\s*select\b", sql):
        return fail("只允许查询语句")
    db = sqlite3.connect(":memory:")
    db.row_factory = sqlite3.Row
    for table, rows in STATE["tables"].items():
        cols = sorted({k for r in rows for k in r}) or ["id"]
        db.execute("create table %s (%s)" % (table, ",".join('"%s"' % c for c in cols)))
        db.executemany("insert into %s values (%s)" % (table, ",".join("?" * len(cols))),
                       [[r.get(c) if not isinstance(r.get(c), (dict, list)) else json.dumps(r.get(c)) for c in cols] for r in rows])
    page, rows = int(f.get("page", "0") or 0), int(f.get("rows", "0") or 0)
    if rows > 0:
        sql = "select * from (%s) limit %d offset %d" % (sql, rows, max(page - 1, 0) * rows)
    try:
        return ok([dict(r) for r in db.execute(sql).fetchall()])
    except sqlite3.Error as e:
        return fail("查询失败：" + str(e))
    finally:
        db.close()


TAKEOUT_STATUS = {"orderConfirm.do": 12, "orderDeliver.do": 4, "orderCancel.do": 2, "orderRefundAgree.do": 2, "orderRefundDisAgree.do": 12}


def takeout(path, f):
    d = json.loads(f.get("data") or "{}")
    name = path.rsplit("/", 1)[-1]
    one = lambda data, msg="": {"retcode": "1", "retmsg": msg, "data": data}
    refuse = lambda msg: {"retcode": "0", "retmsg": msg, "data": None}
    accounts = STATE.setdefault("takeoutaccounts", [])
    if name in ("queryAccount.do", "registAccount.do"):
        acc = next((a for a in accounts if a["account"] == d.get("account")), None)
        if acc is None and name == "registAccount.do":
            acc = {"account": d.get("account"), "id": str(1000 + len(accounts)), "pwd": uuid.uuid4().hex[:8], "shopname": d.get("shopname"),
                   "callback": d.get("callback"), "elmtoken": "", "meituantoken": "", "jdtoken": "", "stores": {"1": "休息中", "2": "休息中", "3": "休息中", "5": "休息中"}}
            accounts.append(acc)
        return one({k: v for k, v in acc.items() if k != "stores"}) if acc else refuse("账号未注册")
    acc = next((a for a in accounts if str(a["id"]) == str(d.get("sid")) and a["pwd"] == d.get("pwd")), None)
    if acc is None:
        return refuse("外卖账号或密码错误")
    if name == "queryStore.do":
        return one(acc["stores"])
    if name in ("openStore.do", "closeStore.do"):
        for k in acc["stores"]:
            if acc.get({"1": "elmtoken", "2": "meituantoken", "5": "jdtoken"}.get(k, ""), ""):
                acc["stores"][k] = "营业中" if name == "openStore.do" else "休息中"
        return one(None)
    orders = [o for o in STATE["takeout"] if str(o.get("sid", acc["id"])) == str(acc["id"])]
    if name == "orderGetAll.do":
        return one([o for o in orders if o.get("orderstatus") not in (2, 3)])
    if name == "queryFinishOrder.do":
        return one([o for o in orders if o.get("orderstatus") in (2, 3)])
    o = next((o for o in orders if str(o.get("orderid")) == str(d.get("orderid"))), None)
    if o is None:
        return refuse("订单不存在")
    if name in TAKEOUT_STATUS:
        if name == "orderConfirm.do" and o.get("orderstatus") not in (0, 1):
            return refuse("订单[" + str(o.get("orderview")) + "]状态为" + str(o.get("orderstatus")) + "，不能接单")
        o["orderstatus"] = TAKEOUT_STATUS[name]
        o["memo_" + name] = d.get("memo", d.get("reason", ""))
    return one(o)


def multipart(body, ctype):
    if not ctype.startswith("multipart/"):
        return None
    msg = email.message_from_bytes(b"Content-Type: " + ctype.encode() + b"\r\n\r\n" + body, policy=email.policy.HTTP)
    f = {}
    for part in msg.iter_parts():
        data = part.get_payload(decode=True)
        name = part.get_param("name", header="content-disposition")
        f[name] = base64.b64encode(data).decode() if part.get_filename() else data.decode("utf-8")
    return f


def uplog_routes(p, f):
    if p not in ("/sys/uploadLogFile.do", "/sys/uploadDataBase.do"):
        return None
    data = base64.b64decode(f.get("file") or "")
    if not data:
        return fail("文件为空")
    if p == "/sys/uploadDataBase.do" and not f.get("filename", "").endswith(".db3"):
        return fail("不是数据库文件")
    STATE.setdefault("uplogs", []).append({"path": p, "sid": f.get("sid"), "machno": f.get("machno"), "filetype": f.get("filetype"),
                                           "filename": f.get("filename"), "size": len(data), "sha1": hashlib.sha1(data).hexdigest()})
    return ok()
def push_routes(p, f):
    """POST /_stub/push (form sid, flag[, value][, host]): the cloud's push, published as JSON {"sid", "flag", "value"}
    to the fanout exchange "cloudpos.push" of the RabbitMQ server on host (default 127.0.0.1); answers 500 while the
    server is down or no listener's queue is bound (mandatory publish returned)."""
    if p != "/_stub/push":
        return None
    sys.path.append("/usr/lib/python3/dist-packages")  # Debian's python3-pika, when python3 is another build
    import pika
    msg = {"sid": f.get("sid", ""), "flag": f.get("flag", "")}
    if f.get("value"):
        msg["value"] = f["value"]
    try:
        conn = pika.BlockingConnection(pika.ConnectionParameters(f.get("host", "127.0.0.1"), connection_attempts=1))
        try:
            ch = conn.channel()
            ch.exchange_declare("cloudpos.push", "fanout")
            ch.confirm_delivery()
            ch.basic_publish("cloudpos.push", "", json.dumps(msg, ensure_ascii=False).encode("utf-8"), mandatory=True)
        finally:
            conn.close()
    except Exception as e:
        return fail("推送未送达：" + type(e).__name__ + " " + str(e))
    return ok(msg)
def search_login_bill_routes(p, f):
    """The member search by mobile, card or number (/vip/getvipinfo.do with seachkey; searchtype 1 exact, 0 also
    part of the mobile or name; rfcardflag 1 also the card's chip id rfcardid), the reversal of a member payment
    (/vip/unpay.do, /onecard/api/unpay.do: gives back up to what the bill paid through /vip/pay.do), the scan-code
    login ("qrlogins": {logincode: {"account", "code"}} is what the phone confirmed; status 0 waiting, 1 confirmed,
    2 used or older than 5 minutes) and the back-office bill saves, kept in "bills" by kind."""
    vips = STATE.setdefault("vips", [])
    if p == "/vip/getvipinfo.do":
        key = f.get("seachkey", "")
        fields = ["vipid", "vipno", "mobile"] + (["rfcardid"] if f.get("rfcardflag") == "1" else [])
        found = [v for v in vips if v.get("status", 1) != 0 and (v.get("vipno") == f["vipno"] if f.get("vipno") else key and (
            any(v.get(k) == key for k in fields) or f.get("searchtype") != "1" and (key in v.get("mobile", "") or key in v.get("vipname", ""))))]
        return ok(found)
    if p == "/sys/queryLoginState.do":
        if not f.get("logincode"):
            return fail("登录码为空")
        q = STATE.setdefault("qrlogins", {}).setdefault(f["logincode"], {})
        q.setdefault("since", time.time())
        status = 2 if q.get("used") or not q.get("account") and time.time() - q["since"] > 300 else 1 if q.get("account") else 0
        return ok({"logincode": f["logincode"], "status": status})
    if p == "/sys/qrlogin.do":
        q = STATE.setdefault("qrlogins", {}).get(f.get("logincode", ""))
        if not q or not q.get("account") or q.get("used"):
            return fail("二维码未确认或已失效，请刷新")
        user = next((u for s in STATE["stores"] if s.get("account") == q["account"] for u in STATE["users"]
                     if u.get("sid") == s["id"] and q.get("code") in (u.get("code"), u.get("mobile"))), None)
        if user is None:
            return fail("扫码用户不存在")
        r = login(dict(f, account=q["account"], code=q["code"], pwd=user.get("pwd")))
        if r["retcode"] == "200":
            q["used"] = 1
        return r
    saves = {"/purchase/stockin/add.do": ("stockin", "detail", "JH"), "/inventory/adjustment/add.do": ("kcadjust", "detail", "PD"),
             "/frm/saveStockAdjust.do": ("stockadjust", "detail", "TZ"), "/chain/allocation/add.do": ("allot", "orders", "PH"),
             "/mp/saveMPMasterInfo.do": ("mp", "orders", "MP")}
    if p in ("/vip/unpay.do", "/onecard/api/unpay.do"):
        v = next((v for v in vips if v.get("vipid") == f.get("vipid")), None)
        flows = STATE.setdefault("vipflows", [])
        billno, amt = f.get("billno", "").lstrip("R"), abs(float(f.get("payamt", "0") or 0))
        if v is None:
            r = fail("会员不存在")
        elif amt == 0 or sum(x["payamt"] for x in flows if x["billno"] == billno and x["vipid"] == v["vipid"]) < amt - 0.001:
            r = fail("单据[" + billno + "]没有可撤销的会员付款")
        else:
            v["nowmoney"] = round(v.get("nowmoney", 0) + amt, 2)
            flows.append({"vipid": v["vipid"], "billno": billno, "payamt": -amt, "createtime": now()})
            r = ok(v)
    elif p in saves:
        kind, key, prefix = saves[p]
        m, detail = json.loads(f.get("master") or "{}") or {}, json.loads(f.get(key) or "[]") or []
        bills = STATE.setdefault("bills", {}).setdefault(kind, [])
        old = next((b for b in bills if m.get("billid") and b["master"].get("billid") == m["billid"]), None)
        if not detail:
            return fail("单据明细不能为空")
        if old is not None and old["master"].get("status") == 1:
            return fail("单据[" + str(old["master"].get("billno")) + "]已审核，不能修改")
        m.update(billid=m.get("billid") or uuid.uuid4().hex[:20], status=m.get("status") or 0, sid=m.get("sid") or int(f.get("sid", "0") or 0),
                 billno=m.get("billno") or prefix + time.strftime("%Y%m%d") + "%04d" % (len(bills) + 1))
        if old is None:
            bills.append({"master": m, "detail": detail})
        else:
            old.update(master=m, detail=detail)
        r = ok({"mastre": m, "billid": m["billid"]} if kind == "mp" else m)
    else:
        return None
    return r
def product_routes(p, f):
    """Product calls of ProductDBBusiness: quick add (kept in tables["t_bi_product"]), image signs, top sellers counted
    from the uploaded sale lines, promotion-expiry pushes (kept in "promotionexceed")."""
    if p == "/product/fastAddProduct.do":
        prod = json.loads(f.get("product") or "{}")
        rows = STATE["tables"].setdefault("t_bi_product", [])
        if any(r.get("barcode") == prod.get("barcode") and r.get("status", 1) == 1 for r in rows):
            return fail("商品条码[" + str(prod.get("barcode")) + "]已存在")
        prod.update(productid=prod.get("productid") or uuid.uuid4().hex[:20], sid=int(f.get("sid", "0") or 0), status=1,
                    createtime=now(), updatetime=now())
        rows.append(prod)
        return ok(prod)
    if p == "/product/updateSelfImageURLSign.do":
        if not f.get("productid") or not f.get("imageurl"):
            return fail("商品或图片地址为空")
        images = STATE["tables"].setdefault("t_bi_product_image", [])
        SEQ[0] += 1
        img = {"id": SEQ[0], "sid": int(f.get("sid", "0") or 0), "productid": f["productid"], "imageurl": f["imageurl"],
               "congsign": f.get("congsign", ""), "status": 1, "createtime": now(), "updatetime": now()}
        images.append(img)
        return ok(img)
    if p == "/product/deleteSelfImageURLSign.do":
        images = STATE["tables"].setdefault("t_bi_product_image", [])
        n = len(images)
        images[:] = [i for i in images if str(i.get("id")) != f.get("id")]
        return ok() if len(images) < n else fail("图片不存在")
    if p == "/saleproduct/getTopSalesProduct.do":
        qty = {}
        for bill in STATE["sales"].values():
            m = bill["master"]
            if str(m.get("sid")) == f.get("sid") and f.get("starttime", "") <= str(m.get("billdate", ""))[:19].replace("T", " ") <= f.get("endtime", "9999"):
                for d in bill["detail"]:
                    qty[d.get("productid")] = qty.get(d.get("productid"), 0) + float(d.get("qty", 0) or 0)
        top = sorted(qty.items(), key=lambda x: -x[1])[:int(f.get("top", "10") or 10)]
        return ok([{"productid": k, "saleqty": v, "isort": i + 1} for i, (k, v) in enumerate(top)])
    if p == "/product/sendPromotionExceed.do":
        STATE.setdefault("promotionexceed", []).append({"sid": f.get("sid"), "products": json.loads(f.get("productlist") or "[]"), "createtime": now()})
        return ok()
def member_routes(p, f):
    """Member card operations over "vips" (cardstatus 0 not issued, 1 normal, 2 lost, 3 stopped; a member without
    one counts as normal; "cardnums" holds its card-count items, "givemoney" the top-up bonus not refundable), the
    recharge rules of tables["t_vip_recharge_scope"] and the point gifts of "vipgifts"."""
    routes = {"/sale/queryVipPointSet.do", "/onecard/api/pay.do"} | {"/vip/" + n for n in (
        "queryVipRule.do", "checkexists.do", "getRefundAmount.do", "lost.do", "unlost.do", "reissue.do", "invalid.do", "changepwd.do", "cardnumdelay.do",
        "addmoney.do", "point.do", "point2amt.do", "refund.do", "addcardnum.do", "refundcardnum.do")} | {"/onecard/api/" + n for n in ("queryVipRule.do", "addmoney.do", "getVipList.do")}
    name = p.rsplit("/", 1)[-1]
    if p not in routes:
        return None
    vips = STATE.setdefault("vips", [])
    num = lambda k: float(f.get(k, "0") or 0)
    if name == "queryVipPointSet.do":
        cond, day = f.get("cond", ""), now()[:10]
        gifts = [g for g in STATE.setdefault("vipgifts", []) if g.get("status", 1) == 1 and (not cond or cond in g.get("productcode", "") or cond in g.get("productname", ""))
                 and str(g.get("starttime") or "0000")[:10] <= day <= str(g.get("endtime") or "9999")[:10]]
        size = int(f.get("pagesize", "0") or 0)
        page = gifts[(int(f.get("page", "1") or 1) - 1) * size:][:size] if f.get("is_page") == "1" and size > 0 else gifts
        return ok(page, otherdata=len(gifts))
    if name == "queryVipRule.do":
        amt = num("amt")
        rules = [r for r in STATE["tables"].get("t_vip_recharge_scope", []) if str(r.get("typeid")) in (f.get("typeid"), "0") and r.get("status", 1) == 1
                 and r.get("stopflag", 1) == 1 and r.get("frommoney", 0) <= amt and (not r.get("tomoney") or amt <= r["tomoney"])]
        r = max(rules, key=lambda r: r.get("frommoney", 0), default=None)
        if r is None:
            return ok({"giveamt": 0, "rechargpoint": 0, "id": "", "rechargeflag": 0})
        give = amt * r.get("rechargeset", 0) / 100 if r.get("rechargetype") == 2 else r.get("rechargeset", 0)
        return ok({"giveamt": round(give, 2), "rechargpoint": r.get("rechargpoint", 0), "id": str(r.get("id", "")), "rechargeflag": 1})
    if name == "checkexists.do":
        code = f.get("code", "")
        v = next((v for v in vips if code in (v.get("vipno"), v.get("mobile"), v.get("rfcardid")) and (f.get("newmember") == "1" or v.get("cardstatus", 1) == 1)), None)
        return ok(v)
    if name == "getVipList.do":
        cond = f.get("cond", "")
        return ok([v for v in vips if cond and (cond in (v.get("vipno"), v.get("rfcardid")) or cond in v.get("mobile", "") or cond in v.get("vipname", ""))])
    v = next((v for v in vips if v.get("vipid") == f.get("vipid")), None)
    if v is None:
        return fail("会员不存在")
    status = v.get("cardstatus", 1)
    cards = v.setdefault("cardnums", [])
    if name == "getRefundAmount.do":
        return ok(round(max(v.get("nowmoney", 0) - v.get("givemoney", 0), 0), 2))
    if name in ("lost.do", "unlost.do", "reissue.do", "invalid.do"):
        if name != "invalid.do" and status != (1 if name == "lost.do" else 2):
            return fail("会员已挂失" if status == 2 else "会员非挂失状态，不能补卡或者换卡" if name == "reissue.do" else "会员非正常状态，不允许操作")
        if name == "invalid.do" and status == 3:
            return fail("会员已作废")
        if name == "reissue.do":
            if any(x is not v and f.get("newvipno") in (x.get("vipno"), x.get("rfcardid")) for x in vips):
                return fail("卡号[" + f.get("newvipno", "") + "]已存在")
            v.update(vipno=f.get("newvipno"), rfcardid=f.get("rfcardid", ""))
        v["cardstatus"] = {"lost.do": 2, "invalid.do": 3}.get(name, 1)
        return ok(v)
    if name == "changepwd.do":
        if (v.get("password") or "") != f.get("pwd", ""):
            return fail("原密码输入有误，请重新输入")
        v["password"] = f.get("newpwd")
        return ok(v)
    if name == "cardnumdelay.do":
        for d in json.loads(f.get("data") or "[]"):
            c = next((c for c in cards if c["productid"] == d.get("productid")), None)
            if c is None:
                return fail("会员没有次卡项目[" + str(d.get("productid")) + "]")
            c.update(validflag=1, validdate=d.get("validdate", "")[:10] + " 23:59:59")
        return ok(v, otherdata=cards)
    if status != 1:
        return fail("会员非正常状态，不允许操作")
    if name in ("addmoney.do", "point.do", "point2amt.do", "pay.do") or name == "refund.do" and num("payamt") <= v.get("nowmoney", 0):
        money = {"addmoney.do": num("payamt") + num("giveamt"), "point2amt.do": num("amt"), "pay.do": -num("payamt"), "refund.do": -v.get("nowmoney", 0)}.get(name, 0)
        point = {"addmoney.do": num("point"), "point.do": num("point"), "point2amt.do": -num("point")}.get(name, 0)
        if v.get("nowpoint", 0) + point < 0:
            r = fail("会员积分不足")
        elif v.get("nowmoney", 0) + money < 0:
            r = fail("会员余额不足")
        elif name == "refund.do" and any(c["surplus"] > 0 for c in cards):
            r = fail("会员有次卡未消费，请先退次卡")
        else:
            v["nowmoney"] = round(v.get("nowmoney", 0) + money, 2)
            v["nowpoint"] = round(v.get("nowpoint", 0) + point, 2)
            v["givemoney"] = 0 if name == "refund.do" else round(min(v.get("givemoney", 0) + num("giveamt"), v["nowmoney"]), 2)
            if name == "refund.do":
                v.update(cardstatus=3, refunddate=now())
            if name == "pay.do":
                STATE.setdefault("vipflows", []).append({"vipid": v["vipid"], "billno": f.get("billno", "").lstrip("R"), "payamt": num("payamt"), "createtime": now()})
            r = ok(v)
        return r
    if name == "refund.do":
        return fail("实退金额应小于会员余额")
    if name == "addcardnum.do":
        for d in json.loads(f.get("detailList") or "[]"):
            c = next((c for c in cards if c["productid"] == d.get("productid")), None)
            if c is None:
                c = {"vipid": v["vipid"], "productid": d.get("productid"), "name": d.get("productname"), "addnum": 0, "decnum": 0, "refundnum": 0, "surplus": 0, "validflag": 0}
                cards.append(c)
            c["addnum"] += d.get("cardnum", 0)
            c["surplus"] = c["addnum"] - c["decnum"]
            if d.get("validflag") == 1:
                c.update(validflag=1, validdate=time.strftime("%Y-%m-%d 23:59:59", time.localtime(time.time() + 86400 * d.get("validday", 0))))
        return ok(v, otherdata=cards)
    if name == "refundcardnum.do":
        back = json.loads(f.get("data") or "[]")
        for d in back:
            c = next((c for c in cards if c["productid"] == d.get("productid")), None)
            if c is None or c["surplus"] < float(d.get("num", 0)):
                return fail("次卡项目[" + str(d.get("productid")) + "]剩余次数不足")
        for d in back:
            c = next(c for c in cards if c["productid"] == d.get("productid"))
            c["decnum"] += float(d["num"])
            c["refundnum"] += float(d["num"])
            c["surplus"] = c["addnum"] - c["decnum"]
        return ok(v, otherdata=cards)
def salebill_routes(p, f):
    """Sale bills kept from /sale/uploadSaleBill.do: refund and bill lookups, the lines or payways of one bill, and
    the removal of one product's lines from the bills of a period (the masters and first payway follow)."""
    sales = [s for s in STATE["sales"].values() if str(s["master"].get("sid", "")) in ("", f.get("sid", ""))]
    pack = lambda hit: ok({"t_sale_master": [s["master"] for s in hit], "t_sale_detail": [d for s in hit for d in s["detail"]],
                           "t_sale_payway": [y for s in hit for y in s["payway"]]})
    returned = {s["master"].get("returnbillno") for s in STATE["sales"].values() if s["master"].get("returnbillno")}
    if p == "/sale/getCanReturnBill.do":
        return pack([s for s in sales if float(s["master"].get("amt", 0)) > 0 and s["master"].get("billflag", 0) != 1
                     and not s["master"].get("returnbillno") and s["master"].get("billno") not in returned])
    if p in ("/sale/getSaleMasterForRefund.do", "/sale/getSaleMasterByBillNo.do"):
        return pack([s for s in sales if s["master"].get("billno") == f.get("billno")][:1])
    if p in ("/sale/getRefundMaster.do", "/sale/getRefundMasterNew.do"):
        field = {"0": "billno", "1": "vipmobile", "3": "flowno", "4": "InputCode"}.get(f.get("searchtype", "0"), "billno")
        hit = [s for s in sales if f.get("searchkey") and (s["master"].get(field) == f.get("searchkey")
               or field == "vipmobile" and s["master"].get("custtel") == f.get("searchkey"))]
        if f.get("selfflag") == "1":
            hit = [s for s in hit if s["master"].get("machno") == f.get("machno")]
        if f.get("searchtime"):
            hit = [s for s in hit if str(s["master"].get("billdate", ""))[:10] == f["searchtime"]]
        return pack([s for s in hit if float(s["master"].get("amt", 0)) > 0 and s["master"].get("billno") not in returned])
    if p in ("/sale/getSaleDetailBySaleID.do", "/sale/getSalePayWayBySaleID.do"):
        return pack([s for s in sales if s["master"].get("saleid") == f.get("saleid")])
    if p == "/sale/deleteSaleByProduct.do":
        if not f.get("productid"):
            return fail("商品不能为空")
        n = 0
        for s in sales:
            m = s["master"]
            if not f.get("starttime", "") <= str(m.get("billdate", "")) <= f.get("endtime", ""):
                continue
            gone = [d for d in s["detail"] if d.get("productid") == f["productid"]]
            if not gone:
                continue
            n += 1
            amt = round(sum(float(d.get("rramt", 0)) for d in gone), 2)
            s["detail"] = [d for d in s["detail"] if d not in gone]
            if not s["detail"]:
                del STATE["sales"][m["saleid"]]
                continue
            for k in ("amt", "payment"):
                m[k] = round(float(m.get(k, 0)) - amt, 2)
            pay = next((y for y in s["payway"] if y.get("payid") != "05"), None)
            if pay:
                for k in ("payamt", "rramt"):
                    pay[k] = round(float(pay.get(k, 0)) - amt, 2)
        return ok(n)
    return None


def handle(path, f):
    p = path.split("/YzmSvr", 1)[-1]
    if "/prod-api/ZmSvr/" in path:
        return cloud_print(path.rsplit("/", 1)[-1], f)
    if p.startswith("/scale/"):
        return scale(p[7:], f)
    if p.startswith("/labelprintscheme/"):
        return label_group(p[18:], f)
    if "/WmSvr/common/" in path:
        return takeout(path, f)
    if p == "/ecantong/saveConfig":
        d = json.loads(f.get("data") or "{}")
        if not d.get("machno"):
            return fail("终端号不能为空")
        STATE.setdefault("ecantong", {})[d["machno"]] = d
        return ok()
    if p == "/ecantong/findConfigList":
        return ok(STATE.setdefault("ecantong", {}).get(f.get("machno", "")))
    if p in ("/vip/getvipinfo.do", "/vip/pay.do") and "seachkey" not in f:
        return vip(p[5:], f)
    if p.startswith("/douyin/"):
        return douyin(p[8:], f)
    if p.startswith("/jk-card/"):
        return jkcard(p[9:], f)
    if p == "/apisale/verifyconfirm.do":
        return verifyconfirm(f)
    if p.startswith("/qst/"):
        return qdd(p[5:], f)
    if p.startswith("/sale/") and "BakingReser" in p or p.startswith("/sale/bakingReser"):
        return booking(p[6:], f)
    if p.startswith("/sys/msg/"):
        return messages(p[9:], f)
    if p == "/saleproduct/getProWarnList":
        return stock_warnings(f)
    if p == "/saleproduct/proLoseStorage":
        return lose_storage(f)
    if p == "/sys/login.do":
        return login(f)
    if p == "/sys/heartbeat":
        return ok(None, requesttime=now())
    if p == "/data/query.do":
        return query(f)
    if p == "/data/download.do":
        return download(f)
    if p == "/sale/uploadSaleBill.do":
        return upload_sale(f)
    if p == "/sys/sysLog.do":
        STATE["logs"].append(f)
        return ok()
    if p == "/sys/updateParam.do":
        STATE["serverparams"].extend(json.loads(f.get("data") or "[]"))
        return ok()
    if p in ("/sys/getAllVersion.do", "/sys/getLastestVersion.do"):
        cur = f.get("version", "0")
        v = STATE["versions"]
        if p == "/sys/getLastestVersion.do":
            return ok({k: json.dumps(v[k][-1] if v[k] else None, ensure_ascii=False) for k in ("formal", "test")})
        return ok({k: json.dumps([x for x in v[k] if vkey(x["vcode"]) > vkey(cur)], ensure_ascii=False) for k in ("formal", "test")})
    if p == "/sys/newcopySysParams.do":
        return backup(f)
    if p == "/sys/newsysParamList.do":
        return backup_list(f)
    if p == "/sys/newrestoreSysParams.do":
        return restore(f)
    if p == "/sys/delSysParams.do":
        n = len(STATE["backups"])
        STATE["backups"] = [b for b in STATE["backups"] if b["id"] != int(f.get("bakid", "0"))]
        return ok() if len(STATE["backups"]) < n else fail("备份不存在")
    if p == "/favourable/query.do":
        return coupon_query(f)
    if p == "/favourable/queryList.do":
        return ok([c for c in STATE["coupons"] if c.get("fno") in f.get("fnolist", "").split(",") and c.get("useflag") != 1
                   and str(c.get("validend", "9999"))[:10] >= now()[:10]])
    if p == "/favourable/queryCouponsByMemberInfo.do":
        return ok([c for c in STATE["coupons"] if c.get("memberid") == f.get("vipid") and c.get("useflag") != 1])
    if p == "/favourable/verify.do":
        return coupon_verify(f, True)
    if p == "/favourable/unverify.do":
        return coupon_verify(f, False)
    if p in ("/mall/queryUnFinishOrder.do", "/mall/queryFinishOrder.do"):
        return mall_orders(f, p == "/mall/queryFinishOrder.do")
    if p == "/mall/queryUnFinishOrderByPage.do":
        return mall_orders(f, False)
    if p == "/mall/updateStatus.do":
        return mall_status(f)
    if p == "/mall/getOrderInfo.do":
        o = mall_find(f)
        return ok(o) if o else fail("订单不存在")
    if p == "/mall/updateIsPrint.do":
        o = mall_find(f)
        if o is None:
            return fail("订单不存在")
        o["isprint"] = 1
        return ok()
    for routes in (uplog_routes, push_routes, search_login_bill_routes, product_routes, member_routes, salebill_routes):
        r = routes(p, f)
        if r is not None:
            return r
    return fail("接口[" + p + "]不存在", "404")


class Handler(BaseHTTPRequestHandler):
    def log_message(self, *a):
        pass

    def reply(self, obj):
        body = json.dumps(obj, ensure_ascii=False, default=str).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json;charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        path = urlparse(self.path).path
        with LOCK:
            if path == "/_stub/state":
                return self.reply(STATE)
        self.reply(fail("接口不存在", "404"))

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        raw = body.decode("utf-8", "replace")
        path = urlparse(self.path).path
        if path == "/_stub/load":
            with LOCK:
                for k, v in json.loads(raw).items():
                    if isinstance(v, dict) and isinstance(STATE.get(k), dict):
                        STATE[k].update(v)
                    else:
                        STATE[k] = v
            return self.reply(ok())
        if path == "/_stub/drop":
            d = json.loads(raw)
            DROP[d["path"]] = int(d["times"])
            return self.reply(ok())
        if path == "/_stub/late":
            d = json.loads(raw)
            LATE[d["path"]] = int(d["times"])
            return self.reply(ok())
        if path == "/_stub/delay":
            d = json.loads(raw)
            DELAY[d["path"]] = float(d["seconds"])
            return self.reply(ok())
        f = multipart(body, self.headers.get("Content-Type", "")) or {k: v[0] for k, v in parse_qs(raw, keep_blank_values=True).items()}
        for p in DROP:
            if path.endswith(p) and DROP[p] > 0:
                DROP[p] -= 1
                with LOCK:
                    STATE["requests"].append({"path": path, "form": f, "dropped": 1})
                self.close_connection = True
                return
        for p, s in DELAY.items():
            if path.endswith(p):
                time.sleep(s)
        with LOCK:
            STATE["requests"].append({"path": path, "form": f})
            done = STATE.setdefault("queryresults", {})
            if f.get("queryresultid") in done:
                r = done[f["queryresultid"]]
            else:
                try:
                    r = handle(path, f)
                except Exception as e:
                    r = fail("服务器异常：" + str(e))
                if f.get("queryresultid"):
                    done[f["queryresultid"]] = r
            for p in LATE:
                if path.endswith(p) and LATE[p] > 0:
                    LATE[p] -= 1
                    self.close_connection = True
                    return
        self.reply(r)


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=0)
    a = ap.parse_args()
    srv = ThreadingHTTPServer(("127.0.0.1", a.port), Handler)
    srv.daemon_threads = True
    print("PORT %d" % srv.server_address[1], flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
