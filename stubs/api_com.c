/* Stand-in for the display vendor's native serial-port driver api_com.dll, which ComPosDrv calls.
 * Port COM<n> is the path in the environment variable API_COM<n> (a plain file, created if missing,
 * or a pty, standing in for the display), else /dev/ttyS<n-1>. It holds one port per process. */
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <termios.h>
#include <unistd.h>

static int fd = -1;

static speed_t speed_of(int baud)
{
    static const struct { int baud; speed_t speed; } speeds[] = {
        { 1200, B1200 }, { 2400, B2400 }, { 4800, B4800 }, { 9600, B9600 }, { 19200, B19200 },
        { 38400, B38400 }, { 57600, B57600 }, { 115200, B115200 }, { 230400, B230400 } };
    for (size_t i = 0; i < sizeof speeds / sizeof speeds[0]; i++)
        if (speeds[i].baud == baud) return speeds[i].speed;
    return B0;
}

int com_rest(void)
{
    if (fd < 0) return 0;
    close(fd);
    fd = -1;
    return 1;
}

int com_init(int com, int baud)
{
    char name[32], path[32];
    struct termios tio;
    com_rest();
    snprintf(name, sizeof name, "API_COM%d", com);
    const char *set = getenv(name);
    snprintf(path, sizeof path, "/dev/ttyS%d", com - 1);
    fd = open(set ? set : path, O_RDWR | O_NOCTTY | O_APPEND | (set ? O_CREAT : 0), 0644);
    if (fd >= 0 && isatty(fd)) {
        speed_t speed = speed_of(baud);
        int ok = speed != B0 && tcgetattr(fd, &tio) == 0;
        if (ok) {
            cfmakeraw(&tio);
            cfsetspeed(&tio, speed);
            ok = tcsetattr(fd, TCSANOW, &tio) == 0;
        }
        if (!ok) com_rest();
    }
    return fd >= 0;
}

int com_send(const char *buf, int64_t lens)
{
    return fd >= 0 && write(fd, buf, lens) == lens;
}
