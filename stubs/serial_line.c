/*
 * Stand-in for a real serial port: an LD_PRELOAD shim that lets Mono's SerialPort use a
 * pseudo-terminal the way it uses a COM port on Windows.
 *  - The modem-line ioctls (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC), which a pseudo-terminal
 *    refuses with ENOTTY, succeed instead.
 *  - A reader waiting without time limit on a terminal whose descriptor is closed meanwhile
 *    wakes up and its next read fails with EIO, as ReadByte throws after Close on Windows.
 * Build: gcc -shared -fPIC -o stubs/serial_line.so stubs/serial_line.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FD 4096

static volatile unsigned close_count[MAX_FD];
static __thread int fail_next_read;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int ret;

    if (!real_ioctl)
        real_ioctl = dlsym(RTLD_NEXT, "ioctl");
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    return ret;
}

int close(int fd)
{
    static int (*real_close)(int);

    if (!real_close)
        real_close = dlsym(RTLD_NEXT, "close");
    if (fd >= 0 && fd < MAX_FD)
        __sync_fetch_and_add(&close_count[fd], 1);
    return real_close(fd);
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*real_poll)(struct pollfd *, nfds_t, int);
    unsigned count;
    int fd, ret;

    if (!real_poll)
        real_poll = dlsym(RTLD_NEXT, "poll");
    if (nfds != 1 || timeout >= 0 || fds[0].fd < 0 || fds[0].fd >= MAX_FD || !isatty(fds[0].fd))
        return real_poll(fds, nfds, timeout);
    fd = fds[0].fd;
    count = close_count[fd];
    for (;;) {
        ret = real_poll(fds, 1, 50);
        if (close_count[fd] != count) {
            fds[0].revents = POLLIN;
            fail_next_read = 1;
            return 1;
        }
        if (ret != 0)
            return ret;
    }
}

ssize_t read(int fd, void *buf, size_t count)
{
    static ssize_t (*real_read)(int, void *, size_t);

    if (!real_read)
        real_read = dlsym(RTLD_NEXT, "read");
    if (fail_next_read) {
        fail_next_read = 0;
        errno = EIO;
        return -1;
    }
    return real_read(fd, buf, count);
}
