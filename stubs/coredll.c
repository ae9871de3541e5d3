/* Stand-in for the Pocket PC's system libraries (coredll, aygshell): the device itself is not
 * rebuilt. It holds only the calls that HAL9000 makes. PlaySound is the speaker: as SND_ASYNC asks,
 * it returns at once and plays on for the sound's length, reading the caller's buffer, and at the
 * end writes the WAV image to played.wav in the current directory. A new sound stops the one before. */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

struct sound { const unsigned char *wav; unsigned long size; int number; };

static volatile int playing; /* the number of the sound now playing */

static unsigned long le32(const unsigned char *p)
{
    return p[0] | p[1] << 8 | p[2] << 16 | (unsigned long)p[3] << 24;
}

static void *play(void *arg)
{
    struct sound *s = arg;
    /* the sound lasts its size over its byte rate (bytes 28 to 31) */
    usleep(s->size * 1000000 / le32(s->wav + 28));
    if (s->number == playing) {
        FILE *f = fopen("played.wav.part", "wb");
        if (f != NULL) {
            fwrite(s->wav, 1, s->size, f);
            fclose(f);
            rename("played.wav.part", "played.wav");
        }
    }
    free(s);
    return NULL;
}

int PlaySound(const unsigned char *sound, void *hmod, int flags)
{
    pthread_t thread;
    struct sound *s = malloc(sizeof *s);
    s->wav = sound;
    /* SND_MEMORY: a whole WAV image, whose RIFF length (bytes 4 to 7) excludes its first 8 bytes */
    s->size = 8 + le32(sound + 4);
    s->number = ++playing;
    fprintf(stderr, "PlaySound: %lu bytes, flags 0x%x\n", s->size, flags);
    if (pthread_create(&thread, NULL, play, s) != 0)
        return 0;
    pthread_detach(thread);
    return 1;
}

void *GetCapture(void)
{
    return NULL;
}

int MoveWindow(void *hwnd, int x, int y, int width, int height, int repaint)
{
    fprintf(stderr, "MoveWindow: %d,%d %dx%d\n", x, y, width, height);
    return 1;
}

int SHFullScreen(void *hwnd, unsigned int state)
{
    fprintf(stderr, "SHFullScreen: 0x%x\n", state);
    return 1;
}
