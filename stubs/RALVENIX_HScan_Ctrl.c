/* Stand-in for RALVENIX_HScan_Ctrl.dll, the barcode scanner's native Windows driver (the scanner is a
   device that cannot be had here). It stands in for a 2D imager engine (RALVENIX_ScanType answers 2).
   The barcodes in front of it are the lines of the file named by RALVENIX_SCAN_FILE ("EAN13 4006381333931"),
   its trigger key is F12 on the X display; reads and trigger presses are posted to the registered window. */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>
#include <X11/keysym.h>
#include "post_message.h"

#define ERROR_NONE 0
#define PORT_OPEN_ERROR -3
#define WM_HOTKEY 0x0312
#define WM_RALVENIX_SCAN_READ (0x0400 + 1000)
#define DECODE_MICROSECONDS 300000

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static FILE *barcodes;
static Window window;
static char next_line[4096], data[2711], type[32];
static int have_next, reading, read_number, data_len, type_len;
static int sym_values[64][64], opt_values[64][64];
static pthread_t trigger_thread;
static volatile int watching;

int RALVENIX_InitScanner(void)
{
    const char *path = getenv("RALVENIX_SCAN_FILE");
    FILE *f = path ? fopen(path, "r") : NULL;

    if (!f)
        return PORT_OPEN_ERROR;
    pthread_mutex_lock(&lock);
    if (barcodes)
        fclose(barcodes);
    barcodes = f;
    have_next = reading = 0;
    pthread_mutex_unlock(&lock);
    return ERROR_NONE;
}

static void *watch_trigger(void *dpy)
{
    XEvent ev;

    while (watching) {
        while (XPending(dpy)) {
            XNextEvent(dpy, &ev);
            if (ev.type == KeyPress || ev.type == KeyRelease)
                post_message(window, WM_HOTKEY, 0, ev.type == KeyPress ? 0 : 0x1000);
        }
        usleep(10000);
    }
    XUngrabKey(dpy, AnyKey, AnyModifier, DefaultRootWindow((Display *)dpy));
    XSync(dpy, False);
    XCloseDisplay(dpy);
    return NULL;
}

/* The trigger is grabbed here, before RegisterWindow answers; its thread then owns that Display. */
void RALVENIX_RegisterWindow(Window hwnd)
{
    Display *dpy;

    window = hwnd;
    if (!watching && (dpy = XOpenDisplay(NULL))) {
        XGrabKey(dpy, XKeysymToKeycode(dpy, XK_F12), AnyModifier, DefaultRootWindow(dpy), True,
                 GrabModeAsync, GrabModeAsync);
        XSync(dpy, False);
        watching = 1;
        pthread_create(&trigger_thread, NULL, watch_trigger, dpy);
    }
}

int RALVENIX_CloseScanner(void)
{
    if (watching) {
        watching = 0;
        pthread_join(trigger_thread, NULL);
    }
    pthread_mutex_lock(&lock);
    if (barcodes)
        fclose(barcodes);
    barcodes = NULL;
    reading = 0;
    pthread_mutex_unlock(&lock);
    return ERROR_NONE;
}

static void *decode(void *number)
{
    char *space;

    usleep(DECODE_MICROSECONDS);
    pthread_mutex_lock(&lock);
    if (!reading || read_number != (int)(long)number) {
        pthread_mutex_unlock(&lock);
        return NULL;
    }
    reading = have_next = 0;
    next_line[strcspn(next_line, "\r\n")] = 0;
    space = strchr(next_line, ' ');
    if (space)
        *space++ = 0;
    else
        space = next_line + strlen(next_line);
    type_len = strnlen(next_line, sizeof type);
    data_len = strnlen(space, sizeof data);
    memcpy(type, next_line, type_len);
    memcpy(data, space, data_len);
    pthread_mutex_unlock(&lock);
    post_message(window, WM_RALVENIX_SCAN_READ, data_len, type_len);
    return NULL;
}

int RALVENIX_Read(void)
{
    pthread_t thread;

    pthread_mutex_lock(&lock);
    if (!have_next)
        have_next = barcodes && fgets(next_line, sizeof next_line, barcodes) != NULL;
    if (!have_next) {
        pthread_mutex_unlock(&lock);
        return -1;
    }
    if (!reading) {
        reading = 1;
        pthread_create(&thread, NULL, decode, (void *)(long)++read_number);
        pthread_detach(thread);
    }
    pthread_mutex_unlock(&lock);
    return ERROR_NONE;
}

int RALVENIX_ReadCancel(void)
{
    pthread_mutex_lock(&lock);
    reading = 0;
    pthread_mutex_unlock(&lock);
    return ERROR_NONE;
}

void RALVENIX_GetScanDataByte(char *sbardata, char *sbartype)
{
    memcpy(sbardata, data, data_len);
    memcpy(sbartype, type, type_len);
}

int RALVENIX_GetBarcodeType(char *buff)
{
    memcpy(buff, type, type_len);
    return type_len;
}

/* A setting's place in its table; numbers outside the table read 0 and keep nothing. */
static int *setting(int (*table)[64], int option, int suboption)
{
    static int outside;

    outside = 0;
    if (option >= 0 && option < 64 && suboption >= 0 && suboption < 64)
        return &table[option][suboption];
    return &outside;
}

void RALVENIX_SetSymValue(int nsymbology, int nsuboption, int value) { *setting(sym_values, nsymbology, nsuboption) = value; }

int RALVENIX_GetSymValue(int nsymbology, int nsuboption) { return *setting(sym_values, nsymbology, nsuboption); }

void RALVENIX_SetOptValue(int noption, int nsuboption, int value) { *setting(opt_values, noption, nsuboption) = value; }

int RALVENIX_GetOptValue(int noption, int nsuboption) { return *setting(opt_values, noption, nsuboption); }

int RALVENIX_ScanType(void) { return 2; }

void RALVENIX_GetVersionInfo(char *version) { strcpy(version, "RALVENIX HScan stand-in 1.0"); }
