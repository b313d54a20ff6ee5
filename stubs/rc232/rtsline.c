/*
 * Stand-in for the modem lines of the RC232 radio module's serial port.
 *
 * A preload library (LD_PRELOAD): a pseudo-terminal refuses the modem-line ioctls
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC), so Mono's SerialPort cannot open one.
 * Where the real ioctl refuses them, this keeps the line state itself and succeeds,
 * and when RTS changes it writes 1 (asserted) or 0 to the file named by RC232_RTS,
 * where the module stand-in (rc232.py) reads it. Every other ioctl passes through.
 * A byte written to a real serial port is on the wire at once, while on a pseudo-terminal
 * it waits until the stand-in reads it; so a flush of the output queue waits for that
 * (tcdrain) instead of discarding bytes already written.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/ioctl.h>
#include <termios.h>

static int lines = TIOCM_DTR | TIOCM_RTS;

static void write_rts(void)
{
	const char *path = getenv("RC232_RTS");
	FILE *f;
	if (path == NULL || (f = fopen(path, "w")) == NULL)
		return;
	fputs((lines & TIOCM_RTS) ? "1" : "0", f);
	fclose(f);
}

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, void *);
	va_list args;
	void *arg;
	int result, before;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (real_ioctl == NULL)
		real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == 0 || (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC))
		return result;

	before = lines;
	switch (request) {
	case TIOCMGET: *(int *)arg = lines; break;
	case TIOCMSET: lines = *(int *)arg; break;
	case TIOCMBIS: lines |= *(int *)arg; break;
	case TIOCMBIC: lines &= ~*(int *)arg; break;
	}
	if ((before ^ lines) & TIOCM_RTS)
		write_rts();
	return 0;
}

int tcflush(int fd, int queue)
{
	static int (*real_tcflush)(int, int);

	if (real_tcflush == NULL)
		real_tcflush = (int (*)(int, int))dlsym(RTLD_NEXT, "tcflush");
	if (queue == TCIFLUSH)
		return real_tcflush(fd, queue);
	tcdrain(fd);
	return queue == TCIOFLUSH ? real_tcflush(fd, TCIFLUSH) : 0;
}
