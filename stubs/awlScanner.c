/* Stand-in for the native scanner awlScanner.dll. scan(drive) reads AppcDBPath of the program's key
   from Mono's registry store (MONO_REGISTRY_PATH, else /etc/mono/registry), opens appc.db there and
   replaces the ScanList rows with one row per .exe, .jar, .class or .war file under the drive:
   Path, MD5 in lower-case hex, ProtectedBit '0', Status '1'. It stays on the drive's file system
   and passes over what it cannot read. Returns 0, or a non-zero error number. */
#define _XOPEN_SOURCE 700
#include <ftw.h>
#include <sys/stat.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sqlite3.h>
#include <openssl/evp.h>

#define ERR_REGISTRY 2
#define ERR_DATABASE 3
#define ERR_DRIVE 4

static sqlite3_stmt *insert;

static int is_listed(const char *path)
{
    static const char *exts[] = { ".exe", ".jar", ".class", ".war" };
    const char *dot = strrchr(path, '.');
    for (size_t i = 0; dot && i < sizeof exts / sizeof *exts; i++)
        if (strcasecmp(dot, exts[i]) == 0)
            return 1;
    return 0;
}

static int md5_hex(const char *path, char hex[33])
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return -1;
    EVP_MD_CTX *ctx = EVP_MD_CTX_new();
    unsigned char buf[65536], digest[EVP_MAX_MD_SIZE];
    unsigned int len = 0;
    size_t n;
    EVP_DigestInit_ex(ctx, EVP_md5(), NULL);
    while ((n = fread(buf, 1, sizeof buf, f)) > 0)
        EVP_DigestUpdate(ctx, buf, n);
    int failed = ferror(f);
    fclose(f);
    if (!failed)
        EVP_DigestFinal_ex(ctx, digest, &len);
    EVP_MD_CTX_free(ctx);
    if (failed)
        return -1;
    for (unsigned int i = 0; i < len; i++)
        sprintf(hex + 2 * i, "%02x", digest[i]);
    return 0;
}

static int visit(const char *path, const struct stat *st, int type, struct FTW *ftw)
{
    char hex[33];
    (void)ftw;
    if (type != FTW_F || !S_ISREG(st->st_mode) || !is_listed(path) || md5_hex(path, hex) != 0)
        return 0;
    sqlite3_bind_text(insert, 1, path, -1, SQLITE_TRANSIENT);
    sqlite3_bind_text(insert, 2, hex, -1, SQLITE_TRANSIENT);
    sqlite3_step(insert);
    sqlite3_reset(insert);
    return 0;
}

/* Reads the value named name from a Mono registry values.xml into out; returns 0 when found. */
static int read_value(const char *file, const char *name, char *out, size_t size)
{
    char pattern[128], text[8192];
    FILE *f = fopen(file, "r");
    if (!f)
        return -1;
    size_t len = fread(text, 1, sizeof text - 1, f);
    fclose(f);
    text[len] = 0;
    snprintf(pattern, sizeof pattern, "name=\"%s\"", name);
    char *at = strstr(text, pattern);
    char *start = at ? strchr(at, '>') : NULL;
    char *end = start ? strstr(start, "</value>") : NULL;
    if (!end)
        return -1;
    size_t j = 0;
    for (char *p = start + 1; p < end && j + 1 < size; p++) {
        static const char *ents[][2] = { { "&amp;", "&" }, { "&lt;", "<" }, { "&gt;", ">" }, { "&quot;", "\"" }, { "&apos;", "'" } };
        size_t k = 0;
        while (k < 5 && strncmp(p, ents[k][0], strlen(ents[k][0])) != 0)
            k++;
        if (k < 5) {
            out[j++] = ents[k][1][0];
            p += strlen(ents[k][0]) - 1;
        } else
            out[j++] = *p;
    }
    out[j] = 0;
    return 0;
}

int scan(const uint16_t *drive)
{
    char root[4096], file[4096], dbdir[4096], db[4200];
    size_t n = 0;
    while (drive[n] && n + 1 < sizeof root) {
        root[n] = (char)drive[n];
        n++;
    }
    root[n] = 0;

    const char *store = getenv("MONO_REGISTRY_PATH");
    snprintf(file, sizeof file, "%s/LocalMachine/software/sellaza hyderabad/appsamvid/values.xml", store ? store : "/etc/mono/registry");
    if (read_value(file, "AppcDBPath", dbdir, sizeof dbdir) != 0)
        return ERR_REGISTRY;

    sqlite3 *con;
    snprintf(db, sizeof db, "%sappc.db", dbdir);
    if (sqlite3_open_v2(db, &con, SQLITE_OPEN_READWRITE, NULL) != SQLITE_OK
        || sqlite3_exec(con, "BEGIN; DELETE FROM ScanList;", NULL, NULL, NULL) != SQLITE_OK
        || sqlite3_prepare_v2(con, "INSERT INTO ScanList (Path,Hash,ProtectedBit,Status) VALUES (?,?,'0','1')", -1, &insert, NULL) != SQLITE_OK) {
        sqlite3_close(con);
        return ERR_DATABASE;
    }
    int walked = nftw(n ? root : "/", visit, 32, FTW_PHYS | FTW_MOUNT);
    sqlite3_finalize(insert);
    if (walked != 0) {
        sqlite3_exec(con, "ROLLBACK;", NULL, NULL, NULL);
        sqlite3_close(con);
        return ERR_DRIVE;
    }
    int rc = sqlite3_exec(con, "COMMIT;", NULL, NULL, NULL);
    sqlite3_close(con);
    return rc == SQLITE_OK ? 0 : ERR_DATABASE;
}
