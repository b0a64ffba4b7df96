/*
 * Stand-in for the maker's slicing engine library (CubiEngine2_64.dll), which can't be had. It
 * does the library's job by running Debian's CuraEngine: CubiEngine64(argc, argv, notify) gets
 * "SliceByRalrabex connect HOST:PORT ...", runs "CuraEngine connect HOST:PORT2 ..." (empty
 * arguments left out), hands each line the engine prints to notify, and returns the engine's
 * exit status once it ends and the program has read all it sent (the program closes its side).
 * The library's own options that CuraEngine's connect mode does not
 * take are not handed on: -c, and -j with its definition file (in connect mode every setting
 * comes in the Slice message); "-m N" is handed on as CuraEngine's "-mN". The CURAENGINE environment variable names another engine binary.
 * The engine connects to the shim (PORT2, a free port on HOST), and the shim to the program at
 * HOST:PORT, and relays the Arcus frames between them (as ArcusSocket reads them: big-endian
 * words, a zero word keeps alive, 0xF0F0F0F0 asks to close, else signature, payload size, type id
 * (the FNV-1a hash of the message's full name) and the protobuf payload). For the layer controls,
 * which CuraEngine ignores, the shim does the library's part: the program sends each as the Slice
 * message's mesh group setting "layerControl:L" (object_lists[].settings) whose value is G-code
 * lines; the shim puts the value after the line ";LAYER:N" of the GCodeLayer messages it passes on (their data
 * need not end at a line's end) that is the G-code's layer L counted from 0, as the program's
 * G-code display counts them, a raft's layers too: N is L without a raft; under a raft, whose
 * layers CuraEngine numbers below 0, N is L less the raft's layers printed (the program's older
 * engine call shifted L by its raft's five layers).
 * Built by Ralrabex/src/ThirdParty/Slicer/Slicer.targets; the program's .config (from
 * CubiEngine.dllmap.config there) maps the library's entry name to CubiEngine64.
 */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <errno.h>
#include <netinet/in.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/wait.h>
#include <unistd.h>

typedef int (*notify_fn)(const char *message);

typedef struct { unsigned char *p; size_t n, cap; } buf_t;

typedef struct {
    int layer;      /* the program's layer control index */
    char *value;    /* the G-code lines put after that layer's ;LAYER: line */
} control_t;

typedef struct {
    control_t *c;
    int n;
    int layers;            /* the ;LAYER: lines passed so far */
    char line[32];         /* the start of the G-code line being received */
    size_t len;            /* its length so far */
} controls_t;

static void buf_add(buf_t *b, const void *d, size_t n)
{
    if (n == 0)
        return;
    if (b->n + n > b->cap) {
        b->cap = (b->n + n) * 2;
        b->p = realloc(b->p, b->cap);
    }
    memcpy(b->p + b->n, d, n);
    b->n += n;
}

static uint32_t type_id(const char *name)
{
    uint32_t hash = 2166136261u;
    for (; *name; name++)
        hash = (hash ^ (unsigned char)*name) * 16777619u;
    return hash;
}

static uint32_t get32(const unsigned char *p)
{
    return (uint32_t)p[0] << 24 | (uint32_t)p[1] << 16 | (uint32_t)p[2] << 8 | p[3];
}

static void put32(unsigned char *p, uint32_t v)
{
    p[0] = v >> 24, p[1] = v >> 16, p[2] = v >> 8, p[3] = v;
}

static void send_all(int fd, const void *d, size_t n)
{
    const char *p = d;
    while (fd >= 0 && n > 0) {
        ssize_t k = send(fd, p, n, MSG_NOSIGNAL);
        if (k < 0 && errno == EINTR)
            continue;
        if (k <= 0)
            return;
        p += k, n -= k;
    }
}

/* Protobuf wire format: reads a varint; false when it is cut short. */
static int varint(const unsigned char **p, const unsigned char *end, uint64_t *v)
{
    *v = 0;
    for (int s = 0; *p < end && s < 64; s += 7) {
        unsigned char c = *(*p)++;
        *v |= (uint64_t)(c & 0x7f) << s;
        if (!(c & 0x80))
            return 1;
    }
    return 0;
}

/* Reads one field: its number, and for a length-delimited one its bytes; false at the end. */
static int field(const unsigned char **p, const unsigned char *end, int *num, const unsigned char **data, size_t *len)
{
    uint64_t key, v;
    if (*p >= end || !varint(p, end, &key))
        return 0;
    *num = (int)(key >> 3), *data = NULL, *len = 0;
    switch (key & 7) {
    case 0:
        return varint(p, end, &v);
    case 1:
    case 5:
        v = (key & 7) == 1 ? 8 : 4;
        break;
    case 2:
        if (!varint(p, end, &v))
            return 0;
        *data = *p, *len = v;
        break;
    default:
        return 0;
    }
    if (v > (uint64_t)(end - *p))
        return 0;
    *p += v;
    return 1;
}

/* Takes the layer controls of a Slice message: its object_lists' "layerControl:L" settings. */
static void read_slice(controls_t *s, const unsigned char *p, const unsigned char *end)
{
    const unsigned char *list, *setting, *d, *name = NULL, *value = NULL;
    size_t list_len, setting_len, len, name_len = 0, value_len = 0;
    int num;
    for (int i = 0; i < s->n; i++)
        free(s->c[i].value);
    s->n = 0, s->layers = 0, s->len = 0;
    while (field(&p, end, &num, &list, &list_len)) {
        if (num != 1 || !list)
            continue;
        for (const unsigned char *q = list; field(&q, list + list_len, &num, &setting, &setting_len);) {
            if (num != 2 || !setting)
                continue;
            name = value = NULL, name_len = value_len = 0;
            for (const unsigned char *r = setting; field(&r, setting + setting_len, &num, &d, &len);) {
                if (num == 1 && d)
                    name = d, name_len = len;
                else if (num == 2 && d)
                    value = d, value_len = len;
            }
            char key[32], extra;
            int layer;
            if (!name || name_len >= sizeof key)
                continue;
            memcpy(key, name, name_len);
            key[name_len] = 0;
            if (sscanf(key, "layerControl:%d%c", &layer, &extra) != 1)
                continue;
            s->c = realloc(s->c, (s->n + 1) * sizeof *s->c);
            s->c[s->n].layer = layer;
            s->c[s->n].value = strndup(value ? (const char *)value : "", value_len);
            s->n++;
        }
    }
}

/* Copies G-code data to out with each layer control's value on its own lines after the ";LAYER:"
 * line of its layer (the program's index counts the G-code's layers from 0); a line cut at the end
 * of the data goes on in the next message's. */
static void put_controls(controls_t *s, const unsigned char *d, size_t n, buf_t *out)
{
    size_t from = 0;
    for (size_t i = 0; i < n; i++) {
        if (d[i] != '\n') {
            if (s->len < sizeof s->line - 1)
                s->line[s->len] = d[i];
            s->len++;
            continue;
        }
        size_t len = s->len;
        char extra;
        int layer;
        s->len = 0;
        if (len >= sizeof s->line)
            continue;
        s->line[len] = 0;
        if (sscanf(s->line, ";LAYER:%d%c", &layer, &extra) != 1)
            continue;
        for (int k = 0, index = s->layers++; k < s->n; k++) {
            if (s->c[k].layer != index)
                continue;
            buf_add(out, d + from, i + 1 - from);
            from = i + 1;
            size_t value_len = strlen(s->c[k].value);
            buf_add(out, s->c[k].value, value_len);
            if (value_len > 0 && s->c[k].value[value_len - 1] != '\n')
                buf_add(out, "\n", 1);
        }
    }
    buf_add(out, d + from, n - from);
}

/* A GCodeLayer message with the layer controls put into its data (field 2). */
static void rewrite_layer(controls_t *s, const unsigned char *p, const unsigned char *end, buf_t *msg)
{
    buf_t data = { 0 };
    while (p < end) {
        const unsigned char *at = p, *d;
        size_t len;
        int num;
        if (!field(&p, end, &num, &d, &len)) {
            buf_add(msg, at, end - at);
            break;
        }
        if (num != 2 || !d) {
            buf_add(msg, at, p - at);
            continue;
        }
        data.n = 0;
        put_controls(s, d, len, &data);
        unsigned char head[11];
        size_t h = 0;
        head[h++] = 2 << 3 | 2;
        for (uint64_t v = data.n;; v >>= 7) {
            head[h++] = (v & 0x7f) | (v > 0x7f ? 0x80 : 0);
            if (v <= 0x7f)
                break;
        }
        buf_add(msg, head, h);
        buf_add(msg, data.p, data.n);
    }
    free(data.p);
}

/* Passes the whole frames gathered in b on to the other side (to); what is left waits for more. */
static void relay(buf_t *b, int to, controls_t *s, int from_engine)
{
    size_t at = 0;
    while (b->n - at >= 4) {
        unsigned char *f = b->p + at;
        uint32_t head = get32(f);
        size_t size = 4;
        if (head != 0 && head != 0xF0F0F0F0u && (head & 0xFFFF0000u) == 0x2BAD0000u) {
            if (b->n - at < 12 || b->n - at - 12 < get32(f + 4))
                break;
            size = 12 + get32(f + 4);
            uint32_t type = get32(f + 8);
            if (!from_engine && type == type_id("cura.proto.Slice"))
                read_slice(s, f + 12, f + size);
            if (from_engine && s->n > 0 && type == type_id("cura.proto.GCodeLayer")) {
                buf_t msg = { 0 };
                unsigned char frame[12];
                rewrite_layer(s, f + 12, f + size, &msg);
                put32(frame, head), put32(frame + 4, (uint32_t)msg.n), put32(frame + 8, type);
                send_all(to, frame, 12);
                send_all(to, msg.p, msg.n);
                free(msg.p);
                at += size;
                continue;
            }
        }
        send_all(to, f, size);
        at += size;
    }
    memmove(b->p, b->p + at, b->n - at);
    b->n -= at;
}

/* Listens on a free port of the program's host ("HOST:PORT"), whose address goes to program;
 * own gets "HOST:port" for the engine. -1 when the address can't be had. */
static int listen_beside(const char *address, struct sockaddr_in *program, char *own, size_t size)
{
    char host[64];
    const char *colon = strrchr(address, ':');
    struct sockaddr_in local = { 0 };
    socklen_t local_len = sizeof local;
    if (!colon || colon - address >= (long)sizeof host)
        return -1;
    memcpy(host, address, colon - address);
    host[colon - address] = 0;
    memset(program, 0, sizeof *program);
    program->sin_family = AF_INET;
    program->sin_port = htons(atoi(colon + 1));
    if (inet_pton(AF_INET, host, &program->sin_addr) != 1)
        return -1;
    local.sin_family = AF_INET;
    local.sin_addr = program->sin_addr;
    int fd = socket(AF_INET, SOCK_STREAM | SOCK_CLOEXEC, 0);
    if (fd < 0)
        return -1;
    if (bind(fd, (struct sockaddr *)&local, sizeof local) != 0 || listen(fd, 1) != 0
        || getsockname(fd, (struct sockaddr *)&local, &local_len) != 0) {
        close(fd);
        return -1;
    }
    snprintf(own, size, "%s:%d", host, ntohs(local.sin_port));
    return fd;
}

int CubiEngine64(int argc, char **argv, notify_fn notify)
{
    const char *engine = getenv("CURAENGINE") ? getenv("CURAENGINE") : "/usr/bin/CuraEngine";
    char **args = calloc(argc + 1, sizeof(char *));
    int n = 0, fds[2], status = -1, lsock = -1;
    struct sockaddr_in program;
    char own[96];
    args[n++] = "CuraEngine";
    char threads[16] = "";
    for (int i = 1; i < argc; i++) {
        if (!argv[i] || !argv[i][0] || strcmp(argv[i], "-c") == 0)
            continue;
        if (strcmp(argv[i], "-j") == 0)
            i++;
        else if (strcmp(argv[i], "-m") == 0 && i + 1 < argc && argv[i + 1]) {
            snprintf(threads, sizeof threads, "-m%s", argv[++i]);
            args[n++] = threads;
        } else if (n == 2 && strcmp(args[1], "connect") == 0 && lsock < 0
                   && (lsock = listen_beside(argv[i], &program, own, sizeof own)) >= 0)
            args[n++] = own;
        else
            args[n++] = argv[i];
    }

    if (pipe(fds) != 0) {
        free(args);
        if (lsock >= 0)
            close(lsock);
        return -1;
    }
    pid_t pid = fork();
    if (pid == 0) {
        dup2(fds[1], 1);
        dup2(fds[1], 2);
        close(fds[0]);
        close(fds[1]);
        execv(engine, args);
        _exit(127);
    }
    close(fds[1]);
    free(args);

    /* the engine's output lines go to notify; the engine's and the program's frames are relayed */
    int out = fds[0], efd = -1, pfd = -1;
    buf_t from_engine = { 0 }, from_program = { 0 };
    controls_t controls = { 0 };
    char line[4096], chunk[65536];
    size_t line_len = 0;
    while (out >= 0 || efd >= 0 || pfd >= 0) {
        struct pollfd pf[4];
        int np = 0, k = 0;
        if (out >= 0)
            pf[np++] = (struct pollfd){ out, POLLIN, 0 };
        if (lsock >= 0)
            pf[np++] = (struct pollfd){ lsock, POLLIN, 0 };
        if (efd >= 0)
            pf[np++] = (struct pollfd){ efd, POLLIN, 0 };
        if (pfd >= 0)
            pf[np++] = (struct pollfd){ pfd, POLLIN, 0 };
        if (poll(pf, np, -1) < 0) {
            if (errno == EINTR)
                continue;
            break;
        }
        while (k < np && !pf[k].revents)
            k++;
        if (k == np)
            continue;
        int fd = pf[k].fd;
        if (fd == lsock) {
            efd = accept4(lsock, NULL, NULL, SOCK_CLOEXEC);
            close(lsock);
            lsock = -1;
            pfd = efd >= 0 ? socket(AF_INET, SOCK_STREAM | SOCK_CLOEXEC, 0) : -1;
            if (pfd >= 0 && connect(pfd, (struct sockaddr *)&program, sizeof program) != 0) {
                close(pfd);
                pfd = -1;
                close(efd);
                efd = -1;
            }
            continue;
        }
        ssize_t got = fd == out ? read(fd, chunk, sizeof chunk) : recv(fd, chunk, sizeof chunk, 0);
        if (got < 0 && errno == EINTR)
            continue;
        if (fd == out) {
            for (ssize_t i = 0; i < got; i++) {
                if (chunk[i] != '\n' && line_len < sizeof line - 1) {
                    line[line_len++] = chunk[i];
                    continue;
                }
                line[line_len] = 0;
                line[strcspn(line, "\r\n")] = 0;
                if (notify)
                    notify(line);
                line_len = 0;
                if (chunk[i] != '\n')
                    line[line_len++] = chunk[i];
            }
            if (got <= 0) {
                if (line_len > 0 && notify) {
                    line[line_len] = 0;
                    line[strcspn(line, "\r\n")] = 0;
                    notify(line);
                }
                close(out);
                out = -1;
                if (lsock >= 0)
                    close(lsock);
                lsock = -1;
            }
        } else if (got <= 0 && fd == efd && pfd >= 0) {
            /* the engine is done: the program has read all it sent once it closes its side too */
            close(efd);
            efd = -1;
            shutdown(pfd, SHUT_WR);
        } else if (got <= 0) {
            /* one side closed: so does the other */
            if (efd >= 0)
                close(efd);
            efd = -1;
            if (pfd >= 0)
                close(pfd);
            pfd = -1;
        } else if (fd == efd) {
            buf_add(&from_engine, chunk, got);
            relay(&from_engine, pfd, &controls, 1);
        } else {
            buf_add(&from_program, chunk, got);
            relay(&from_program, efd, &controls, 0);
        }
    }
    if (out >= 0)
        close(out);
    if (lsock >= 0)
        close(lsock);
    free(from_engine.p);
    free(from_program.p);
    for (int i = 0; i < controls.n; i++)
        free(controls.c[i].value);
    free(controls.c);
    if (pid > 0 && waitpid(pid, &status, 0) == pid && WIFEXITED(status))
        return WEXITSTATUS(status);
    return -1;
}
