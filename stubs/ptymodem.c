/* ptymodem: an LD_PRELOAD library for running Tritex against the drive stand-in on a pty.
 * Mono's SerialPort.Open sets DTR and RTS with the modem-line ioctls, which a pty refuses
 * ("Inappropriate ioctl for device"). This answers those four ioctls (TIOCMGET, TIOCMSET,
 * TIOCMBIS, TIOCMBIC) on a terminal that refuses them, keeping the lines in a variable; every
 * other call goes to the real ioctl.
 * Build: gcc -shared -fPIC -o stubs/bin/libptymodem.so stubs/ptymodem.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/bin/libptymodem.so mono Tritex.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, request, arg);
	if (r == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd)) {
		int *p = (int *)arg;
		switch (request) {
		case TIOCMGET: *p = lines; return 0;
		case TIOCMSET: lines = *p; return 0;
		case TIOCMBIS: lines |= *p; return 0;
		case TIOCMBIC: lines &= ~*p; return 0;
		}
	}
	return r;
}
