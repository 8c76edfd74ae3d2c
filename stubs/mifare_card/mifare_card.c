/*
 * Stand-in for two member-card reader DLLs that 008 ICCardBusiness imports (Mono finds them as lib<name>.so next to
 * the assembly; build.sh builds this one file under both names):
 *   MifareOneDLL.dll (the JiaKai Mifare One reader): MF_Open / MF_Close / MF_Request / MF_Auth / MF_Read / MF_Write;
 *   NKSCardReader.dll (the NKS reader): NKS_ReadCardNo.
 * The card on the reader is a file: the path in the environment variable MIFARE_STUB_CARD holding a Mifare One 1K
 * card's 1024 bytes (16 sectors of 4 blocks of 16 bytes; the UID is bytes 0-3 of block 0, each sector's last block
 * its trailer: key A in bytes 0-5, access bits 6-9, key B 10-15). No variable means no reader (MF_Open -1); no file,
 * or not 1024 bytes, means no card (1). A block is read or written only after MF_Auth with its sector's key A (2
 * otherwise, and a wrong key is 2); block 0 cannot be written (3). Writes go to the file at once. Each returns 0
 * on success.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#if defined(__i386__)
#define MFAPI __attribute__((stdcall))
#else
#define MFAPI
#endif

static int opened = 0;
static int authsector = -1;

static int load(unsigned char *card)
{
    const char *path = getenv("MIFARE_STUB_CARD");
    FILE *f;
    size_t n;
    if (!path || !*path || !(f = fopen(path, "rb"))) return 1;
    n = fread(card, 1, 1024, f);
    if (fgetc(f) != EOF) n = 0;
    fclose(f);
    return n == 1024 ? 0 : 1;
}

static int save(const unsigned char *card)
{
    FILE *f = fopen(getenv("MIFARE_STUB_CARD"), "wb");
    size_t n;
    if (!f) return 1;
    n = fwrite(card, 1, 1024, f);
    fclose(f);
    return n == 1024 ? 0 : 1;
}

MFAPI int MF_Open(int port, int baud)
{
    const char *path = getenv("MIFARE_STUB_CARD");
    if (!path || !*path || port < 0 || baud <= 0) return -1;
    opened = 1;
    authsector = -1;
    return 0;
}

MFAPI int MF_Close(int icdev)
{
    if (!opened || icdev != 0) return 1;
    opened = 0;
    authsector = -1;
    return 0;
}

MFAPI int MF_Request(int icdev, unsigned char *uid)
{
    unsigned char card[1024];
    if (!opened || icdev != 0) return 1;
    authsector = -1;
    if (load(card)) return 1;
    memcpy(uid, card, 4);
    return 0;
}

MFAPI int MF_Auth(int icdev, int block, const unsigned char *key)
{
    unsigned char card[1024];
    int sector = block / 4;
    if (!opened || icdev != 0 || block < 0 || block >= 64) return 1;
    authsector = -1;
    if (load(card)) return 1;
    if (memcmp(card + (sector * 4 + 3) * 16, key, 6)) return 2;
    authsector = sector;
    return 0;
}

MFAPI int MF_Read(int icdev, int block, unsigned char *data)
{
    unsigned char card[1024];
    if (!opened || icdev != 0 || block < 0 || block >= 64) return 1;
    if (block / 4 != authsector) return 2;
    if (load(card)) return 1;
    memcpy(data, card + block * 16, 16);
    if (block % 4 == 3) memset(data, 0, 6); /* key A never reads back */
    return 0;
}

MFAPI int MF_Write(int icdev, int block, const unsigned char *data)
{
    unsigned char card[1024];
    if (!opened || icdev != 0 || block < 0 || block >= 64) return 1;
    if (block / 4 != authsector) return 2;
    if (block == 0) return 3;
    if (load(card)) return 1;
    memcpy(card + block * 16, data, 16);
    if (block % 4 == 3) authsector = -1; /* a new trailer needs a new authentication */
    return save(card);
}

/* NKS reader: the card number is the UID read as a little-endian unsigned number, in decimal. */
MFAPI int NKS_ReadCardNo(char *cardno)
{
    unsigned char card[1024];
    cardno[0] = 0;
    if (!getenv("MIFARE_STUB_CARD")) return -1;
    if (load(card)) return 1;
    sprintf(cardno, "%u", (unsigned)card[0] | (unsigned)card[1] << 8 | (unsigned)card[2] << 16 | (unsigned)card[3] << 24);
    return 0;
}
