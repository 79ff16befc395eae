/* Stand-in for the audio-effects DLL (MaxxAudioAPOShell64.dll / MaxxAudioAPOShell.dll) that
   CalneMex loads: per output mode and sound mode a preset (type bits and the parameters 20, 153,
   26), the active modes, and the change callback, called when a preset changes. cdecl exports. */
#include <stddef.h>
#include <stdint.h>

#define OUTPUTS 2 /* speaker, headphone */
#define SOUNDS 5  /* movie, music, gaming, speech, recording */
#define CURRENT -1

typedef void (*changed_cb)(int nOutputMode, int nSoundMode, void *pUserData);

static struct {
    int open, output, sound;
    uint32_t type[OUTPUTS][SOUNDS];
    double param[OUTPUTS][SOUNDS][3]; /* 20 MaxxVolume on, 153 Leveler on, 26 Leveler mode */
    changed_cb cb;
    void *user;
} fx = { .param = { [0 ... OUTPUTS - 1] = { [0 ... SOUNDS - 1] = { 1, 1, 0 } } } };

static int ok(void *wfx) { return wfx == &fx && fx.open; }

/* -1 stands for the active mode; out of range gives 0. */
static int mode(int *o, int *s)
{
    if (*o == CURRENT) *o = fx.output;
    if (*s == CURRENT) *s = fx.sound;
    return *o >= 0 && *o < OUTPUTS && *s >= 0 && *s < SOUNDS;
}

static void changed(int o, int s)
{
    if (fx.cb)
        fx.cb(o, s, fx.user);
}

void *WavesFX_Initialize(const char *init)
{
    (void)init;
    fx.open = 1;
    return &fx;
}

int WavesFX_Uninitialize(void *wfx)
{
    if (!ok(wfx))
        return 0;
    fx.open = 0;
    fx.cb = NULL;
    return 1;
}

int WavesFX_Preset_GetCount(void *wfx, int *outputs, int *sounds)
{
    if (!ok(wfx))
        return 0;
    *outputs = OUTPUTS;
    *sounds = SOUNDS;
    return 1;
}

int WavesFX_Preset_GetActive(void *wfx, int *o, int *s)
{
    if (!ok(wfx))
        return 0;
    *o = fx.output;
    *s = fx.sound;
    return 1;
}

int WavesFX_Preset_SetActive(void *wfx, int o, int s)
{
    if (!ok(wfx) || !mode(&o, &s))
        return 0;
    if (o != fx.output || s != fx.sound) {
        fx.output = o;
        fx.sound = s;
        changed(o, s);
    }
    return 1;
}

int WavesFX_Preset_GetType(void *wfx, int o, int s, uint32_t *type)
{
    if (!ok(wfx) || !mode(&o, &s))
        return 0;
    *type = fx.type[o][s];
    return 1;
}

int WavesFX_Preset_SetType(void *wfx, int o, int s, uint32_t type)
{
    if (!ok(wfx) || !mode(&o, &s))
        return 0;
    if (fx.type[o][s] != type) {
        fx.type[o][s] = type;
        changed(o, s);
    }
    return 1;
}

int WavesFX_Preset_GetParameter(void *wfx, uint32_t id, double *value, int o, int s)
{
    int i = id == 20 ? 0 : id == 153 ? 1 : id == 26 ? 2 : -1;
    if (!ok(wfx) || i < 0 || !mode(&o, &s))
        return 0;
    *value = fx.param[o][s][i];
    return 1;
}

int WavesFX_Preset_RegisterChangeNotification(void *wfx, changed_cb cb, void *user)
{
    if (!ok(wfx))
        return 0;
    fx.cb = cb;
    fx.user = user;
    return 1;
}
