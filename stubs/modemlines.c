/*
 * Stand-in for a serial port's modem lines (not part of the program).
 *
 * Mono's SerialPort.Open sets RTS and DTR with TIOCMBIS/TIOCMBIC/TIOCMGET/TIOCMSET, which a
 * pseudo-terminal refuses with ENOTTY. Preloaded (LD_PRELOAD) by the start command and the
 * tests only, this library answers those four calls on a pseudo-terminal as a real port would:
 * it keeps the line bits and reports them back. Every other call goes to the real ioctl.
 * A pseudo-terminal also drops the parity bit from its settings, and glibc's tcsetattr then
 * reports EINVAL; on a pseudo-terminal the settings are applied without parity, which a
 * pseudo-terminal does not carry anyway.
 *
 * Build: gcc -shared -fPIC -o stubs/modemlines.so stubs/modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

static int modem_lines = TIOCM_DSR | TIOCM_CTS | TIOCM_CAR;

/* Unix98 pseudo-terminal slaves have majors 136..143 */
static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int res = real_ioctl(fd, request, arg);
    if (res == 0 || errno != ENOTTY || !is_pty(fd))
        return res;
    switch (request) {
    case TIOCMGET: *(int *)arg = modem_lines; return 0;
    case TIOCMSET: modem_lines = *(int *)arg; return 0;
    case TIOCMBIS: modem_lines |= *(int *)arg; return 0;
    case TIOCMBIC: modem_lines &= ~*(int *)arg; return 0;
    }
    return res;
}

int tcsetattr(int fd, int actions, const struct termios *termios_p)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    struct termios settings = *termios_p;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    if (is_pty(fd))
        settings.c_cflag &= ~(PARENB | PARODD);
    return real_tcsetattr(fd, actions, &settings);
}
