/*
 * Stand-in for a serial port's modem-control lines on a pseudo-terminal (LD_PRELOAD library).
 * Mono's SerialPort sets DTR and RTS with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pty
 * refuses with ENOTTY, so Open fails on the radio stand-in's socat pty. Where the real ioctl
 * fails with ENOTTY for one of those four requests, this answers success (TIOCMGET reads 0).
 * A pty also keeps what arrives while nobody has it open and hands it to the next open, where
 * a real serial port starts empty; Mono reads the lines with TIOCMGET right after opening the
 * port, so that is where such leftover input is discarded.
 * Build: gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg) {
            *(int *)arg = 0;
            tcflush(fd, TCIFLUSH);
        }
        errno = 0;
        return 0;
    }
    return result;
}
