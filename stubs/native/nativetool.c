/*
 * Stand-in for the vendor library NativeTool.dll: Get_MediaLength, which MediaFunctions
 * (VoiceRecorder) calls for the length of a recording. It reads the WAV file's header and
 * returns its length in milliseconds (0 when the file is no WAV file).
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

static uint32_t le32(const unsigned char *b)
{
	return b[0] | (b[1] << 8) | (b[2] << 16) | ((uint32_t)b[3] << 24);
}

/* The name comes as UTF-16 (LPWStr); Windows paths may use backslashes. */
static void to_path(const uint16_t *w, char *out, size_t size)
{
	size_t n = 0;
	for (; *w && n + 4 < size; w++) {
		uint32_t c = *w;
		if (c == '\\')
			c = '/';
		if (c < 0x80) {
			out[n++] = (char)c;
		} else if (c < 0x800) {
			out[n++] = (char)(0xc0 | (c >> 6));
			out[n++] = (char)(0x80 | (c & 0x3f));
		} else {
			out[n++] = (char)(0xe0 | (c >> 12));
			out[n++] = (char)(0x80 | ((c >> 6) & 0x3f));
			out[n++] = (char)(0x80 | (c & 0x3f));
		}
	}
	out[n] = 0;
}

int Get_MediaLength(const uint16_t *FileName)
{
	char path[4096];
	unsigned char hdr[12], ck[8], fmt[16];
	uint32_t byterate = 0;
	int ms = 0;
	FILE *f;

	if (!FileName)
		return 0;
	to_path(FileName, path, sizeof path);
	f = fopen(path, "rb");
	if (!f)
		return 0;
	if (fread(hdr, 1, 12, f) == 12 && memcmp(hdr, "RIFF", 4) == 0 && memcmp(hdr + 8, "WAVE", 4) == 0) {
		while (fread(ck, 1, 8, f) == 8) {
			uint32_t len = le32(ck + 4);
			if (memcmp(ck, "fmt ", 4) == 0 && len >= 16) {
				if (fread(fmt, 1, 16, f) != 16)
					break;
				byterate = le32(fmt + 8);
				len -= 16;
			} else if (memcmp(ck, "data", 4) == 0) {
				if (byterate)
					ms = (int)((uint64_t)len * 1000 / byterate);
				break;
			}
			if (fseek(f, (long)(len + (len & 1)), SEEK_CUR) != 0)
				break;
		}
	}
	fclose(f);
	return ms;
}
