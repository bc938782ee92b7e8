/*
 * Stand-in for the native system information library SystemInfo.dll (CS_SysInfo/SystemInfo.cs).
 * Exports only the entry points the system report calls. Each reports real values of this machine,
 * read plainly: the operating system from uname and /etc/os-release, the memory from /proc/meminfo,
 * the display adapters from /sys/bus/pci/devices, the installed software from the package database,
 * the camera connections from the data file given, the drivers from /proc/modules.
 * Every entry point answers 0, or -1 with the needed length in *resultLength when the caller's
 * capacity is too small (the caller then calls once more with that capacity).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <dirent.h>
#include <sys/utsname.h>
#include <unistd.h>

#define IS_OK 0
#define NOT_ENOUGH_CAPACITY -1

typedef struct {
    char *text;
    size_t len;
    size_t cap;
} Text;

static void add(Text *t, const char *s)
{
    size_t n = strlen(s);
    if (t->len + n + 1 > t->cap) {
        t->cap = (t->len + n + 1) * 2;
        t->text = realloc(t->text, t->cap);
    }
    memcpy(t->text + t->len, s, n + 1);
    t->len += n;
}

static void addLine(Text *t, const char *name, const char *value)
{
    add(t, name);
    add(t, ": ");
    add(t, value);
    add(t, "\n");
}

/* Hands the text to the caller's buffer, or the needed length if it doesn't fit. */
static int answer(Text *t, char **result, int *resultLength, int capacity)
{
    int ret = IS_OK;
    if (t->text == NULL) {
        add(t, "");
    }
    if ((int)t->len + 1 > capacity) {
        *resultLength = (int)t->len + 1;
        ret = NOT_ENOUGH_CAPACITY;
    } else {
        memcpy(*result, t->text, t->len + 1);
        *resultLength = (int)t->len;
    }
    free(t->text);
    return ret;
}

/* Reads the first line of a file into buf, without the line end; 0 if it can't be read. */
static int readFirstLine(const char *path, char *buf, size_t size)
{
    FILE *f = fopen(path, "r");
    if (f == NULL) {
        return 0;
    }
    if (fgets(buf, (int)size, f) == NULL) {
        fclose(f);
        return 0;
    }
    fclose(f);
    buf[strcspn(buf, "\r\n")] = 0;
    return 1;
}

int getOperatingSystemInfo(char **_result, int *_resultLength, int _initialCapacity)
{
    Text t = {0};
    struct utsname u;
    char line[512];
    FILE *f;

    if (uname(&u) == 0) {
        addLine(&t, "System", u.sysname);
        addLine(&t, "Kernel release", u.release);
        addLine(&t, "Kernel version", u.version);
        addLine(&t, "Architecture", u.machine);
        addLine(&t, "Computer name", u.nodename);
    }
    f = fopen("/etc/os-release", "r");
    if (f != NULL) {
        while (fgets(line, sizeof(line), f) != NULL) {
            if (strncmp(line, "PRETTY_NAME=", 12) == 0) {
                char *value = line + 12;
                value[strcspn(value, "\r\n")] = 0;
                if (value[0] == '"') {
                    value++;
                    value[strcspn(value, "\"")] = 0;
                }
                addLine(&t, "Distribution", value);
            }
        }
        fclose(f);
    }
    return answer(&t, _result, _resultLength, _initialCapacity);
}

int getMemoryInfo(char **_result, int *_resultLength, int _initialCapacity)
{
    Text t = {0};
    char line[256];
    FILE *f = fopen("/proc/meminfo", "r");
    if (f == NULL) {
        *_resultLength = 0;
        return -2;
    }
    while (fgets(line, sizeof(line), f) != NULL) {
        if (strncmp(line, "MemTotal:", 9) == 0 || strncmp(line, "MemAvailable:", 13) == 0
            || strncmp(line, "SwapTotal:", 10) == 0 || strncmp(line, "SwapFree:", 9) == 0) {
            add(&t, line);
        }
    }
    fclose(f);
    return answer(&t, _result, _resultLength, _initialCapacity);
}

int getGpuInfo(char **_result, int *_resultLength, int _initialCapacity)
{
    Text t = {0};
    DIR *dir = opendir("/sys/bus/pci/devices");
    struct dirent *e;
    char path[512], value[256], vendor[64], device[64], driver[256];
    int found = 0;

    while (dir != NULL && (e = readdir(dir)) != NULL) {
        if (e->d_name[0] == '.') {
            continue;
        }
        snprintf(path, sizeof(path), "/sys/bus/pci/devices/%s/class", e->d_name);
        /* PCI class 0x03xxxx: display controller */
        if (!readFirstLine(path, value, sizeof(value)) || strncmp(value, "0x03", 4) != 0) {
            continue;
        }
        snprintf(path, sizeof(path), "/sys/bus/pci/devices/%s/vendor", e->d_name);
        if (!readFirstLine(path, vendor, sizeof(vendor))) {
            strcpy(vendor, "?");
        }
        snprintf(path, sizeof(path), "/sys/bus/pci/devices/%s/device", e->d_name);
        if (!readFirstLine(path, device, sizeof(device))) {
            strcpy(device, "?");
        }
        snprintf(path, sizeof(path), "/sys/bus/pci/devices/%s/driver", e->d_name);
        ssize_t n = readlink(path, driver, sizeof(driver) - 1);
        driver[n > 0 ? n : 0] = 0;
        snprintf(path, sizeof(path), "%s vendor %s device %s driver %s\n", e->d_name, vendor, device,
                 n > 0 ? strrchr(driver, '/') + 1 : "none");
        add(&t, "Display adapter: ");
        add(&t, path);
        found = 1;
    }
    if (dir != NULL) {
        closedir(dir);
    }
    if (!found) {
        add(&t, "No display adapter found.\n");
    }
    return answer(&t, _result, _resultLength, _initialCapacity);
}

int getSoftwareInfo(char **_result, int *_resultLength, int _initialCapacity)
{
    Text t = {0};
    char line[1024], name[256] = "", version[256] = "";
    int installed = 0;
    FILE *f = fopen("/var/lib/dpkg/status", "r");

    if (f == NULL) {
        add(&t, "No package database found.\n");
        return answer(&t, _result, _resultLength, _initialCapacity);
    }
    /* one block per package, ended by an empty line */
    while (1) {
        char *got = fgets(line, sizeof(line), f);
        if (got == NULL || line[0] == '\n') {
            if (installed && name[0] != 0) {
                add(&t, name);
                add(&t, " ");
                add(&t, version);
                add(&t, "\n");
            }
            name[0] = version[0] = 0;
            installed = 0;
            if (got == NULL) {
                break;
            }
            continue;
        }
        line[strcspn(line, "\n")] = 0;
        if (strncmp(line, "Package: ", 9) == 0) {
            snprintf(name, sizeof(name), "%s", line + 9);
        } else if (strncmp(line, "Version: ", 9) == 0) {
            snprintf(version, sizeof(version), "%s", line + 9);
        } else if (strcmp(line, "Status: install ok installed") == 0) {
            installed = 1;
        }
    }
    fclose(f);
    return answer(&t, _result, _resultLength, _initialCapacity);
}

int getCameraConnectionInfo(char **_result, int *_resultLength, char *_cfgFolder, int _initialCapacity)
{
    Text t = {0};
    char path[4096], line[1024];
    char *c;
    FILE *f;

    /* the caller joins the path with backslashes */
    snprintf(path, sizeof(path), "%s", _cfgFolder);
    for (c = path; *c != 0; c++) {
        if (*c == '\\') {
            *c = '/';
        }
    }
    f = fopen(path, "r");
    if (f == NULL) {
        add(&t, "Camera connection file ");
        add(&t, path);
        add(&t, " cannot be read.\n");
        return answer(&t, _result, _resultLength, _initialCapacity);
    }
    while (fgets(line, sizeof(line), f) != NULL) {
        add(&t, line);
    }
    fclose(f);
    if (t.len > 0 && t.text[t.len - 1] != '\n') {
        add(&t, "\n");
    }
    return answer(&t, _result, _resultLength, _initialCapacity);
}

int getAllDriverInfo(char **_result, int *_resultLength, int _initialCapacity)
{
    Text t = {0};
    char line[1024], name[256], size[64], path[512], version[256];
    FILE *f = fopen("/proc/modules", "r");

    if (f != NULL) {
        while (fgets(line, sizeof(line), f) != NULL) {
            if (sscanf(line, "%255s %63s", name, size) != 2) {
                continue;
            }
            snprintf(path, sizeof(path), "/sys/module/%s/version", name);
            if (!readFirstLine(path, version, sizeof(version))) {
                strcpy(version, "-");
            }
            snprintf(line, sizeof(line), "%s size %s version %s\n", name, size, version);
            add(&t, line);
        }
        fclose(f);
    }
    if (t.len == 0) {
        add(&t, "No loaded driver modules found.\n");
    }
    return answer(&t, _result, _resultLength, _initialCapacity);
}
