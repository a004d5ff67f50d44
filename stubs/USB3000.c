/*
 * Stand-in for the USB3000 data-acquisition card and its driver USB3000.dll: not the driver.
 * The card and its Windows driver cannot be had off Windows, so the build compiles this file into
 * libUSB3000.dll.so beside each program, where DllImport("USB3000.dll") finds it. It exports just
 * the calls the nine programs make and plays the card on the signals set in the environment:
 *   USB3000_DEVICES  how many cards are plugged in (default 1)
 *   USB3000_SN, USB3000_MODEL  what the card reports as its serial number and model (default 1)
 *   USB3000_AI  volts seen by the analog input, one per sample, repeated (default 0)
 *   USB3000_DI  values 0-255 (decimal or 0x hex) of the 8 digital input lines, one per sample, repeated
 *   USB3000_CT  frequency_Hz:duty_percent of the square wave on counter 0, 1, 2, ... in turn
 * What the card outputs (AO, DO) is written to standard error. Times are in ns.
 * Returns 0 on success, -1 for a read that cannot be served, -2 for a channel beyond the card's,
 * -5 for a card that is not open or not plugged in; a read returns the points left in the FIFO.
 */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CARDS 4
#define AI_CHANS 16
#define AO_CHANS 4
#define CT_CHANS 8
#define DO_LINES 4
#define ERR_READ -1
#define ERR_PARAM -2
#define ERR_HANDLE -5

typedef struct { double *v; int n; } Signal;

typedef struct {
    unsigned char mode;        /* 1-3: one frame a soft trigger; any other: continuous */
    unsigned int frame;        /* points a frame */
    double *fifo;              /* the captured frame */
    unsigned int count, next;  /* points in the FIFO, and the first not yet read */
    unsigned long pos;         /* the next value of the signal */
} Input;

typedef struct {
    int open;
    unsigned int ai_period;
    Input ai, di;
    struct { float *v; unsigned int n; int running; } ao[AO_CHANS];
    unsigned char ao_sync, do_lines;
    unsigned char ct_mode[CT_CHANS];
    unsigned int ct_period[CT_CHANS], ct_tick[CT_CHANS];
    unsigned long ct_sample[CT_CHANS];
} Card;

static Card cards[CARDS];
static Signal ai_signal, di_signal, ct_signal;
static int signals_read;

#define CARD(dev) Card *c = card(dev); if (!c) return ERR_HANDLE
#define CHAN(chan, n) if ((chan) >= (n)) return ERR_PARAM

static Card *card(int dev)
{
    return dev >= 0 && dev < CARDS && cards[dev].open ? &cards[dev] : NULL;
}

static int env_int(const char *name, int fallback)
{
    const char *s = getenv(name);
    return s && *s ? atoi(s) : fallback;
}

/* Numbers separated by ',' or ':', as in "1.5,-2", "0x0f,0xf0" or "100:25,1000:50". */
static void read_signal(Signal *sig, const char *name)
{
    const char *s = getenv(name);
    char *end;
    double v;
    while (s && *s) {
        v = strtod(s, &end);
        if (end == s) break;
        sig->v = realloc(sig->v, (sig->n + 1) * sizeof *sig->v);
        sig->v[sig->n++] = v;
        s = *end ? end + 1 : end;
    }
}

static double next_value(const Signal *sig, unsigned long *pos)
{
    return sig->n ? sig->v[(*pos)++ % sig->n] : 0;
}

/* --- device --- */

int FindUSB3DAQ(void)
{
    return env_int("USB3000_DEVICES", 1);
}

int USB3OpenDevice(int dev)
{
    if (dev < 0 || dev >= CARDS || dev >= FindUSB3DAQ()) return ERR_HANDLE;
    if (!signals_read) {
        read_signal(&ai_signal, "USB3000_AI");
        read_signal(&di_signal, "USB3000_DI");
        read_signal(&ct_signal, "USB3000_CT");
        signals_read = 1;
    }
    cards[dev].open = 1;
    return 0;
}

int USB3CloseDevice(int dev)
{
    int i;
    CARD(dev);
    free(c->ai.fifo);
    free(c->di.fifo);
    for (i = 0; i < AO_CHANS; i++) free(c->ao[i].v);
    memset(c, 0, sizeof *c);
    return 0;
}

int USB3ReadDevcieSN(int dev)
{
    CARD(dev);
    return env_int("USB3000_SN", 1);
}

int USB3ReadDevcieModel(int dev)
{
    CARD(dev);
    return env_int("USB3000_MODEL", 1);
}

/* --- analog and digital input --- */

static int is_frame(const Input *in)
{
    return in->mode >= 1 && in->mode <= 3;
}

static void capture(Input *in, const Signal *sig)
{
    unsigned int i;
    if (!is_frame(in)) return;
    in->fifo = realloc(in->fifo, (in->frame ? in->frame : 1) * sizeof *in->fifo);
    for (i = 0; i < in->frame; i++) in->fifo[i] = next_value(sig, &in->pos);
    in->count = in->frame;
    in->next = 0;
}

/* Writes the points read to ai (as volts) or di (as line values). */
static int read_input(Input *in, const Signal *sig, unsigned int points, float *ai, unsigned char *di)
{
    unsigned int i, n = points;
    int frame = is_frame(in);
    double v;
    if (frame && n > in->count - in->next) n = in->count - in->next;
    for (i = 0; i < n; i++) {
        v = frame ? in->fifo[in->next++] : next_value(sig, &in->pos);
        if (ai) ai[i] = (float)v;
        else di[i] = (unsigned char)v;
    }
    if (!frame) return 0;
    return n < points ? ERR_READ : (int)(in->count - in->next);
}

int SetUSB3AiChanSel(int dev, unsigned char chan, unsigned char sel) { CARD(dev); CHAN(chan, AI_CHANS); (void)c; (void)sel; return 0; }
int SetUSB3AiRange(int dev, unsigned char chan, float range) { CARD(dev); CHAN(chan, AI_CHANS); (void)c; (void)range; return 0; }
int SetUSB3AiSampleMode(int dev, unsigned char mode) { CARD(dev); c->ai.mode = mode; return 0; }
int SetUSB3AiConnectType(int dev, unsigned char type) { CARD(dev); (void)c; (void)type; return 0; }
int SetUSB3AiSampleRate(int dev, unsigned int period) { CARD(dev); c->ai_period = period; return 0; }
int SetUSB3AiConvSource(int dev, unsigned char source) { CARD(dev); (void)c; (void)source; return 0; }
int SetUSB3AiTrigSource(int dev, unsigned char source) { CARD(dev); (void)c; (void)source; return 0; }
int SetUSB3AiOneShotPoints(int dev, unsigned int points) { CARD(dev); c->ai.frame = points; return 0; }
int SetUSB3ClrAiFifo(int dev) { CARD(dev); c->ai.count = c->ai.next = 0; return 0; }
int SetUSB3AiSoftTrig(int dev) { CARD(dev); capture(&c->ai, &ai_signal); return 0; }

int USB3GetAi(int dev, unsigned int points, float *ai, int timeout)
{
    CARD(dev);
    (void)timeout;
    return read_input(&c->ai, &ai_signal, points, ai, NULL);
}

int SetUSB3DiSampleMode(int dev, unsigned char mode) { CARD(dev); c->di.mode = mode; return 0; }
int SetUSB3DiSampleRate(int dev, unsigned int period) { CARD(dev); (void)c; (void)period; return 0; }
int SetUSB3DiConvSource(int dev, unsigned char source) { CARD(dev); (void)c; (void)source; return 0; }
int SetUSB3DiTrigSource(int dev, unsigned char source) { CARD(dev); (void)c; (void)source; return 0; }
int SetUSB3DiOneShotPoints(int dev, unsigned int points) { CARD(dev); c->di.frame = points; return 0; }
int SetUSB3ClrDiFifo(int dev) { CARD(dev); c->di.count = c->di.next = 0; return 0; }
int SetUSB3DiSoftTrig(int dev) { CARD(dev); capture(&c->di, &di_signal); return 0; }
int SetUSB3ClrDiTrigger(int dev) { CARD(dev); (void)c; return 0; }

int USB3GetDi(int dev, unsigned int points, unsigned char *di, int timeout)
{
    CARD(dev);
    (void)timeout;
    return read_input(&c->di, &di_signal, points, NULL, di);
}

/* --- analog output --- */

#define AO_SETTING(name, type) \
    int name(int dev, unsigned char chan, type value) { CARD(dev); CHAN(chan, AO_CHANS); (void)c; (void)value; return 0; }
AO_SETTING(SetUSB3AoSampleMode, unsigned char)
AO_SETTING(SetUSB3AoSampleRate, unsigned int)
AO_SETTING(SetUSB3AoTrigSource, unsigned char)
AO_SETTING(SetUSB3AoConvSource, unsigned char)
AO_SETTING(SetUSB3AoCycle, unsigned char)

int SetUSB3AoDataFifo(int dev, unsigned char chan, float *voltage, unsigned int len)
{
    CARD(dev);
    CHAN(chan, AO_CHANS);
    c->ao[chan].v = realloc(c->ao[chan].v, (c->ao[chan].n + len + 1) * sizeof *voltage);
    memcpy(c->ao[chan].v + c->ao[chan].n, voltage, len * sizeof *voltage);
    c->ao[chan].n += len;
    return 0;
}

int SetUSB3ClrAoFifo(int dev, unsigned char chan)
{
    CARD(dev);
    CHAN(chan, AO_CHANS);
    c->ao[chan].n = 0;
    return 0;
}

static void ao_start(Card *c, int chan)
{
    unsigned int i;
    fprintf(stderr, "USB3000 AO%d: %u points:", chan, c->ao[chan].n);
    for (i = 0; i < c->ao[chan].n; i++) fprintf(stderr, " %.9g", c->ao[chan].v[i]);
    fputc('\n', stderr);
    c->ao[chan].running = 1;
}

static void ao_stop(Card *c, int chan)
{
    if (c->ao[chan].running) fprintf(stderr, "USB3000 AO%d: stopped\n", chan);
    c->ao[chan].running = 0;
}

int SetUSB3AoSync(int dev, unsigned char chans) { CARD(dev); c->ao_sync = chans; return 0; }

int SetUSB3AoSoftTrig(int dev, unsigned char chan)
{
    CARD(dev);
    CHAN(chan, AO_CHANS);
    ao_start(c, chan);
    return 0;
}

int SetUSB3ClrAoTrigger(int dev, unsigned char chan)
{
    CARD(dev);
    CHAN(chan, AO_CHANS);
    ao_stop(c, chan);
    return 0;
}

/* Starts or stops each channel named by SetUSB3AoSync. */
static void ao_synced(Card *c, void (*act)(Card *, int))
{
    int i;
    for (i = 0; i < AO_CHANS; i++)
        if (c->ao_sync >> i & 1) act(c, i);
}

int SetUSB3GlobalSoftTrig(int dev) { CARD(dev); ao_synced(c, ao_start); return 0; }
int SetUSB3ClrGlobalSoftTrig(int dev) { CARD(dev); ao_synced(c, ao_stop); return 0; }

int SetUSB3AoImmediately(int dev, unsigned char chan, float voltage)
{
    CARD(dev);
    CHAN(chan, AO_CHANS);
    (void)c;
    fprintf(stderr, "USB3000 AO%d: %g V\n", chan, voltage);
    return 0;
}

/* --- digital output --- */

int SetUSB3DoImmediately(int dev, unsigned int chan, unsigned int value)
{
    int i;
    CARD(dev);
    if (chan == 0xFF) c->do_lines = value & 0xF;
    else if (chan < DO_LINES) c->do_lines = (c->do_lines & ~(1u << chan)) | (value & 1) << chan;
    else return ERR_PARAM;
    fprintf(stderr, "USB3000 DO3-0: ");
    for (i = DO_LINES - 1; i >= 0; i--) fputc('0' + (c->do_lines >> i & 1), stderr);
    fputc('\n', stderr);
    return 0;
}

/* --- counters --- */

#define CT_SETTING(name, type) \
    int name(int dev, unsigned char chan, type value) { CARD(dev); CHAN(chan, CT_CHANS); (void)c; (void)value; return 0; }
CT_SETTING(SetCtSampleMode, unsigned char)
CT_SETTING(SetCtConvSource, unsigned char)
CT_SETTING(SetCtTrigSource, unsigned char)
CT_SETTING(SetCtZValue, unsigned int)
CT_SETTING(SetCtZEnable, unsigned char)

int SetCtZPhase(int dev, unsigned char chan, unsigned char a_level, unsigned char b_level)
{
    CARD(dev);
    CHAN(chan, CT_CHANS);
    (void)c; (void)a_level; (void)b_level;
    return 0;
}

int SetCtRunMode(int dev, unsigned char chan, unsigned char mode) { CARD(dev); CHAN(chan, CT_CHANS); c->ct_mode[chan] = mode; return 0; }
int SetCtSampleRate(int dev, unsigned char chan, unsigned int period) { CARD(dev); CHAN(chan, CT_CHANS); c->ct_period[chan] = period; return 0; }
int SetCtInternalSrcPeriod(int dev, unsigned char chan, unsigned int period) { CARD(dev); CHAN(chan, CT_CHANS); c->ct_tick[chan] = period; return 0; }
int SetCtClrFifo(int dev, unsigned char chan) { CARD(dev); CHAN(chan, CT_CHANS); (void)c; return 0; }
int SetCtSoftTrig(int dev, unsigned char chan) { CARD(dev); CHAN(chan, CT_CHANS); (void)c; return 0; }

int USB3GetCt(int dev, unsigned char chan, unsigned int points, unsigned int *ct, int timeout)
{
    unsigned int i, high = 0, low = 0;
    double hz = 0, duty = 0, period;
    CARD(dev);
    CHAN(chan, CT_CHANS);
    (void)timeout;
    if (2 * chan + 1 < ct_signal.n) {
        hz = ct_signal.v[2 * chan];
        duty = ct_signal.v[2 * chan + 1] / 100;
    }
    if (hz > 0 && c->ct_tick[chan]) {
        high = (unsigned int)lround(duty / hz * 1e9 / c->ct_tick[chan]);
        low = (unsigned int)lround((1 - duty) / hz * 1e9 / c->ct_tick[chan]);
    }
    period = c->ct_period[chan] ? c->ct_period[chan] : c->ai_period;
    for (i = 0; i < points; i++) {
        if (c->ct_mode[chan] == 2) {
            ct[i] = (high & 0xFFFF) << 16 | (low & 0xFFFF);
        } else {
            unsigned long k = c->ct_sample[chan]++;
            ct[i] = (unsigned int)(floor((k + 1) * period * hz / 1e9) - floor(k * period * hz / 1e9));
        }
    }
    return 0;
}

/* --- triggers --- */

int SetUSB3ClrTrigger(int dev) { CARD(dev); (void)c; return 0; }
