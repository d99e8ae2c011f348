/* Stand-in for the native side of the image, built into libnativo.so beside Pinpad.dll: the
 * Win32 calls (Sleep, the serial port driver on a Unix terminal, EncodePointer and
 * DecodePointer), the C runtime's _cexit and the C++ runtime calls that the managed code reaches
 * (new, delete, ctype's is and tolower, ios_base's setf, and the throws _Xbad_alloc and
 * _Xregex_error, which cannot throw into managed code here: they write what they would throw to
 * stderr and return). libc's own functions (isdigit, tolower, memmove, ...) are found through its
 * link to libc. */
#include <ctype.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

typedef struct {
    uint32_t DCBlength, BaudRate, fFlags;
    uint16_t wReserved, XonLim, XoffLim;
    uint8_t ByteSize, Parity, StopBits;
    char XonChar, XoffChar, ErrorChar, EofChar, EvtChar;
    uint16_t wReserved1;
} DCB;

typedef struct {
    uint32_t ReadIntervalTimeout, ReadTotalTimeoutMultiplier, ReadTotalTimeoutConstant;
    uint32_t WriteTotalTimeoutMultiplier, WriteTotalTimeoutConstant;
} COMMTIMEOUTS;

void Sleep(uint32_t ms)
{
    struct timespec left = { ms / 1000, (ms % 1000) * 1000000L };
    while (nanosleep(&left, &left) != 0 && errno == EINTR)
        ;
}

void *new(uint64_t size) { return malloc(size); }

void delete(void *block) { free(block); }

void _Xbad_alloc(void) { fputs("bad_alloc\n", stderr); }

void _Xregex_error(int error) { fprintf(stderr, "regex_error %d\n", error); }

/* Class masks: upper 0x1, lower 0x2, digit 0x4, space 0x8, punct 0x10, control 0x20, blank 0x40,
 * hex 0x80, alpha 0x100; the C locale gives no class above 127. */
unsigned char is(void *ctype, short mask, signed char ch)
{
    int c = (unsigned char)ch;
    return c < 128 && (((mask & 0x1) && isupper(c)) || ((mask & 0x2) && islower(c)) ||
        ((mask & 0x4) && isdigit(c)) || ((mask & 0x8) && isspace(c)) || ((mask & 0x10) && ispunct(c)) ||
        ((mask & 0x20) && iscntrl(c)) || ((mask & 0x40) && isblank(c)) || ((mask & 0x80) && isxdigit(c)) ||
        ((mask & 0x100) && isalpha(c)));
}

signed char ctype_tolower(void *ctype, signed char ch) { return ch >= 'A' && ch <= 'Z' ? ch + 32 : ch; }

/* The format flags of an ios_base are the int at offset 24. */
int setf(char *ios, int flags, int mask)
{
    int old = *(int *)(ios + 24);
    *(int *)(ios + 24) = (old & ~mask) | (flags & mask);
    return old;
}

int setf2(char *ios, int flags) { return setf(ios, flags, flags); }

static uintptr_t pointer_key;

__attribute__((constructor)) static void choose_pointer_key(void)
{
    struct timespec now;
    clock_gettime(CLOCK_REALTIME, &now);
    pointer_key = ((uintptr_t)now.tv_nsec << 20 ^ (uintptr_t)getpid() << 4 ^ (uintptr_t)&pointer_key) | 1;
}

void *EncodePointer(void *ptr) { return (void *)((uintptr_t)ptr ^ pointer_key); }

void *DecodePointer(void *ptr) { return (void *)((uintptr_t)ptr ^ pointer_key); }

void _cexit(void) { fflush(NULL); }

/* A handle is the terminal's descriptor; its timeouts are kept here. */
static COMMTIMEOUTS timeouts[1024];

static const struct { uint32_t baud; speed_t speed; } speeds[] = {
    { 1200, B1200 }, { 2400, B2400 }, { 4800, B4800 }, { 9600, B9600 },
    { 19200, B19200 }, { 38400, B38400 }, { 57600, B57600 }, { 115200, B115200 },
};

#define SPEEDS (sizeof speeds / sizeof speeds[0])

void *CreateFileA(const char *name, uint32_t access, uint32_t share, void *security, uint32_t disposition,
    uint32_t attributes, void *template_file)
{
    int fd = open(name, O_RDWR | O_NOCTTY | O_NONBLOCK);
    if (fd < 0 || fd >= 1024) {
        if (fd >= 0)
            close(fd);
        return (void *)(intptr_t)-1;
    }
    fcntl(fd, F_SETFL, 0);
    timeouts[fd] = (COMMTIMEOUTS){ 0 };
    return (void *)(intptr_t)fd;
}

int CloseHandle(void *handle) { return close((int)(intptr_t)handle) == 0; }

int GetCommState(void *handle, DCB *dcb)
{
    struct termios t;
    if (tcgetattr((int)(intptr_t)handle, &t) != 0)
        return 0;
    dcb->BaudRate = 0;
    for (size_t i = 0; i < SPEEDS; i++)
        if (speeds[i].speed == cfgetospeed(&t))
            dcb->BaudRate = speeds[i].baud;
    dcb->ByteSize = 5 + (t.c_cflag & CSIZE) / CS6;
    dcb->Parity = !(t.c_cflag & PARENB) ? 0 : (t.c_cflag & PARODD) ? 1 : 2;
    dcb->StopBits = (t.c_cflag & CSTOPB) ? 2 : 0;
    return 1;
}

/* Raw mode at the DCB's speed, character size, parity (0 none, 1 odd, 2 even) and stop bits
 * (0 one, 2 two); other values are refused. The read timeout set by SetCommTimeouts stays. */
int SetCommState(void *handle, DCB *dcb)
{
    struct termios t;
    size_t i = 0;
    while (i < SPEEDS && speeds[i].baud != dcb->BaudRate)
        i++;
    if (i == SPEEDS || dcb->ByteSize < 5 || dcb->ByteSize > 8 || dcb->Parity > 2 ||
        (dcb->StopBits != 0 && dcb->StopBits != 2) || tcgetattr((int)(intptr_t)handle, &t) != 0)
        return 0;
    cc_t vmin = t.c_cc[VMIN], vtime = t.c_cc[VTIME];
    cfmakeraw(&t);
    t.c_cc[VMIN] = vmin;
    t.c_cc[VTIME] = vtime;
    cfsetispeed(&t, speeds[i].speed);
    cfsetospeed(&t, speeds[i].speed);
    t.c_cflag &= ~(CSIZE | PARENB | PARODD | CSTOPB);
    t.c_cflag |= CLOCAL | CREAD | (dcb->ByteSize - 5) * CS6 | (dcb->Parity ? PARENB : 0) |
        (dcb->Parity == 1 ? PARODD : 0) | (dcb->StopBits ? CSTOPB : 0);
    return tcsetattr((int)(intptr_t)handle, TCSANOW, &t) == 0;
}

int GetCommTimeouts(void *handle, COMMTIMEOUTS *kept)
{
    intptr_t fd = (intptr_t)handle;
    if (fd < 0 || fd >= 1024)
        return 0;
    *kept = timeouts[fd];
    return 1;
}

/* ReadTotalTimeoutConstant becomes the terminal's read timeout in tenths of a second (at most
 * 25.5 s); 0 waits for the first byte. */
int SetCommTimeouts(void *handle, COMMTIMEOUTS *wanted)
{
    struct termios t;
    intptr_t fd = (intptr_t)handle;
    if (fd < 0 || fd >= 1024 || tcgetattr(fd, &t) != 0)
        return 0;
    uint64_t tenths = ((uint64_t)wanted->ReadTotalTimeoutConstant + 99) / 100;
    t.c_cc[VTIME] = tenths > 255 ? 255 : tenths;
    t.c_cc[VMIN] = tenths == 0;
    if (tcsetattr(fd, TCSANOW, &t) != 0)
        return 0;
    timeouts[fd] = *wanted;
    return 1;
}

/* PURGE_RXCLEAR 0x8 and PURGE_TXCLEAR 0x4. */
int PurgeComm(void *handle, uint32_t flags)
{
    int queue = (flags & 0xC) == 0xC ? TCIOFLUSH : (flags & 0x8) ? TCIFLUSH : (flags & 0x4) ? TCOFLUSH : -1;
    return queue < 0 || tcflush((int)(intptr_t)handle, queue) == 0;
}
