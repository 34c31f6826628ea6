/*
 * Stand-in for the phone's native API: the coredll.dll, cellcore.dll and toolhelp.dll calls that
 * the suite's DllImports make. One library, copied beside the executables as libcoredll.so,
 * libCoreDll.so, libcellcore.so and libtoolhelp.so. It does the phone's part plainly:
 * X11 windows stand in for the phone's windows, the machine's file system for its store,
 * /proc for its process list; the run-at-time schedule and a log of what the phone did are
 * kept in $HOME/.wmdevice/ (files "schedule" and "log").
 */
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <dirent.h>
#include <dlfcn.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

/* ---------- the phone's data folder ---------- */

static void device_path(char *out, size_t n, const char *name)
{
    const char *home = getenv("HOME");
    snprintf(out, n, "%s/.wmdevice", home ? home : ".");
    mkdir(out, 0755);
    strncat(out, "/", n - strlen(out) - 1);
    strncat(out, name, n - strlen(out) - 1);
}

static void device_log(const char *what, const char *detail)
{
    char path[4096], stamp[32];
    time_t now = time(NULL);
    FILE *f;
    device_path(path, sizeof path, "log");
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
    if ((f = fopen(path, "a")) != NULL) {
        fprintf(f, "%s %s%s\n", stamp, what, detail ? detail : "");
        fclose(f);
    }
}

/* The code writes Windows paths; the file system wants '/'. */
static void unix_path(char *out, size_t n, const char *in)
{
    size_t i;
    for (i = 0; in[i] && i < n - 1; i++)
        out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

/* ---------- windows ---------- */

static int ignore_x_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

static Display *open_display(void)
{
    XSetErrorHandler(ignore_x_error);
    return XOpenDisplay(NULL);
}

static Window top_level(Display *d, Window w)
{
    Window root, parent, *children;
    unsigned int n;
    while (XQueryTree(d, w, &root, &parent, &children, &n)) {
        if (children) XFree(children);
        if (parent == root || parent == 0) break;
        w = parent;
    }
    return w;
}

EXPORT void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    Display *d = open_display();
    Window root, parent, *children = NULL, found = 0;
    unsigned int n, i;
    (void)lpClassName;
    if (!d) return NULL;
    if (lpWindowName && XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &n)) {
        for (i = 0; i < n && !found; i++) {
            char *name = NULL;
            if (XFetchName(d, children[i], &name) && name) {
                if (strcmp(name, lpWindowName) == 0) found = children[i];
                XFree(name);
            }
        }
        if (children) XFree(children);
    }
    XCloseDisplay(d);
    return (void *)(uintptr_t)found;
}

/* Minimizing or hiding unmaps the top-level window, as a minimized program leaves a phone's
   screen; every other command maps and raises it. */
EXPORT int ShowWindow(void *hWnd, unsigned int nCmdShow)
{
    Display *d = open_display();
    Window w;
    if (!d || !hWnd) { if (d) XCloseDisplay(d); return 0; }
    w = top_level(d, (Window)(uintptr_t)hWnd);
    if (nCmdShow == 0 || nCmdShow == 6)
        XUnmapWindow(d, w);
    else
        XMapRaised(d, w);
    XSync(d, False);
    XCloseDisplay(d);
    return 1;
}

EXPORT int SetForegroundWindow(void *hWnd)
{
    Display *d = open_display();
    Window w;
    if (!d || !hWnd) { if (d) XCloseDisplay(d); return 0; }
    w = top_level(d, (Window)(uintptr_t)hWnd);
    XRaiseWindow(d, w);
    XSetInputFocus(d, w, RevertToParent, CurrentTime);
    /* The shell names the active window on the root; Mono raises the form's Activated event. */
    XChangeProperty(d, DefaultRootWindow(d), XInternAtom(d, "_NET_ACTIVE_WINDOW", False), XA_WINDOW, 32,
                    PropModeReplace, (unsigned char *)&w, 1);
    XSync(d, False);
    XCloseDisplay(d);
    return 1;
}

EXPORT int GetClassName(void *hWnd, char *lpClassName, int nMaxCount)
{
    Display *d = open_display();
    XClassHint hint;
    int len = 0;
    if (!d) return 0;
    if (nMaxCount > 0 && XGetClassHint(d, (Window)(uintptr_t)hWnd, &hint)) {
        snprintf(lpClassName, nMaxCount, "%s", hint.res_class ? hint.res_class : "");
        len = (int)strlen(lpClassName);
        XFree(hint.res_name);
        XFree(hint.res_class);
    }
    XCloseDisplay(d);
    return len;
}

/* GW_CHILD (5): the first child; GW_HWNDNEXT (2): the next sibling. */
EXPORT void *GetWindow(void *hWnd, int uCmd)
{
    Display *d = open_display();
    Window root, parent, *children = NULL, result = 0;
    unsigned int n, i;
    if (!d) return NULL;
    if (uCmd == 5) {
        if (XQueryTree(d, (Window)(uintptr_t)hWnd, &root, &parent, &children, &n) && n > 0)
            result = children[0];
    } else if (uCmd == 2 && XQueryTree(d, (Window)(uintptr_t)hWnd, &root, &parent, &children, &n)) {
        if (children) XFree(children);
        children = NULL;
        if (XQueryTree(d, parent, &root, &parent, &children, &n))
            for (i = 0; i + 1 < n; i++)
                if (children[i] == (Window)(uintptr_t)hWnd) result = children[i + 1];
    }
    if (children) XFree(children);
    XCloseDisplay(d);
    return (void *)(uintptr_t)result;
}

EXPORT int DestroyWindow(void *hWnd)
{
    Display *d = open_display();
    if (!d) return 0;
    XDestroyWindow(d, (Window)(uintptr_t)hWnd);
    XSync(d, False);
    XCloseDisplay(d);
    return 1;
}

typedef struct { int32_t left, top, right, bottom; } RECT;

EXPORT int GetClientRect(void *hWnd, RECT *lpRect)
{
    Display *d = open_display();
    XWindowAttributes attr;
    int ok;
    if (!d) return 0;
    ok = XGetWindowAttributes(d, (Window)(uintptr_t)hWnd, &attr);
    lpRect->left = lpRect->top = 0;
    lpRect->right = ok ? attr.width : 0;
    lpRect->bottom = ok ? attr.height : 0;
    XCloseDisplay(d);
    return ok;
}

/* ---------- drawing: hdc is libgdiplus's graphics (Mono's Graphics.GetHdc) ---------- */

typedef struct { int32_t x, y; uint16_t Red, Green, Blue, Alpha; } TRIVERTEX;
typedef struct { uint32_t UpperLeft, LowerRight; } GRADIENT_RECT;
typedef struct { int X, Y; } GpPointI;

/* Fills each rectangle with a linear gradient brush, on a graphics made from the hdc (the
   hdc's own graphics is busy until it is released). */
EXPORT int GradientFill(void *hdc, TRIVERTEX *pVertex, uint32_t nVertex, GRADIENT_RECT *pMesh,
                        uint32_t nMesh, uint32_t ulMode)
{
    static void *gdip;
    int (*createFromHdc)(void *, void **), (*deleteGraphics)(void *), (*deleteBrush)(void *);
    int (*createLineBrush)(const GpPointI *, const GpPointI *, uint32_t, uint32_t, int, void **);
    int (*fillRect)(void *, void *, int, int, int, int);
    void *graphics = NULL;
    uint32_t i;
    if (!gdip && !(gdip = dlopen("libgdiplus.so.0", RTLD_LAZY)) && !(gdip = dlopen("libgdiplus.so", RTLD_LAZY)))
        return 0;
    createFromHdc = (int (*)(void *, void **))dlsym(gdip, "GdipCreateFromHDC");
    deleteGraphics = (int (*)(void *))dlsym(gdip, "GdipDeleteGraphics");
    deleteBrush = (int (*)(void *))dlsym(gdip, "GdipDeleteBrush");
    createLineBrush = (int (*)(const GpPointI *, const GpPointI *, uint32_t, uint32_t, int, void **))dlsym(gdip, "GdipCreateLineBrushI");
    fillRect = (int (*)(void *, void *, int, int, int, int))dlsym(gdip, "GdipFillRectangleI");
    if (!hdc || !createFromHdc || !deleteGraphics || !deleteBrush || !createLineBrush || !fillRect
        || createFromHdc(hdc, &graphics) != 0)
        return 0;
    for (i = 0; i < nMesh; i++) {
        TRIVERTEX *a, *b;
        GpPointI p1, p2;
        void *brush = NULL;
        if (pMesh[i].UpperLeft >= nVertex || pMesh[i].LowerRight >= nVertex) continue;
        a = &pVertex[pMesh[i].UpperLeft];
        b = &pVertex[pMesh[i].LowerRight];
        p1.X = a->x; p1.Y = a->y;
        /* GRADIENT_FILL_RECT_H (0) runs left to right, GRADIENT_FILL_RECT_V (1) top to bottom;
           the end point lies one pixel past the rectangle so that both colours show. */
        p2.X = ulMode == 0 ? b->x + 1 : a->x;
        p2.Y = ulMode == 0 ? a->y : b->y + 1;
        if (createLineBrush(&p1, &p2,
                0xFF000000u | (uint32_t)(a->Red >> 8) << 16 | (uint32_t)(a->Green >> 8) << 8 | (a->Blue >> 8),
                0xFF000000u | (uint32_t)(b->Red >> 8) << 16 | (uint32_t)(b->Green >> 8) << 8 | (b->Blue >> 8),
                0, &brush) == 0) {
            fillRect(graphics, brush, a->x, a->y, b->x - a->x, b->y - a->y);
            deleteBrush(brush);
        }
    }
    deleteGraphics(graphics);
    return 1;
}

/* ---------- sound, scheduling, power ---------- */

/* Checks that the file is a WAV file and logs it; a null sound stops what is playing. */
EXPORT int PlaySound(const char *pszSound, void *hmod, int fdwSound)
{
    char path[4096], head[12];
    FILE *f;
    (void)hmod; (void)fdwSound;
    if (!pszSound) { device_log("Sound stopped", NULL); return 1; }
    unix_path(path, sizeof path, pszSound);
    if (!(f = fopen(path, "rb"))) return 0;
    if (fread(head, 1, 12, f) != 12 || memcmp(head, "RIFF", 4) != 0 || memcmp(head + 8, "WAVE", 4) != 0) {
        fclose(f);
        return 0;
    }
    fclose(f);
    device_log("Sound played: ", path);
    return 1;
}

typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;

/* Records "run this program at this time" in the schedule, one line per program:
   yyyy-mm-dd hh:mm:ss <TAB> program. A new call replaces the program's line; no time removes it. */
EXPORT int CeRunAppAtTime(const char *pwszAppName, SYSTEMTIME *lpTime)
{
    char path[4096], tmp[4200], app[4096], line[8300];
    FILE *in, *out;
    if (!pwszAppName) return 0;
    unix_path(app, sizeof app, pwszAppName);
    device_path(path, sizeof path, "schedule");
    snprintf(tmp, sizeof tmp, "%s.new", path);
    if (!(out = fopen(tmp, "w"))) return 0;
    if ((in = fopen(path, "r")) != NULL) {
        while (fgets(line, sizeof line, in)) {
            char *tab = strchr(line, '\t');
            if (tab && strncmp(tab + 1, app, strlen(app)) == 0 && (tab[1 + strlen(app)] == '\n' || tab[1 + strlen(app)] == 0))
                continue;
            fputs(line, out);
        }
        fclose(in);
    }
    if (lpTime)
        fprintf(out, "%04u-%02u-%02u %02u:%02u:%02u\t%s\n", lpTime->wYear, lpTime->wMonth, lpTime->wDay,
                lpTime->wHour, lpTime->wMinute, lpTime->wSecond, app);
    fclose(out);
    return rename(tmp, path) == 0;
}

EXPORT int SetSystemPowerState(const char *pwsSystemState, int StateFlags, int Options)
{
    char detail[128];
    snprintf(detail, sizeof detail, "0x%08X (options 0x%08X)", (unsigned)StateFlags, (unsigned)Options);
    (void)pwsSystemState;
    device_log("Power state set: ", detail);
    return 0;
}

/* ---------- memory, device id, phone line ---------- */

typedef struct { uint32_t dwStoreSize, dwFreeSize; } STORE_INFORMATION;

EXPORT void GetStoreInformation(STORE_INFORMATION *lpsi)
{
    struct statvfs st;
    const char *home = getenv("HOME");
    unsigned long long total = 0, avail = 0;
    if (statvfs(home ? home : "/", &st) == 0) {
        total = (unsigned long long)st.f_blocks * st.f_frsize;
        avail = (unsigned long long)st.f_bavail * st.f_frsize;
    }
    lpsi->dwStoreSize = total > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)total;
    lpsi->dwFreeSize = avail > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)avail;
}

/* A 20-byte id derived from this machine's id and the application data. */
EXPORT int GetDeviceUniqueID(uint8_t *pbApplicationData, int cbApplictionData, int dwDeviceIDVersion,
                             uint8_t *pbDeviceIDOutput, uint32_t *pcbDeviceIDOutput)
{
    char machine[128] = "";
    FILE *f = fopen("/etc/machine-id", "r");
    int i, j;
    (void)dwDeviceIDVersion;
    if (f) { if (!fgets(machine, sizeof machine, f)) machine[0] = 0; fclose(f); }
    if (!machine[0]) gethostname(machine, sizeof machine);
    for (i = 0; i < 20; i++) {
        uint32_t h = 2166136261u ^ (uint32_t)i;
        for (j = 0; machine[j] && machine[j] != '\n'; j++) h = (h ^ (uint8_t)machine[j]) * 16777619u;
        for (j = 0; j < cbApplictionData; j++) h = (h ^ pbApplicationData[j]) * 16777619u;
        pbDeviceIDOutput[i] = (uint8_t)(h ^ (h >> 8) ^ (h >> 16) ^ (h >> 24));
    }
    *pcbDeviceIDOutput = 20;
    return 0;
}

/* The phone has no radio: there is no general information to read. */
EXPORT int lineGetGeneralInfo(void *hLine, uint8_t *lpLineGeneralInfo)
{
    (void)hLine; (void)lpLineGeneralInfo;
    return (int)0x80000048; /* LINEERR_OPERATIONUNAVAIL */
}

/* ---------- processes: the toolhelp list read from /proc ---------- */

#define ENTRY_SIZE 564
#define EXE_OFFSET 36
#define EXE_CHARS 260

EXPORT void *CreateToolhelp32Snapshot(uint32_t dwFlags, uint32_t th32ProcessID)
{
    (void)dwFlags; (void)th32ProcessID;
    return opendir("/proc");
}

static int ends_with_exe(const char *s)
{
    size_t n = strlen(s);
    return n > 4 && strcasecmp(s + n - 4, ".exe") == 0;
}

static const char *base_name(const char *s)
{
    const char *b = s, *p;
    for (p = s; *p; p++) if (*p == '/' || *p == '\\') b = p + 1;
    return b;
}

/* A Mono program is listed under the name of its .exe. */
static int process_name(const char *pid, char *name, size_t n)
{
    char path[64], cmd[4096];
    size_t len, pos;
    FILE *f;
    const char *exe;
    snprintf(path, sizeof path, "/proc/%s/cmdline", pid);
    if (!(f = fopen(path, "r"))) return 0;
    len = fread(cmd, 1, sizeof cmd - 1, f);
    fclose(f);
    if (len == 0) return 0;
    cmd[len] = 0;
    exe = base_name(cmd);
    if (strncmp(exe, "mono", 4) == 0)
        for (pos = strlen(cmd) + 1; pos < len; pos += strlen(cmd + pos) + 1)
            if (ends_with_exe(cmd + pos)) { exe = base_name(cmd + pos); break; }
    snprintf(name, n, "%s", exe);
    return 1;
}

EXPORT int Process32Next(void *hSnapshot, uint8_t *lppe)
{
    struct dirent *e;
    char name[EXE_CHARS];
    int i;
    if (!hSnapshot) return 0;
    while ((e = readdir((DIR *)hSnapshot)) != NULL) {
        uint32_t pid = (uint32_t)strtoul(e->d_name, NULL, 10);
        if (pid == 0 || !process_name(e->d_name, name, sizeof name)) continue;
        memset(lppe + 4, 0, ENTRY_SIZE - 4);
        memcpy(lppe + 8, &pid, 4);
        for (i = 0; name[i] && i < EXE_CHARS - 1; i++) {
            lppe[EXE_OFFSET + 2 * i] = (uint8_t)name[i];
            lppe[EXE_OFFSET + 2 * i + 1] = 0;
        }
        return 1;
    }
    return 0;
}

EXPORT int Process32First(void *hSnapshot, uint8_t *lppe)
{
    if (!hSnapshot) return 0;
    rewinddir((DIR *)hSnapshot);
    return Process32Next(hSnapshot, lppe);
}

EXPORT int CloseToolhelp32Snapshot(void *hSnapshot)
{
    return hSnapshot && closedir((DIR *)hSnapshot) == 0;
}

EXPORT void *OpenProcess(int fdwAccess, int fInherit, int IDProcess)
{
    (void)fdwAccess; (void)fInherit;
    return (void *)(intptr_t)IDProcess;
}

EXPORT int TerminateProcess(void *hProcess, uint32_t uExitCode)
{
    (void)uExitCode;
    return hProcess && kill((pid_t)(intptr_t)hProcess, SIGKILL) == 0;
}

EXPORT int CloseHandle(void *hObject)
{
    (void)hObject;
    return 1;
}
