#!/usr/bin/env python3
"""Stand-in for the payment platforms 008 ComBusinessLayer pays through (PaymentBusiness and its platform clients).

Two protocols, each keeping its orders in memory per URL prefix (one prefix per platform):
- the JSON gateway of PayGatewayHelper (MLY, LTF, WeChat direct, cloud quick pay, ChaoAi, LeYun): POST
  <prefix>/<method> with {"method", "merchant_id", "terminal_sn", "sign", "client_sn", "amount", "auth_code", ...};
  sign = upper MD5 of the fields but sign sorted by name as "k=v&" followed by "key=<terminal key>" (checked when
  --key is given); reply {"code": "0" | "1", "msg", "data": {"sn", "client_sn", "amount", "status", "payway"}},
  status 0 paying, 2 paid, 8 failed or closed.
- ShouQianBa upay v2 (<prefix>/upay/v2/pay|precreate|query|refund): header Authorization = "<terminal_sn> <md5(body +
  key)>" (checked when --key is given); reply {"result_code": "200", "biz_response": {"result_code", "error_message",
  "data": {"sn", "client_sn", "order_status", "status", "total_amount", "payway", "qr_code"}}}.
- the LeShua gateway of BYPayBusiness / LeshuaBusiness (优支付/乐刷): form POST to <prefix> with "service" =
  get_tdcode | upload_authcode | query_status | refund | query_refund | close_order and sign = upper MD5 of the sorted
  "k=v&" string + "key=<terminal key>"; reply XML without declaration: <leshua><resp_code>0</resp_code><result_code>
  0|1</result_code>... with leshua_order_id, third_order_id, status, pay_way, amount; a paid order also carries
  merchant_id, byrequest, byrun, byserver and sign = upper MD5 of those values and third_order_id (sorted by name,
  merchant_id named appid) joined with "&" + "key=" + byserver.
- the DingDing canteen server (CommBusiness.dingdingIP / dingdingPort, from the store settings): the scanned code is
  a URL GET <prefix>/user?card=<card> answering {"code": "0", "data": "{userId, name, mobile}"}; POST
  /consume.aspx?sign=&timestamp= with JSON {userId, consumeNo, consumeMoney, appSecret, ...}, sign = lower MD5 of
  "<appSecret>#<timestamp>" (checked against --key when given); a card whose number ends in 9 has no balance.
- the YunMing member platform (YMPayBusiness, base <prefix>): POST /scanCodePayment (form: phone, tradeMoney, storeId,
  deviceId, ...; headers AppId/Nonce/Timestamp/Signature when the cashier sends them), GET /scanCodeResult and
  /scanCodeRefund with the Nonce header; replies {"code": "200" | other, "message", "data": {"status": "1"}}; a phone
  ending in 9 has no balance.
- the ChangDa member gateway (ChangDaVipPayBusiness, base <prefix>): POST <prefix>/ability/cashierNotice/payNotice |
  status | refund | cancelPay, body = Base64(AES-128-CBC/PKCS7(JSON)) with the key and IV given by --aes-key/--aes-iv
  (needs the python3 "cryptography" package); reply {"code": 200 | 10001 (refused) | 10005 (not cancellable) | ...,
  "msg", "data": {"status": 0 waiting, 1 paid, 2 paying, 3 failed, "actualPrice"}}; the member code is the "code"
  field the client decrypted from the scanned QR.
- the LeTian one-card server (LeTianPayBusiness, URL from the custom setting LeTianPayURL): POST JSON with "TradeCode"
  Consume (PayQRCode or CardSN, Amt in fen, ReqSeqNo) | ConsumeQuery (TradeId) | ReverseLst (TradeId); reply
  {"RetCode": "0000" | other, "RetMsg", "TradeSts": "1" paid / "2" reversed}; a reversal already done answers 0000
  again (the till sends it twice); a code ending in 9 has no balance.
- the ZhengYuan campus-card server (ZhengYuanPayBusiness, URL from the custom setting ZhengYuanPayURL): GET
  <prefix>/api/token?appid=&appsecret= (secret checked against --key when given) answers {access_token, expires_in};
  POST <prefix>/api/common/payservice/preorder | orderhandle | correct and /api/common/infoqueryservice/getaccount |
  parseqrcode ?access_token= (form, or JSON when bPostJson is "1"), sign = MD5 of the non-empty fields sorted by name
  as "k=v&..." + "&key=<appid>" (upper case for a form, lower for JSON); reply {"code": "0" | "40004" (token
  unknown) | other, "msg", "data": {"recId" | "accNum", "accStatusNum" | "type", ...}}; an account (uniqueId) ending
  in 9 has no balance, one ending in 8 is frozen; a campus-card QR reads "ZYQR<account>.<timestamp>", a third-party
  scene QR "ZYTP<account>.<timestamp>" (parseqrcode type "6"), paid through POST /api/common/thirdappservice/
  qrcodetransaction (qrCode, otherTransRecId, tradeMoney, ...; its sign is always sent lower case) answering data
  {"transRecId", "transSource"}: an account ending in 9 is refused, one ending in 8 answers "2" (still paying).
The answer is chosen by the order it is sent: a pay code ending in 9 is refused (insufficient balance), one ending in
8 stays paying until it is queried twice (the customer enters a password), any other is paid at once; a QR
pre-order stays paying until it is queried twice. Refunds must not exceed what was paid; a paying order can be
cancelled, a paid one only refunded.
GET /_stub/orders returns the orders. Listens on 127.0.0.1; --port 0 picks a free port, printed as "PORT <n>".
Run: python3 pay.py --port 0 [--key TERMINAL_KEY] [--aes-key KEY16 --aes-iv IV16]
"""
import argparse, hashlib, json, threading, time, uuid
from urllib.parse import parse_qs
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

LOCK = threading.Lock()
ORDERS = {}     # prefix -> {client_sn: order}
SEQ = [0]
KEY = [None]


def md5(s):
    return hashlib.md5(s.encode("utf-8")).hexdigest()


def jstr(v):
    if isinstance(v, bool):
        return "True" if v else "False"
    if isinstance(v, (dict, list)):
        return json.dumps(v, ensure_ascii=False, separators=(",", ":"))
    return "" if v is None else str(v)


def new_order(prefix, client_sn, amount, code, payway, qr=False):
    SEQ[0] += 1
    if qr:
        status, left = 0, 2
    elif str(code).endswith("9"):
        status, left = 8, 0
    elif str(code).endswith("8"):
        status, left = 0, 2
    else:
        status, left = 2, 0
    o = {"sn": "78%010d" % SEQ[0], "client_sn": client_sn, "amount": str(amount), "code": code, "payway": payway,
         "status": status, "queries_left": left, "refunded": 0, "refunds": [], "time": time.strftime("%Y-%m-%d %H:%M:%S")}
    ORDERS.setdefault(prefix, {})[client_sn] = o
    return o


def find(prefix, sn, client_sn):
    orders = ORDERS.get(prefix, {})
    if client_sn and client_sn in orders:
        return orders[client_sn]
    return next((o for o in orders.values() if sn and o["sn"] == sn), None)


def query_step(o):
    if o["status"] == 0 and o["queries_left"] > 0:
        o["queries_left"] -= 1
        if o["queries_left"] == 0:
            o["status"] = 2


def refund(o, amount):
    amount = int(float(amount or 0))
    paid = int(float(o["amount"]))
    if o["status"] != 2:
        return "订单未支付，不能退款"
    if amount <= 0 or o["refunded"] + amount > paid:
        return "退款金额超出可退金额"
    o["refunded"] += amount
    o["refunds"].append(amount)
    return None


def gateway(prefix, method, body):
    view = lambda o: {"sn": o["sn"], "client_sn": o["client_sn"], "amount": o["amount"], "status": o["status"],
                      "payway": o["payway"], "refund_amount": str(o["refunded"])}
    if KEY[0] is not None:
        text = "".join("%s=%s&" % (k, jstr(body[k])) for k in sorted(body) if k != "sign") + "key=" + KEY[0]
        if md5(text).upper() != body.get("sign"):
            return {"code": "1", "msg": "签名错误", "data": None}
    client_sn, sn = body.get("client_sn", ""), body.get("sn", "")
    if method in ("pay", "micropay"):
        o = find(prefix, None, client_sn) or new_order(prefix, client_sn, body.get("amount", "0"), body.get("auth_code", ""), body.get("payway", ""))
        if o["status"] == 8:
            return {"code": "1", "msg": "余额不足", "data": view(o)}
        return {"code": "0", "msg": "", "data": view(o)}
    o = find(prefix, sn, client_sn)
    if o is None:
        return {"code": "1", "msg": "订单不存在", "data": None}
    if method == "query":
        query_step(o)
        return {"code": "0", "msg": "", "data": view(o)}
    if method in ("refund", "cashRefund"):
        amount = body.get("refund_amount", "0")
        if method == "cashRefund":
            amount = str(int(round(float(amount) * 100)))
        err = refund(o, amount)
        return {"code": "1", "msg": err, "data": view(o)} if err else {"code": "0", "msg": "", "data": view(o)}
    if method == "cancel":
        if o["status"] == 2:
            return {"code": "1", "msg": "订单已支付，请退款", "data": view(o)}
        o["status"] = 8
        return {"code": "0", "msg": "", "data": view(o)}
    return {"code": "1", "msg": "不支持的接口" + method, "data": None}


def shouqianba(prefix, action, body, auth):
    if KEY[0] is not None:
        sn, _, sign = (auth or "").partition(" ")
        if sign.lower() != md5(RAW[0] + KEY[0]):
            return {"result_code": "400", "error_message": "签名错误"}
    order_status = {0: "CREATED", 2: "PAID", 8: "PAY_CANCELED"}

    def biz(code, o, msg=""):
        d = None
        if o is not None:
            st = order_status[o["status"]]
            if o["refunded"]:
                st = "REFUNDED" if o["refunded"] >= int(float(o["amount"])) else "PARTIAL_REFUNDED"
            d = {"sn": o["sn"], "client_sn": o["client_sn"], "order_status": st, "status": "SUCCESS" if o["status"] == 2 else "IN_PROG",
                 "total_amount": o["amount"], "payway": o["payway"], "qr_code": "https://qr.example/" + o["sn"] if o["queries_left"] else None}
        return {"result_code": "200", "biz_response": {"result_code": code, "error_message": msg, "data": d}}
    if action in ("pay", "precreate"):
        o = find(prefix, None, body.get("client_sn", "")) or new_order(prefix, body.get("client_sn", ""), body.get("total_amount", "0"),
                                                                        body.get("dynamic_id", ""), body.get("payway", ""), action == "precreate")
        if action == "precreate":
            return biz("PRECREATE_SUCCESS", o)
        return biz({0: "PAY_IN_PROGRESS", 2: "PAY_SUCCESS", 8: "PAY_FAIL"}[o["status"]], o, "余额不足" if o["status"] == 8 else "")
    o = find(prefix, body.get("sn", ""), body.get("client_sn", ""))
    if o is None:
        return biz("FAIL", None, "订单不存在")
    if action == "query":
        query_step(o)
        return biz("SUCCESS", o)
    if action == "refund":
        err = refund(o, body.get("refund_amount", "0"))
        return biz("REFUND_FAIL", o, err) if err else biz("REFUND_SUCCESS", o)
    return biz("FAIL", o, "不支持的接口")


def xml(fields):
    esc = lambda v: str(v).replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;")
    return "<leshua>" + "".join("<%s>%s</%s>" % (k, esc(v), k) for k, v in fields.items() if v is not None) + "</leshua>"


def leshua(prefix, f):
    if KEY[0] is not None:
        text = "".join("%s=%s&" % (k, f[k]) for k in sorted(f) if k != "sign") + "key=" + KEY[0]
        if md5(text).upper() != f.get("sign"):
            return xml({"resp_code": "1", "resp_msg": "签名错误"})
    service, tid = f.get("service", ""), f.get("third_order_id", "")
    base = {"resp_code": "0", "result_code": "0"}

    def view(o, msg=""):
        r = dict(base, leshua_order_id=o["sn"], third_order_id=o["client_sn"], status=o["status"], pay_way=o["payway"], amount=o["amount"])
        if o["status"] == 8 and msg:
            r.update(result_code="1", error_code="2001", error_msg=msg)
        if o["status"] == 2:
            signed = {"appid": f.get("merchant_id", ""), "byrequest": uuid.uuid4().hex[:8], "byrun": o["time"], "third_order_id": o["client_sn"],
                      "byserver": uuid.uuid4().hex}
            r.update(merchant_id=signed["appid"], byrequest=signed["byrequest"], byrun=signed["byrun"], byserver=signed["byserver"])
            r["sign"] = md5("".join(signed[k] + "&" for k in sorted(signed)) + "key=" + signed["byserver"]).upper()
        return xml(r)
    if service in ("upload_authcode", "get_tdcode"):
        o = find(prefix, None, tid) or new_order(prefix, tid, f.get("amount", "0"), f.get("auth_code", ""), f.get("pay_way", ""), service == "get_tdcode")
        if service == "get_tdcode":
            return xml(dict(base, leshua_order_id=o["sn"], third_order_id=tid, td_code="https://qr.example/" + o["sn"]))
        return view(o, "余额不足")
    o = find(prefix, f.get("leshua_order_id"), tid)
    if o is None:
        return xml(dict(base, result_code="1", error_code="2002", error_msg="订单不存在", third_order_id=tid))
    if service == "query_status":
        query_step(o)
        return view(o)
    if service == "refund":
        err = refund(o, f.get("refund_amount", "0"))
        if err:
            return xml(dict(base, result_code="1", error_code="2003", error_msg=err))
        o["refunds"][-1] = {"amount": o["refunds"][-1], "merchant_refund_id": f.get("merchant_refund_id", "")}
        return xml(dict(base, third_order_id=tid, leshua_order_id=o["sn"], refund_id="R" + o["sn"] + str(len(o["refunds"])), status="10"))
    if service == "query_refund":
        r = next((r for r in o["refunds"] if isinstance(r, dict) and r["merchant_refund_id"] == f.get("merchant_refund_id")), None)
        if r is None:
            return xml(dict(base, result_code="1", error_code="2004", error_msg="退款不存在"))
        return xml(dict(base, status="11", refund_id="R" + o["sn"], leshua_order_id=o["sn"], third_order_id=tid, amount=r["amount"]))
    if service == "close_order":
        if o["status"] == 2:
            return xml(dict(base, result_code="1", error_code="2005", error_msg="订单已支付，不能关闭", third_order_id=tid))
        o["status"] = 8
        return xml(dict(base, leshua_order_id=o["sn"], third_order_id=tid, status=8, amount=o["amount"], pay_way=o["payway"]))
    return xml({"resp_code": "1", "resp_msg": "不支持的服务" + service})


def dingding_user(card):
    if not card:
        return {"code": "1", "msg": "无效的卡"}
    return {"code": "0", "data": json.dumps({"userId": "U" + card, "name": "员工" + card[-4:], "mobile": "139" + card[-8:].rjust(8, "0")}, ensure_ascii=False)}


def dingding_consume(query, body):
    if KEY[0] is not None and (body.get("appSecret") != KEY[0] or md5(KEY[0] + "#" + query.get("timestamp", "")).lower() != query.get("sign")):
        return {"code": "1", "message": "签名错误"}
    if str(body.get("userId", "")).endswith("9"):
        return {"code": "1", "message": "余额不足"}
    orders = ORDERS.setdefault("/dingding", {})
    if body.get("consumeNo") in orders:
        return {"code": "1", "message": "重复消费"}
    orders[body.get("consumeNo")] = {"userId": body.get("userId"), "amount": body.get("consumeMoney"), "time": body.get("consumeTime")}
    return {"code": "0", "message": "消费成功"}


def yunming(action, form, headers):
    orders = ORDERS.setdefault("/yunming", {})
    nonce = headers.get("Nonce") or ""
    if action == "scanCodePayment":
        if not form.get("phone") or float(form.get("tradeMoney") or 0) <= 0:
            return {"code": "400", "message": "参数错误"}
        if form["phone"].endswith("9"):
            return {"code": "500", "message": "余额不足"}
        key = nonce or "%s-%d" % (form["phone"], len(orders) + 1)
        if key in orders:
            return {"code": "500", "message": "重复支付"}
        orders[key] = {"phone": form["phone"], "amount": form.get("tradeMoney"), "store": form.get("storeId"), "status": "1"}
        return {"code": "200", "message": "支付成功"}
    o = orders.get(nonce)
    if o is None:
        return {"code": "404", "message": "订单不存在"}
    if action == "scanCodeRefund":
        if o["status"] != "1":
            return {"code": "500", "message": "订单已退款"}
        o["status"] = "2"
        return {"code": "200", "message": "退款成功"}
    return {"code": "200", "message": "", "data": {"status": o["status"]}}


AES = [None, None]


def changda(action, raw):
    try:
        from cryptography.hazmat.primitives import padding
        from cryptography.hazmat.primitives.ciphers import Cipher, algorithms, modes
        import base64
        dec = Cipher(algorithms.AES(AES[0].encode()), modes.CBC(AES[1].encode())).decryptor()
        unpad = padding.PKCS7(128).unpadder()
        body = json.loads((unpad.update(dec.update(base64.b64decode(raw)) + dec.finalize()) + unpad.finalize()).decode("utf-8"))
    except Exception as e:
        return {"code": 400, "msg": "报文解密失败：" + str(e)}
    orders = ORDERS.setdefault("/changda", {})
    o = orders.get(body.get("orderId", ""))
    if action == "payNotice":
        if o is not None:
            return {"code": 10002, "msg": "订单号重复"}
        code, price = body.get("code", ""), int(body.get("price", "0") or 0)
        if code.endswith("9"):
            return {"code": 10001, "msg": "会员余额不足"}
        orders[body["orderId"]] = {"code": code, "price": price, "refunded": 0, "status": 2 if code.endswith("8") else 1,
                                   "queries_left": 2 if code.endswith("8") else 0}
        return {"code": 200, "msg": "支付中" if code.endswith("8") else "支付成功"}
    if o is None:
        return {"code": 404, "msg": "订单不存在"}
    if action == "status":
        if o["status"] == 2:
            o["queries_left"] -= 1
            if o["queries_left"] <= 0:
                o["status"] = 1
        return {"code": 200, "msg": "", "data": {"status": o["status"], "actualPrice": o["price"], "discountPrice": 0}}
    if action == "refund":
        price = int(body.get("price", "0") or 0)
        if o["status"] != 1 or price <= 0 or o["refunded"] + price > o["price"]:
            return {"code": 10003, "msg": "退款金额超出可退金额"}
        o["refunded"] += price
        return {"code": 200, "msg": "退款成功"}
    if action == "cancelPay":
        if o["status"] == 1:
            return {"code": 10005, "msg": "订单已支付，不能撤销"}
        o["status"] = 3
        return {"code": 200, "msg": "已撤销"}
    return {"code": 404, "msg": "不支持的接口"}


def letian(body):
    trades = ORDERS.setdefault("/letian", {})
    code = body.get("TradeCode")
    if code == "Consume":
        who = body.get("PayQRCode") or body.get("CardSN") or body.get("UserId") or ""
        if not who or int(body.get("Amt") or 0) <= 0:
            return {"RetCode": "1002", "RetMsg": "参数错误"}
        if who.endswith("9"):
            return {"RetCode": "1001", "RetMsg": "卡余额不足"}
        if body.get("ReqSeqNo") in trades:
            return {"RetCode": "1003", "RetMsg": "流水号重复"}
        trades[body["ReqSeqNo"]] = {"who": who, "amt": body.get("Amt"), "sts": "1", "time": body.get("TradeDT")}
        return {"RetCode": "0000", "RetMsg": "消费成功", "TradeId": body["ReqSeqNo"], "TradeSts": "1"}
    t = trades.get(body.get("TradeId", ""))
    if t is None:
        return {"RetCode": "1004", "RetMsg": "交易不存在"}
    if code == "ReverseLst":
        t["sts"] = "2"
        return {"RetCode": "0000", "RetMsg": "撤销成功", "TradeSts": "2"}
    if code == "ConsumeQuery":
        return {"RetCode": "0000", "RetMsg": "", "TradeSts": t["sts"]}
    return {"RetCode": "1005", "RetMsg": "不支持的交易" + str(code)}


ZY_TOKENS = {}


def zhengyuan_token(query):
    if KEY[0] is not None and query.get("appsecret") != KEY[0]:
        return {"errcode": "40001", "errmsg": "appsecret错误"}
    token = uuid.uuid4().hex
    ZY_TOKENS[token] = query.get("appid", "")
    return {"access_token": token, "expires_in": "7200"}


def zhengyuan(action, query, para, is_json):
    appid = ZY_TOKENS.get(query.get("access_token", ""))
    if appid is None:
        return {"code": "40004", "msg": "access_token无效"}
    text = "&".join("%s=%s" % (k, para[k]) for k in sorted(para) if k != "sign" and str(para[k]).strip()) + "&key=" + appid
    sign = md5(text).lower() if is_json or action == "qrcodetransaction" else md5(text).upper()
    if sign != para.get("sign"):
        return {"code": "1", "msg": "签名错误"}
    recs = ORDERS.setdefault("/zhengyuan", {})
    if action == "getaccount":
        acc = str(para.get("uniqueId", ""))
        return {"code": "0", "msg": "", "data": {"accNum": acc, "accStatusNum": "2" if acc.endswith("8") else "1"}}
    if action == "parseqrcode":
        qr = str(para.get("qrCode", ""))
        if not qr.startswith(("ZYQR", "ZYTP")) or "." not in qr:
            return {"code": "1", "msg": "二维码无效"}
        return {"code": "0", "msg": "", "data": {"accNum": qr[4:].split(".", 1)[0], "type": "6" if qr.startswith("ZYTP") else "1"}}
    if action == "qrcodetransaction":
        qr = str(para.get("qrCode", ""))
        if not qr.startswith("ZYTP") or "." not in qr:
            return {"code": "1", "msg": "二维码无效"}
        acc = qr[4:].split(".", 1)[0]
        if acc.endswith("9"):
            return {"code": "1", "msg": "账户余额不足"}
        rec = "ZY%06d" % (len(recs) + 1)
        recs[rec] = {"account": acc, "amount": para.get("tradeMoney"), "other": para.get("otherTransRecId"),
                     "status": "paying" if acc.endswith("8") else "paid"}
        if acc.endswith("8"):
            return {"code": "2", "msg": "交易处理中", "data": {"transRecId": rec, "transSource": "3"}}
        return {"code": "0", "msg": "", "data": {"transRecId": rec, "transSource": "3"}}
    if action == "preorder":
        if str(para.get("uniqueId", "")).endswith("9"):
            return {"code": "1", "msg": "账户余额不足"}
        rec = "ZY%06d" % (len(recs) + 1)
        recs[rec] = {"account": para.get("uniqueId"), "amount": para.get("monTrans"), "status": "pre"}
        return {"code": "0", "msg": "", "data": {"recId": rec}}
    r = recs.get(para.get("transRecId") or para.get("correctTradeSerial") or "")
    if r is None:
        return {"code": "1", "msg": "交易记录不存在"}
    if action == "orderhandle":
        r.update(status="paid", proof=para.get("proofNum"))
        return {"code": "0", "msg": "", "data": {"recId": para.get("transRecId"), "status": "1"}}
    if action == "correct":
        if r["status"] != "paid":
            return {"code": "1", "msg": "交易未完成或已冲正"}
        r["status"] = "corrected"
        return {"code": "0", "msg": "", "data": {"recId": para.get("correctTradeSerial"), "status": "2"}}
    return {"code": "1", "msg": "不支持的接口"}


RAW = [""]


class Handler(BaseHTTPRequestHandler):
    def log_message(self, *a):
        pass

    def reply(self, obj):
        data = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json;charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        path, _, query = self.path.partition("?")
        with LOCK:
            if path.endswith(("/scanCodeResult", "/scanCodeRefund")):
                return self.reply(yunming(path.rsplit("/", 1)[-1], {}, self.headers))
            if path.endswith("/api/token"):
                return self.reply(zhengyuan_token({k: v[0] for k, v in parse_qs(query).items()}))
            if path.endswith("/user"):
                return self.reply(dingding_user(parse_qs(query).get("card", [""])[0]))
            self.reply(ORDERS)

    def do_POST(self):
        raw = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0)).decode("utf-8")
        path = self.path.split("?", 1)[0]
        if "/api/common/payservice/" in path or "/api/common/infoqueryservice/" in path or "/api/common/thirdappservice/" in path:
            query = {k: v[0] for k, v in parse_qs(self.path.partition("?")[2]).items()}
            is_json = "json" in (self.headers.get("Content-Type") or "")
            para = json.loads(raw or "{}") if is_json else {k: v[0] for k, v in parse_qs(raw, keep_blank_values=True).items()}
            with LOCK:
                return self.reply(zhengyuan(path.rsplit("/", 1)[-1], query, para, is_json))
        if "/ability/cashierNotice/" in path:
            with LOCK:
                return self.reply(changda(path.rsplit("/", 1)[-1], raw))
        if path.endswith("/scanCodePayment"):
            with LOCK:
                return self.reply(yunming("scanCodePayment", {k: v[0] for k, v in parse_qs(raw, keep_blank_values=True).items()}, self.headers))
        if "form-urlencoded" in (self.headers.get("Content-Type") or ""):
            with LOCK:
                data = leshua(path, {k: v[0] for k, v in parse_qs(raw, keep_blank_values=True).items()}).encode("utf-8")
            self.send_response(200)
            self.send_header("Content-Type", "text/xml;charset=utf-8")
            self.send_header("Content-Length", str(len(data)))
            self.end_headers()
            return self.wfile.write(data)
        body = json.loads(raw or "{}")
        if "TradeCode" in body:
            with LOCK:
                return self.reply(letian(body))
        if path.endswith("/consume.aspx"):
            with LOCK:
                return self.reply(dingding_consume({k: v[0] for k, v in parse_qs(self.path.partition("?")[2]).items()}, body))
        with LOCK:
            RAW[0] = raw
            if "/upay/v2/" in path:
                prefix, _, action = path.partition("/upay/v2/")
                return self.reply(shouqianba(prefix, action, body, self.headers.get("Authorization")))
            prefix, _, method = path.rpartition("/")
            self.reply(gateway(prefix, method, body))


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=0)
    ap.add_argument("--key", default=None)
    ap.add_argument("--aes-key", default="")
    ap.add_argument("--aes-iv", default="")
    a = ap.parse_args()
    KEY[0] = a.key
    AES[0], AES[1] = a.aes_key, a.aes_iv
    srv = ThreadingHTTPServer(("127.0.0.1", a.port), Handler)
    srv.daemon_threads = True
    print("PORT %d" % srv.server_address[1], flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
