#!/usr/bin/env bash
# Starts 011 SOLTEZA against the stand-in scale (scale_udp.py), as a user would run it.
# SOLTEZA binds UDP 5002 on all addresses, so the stand-in lives in its own network namespace
# joined by a veth pair: this host 198.51.100.1, scales 198.51.100.2 and 198.51.100.3 (the
# addresses in the shipped Sys.ini). Needs root, iproute2, python3, mono, xvfb.
# Usage: run-solteza.sh [DIR]   DIR holds SOLTEZA.exe and Sys.ini (default: 011_SOLTEZA/bin/Debug);
# DeleteFiles/ and logs/ are copied there from sample/ when missing. What the scales received is
# written to DIR/scale_received.txt. The program's own exit code is returned.
set -u
here=$(cd "$(dirname "$0")" && pwd)
dir=$(cd "${1:-$here/../../011_SOLTEZA/bin/Debug}" && pwd) || exit 2
for d in DeleteFiles logs; do [ -e "$dir/$d" ] || cp -r "$here/sample/$d" "$dir/$d"; done
ns=solscale$$; h=sol$$h; s=sol$$s
cleanup() { [ -n "${pid:-}" ] && kill "$pid" 2>/dev/null && wait "$pid"; ip netns del "$ns" 2>/dev/null; }
trap cleanup EXIT
ip netns add "$ns" || exit 2
ip link add "$h" type veth peer name "$s" netns "$ns"
ip addr add 198.51.100.1/24 dev "$h" && ip link set "$h" up
ip -n "$ns" addr add 198.51.100.2/24 dev "$s" && ip -n "$ns" addr add 198.51.100.3/24 dev "$s"
ip -n "$ns" link set "$s" up && ip -n "$ns" link set lo up
rm -f "$dir/scale_received.txt"
ip netns exec "$ns" python3 "$here/scale_udp.py" "$dir/scale_received.txt" 198.51.100.2 198.51.100.3 &
pid=$!
for i in $(seq 100); do [ -s "$dir/scale_received.txt" ] && break; sleep 0.05; done
# The program ends itself when the job is done; with an error in Sys.ini its window stays until
# 关闭, so it is stopped after SOLTEZA_TIMEOUT seconds.
MONO_IOMAP=all xvfb-run -a timeout "${SOLTEZA_TIMEOUT:-120}" mono "$dir/SOLTEZA.exe"
