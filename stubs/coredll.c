/* Stand-in for the device's kernel library coredll.dll: only the calls that wceStart makes.
   It keeps the volume while the program runs; the power manager's event is a plain handle. */
#include <stdint.h>

static int32_t volumen = (int32_t)0xFFFFFFFF;
static intptr_t ultimo_evento = 0;

int32_t waveOutGetVolume(void *device, int32_t *volume)
{
    *volume = volumen;
    return 0;
}

int32_t waveOutSetVolume(void *device, int32_t volume)
{
    volumen = volume;
    return 0;
}

intptr_t CreateEvent(void *atributos, int32_t manual, int32_t inicial, const char *nombre)
{
    return ++ultimo_evento;
}

int32_t EventModify(intptr_t evento, int32_t funcion)
{
    return 1;
}

int32_t CloseHandle(intptr_t evento)
{
    return 1;
}
