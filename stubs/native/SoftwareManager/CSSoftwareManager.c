/*
 * Stand-in for the native software manager library CSSoftwareManagerDll.dll
 * (CS_SoftwareManager/SoftwareManager.cs) and, through it, for the update server.
 * Exports only the entry points the update check and the download dialog call.
 * The update server is the folder UPDATE_SERVER_DIR (stubs/UpdateServer, set by the build): its
 * CS-SoftwareIndex.txt is the index ("downloaded" by copying it), its package files are what the
 * index offers. The installed versions are kept in the file CS-SoftwareInstalled.txt beside this
 * library (lines "softwareName=version"); the build writes the viewer's version there, and an
 * install writes the installed entry's version.
 * Paths may come joined with backslashes; they are turned into slashes.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <dlfcn.h>
#include <libgen.h>
#include <sys/stat.h>

#ifndef UPDATE_SERVER_DIR
#define UPDATE_SERVER_DIR "."
#endif

#define CS_SM_OK 0
#define CS_SM_DELETE_FILE_FAILED -5
#define CS_SM_FILE_NOT_FOUND -6
#define CS_SM_XML_ENTRY_NOT_FOUND -10
#define CS_SM_ENTRY_ID_NOT_EXIST -14
#define CS_SM_REMOTE_FILE_NOT_EXIST -16
#define CS_SM_DOWNLOAD_IS_CANCELLED -18
#define CS_SM_UNKNOWN_ERROR -99

#define TEXT_LEN 1024
#define MAX_ENTRIES 64

/* layout of CSSoftwareInfo (ByValTStr 1024, Int64) */
typedef struct {
    char softwareName[TEXT_LEN];
    char relDate[TEXT_LEN];
    char entryVer[TEXT_LEN];
    char desc[TEXT_LEN];
    long long packageSize;
    char installedVer[TEXT_LEN];
    char downloadURL[TEXT_LEN];
} CSSoftwareInfo;

typedef int (*callbackFunc)(void *_ptr, double _totalToDownload, double _downloaded, double _totalToUpload, double _uploaded);

static void toSlashes(char *dst, const char *src, size_t size)
{
    char *c;
    snprintf(dst, size, "%s", src);
    for (c = dst; *c != 0; c++) {
        if (*c == '\\') {
            *c = '/';
        }
    }
}

/* creates the folders of a file's path */
static void makeParentDirs(const char *file)
{
    char path[4096];
    char *c;
    snprintf(path, sizeof(path), "%s", file);
    for (c = path + 1; *c != 0; c++) {
        if (*c == '/') {
            *c = 0;
            mkdir(path, 0755);
            *c = '/';
        }
    }
}

/* copies a file in chunks, telling the callback the progress; 1 = cancelled by the callback */
static int copyFile(const char *from, const char *to, callbackFunc cb)
{
    char buf[65536];
    size_t n;
    double done = 0;
    struct stat st;
    FILE *in, *out;
    int cancelled = 0;

    if (stat(from, &st) != 0 || (in = fopen(from, "rb")) == NULL) {
        return -1;
    }
    makeParentDirs(to);
    out = fopen(to, "wb");
    if (out == NULL) {
        fclose(in);
        return -2;
    }
    while ((n = fread(buf, 1, sizeof(buf), in)) > 0) {
        fwrite(buf, 1, n, out);
        done += n;
        if (cb != NULL && cb(NULL, (double)st.st_size, done, 0, 0) != 0) {
            cancelled = 1;
            break;
        }
    }
    fclose(in);
    fclose(out);
    return cancelled;
}

/* reads the index: blocks of "key=value" lines separated by empty lines, '#' starts a comment */
static int readIndex(const char *xmlfile, CSSoftwareInfo *entries)
{
    char path[4096], line[2048];
    int count = 0, inEntry = 0;
    FILE *f;

    toSlashes(path, xmlfile, sizeof(path));
    f = fopen(path, "r");
    if (f == NULL) {
        return -1;
    }
    while (fgets(line, sizeof(line), f) != NULL) {
        char *value;
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#') {
            continue;
        }
        if (line[0] == 0) {
            if (inEntry) {
                count++;
                inEntry = 0;
            }
            continue;
        }
        value = strchr(line, '=');
        if (value == NULL || count == MAX_ENTRIES) {
            continue;
        }
        *value++ = 0;
        if (!inEntry) {
            memset(&entries[count], 0, sizeof(CSSoftwareInfo));
            inEntry = 1;
        }
        if (strcmp(line, "softwareName") == 0) {
            snprintf(entries[count].softwareName, TEXT_LEN, "%s", value);
        } else if (strcmp(line, "relDate") == 0) {
            snprintf(entries[count].relDate, TEXT_LEN, "%s", value);
        } else if (strcmp(line, "entryVer") == 0) {
            snprintf(entries[count].entryVer, TEXT_LEN, "%s", value);
        } else if (strcmp(line, "desc") == 0) {
            snprintf(entries[count].desc, TEXT_LEN, "%s", value);
        } else if (strcmp(line, "downloadURL") == 0) {
            snprintf(entries[count].downloadURL, TEXT_LEN, "%s", value);
        }
    }
    if (inEntry) {
        count++;
    }
    fclose(f);
    return count;
}

/* file of the installed versions, beside this library */
static void installedFile(char *path, size_t size)
{
    Dl_info info;
    char lib[4096];
    dladdr((void *)installedFile, &info);
    snprintf(lib, sizeof(lib), "%s", info.dli_fname);
    snprintf(path, size, "%s/CS-SoftwareInstalled.txt", dirname(lib));
}

/* installed version of a software, "" if not installed */
static void installedVersion(const char *software, char *version, size_t size)
{
    char path[4096], line[2048];
    FILE *f;

    version[0] = 0;
    installedFile(path, sizeof(path));
    f = fopen(path, "r");
    if (f == NULL) {
        return;
    }
    while (fgets(line, sizeof(line), f) != NULL) {
        char *value = strchr(line, '=');
        line[strcspn(line, "\r\n")] = 0;
        if (value != NULL) {
            *value++ = 0;
            if (strcasecmp(line, software) == 0) {
                snprintf(version, size, "%s", value);
            }
        }
    }
    fclose(f);
}

/* compares dotted version numbers: <0, 0, >0 */
static int compareVersions(const char *a, const char *b)
{
    while (*a != 0 || *b != 0) {
        long x = strtol(a, (char **)&a, 10);
        long y = strtol(b, (char **)&b, 10);
        if (x != y) {
            return x < y ? -1 : 1;
        }
        if (*a == '.') {
            a++;
        }
        if (*b == '.') {
            b++;
        }
        if ((*a != 0 && (*a < '0' || *a > '9')) || (*b != 0 && (*b < '0' || *b > '9'))) {
            break;
        }
    }
    return 0;
}

/* entry of the index, -1 for the newest one; fills installedVer, packageSize and the URL of the served file */
static int getEntry(CSSoftwareInfo *out, const char *xmlfile, int entryId)
{
    CSSoftwareInfo entries[MAX_ENTRIES];
    char file[4096];
    struct stat st;
    int i, count = readIndex(xmlfile, entries);

    if (count < 0) {
        return CS_SM_FILE_NOT_FOUND;
    }
    if (entryId == -1) {
        for (i = 0; i < count; i++) {
            if (entryId == -1 || compareVersions(entries[i].entryVer, entries[entryId].entryVer) > 0) {
                entryId = i;
            }
        }
    }
    if (entryId < 0 || entryId >= count) {
        return CS_SM_ENTRY_ID_NOT_EXIST;
    }
    *out = entries[entryId];
    installedVersion(out->softwareName, out->installedVer, TEXT_LEN);
    snprintf(file, sizeof(file), "%s/%s", UPDATE_SERVER_DIR, entries[entryId].downloadURL);
    out->packageSize = stat(file, &st) == 0 ? (long long)st.st_size : 0;
    snprintf(out->downloadURL, TEXT_LEN, "file://%s", file);
    return CS_SM_OK;
}

int downloadSoftwareIndexFileC(char *_localXmlFilename)
{
    char to[4096];
    toSlashes(to, _localXmlFilename, sizeof(to));
    int ret = copyFile(UPDATE_SERVER_DIR "/CS-SoftwareIndex.txt", to, NULL);
    if (ret == -1) {
        return CS_SM_REMOTE_FILE_NOT_EXIST;
    }
    return ret == 0 ? CS_SM_OK : CS_SM_FILE_NOT_FOUND;
}

int checkSoftwareUpdateC(int *_entryIdOut, int *_needUpdateOut, int *_installedOut, char *_xmlfile, char *_software)
{
    CSSoftwareInfo entries[MAX_ENTRIES];
    char installed[TEXT_LEN];
    int i, found = 0, count = readIndex(_xmlfile, entries);

    if (count < 0) {
        return CS_SM_FILE_NOT_FOUND;
    }
    *_needUpdateOut = 0;
    *_installedOut = 0;
    for (i = 0; i < count; i++) {
        /* the software name is a case insensitive keyword */
        if (strcasestr(entries[i].softwareName, _software) == NULL) {
            continue;
        }
        found = 1;
        installedVersion(entries[i].softwareName, installed, sizeof(installed));
        if (installed[0] == 0) {
            continue;
        }
        *_installedOut = 1;
        if (!*_needUpdateOut && compareVersions(entries[i].entryVer, installed) > 0) {
            *_entryIdOut = i;
            *_needUpdateOut = 1;
        }
    }
    return found ? CS_SM_OK : CS_SM_XML_ENTRY_NOT_FOUND;
}

int getSoftwareInfoFromEntryC(CSSoftwareInfo *_entryInfo, char *_xmlfile, int _entryId)
{
    return getEntry(_entryInfo, _xmlfile, _entryId);
}

int downloadSoftwareC(int *_successOut, int _entryId, char *_xmlfile, char *_localFileName, callbackFunc _callbackFunc)
{
    CSSoftwareInfo entry;
    char to[4096];
    int ret = getEntry(&entry, _xmlfile, _entryId);

    *_successOut = 0;
    if (ret != CS_SM_OK) {
        return ret;
    }
    toSlashes(to, _localFileName, sizeof(to));
    /* the URL is file://<served file> */
    ret = copyFile(entry.downloadURL + 7, to, _callbackFunc);
    if (ret == -1) {
        return CS_SM_REMOTE_FILE_NOT_EXIST;
    }
    if (ret == 1) {
        return remove(to) == 0 ? CS_SM_DOWNLOAD_IS_CANCELLED : CS_SM_DELETE_FILE_FAILED;
    }
    if (ret != 0) {
        return CS_SM_FILE_NOT_FOUND;
    }
    *_successOut = 1;
    return CS_SM_OK;
}

/* installs plainly: the downloaded package is checked and its entry's version is recorded as installed */
int installSoftwareC(int *_successOut, int _entryId, char *_xmlfile, char *_localFileName, int _timedelay)
{
    CSSoftwareInfo entry;
    char file[4096], path[4096], line[2048], lines[MAX_ENTRIES][2048];
    struct stat st;
    int i, count = 0, ret = getEntry(&entry, _xmlfile, _entryId);
    FILE *f;

    *_successOut = 0;
    if (ret != CS_SM_OK) {
        return ret;
    }
    toSlashes(file, _localFileName, sizeof(file));
    if (stat(file, &st) != 0) {
        return CS_SM_FILE_NOT_FOUND;
    }
    installedFile(path, sizeof(path));
    f = fopen(path, "r");
    while (f != NULL && count < MAX_ENTRIES && fgets(line, sizeof(line), f) != NULL) {
        char *value = strchr(line, '=');
        if (value != NULL && (size_t)(value - line) == strlen(entry.softwareName)
            && strncasecmp(line, entry.softwareName, value - line) == 0) {
            continue;
        }
        snprintf(lines[count++], sizeof(lines[0]), "%s", line);
    }
    if (f != NULL) {
        fclose(f);
    }
    f = fopen(path, "w");
    if (f == NULL) {
        return CS_SM_UNKNOWN_ERROR;
    }
    for (i = 0; i < count; i++) {
        fputs(lines[i], f);
    }
    fprintf(f, "%s=%s\n", entry.softwareName, entry.entryVer);
    fclose(f);
    *_successOut = 1;
    return CS_SM_OK;
}
