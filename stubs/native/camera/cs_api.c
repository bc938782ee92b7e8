/*
 * Stand-in for the native camera library CS_API behind the camera layer's SWIG intermediary
 * CS_APIPINVOKE (CSAPI). Exports only the entry points the program reaches. Instead of probing
 * frame grabbers and serial ports it reads the ports and the connected cameras from the data file
 * given to InitCsCameraIf (format described in CalmeVan/root/data/cydetor_config).
 */
#include <stdlib.h>
#include <stdio.h>
#include <string.h>

#define MAX_ERROR_TEXT_LENGTH 512
#define MAX_PORT_DESCRIPTION_LENGTH 256
#define MAX_ENTRIES 64

typedef struct {
    int isCameraLink;
    int portNo;
    char description[MAX_PORT_DESCRIPTION_LENGTH];
} Port;

typedef struct {
    int serialPortNo;
    int camLinkPortNo;
    char serialNumber[64];
    int productTypeId;
    char productType[128];
    char fullInterfaceDescription[MAX_PORT_DESCRIPTION_LENGTH];
    int firmwareVersion[3];
} CameraInformation;

typedef struct {
    Port ports[MAX_ENTRIES];          /* Camera Link ports first, then RS232 */
    short portCount;
    short camLinkCount;
    CameraInformation connected[MAX_ENTRIES];
    int connectedCount;
    CameraInformation detected[MAX_ENTRIES];
    int detectedCount;
} CameraIf;

static void copyText(char *dst, const char *src, size_t size)
{
    strncpy(dst, src, size - 1);
    dst[size - 1] = '\0';
}

/* number after "COM" in an RS232 description, -1 without one */
static int comNumber(const char *description)
{
    const char *com = strstr(description, "COM");
    return com != NULL && com[3] >= '0' && com[3] <= '9' ? atoi(com + 3) : -1;
}

static const Port *findPort(const CameraIf *cif, int isCameraLink, int portNo)
{
    for (int i = 0; i < cif->portCount; ++i) {
        if (cif->ports[i].isCameraLink == isCameraLink && cif->ports[i].portNo == portNo) {
            return &cif->ports[i];
        }
    }
    return NULL;
}

static void addPort(CameraIf *cif, int isCameraLink, const char *description)
{
    Port *port = &cif->ports[cif->portCount++];
    port->isCameraLink = isCameraLink;
    copyText(port->description, description, sizeof port->description);
    port->portNo = isCameraLink ? cif->camLinkCount++ : comNumber(description);
}

/* splits line at ';' into at most max fields, returns the field count */
static int splitFields(char *line, char **fields, int max)
{
    int n = 0;
    line[strcspn(line, "\r\n")] = '\0';
    while (n < max) {
        fields[n++] = line;
        line = strchr(line, ';');
        if (line == NULL) {
            break;
        }
        *line++ = '\0';
    }
    return n;
}

void *CSharp_InitCsCameraIf(const char *configPath)
{
    char path[4096];
    copyText(path, configPath, sizeof path);
    for (char *c = path; *c; ++c) {
        if (*c == '\\') {
            *c = '/';
        }
    }
    FILE *file = fopen(path, "r");
    if (file == NULL) {
        return NULL;
    }
    CameraIf *cif = calloc(1, sizeof *cif);
    char line[1024];
    char *f[7];
    /* pass 0: Camera Link ports, pass 1: RS232 ports, pass 2: cameras on known ports */
    for (int pass = 0; pass < 3; ++pass) {
        rewind(file);
        while (fgets(line, sizeof line, file) != NULL) {
            int n = splitFields(line, f, 7);
            if (pass < 2 && n == 3 && strcmp(f[0], "port") == 0 && cif->portCount < MAX_ENTRIES
                && strcmp(f[1], pass == 0 ? "CL" : "RS232") == 0) {
                addPort(cif, pass == 0, f[2]);
            } else if (pass == 2 && n == 7 && strcmp(f[0], "camera") == 0 && cif->connectedCount < MAX_ENTRIES) {
                int isCameraLink = strcmp(f[1], "CL") == 0;
                const Port *port = findPort(cif, isCameraLink, atoi(f[2]));
                if (port == NULL) {
                    continue;
                }
                CameraInformation *cam = &cif->connected[cif->connectedCount++];
                cam->camLinkPortNo = isCameraLink ? port->portNo : -1;
                cam->serialPortNo = isCameraLink ? -1 : port->portNo;
                copyText(cam->serialNumber, f[3], sizeof cam->serialNumber);
                cam->productTypeId = atoi(f[4]);
                copyText(cam->productType, f[5], sizeof cam->productType);
                copyText(cam->fullInterfaceDescription, port->description, sizeof cam->fullInterfaceDescription);
                sscanf(f[6], "%d.%d.%d", &cam->firmwareVersion[0], &cam->firmwareVersion[1], &cam->firmwareVersion[2]);
            }
        }
    }
    fclose(file);
    return cif;
}

int CSharp_MAX_ERROR_TEXT_LENGTH_get(void)
{
    return MAX_ERROR_TEXT_LENGTH;
}

short CSharp_CLanvovioCameraIf_number_of_available_interfaces_get(CameraIf *cif)
{
    return cif->portCount;
}

short CSharp_CLanvovioCameraIf_no_of_cameraLink_ports_get(CameraIf *cif)
{
    return cif->camLinkCount;
}

short CSharp_CLanvovioCameraIf_no_of_rs232_ports_get(CameraIf *cif)
{
    return cif->portCount - cif->camLinkCount;
}

short CSharp_CLanvovioCameraIf_get_interface_description(CameraIf *cif, short index, char *description)
{
    if (index < 0 || index >= cif->portCount) {
        return -1;
    }
    copyText(description, cif->ports[index].description, MAX_PORT_DESCRIPTION_LENGTH);
    return 0;
}

/* finds the connected cameras on the selected kinds of ports and returns their count */
short CSharp_CLanvovioCameraIf_autodetect_cameras(CameraIf *cif, unsigned int useCameraLink, unsigned int useRs232)
{
    cif->detectedCount = 0;
    for (int i = 0; i < cif->connectedCount; ++i) {
        if (cif->connected[i].camLinkPortNo != -1 ? useCameraLink : useRs232) {
            cif->detected[cif->detectedCount++] = cif->connected[i];
        }
    }
    return (short)cif->detectedCount;
}

short CSharp_CLanvovioCameraIf_get_camera_information(CameraIf *cif, unsigned int index, CameraInformation *info)
{
    if (info == NULL || index >= (unsigned int)cif->detectedCount) {
        return -1;
    }
    *info = cif->detected[index];
    return 0;
}

void *CSharp_new_CS_CAMERA_INFORMATION_STRUCT(void)
{
    CameraInformation *info = calloc(1, sizeof *info);
    info->serialPortNo = info->camLinkPortNo = -1;
    return info;
}

void CSharp_delete_CS_CAMERA_INFORMATION_STRUCT(CameraInformation *info)
{
    free(info);
}

int CSharp_CS_CAMERA_INFORMATION_STRUCT_serialPortNo_get(CameraInformation *info)
{
    return info->serialPortNo;
}

int CSharp_CS_CAMERA_INFORMATION_STRUCT_camLinkPortNo_get(CameraInformation *info)
{
    return info->camLinkPortNo;
}

/* strings are returned as heap copies; the marshaller frees them */
char *CSharp_CS_CAMERA_INFORMATION_STRUCT_cameraSerialNumber_get(CameraInformation *info)
{
    return strdup(info->serialNumber);
}

int CSharp_CS_CAMERA_INFORMATION_STRUCT_productTypeId_get(CameraInformation *info)
{
    return info->productTypeId;
}

char *CSharp_CS_CAMERA_INFORMATION_STRUCT_productType_get(CameraInformation *info)
{
    return strdup(info->productType);
}

char *CSharp_CS_CAMERA_INFORMATION_STRUCT_fullInterfaceDescription_get(CameraInformation *info)
{
    return strdup(info->fullInterfaceDescription);
}

int CSharp_CS_CAMERA_INFORMATION_STRUCT_get_firmwareVersion(CameraInformation *info, int index)
{
    return index >= 0 && index < 3 ? info->firmwareVersion[index] : 0;
}
