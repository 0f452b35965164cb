/* Stand-in for RALVENIX_Camera_Ctrl.dll, the camera's native Windows driver (the camera is a device
   that cannot be had here). The preview is a blank placeholder, a picture a blank BMP (white with the
   flash on, else black) and a video a plain placeholder file; completion is posted to the message window. */
#include <stdio.h>
#include <stdlib.h>
#include "post_message.h"

#define WM_APP_CAPTURE_EVENT 0x8001
#define RALVENIX_G_UPDATE_RATIO 1
#define RALVENIX_C_PICTURE_DONE 2
#define RALVENIX_C_RECORD_DONE 3

static Window msg_window, preview_window;
static int chosen_camera, flash_on, width = 640, height = 480, recording;
static char last_file[4096], record_file[4096];
static const int sizes[][2] = { {320, 240}, {640, 480}, {800, 600}, {1280, 720}, {1280, 800},
                                {1600, 1200}, {1920, 1680}, {2592, 1944}, {3264, 2488} };

int RALVENIX_Camera_Ctrl(void) { return 1; }

void RALVENIX_Camera_Ctrl_Init(Window hwnd, Window hpreview, int nchoosecam)
{
    msg_window = hwnd;
    preview_window = hpreview;
    chosen_camera = nchoosecam;
}

void RALVENIX_Camera_Ctrl_DeInit(void)
{
    msg_window = preview_window = 0;
    chosen_camera = 0;
}

int RALVENIX_Camera_Ctrl_CameraStatus(int nchoosecam) { return nchoosecam == 0 || nchoosecam == 1; }

static void paint_preview(unsigned long pixel)
{
    Display *dpy;

    if (!preview_window || !(dpy = XOpenDisplay(NULL)))
        return;
    XSetWindowBackground(dpy, preview_window, pixel);
    XClearWindow(dpy, preview_window);
    XCloseDisplay(dpy);
}

void RALVENIX_Camera_Ctrl_StartPreview(void) { paint_preview(0x406080); }

void RALVENIX_Camera_Ctrl_StopPreveiw(void) { paint_preview(0); }

void RALVENIX_Camera_Ctrl_SetResolution(int nresolution)
{
    if (nresolution >= 1 && nresolution <= 9) {
        width = sizes[nresolution - 1][0];
        height = sizes[nresolution - 1][1];
    }
}

void RALVENIX_Camera_Ctrl_Flash_OnNoff(int bonoff) { flash_on = bonoff; }

static void put32(unsigned char *p, unsigned v)
{
    p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24;
}

static int write_bmp(const char *path)
{
    int row = (width * 3 + 3) & ~3, y;
    unsigned char header[54] = { 'B', 'M' }, *line;
    FILE *f = fopen(path, "wb");

    if (!f)
        return 0;
    put32(header + 2, 54 + row * height);
    put32(header + 10, 54);
    put32(header + 14, 40);
    put32(header + 18, width);
    put32(header + 22, height);
    header[26] = 1;
    header[28] = 24;
    put32(header + 34, row * height);
    fwrite(header, 1, 54, f);
    line = calloc(1, row);
    memset(line, flash_on ? 0xff : 0, width * 3);
    for (y = 0; y < height; y++)
        fwrite(line, 1, row, f);
    free(line);
    return fclose(f) == 0;
}

void RALVENIX_Camera_Ctrl_TakePictureC(const char *path)
{
    int ok = write_bmp(path);

    if (ok)
        snprintf(last_file, sizeof last_file, "%s", path);
    post_message(msg_window, WM_APP_CAPTURE_EVENT, RALVENIX_C_PICTURE_DONE, ok);
}

void RALVENIX_Camera_Ctrl_CameraEvent(long long wparam, long long lparam)
{
    post_message(msg_window, WM_APP_CAPTURE_EVENT + 1, wparam, lparam);
}

void RALVENIX_Camera_Ctrl_StartRecordC(const char *path)
{
    snprintf(record_file, sizeof record_file, "%s", path);
    recording = 1;
}

void RALVENIX_Camera_Ctrl_StopRecord(void)
{
    FILE *f = recording ? fopen(record_file, "wb") : NULL;
    int ratio;

    recording = 0;
    if (f) {
        fprintf(f, "RALVENIX camera stand-in: placeholder video, %dx%d\n", width, height);
        for (ratio = 25; ratio <= 100; ratio += 25)
            post_message(msg_window, WM_APP_CAPTURE_EVENT, RALVENIX_G_UPDATE_RATIO, ratio);
        if (fclose(f) == 0) {
            snprintf(last_file, sizeof last_file, "%s", record_file);
            post_message(msg_window, WM_APP_CAPTURE_EVENT, RALVENIX_C_RECORD_DONE, 1);
            return;
        }
    }
    post_message(msg_window, WM_APP_CAPTURE_EVENT, RALVENIX_C_RECORD_DONE, 0);
}

void RALVENIX_Camera_Ctrl_GetFilename(char *sfilename) { strcpy(sfilename, last_file); }
