#!/usr/bin/env python3
"""Stand-in for the main POS program the label tool asks for documents.

The label tool (005 ImportProvider) finds the POS window titled "登录" and sends it WM_COPYDATA with a
message type and a text; the POS writes the answer as a JSON .txt file into the folder the label tool
reads (Label_UserInfo.ini TxtPath) and returns 0. Here the two User32 calls reach this server through
stubs/mainpos/libUser32.so (protocol in user32.c). The documents come from a JSON file the POS keeps:
{"Purchase": [...], "AdjustPrice": [...], "Promotion": [...], "Gather": [...]}, each document with its
own fields plus "Details": [print rows].

  mainpos.py --txt-path DIR --orders FILE [--port N] [--title 登录]
Listens on 127.0.0.1 (port 0 = a free port) and prints "PORT <n>" once ready.
"""
import argparse
import json
import os
import socketserver
import sys

HANDLE = 0x10A4

# message type -> (document list, file written, list file or detail file)
LISTS = {1: ("Purchase", "Purchase.txt", "SheetNo"),
         3: ("Promotion", "Promotion.txt", "OrderNo"),
         5: ("AdjustPrice", "AdjustPrice.txt", "SheetNo"),
         7: ("Gather", "Gather.txt", "SheetNo")}
DETAILS = {2: ("Purchase", "PurchaseDetail.txt"),
           4: ("Promotion", "PromotionDetail.txt"),
           6: ("AdjustPrice", "AdjustPriceDetail.txt"),
           8: ("Gather", "GatherDetail.txt")}


def load_orders(path):
    with open(path, encoding="utf-8") as f:
        return json.load(f)


def write(folder, name, data):
    os.makedirs(folder, exist_ok=True)
    with open(os.path.join(folder, name), "w", encoding="utf-8") as f:
        json.dump(data, f, ensure_ascii=False)


def answer_list(args, kind, text):
    """text = "<number>,<pageIndex>,<pageSize>": documents whose number contains <number>, one page (0-based)."""
    name, file_name, number_field = LISTS[kind]
    parts = (text.split(",") + ["", "0", "20"])[:3]
    number = parts[0].strip()
    page = max(int(parts[1] or 0), 0)
    size = max(int(parts[2] or 20), 1)
    docs = [d for d in load_orders(args.orders).get(name, []) if number in str(d.get(number_field, ""))]
    rows = [{k: v for k, v in d.items() if k != "Details"} for d in docs[page * size:(page + 1) * size]]
    if kind == 7:
        write(args.txt_path, file_name, {"count": len(docs), "List": rows})
    else:
        write(args.txt_path, file_name, {"TotalCount": len(docs), "Infos": rows})
    return 0


def answer_detail(args, kind, text):
    """text = document Id: its print rows."""
    name, file_name = DETAILS[kind]
    doc = next((d for d in load_orders(args.orders).get(name, []) if str(d.get("Id")) == text.strip()), None)
    details = [] if doc is None else doc.get("Details", [])
    if kind == 8:
        write(args.txt_path, file_name, {"SheetId": doc.get("Id") if doc else 0, "SheetNo": doc.get("SheetNo") if doc else None,
                                         "OperDate": doc.get("OperDate") if doc else None, "Detail": details})
    else:
        write(args.txt_path, file_name, details)
    return 0


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        head = self.rfile.readline().decode("utf-8").rstrip("\n").split("\t")
        result = 0
        if head[0] == "FIND":
            result = HANDLE if len(head) > 1 and head[1] == self.server.args.title else 0
        elif head[0] == "COPYDATA" and len(head) == 4:
            hwnd, kind, length = int(head[1]), int(head[2]), int(head[3])
            text = self.rfile.read(length).decode("utf-8")
            if hwnd != HANDLE:
                result = 1
            elif kind in LISTS:
                result = answer_list(self.server.args, kind, text)
            elif kind in DETAILS:
                result = answer_detail(self.server.args, kind, text)
            else:
                result = 1
        else:
            result = 1
        self.wfile.write(("%d\n" % result).encode())


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    p = argparse.ArgumentParser()
    p.add_argument("--txt-path", required=True)
    p.add_argument("--orders", required=True)
    p.add_argument("--port", type=int, default=0)
    p.add_argument("--title", default="登录")
    args = p.parse_args()
    server = Server(("127.0.0.1", args.port), Handler)
    server.args = args
    print("PORT %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    sys.exit(main())
