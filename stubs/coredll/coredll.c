/* Stand-in for coredll.dll, the Windows CE system library: the three calls the device program
 * makes, answered from this machine. BitBlt copies pixels between two GDI+ graphics as Mono's
 * libgdiplus hands them out (GetHdc gives the graphics itself, whose cairo context follows its
 * backend field); GetSystemPowerStatusEx/Ex2 read /sys/class/power_supply; KernelIoControl's
 * IOCTL_HAL_GET_DEVICEID gives /etc/machine-id as the preset id and the system name as the
 * platform id. */
#include <dlfcn.h>
#include <errno.h>
#include <stdio.h>
#include <string.h>
#include <sys/utsname.h>
#include <dirent.h>

typedef struct { int backend; void *ct; } GdipGraphicsHead;

static void *cairo_lib;
static void *cairo_fn(const char *name)
{
    if (!cairo_lib) cairo_lib = dlopen("libcairo.so.2", RTLD_LAZY);
    return cairo_lib ? dlsym(cairo_lib, name) : NULL;
}

int BitBlt(void *hdcDest, int x, int y, int w, int h, void *hdcSrc, int xs, int ys, unsigned rop)
{
    void *(*get_target)(void *) = cairo_fn("cairo_get_target");
    void (*save)(void *) = cairo_fn("cairo_save");
    void (*restore)(void *) = cairo_fn("cairo_restore");
    void (*set_source)(void *, void *, double, double) = cairo_fn("cairo_set_source_surface");
    void (*rectangle)(void *, double, double, double, double) = cairo_fn("cairo_rectangle");
    void (*fill)(void *) = cairo_fn("cairo_fill");
    void (*flush)(void *) = cairo_fn("cairo_surface_flush");
    if (!hdcDest || !hdcSrc || !get_target || !save || !set_source || !fill) return 0;
    void *dst = ((GdipGraphicsHead *)hdcDest)->ct, *src = ((GdipGraphicsHead *)hdcSrc)->ct;
    void *surface = get_target(src);
    if (flush) flush(surface);
    save(dst);
    set_source(dst, surface, x - xs, y - ys);
    rectangle(dst, x, y, w, h);
    fill(dst);
    restore(dst);
    return 1;
}

typedef struct {
    unsigned char ACLineStatus, BatteryFlag, BatteryLifePercent, Reserved1;
    unsigned int BatteryLifeTime, BatteryFullLifeTime;
    unsigned char Reserved2, BackupBatteryFlag, BackupBatteryLifePercent, Reserved3;
    unsigned int BackupBatteryLifeTime, BackupBatteryFullLifeTime;
} POWER_STATUS;

static int read_line(const char *dir, const char *file, char *buf, int len)
{
    char path[512];
    snprintf(path, sizeof path, "/sys/class/power_supply/%s/%s", dir, file);
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    int ok = fgets(buf, len, f) != NULL;
    fclose(f);
    buf[strcspn(buf, "\n")] = 0;
    return ok;
}

static void fill_power(POWER_STATUS *s)
{
    char buf[64];
    memset(s, 0, sizeof *s);
    s->ACLineStatus = 1;          /* online: a desktop without a battery runs on the mains */
    s->BatteryFlag = 128;         /* no system battery */
    s->BatteryLifePercent = 255;  /* unknown */
    s->BatteryLifeTime = s->BatteryFullLifeTime = 0xFFFFFFFF;
    s->BackupBatteryFlag = 128;
    s->BackupBatteryLifePercent = 255;
    s->BackupBatteryLifeTime = s->BackupBatteryFullLifeTime = 0xFFFFFFFF;
    DIR *d = opendir("/sys/class/power_supply");
    struct dirent *e;
    while (d && (e = readdir(d)))
    {
        if (e->d_name[0] == '.' || !read_line(e->d_name, "type", buf, sizeof buf)) continue;
        if (strcmp(buf, "Mains") == 0 && read_line(e->d_name, "online", buf, sizeof buf))
            s->ACLineStatus = buf[0] == '1';
        else if (strcmp(buf, "Battery") == 0 && read_line(e->d_name, "capacity", buf, sizeof buf))
        {
            int pct = 0;
            sscanf(buf, "%d", &pct);
            s->BatteryLifePercent = (unsigned char)pct;
            s->BatteryFlag = pct > 66 ? 1 : pct > 33 ? 0 : 2;
        }
    }
    if (d) closedir(d);
}

unsigned int GetSystemPowerStatusEx(POWER_STATUS *status, int update)
{
    if (!status) return 0;
    fill_power(status);
    return 1;
}

unsigned int GetSystemPowerStatusEx2(void *status, unsigned int len, int update)
{
    POWER_STATUS s;
    if (!status) return 0;
    fill_power(&s);
    memset(status, 0, len);
    memcpy(status, &s, len < sizeof s ? len : sizeof s);
    return len;
}

#define IOCTL_HAL_GET_DEVICEID 0x01010054
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NOT_SUPPORTED 50

int KernelIoControl(int code, void *in, int insize, unsigned char *out, int outsize, int *returned)
{
    if (code != IOCTL_HAL_GET_DEVICEID || !out) { errno = ERROR_NOT_SUPPORTED; return 0; }
    unsigned char preset[16] = {0};
    char hex[64] = {0};
    FILE *f = fopen("/etc/machine-id", "r");
    if (f) { if (!fgets(hex, sizeof hex, f)) hex[0] = 0; fclose(f); }
    for (int i = 0; i < 16 && hex[2 * i] && hex[2 * i + 1]; i++)
    {
        unsigned int b;
        sscanf(hex + 2 * i, "%2x", &b);
        preset[i] = (unsigned char)b;
    }
    struct utsname u;
    uname(&u);
    int platformLen = (int)strlen(u.sysname) + 1;
    int size = 20 + 16 + platformLen;
    if (returned) *returned = size;
    if (outsize < size)
    {
        if (outsize >= 4) memcpy(out, &size, 4);
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    int header[5] = { size, 20, 16, 36, platformLen };
    memcpy(out, header, sizeof header);
    memcpy(out + 20, preset, 16);
    memcpy(out + 36, u.sysname, platformLen);
    return 1;
}
