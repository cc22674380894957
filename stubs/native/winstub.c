/*
 * Stand-in for the Windows DLL functions that urDrive declares (kernel32, user32, wininet, winmm,
 * urlmon, shell32). Mono has none of them; urDrive.exe.config maps each DLL name here with
 * <dllmap>. Each function does the plain thing on Linux: dlopen for LoadLibrary, a lock file for a
 * named mutex that a second process finds, "connected" for the network check (unless the
 * environment variable WINSTUB_OFFLINE is set: then the machine is offline).
 */
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <unistd.h>

#define ERROR_ALREADY_EXISTS 183

static int last_error;

long GetLastError(void) { return last_error; }

/* urlmon: feature switches of the embedded browser; there is no browser engine to switch */
long CoInternetSetFeatureEnabled(int feature, unsigned int flags, int enable) { return 0; }

/* shell32: the type name of a file, as the shell names a kind it has no entry for ("MP3 File") */
#define SHGFI_TYPENAME 0x400
#define SHGFI_USEFILEATTRIBUTES 0x10
typedef struct
{
    void *hIcon;
    int iIcon;
    unsigned int dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

unsigned long SHGetFileInfo(const char *path, unsigned int attributes, SHFILEINFO *info, unsigned int size, unsigned int flags)
{
    struct stat st;
    if (!(flags & SHGFI_USEFILEATTRIBUTES) && stat(path, &st) != 0)
        return 0;
    if (info && (flags & SHGFI_TYPENAME))
    {
        const char *name = strrchr(path, '/');
        const char *dot = strrchr(name ? name : path, '.');
        if (!(flags & SHGFI_USEFILEATTRIBUTES) && S_ISDIR(st.st_mode))
            snprintf(info->szTypeName, sizeof info->szTypeName, "File folder");
        else if (dot && dot[1])
        {
            size_t i;
            snprintf(info->szTypeName, sizeof info->szTypeName, "%s File", dot + 1);
            for (i = 0; info->szTypeName[i] != ' '; i++)
                if (info->szTypeName[i] >= 'a' && info->szTypeName[i] <= 'z')
                    info->szTypeName[i] -= 'a' - 'A';
        }
        else
            snprintf(info->szTypeName, sizeof info->szTypeName, "File");
    }
    return 1;
}

/* kernel32: modules */
void *LoadLibrary(const char *name) { return dlopen(name, RTLD_NOW); }
void *GetProcAddress(void *module, const char *name) { return module ? dlsym(module, name) : NULL; }
long FreeLibrary(void *module) { return module && dlclose(module) == 0; }

/* kernel32: named mutexes, kept as locked files so that another process sees them */
static void mutex_path(const char *name, char *path, size_t size)
{
    const char *tmp = getenv("TMPDIR");
    snprintf(path, size, "%s/winstub-mutex-%s", tmp && *tmp ? tmp : "/tmp", name ? name : "");
}

void *CreateMutex(void *attributes, int initialOwner, const char *name)
{
    char path[4096];
    int fd;
    mutex_path(name, path, sizeof path);
    fd = open(path, O_RDWR | O_CREAT, 0666);
    if (fd < 0)
        return NULL;
    /* The lock lives as long as the process keeps the file open. */
    last_error = flock(fd, LOCK_EX | LOCK_NB) == 0 ? 0 : ERROR_ALREADY_EXISTS;
    return (void *)(long)(fd + 1);
}

void *OpenMutex(unsigned int access, int inherit, const char *name)
{
    char path[4096];
    int fd;
    mutex_path(name, path, sizeof path);
    fd = open(path, O_RDWR);
    if (fd < 0)
        return NULL;
    if (flock(fd, LOCK_EX | LOCK_NB) == 0)
    {
        /* Nobody holds it: the mutex does not exist. */
        flock(fd, LOCK_UN);
        close(fd);
        return NULL;
    }
    return (void *)(long)(fd + 1);
}

/* wininet: connected through the LAN, unless WINSTUB_OFFLINE is set (the machine cut off) */
#define INTERNET_CONNECTION_LAN 2
#define INTERNET_CONNECTION_OFFLINE 0x20
long InternetGetConnectedState(int *flags, int reserved)
{
    const char *offline = getenv("WINSTUB_OFFLINE");
    if (offline && *offline)
    {
        if (flags)
            *flags = INTERNET_CONNECTION_OFFLINE;
        return 0;
    }
    if (flags)
        *flags = INTERNET_CONNECTION_LAN;
    return 1;
}

/* user32 */
long LockWindowUpdate(void *hwnd) { return 1; }
long SendMessage(void *hwnd, int msg, long wParam, long lParam) { return 0; }
long ReleaseCapture(void) { return 1; }

/* The toolkit draws its own scroll bars: a window has no native ones, so there is no range. */
long ShowScrollBar(void *hwnd, int bar, int show) { return 1; }
int GetScrollPos(void *hwnd, int bar) { return 0; }
long GetScrollRange(void *hwnd, int bar, int *minPos, int *maxPos)
{
    if (minPos)
        *minPos = 0;
    if (maxPos)
        *maxPos = 0;
    return 1;
}

/* No window here belongs to user32, so a posted message finds no queue. */
long PostMessage(void *hwnd, unsigned int msg, long wParam, long lParam) { return 0; }

/* winmm */
long waveOutSetVolume(int device, int volume) { return 0; }

/* user32: the pointer's display counter; the pointer shows while it is 0 or more. */
static int cursor_count;
int ShowCursor(int show) { return show ? ++cursor_count : --cursor_count; }
