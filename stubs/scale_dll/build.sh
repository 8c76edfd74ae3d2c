#!/usr/bin/env bash
# Builds the vendor-DLL stand-ins of 009 ElecGetWeight (Mono maps X.dll to libX.so next to the assembly
# that declares the import) into the output folders of ElecGetWeight and of the tests.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
tmp="$(mktemp -d)"
trap 'rm -rf "$tmp"' EXIT
cc() { gcc -shared -fPIC -O1 -o "$tmp/lib$1.so" "${@:2}"; }
cc PS1DLL "$here/weight_dlls.c" -DLIB_PS1DLL
cc pcboxdllv1 "$here/weight_dlls.c" -DLIB_PCBOX
cc ZQEBSDK "$here/weight_dlls.c" -DLIB_ZQEBSDK
cc ElectronBalance "$here/weight_dlls.c" -DLIB_ELECTRONBALANCE
cc ScalesSDK "$here/weight_dlls.c" -DLIB_SCALESSDK
cc sdm-ai-sdk "$here/weight_dlls.c" -DLIB_SDMAISDK
cc SensorDll "$here/sensordll.c" -lpthread
for n in pos_ad_dll pos_ad_dll_tld pos_ad_dll_uan; do cc "$n" "$here/pos_ad_dll.c" -DLIBNAME="\"$n\""; done
cc TransferEth "$here/transfer_dlls.c" -DLIB_TRANSFERETH
cc MTScaleAPI "$here/transfer_dlls.c" -DLIB_MTSCALEAPI
cc Pethnet "$here/transfer_dlls.c" -DLIB_PETHNET
cc msvcr71 "$here/transfer_dlls.c" -DLIB_MSVCR71
cc ACS_FBd200 "$here/transfer_dlls.c" -DLIB_ACS_FBD200
cc FBx "$here/transfer_dlls.c" -DLIB_FBX
cc FBx2 "$here/transfer_dlls.c" -DLIB_FBX2
cc rtscaledrv "$here/transfer_dlls.c" -DLIB_RTSCALEDRV
cc pbusdrv "$here/transfer_dlls.c" -DLIB_PBUSDRV
cc MBLSDRV "$here/transfer_dlls.c" -DLIB_MBLSDRV
cc AclasSDK "$here/transfer_dlls.c" -DLIB_ACLASSDK
cc AclasSDK_Three "$here/transfer_dlls.c" -DLIB_ACLASSDK
cc SyncSDK "$here/transfer_dlls.c" -DLIB_SYNCSDK
cc FileTrans "$here/transfer_dlls.c" -DLIB_FILETRANS
cc TransferScale "$here/transfer_dlls.c" -DLIB_TRANSFERSCALE
for out in "$root/009_ElecGetWeight/bin/Debug" "$root/tests/bin/Debug"; do
  [ -d "$out" ] && cp "$tmp"/*.so "$out/"
done
exit 0
