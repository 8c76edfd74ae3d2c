#!/usr/bin/env python3
# Stand-in label scale for 011 SOLTEZA (replaces the real scales on UDP 5002).
# Binds <addr>:5002 for each address given, answers every request "!<tag><nnnn>:..." with its ack
# "ACK<tag><nnnn>" to the sender, and appends each datagram received to the record file as
# "<scale addr> <sender addr>:<port> <text>". Usage: scale_udp.py RECORD ADDR [ADDR ...]
import select, socket, sys

record, addrs = sys.argv[1], sys.argv[2:]
socks = []
for a in addrs:
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    s.bind((a, 5002))
    socks.append(s)
out = open(record, 'w', encoding='utf-8')
out.write('# listening on %s\n' % ' '.join(addrs))
out.flush()
while True:
    for s in select.select(socks, [], [])[0]:
        d, peer = s.recvfrom(65535)
        if d[:1] == b'!' and len(d) >= 7:
            s.sendto(b'ACK' + d[1:7], peer)
        text = d.decode('utf-8', 'replace').rstrip('\r\n').replace('\r', ' ').replace('\n', ' ')
        out.write('%s %s:%d %s\n' % (s.getsockname()[0], peer[0], peer[1], text))
        out.flush()
