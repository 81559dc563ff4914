/* Stands in for user32.dll's display settings (EnumDisplaySettings, ChangeDisplaySettings) on Linux,
 * for User_32: the modes are the screen sizes of the X display ($DISPLAY), read and set through the
 * RandR extension (libX11.so.6 and libXrandr.so.2, loaded when present); without it the one mode is the current size. */
#include <dlfcn.h>
#include <string.h>

typedef struct Display Display;
typedef unsigned long Window, Drawable, Time;
typedef int Status;
#define CurrentTime 0L

typedef struct { char dmDeviceName[32]; short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra; int dmFields;
    int dmPositionX, dmPositionY, dmDisplayOrientation, dmDisplayFixedOutput;
    short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate; char dmFormName[32]; short dmLogPixels;
    int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency, dmICMMethod, dmICMIntent,
        dmMediaType, dmDitherType, dmReserved1, dmReserved2, dmPanningWidth, dmPanningHeight; } DEVMODE1;
typedef struct { int width, height, mwidth, mheight; } XRRScreenSize;
typedef struct XRRScreenConfiguration XRRScreenConfiguration;

static struct {
    Display *(*OpenDisplay)(const char *);
    int (*CloseDisplay)(Display *), (*DefaultScreen)(Display *), (*DisplayWidth)(Display *, int),
        (*DisplayHeight)(Display *, int), (*DefaultDepth)(Display *, int);
    Window (*RootWindow)(Display *, int);
    char *(*DisplayString)(Display *);
} x;

static struct {
    XRRScreenConfiguration *(*GetScreenInfo)(Display *, Window);
    XRRScreenSize *(*ConfigSizes)(XRRScreenConfiguration *, int *);
    unsigned short (*ConfigCurrentConfiguration)(XRRScreenConfiguration *, unsigned short *);
    short (*ConfigCurrentRate)(XRRScreenConfiguration *);
    Status (*SetScreenConfig)(Display *, XRRScreenConfiguration *, Drawable, int, unsigned short, Time);
    void (*FreeScreenConfigInfo)(XRRScreenConfiguration *);
} rr;

static Display *XOpenDisplay(const char *nazwa)
{
    static void *lib;
    if (!lib && !(lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL))) return NULL;
    if (!x.OpenDisplay) {
        x.CloseDisplay = dlsym(lib, "XCloseDisplay"); x.DefaultScreen = dlsym(lib, "XDefaultScreen");
        x.DisplayWidth = dlsym(lib, "XDisplayWidth"); x.DisplayHeight = dlsym(lib, "XDisplayHeight");
        x.DefaultDepth = dlsym(lib, "XDefaultDepth"); x.RootWindow = dlsym(lib, "XRootWindow");
        x.DisplayString = dlsym(lib, "XDisplayString"); x.OpenDisplay = dlsym(lib, "XOpenDisplay");
    }
    return x.OpenDisplay ? x.OpenDisplay(nazwa) : NULL;
}
#define XCloseDisplay x.CloseDisplay
#define DefaultScreen x.DefaultScreen
#define DisplayWidth x.DisplayWidth
#define DisplayHeight x.DisplayHeight
#define DefaultDepth x.DefaultDepth
#define RootWindow x.RootWindow
#define DisplayString x.DisplayString

static int randr(void)
{
    static void *lib;
    if (!lib && (lib = dlopen("libXrandr.so.2", RTLD_NOW))) {
        rr.GetScreenInfo = dlsym(lib, "XRRGetScreenInfo");
        rr.ConfigSizes = dlsym(lib, "XRRConfigSizes");
        rr.ConfigCurrentConfiguration = dlsym(lib, "XRRConfigCurrentConfiguration");
        rr.ConfigCurrentRate = dlsym(lib, "XRRConfigCurrentRate");
        rr.SetScreenConfig = dlsym(lib, "XRRSetScreenConfig");
        rr.FreeScreenConfigInfo = dlsym(lib, "XRRFreeScreenConfigInfo");
    }
    return lib && rr.GetScreenInfo && rr.SetScreenConfig;
}

/* modeNum -1 (ENUM_CURRENT_SETTINGS) is the current mode, 0..n-1 the screen sizes. */
int EnumDisplaySettings(const char *deviceName, int modeNum, DEVMODE1 *dm)
{
    Display *d = XOpenDisplay(NULL);
    if (!d) return 0;
    int s = DefaultScreen(d), ok = 1, w = DisplayWidth(d, s), h = DisplayHeight(d, s), hz = 0;
    XRRScreenConfiguration *c = randr() ? rr.GetScreenInfo(d, RootWindow(d, s)) : NULL;
    if (c) {
        int n; unsigned short rot;
        XRRScreenSize *sz = rr.ConfigSizes(c, &n);
        int i = modeNum < 0 ? rr.ConfigCurrentConfiguration(c, &rot) : modeNum;
        if (i < n) { w = sz[i].width; h = sz[i].height; } else ok = 0;
        if (modeNum < 0) hz = rr.ConfigCurrentRate(c);
        rr.FreeScreenConfigInfo(c);
    } else if (modeNum > 0) ok = 0;
    if (ok) {
        memset(dm, 0, sizeof *dm);
        strncpy(dm->dmDeviceName, DisplayString(d), 31);
        dm->dmSize = sizeof *dm;
        dm->dmFields = 0x40000 | 0x80000 | 0x100000 | 0x400000;
        dm->dmBitsPerPel = DefaultDepth(d, s);
        dm->dmPelsWidth = w; dm->dmPelsHeight = h; dm->dmDisplayFrequency = hz;
    }
    XCloseDisplay(d);
    return ok;
}

/* 0 DISP_CHANGE_SUCCESSFUL, -1 DISP_CHANGE_FAILED, -2 DISP_CHANGE_BADMODE; flags 2 (CDS_TEST) only checks. */
int ChangeDisplaySettings(DEVMODE1 *dm, int flags)
{
    Display *d = XOpenDisplay(NULL);
    if (!d) return -1;
    int s = DefaultScreen(d), wynik = -2;
    XRRScreenConfiguration *c = randr() ? rr.GetScreenInfo(d, RootWindow(d, s)) : NULL;
    if (c) {
        int n; unsigned short rot;
        XRRScreenSize *sz = rr.ConfigSizes(c, &n);
        int biez = rr.ConfigCurrentConfiguration(c, &rot);
        for (int i = 0; i < n; i++)
            if (dm ? sz[i].width == dm->dmPelsWidth && sz[i].height == dm->dmPelsHeight : i == 0) {
                wynik = (flags & 2) || i == biez ? 0 : rr.SetScreenConfig(d, c, RootWindow(d, s), i, rot, CurrentTime) == 0 ? 0 : -1;
                break;
            }
        rr.FreeScreenConfigInfo(c);
    } else if (!dm || (dm->dmPelsWidth == DisplayWidth(d, s) && dm->dmPelsHeight == DisplayHeight(d, s)))
        wynik = 0;
    XCloseDisplay(d);
    return wynik;
}
