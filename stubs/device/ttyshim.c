/*
 * Stand-in for a serial port's modem lines on a pseudo-terminal, loaded with LD_PRELOAD.
 *
 * Mono's SerialPort reads and sets DTR, RTS and the other modem lines with TIOCMGET, TIOCMSET,
 * TIOCMBIS and TIOCMBIC. A pty has no modem lines and refuses those requests, so Open fails with
 * "Inappropriate ioctl for device". Where the real ioctl refuses one of them on a pty, this
 * answers as a serial port with a device on its other end would (CTS, DSR and CD up; DTR and RTS
 * as last set). Every other call goes to the real ioctl unchanged.
 *
 * Built by the start commands: gcc -shared -fPIC -o ttyshim.so ttyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FDS 4096

static int modem_lines[MAX_FDS];

static int is_pty(int fd)
{
    char name[64];
    return ttyname_r(fd, name, sizeof name) == 0 && strncmp(name, "/dev/pts/", 9) == 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int saved_errno = errno;
    int result = real_ioctl(fd, request, arg);
    if (result == 0 || fd < 0 || fd >= MAX_FDS ||
        (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC) ||
        !is_pty(fd))
        return result;

    int *bits = arg;
    switch (request)
    {
    case TIOCMGET:
        *bits = modem_lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
        break;
    case TIOCMSET:
        modem_lines[fd] = *bits;
        break;
    case TIOCMBIS:
        modem_lines[fd] |= *bits;
        break;
    case TIOCMBIC:
        modem_lines[fd] &= ~*bits;
        break;
    }
    errno = saved_errno;
    return 0;
}
