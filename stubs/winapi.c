/*
 * Stand-in for the Windows calls of bthprops.cpl and kernel32.dll that the updater makes: the
 * PC's Bluetooth adapter (BluetoothFindFirstRadio, DeviceIoControl, CloseHandle,
 * BluetoothFindRadioClose) and SetThreadExecutionState. Built into libbthprops.cpl.so and
 * libkernel32.so beside the exe.
 * The adapter is the file named by BT_RADIO: three numbers, present, on and LMP version
 * ("1 0 6": an adapter that is off). No file, or a 0 first, is no adapter.
 * SetThreadExecutionState writes the flags it is given, in hex, to the file named by
 * EXECUTION_STATE.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define IOCTL_BTH_GET_LOCAL_INFO 0x410000
#define LOCAL_RADIO_DISCOVERABLE 0x1
#define LOCAL_RADIO_CONNECTABLE 0x2

typedef struct { int on, lmpVersion; } radio;

/* bthdef.h and bthioctl.h */
typedef struct {
	struct { uint32_t flags; uint64_t address; uint32_t classOfDevice; char name[248]; } localInfo;
	uint32_t flags;
	uint16_t hciRevision;
	uint8_t hciVersion;
	struct { uint64_t lmpSupportedFeatures; uint16_t mfg, lmpSubversion; uint8_t lmpVersion; } radioInfo;
} BTH_LOCAL_RADIO_INFO;

static int finder;

void *BluetoothFindFirstRadio(const void *params, void **radioHandle)
{
	const char *path = getenv("BT_RADIO");
	FILE *file = path ? fopen(path, "r") : NULL;
	int present = 0, on = 0, lmpVersion = 0;
	radio *found;

	*radioHandle = NULL;
	if (file) {
		if (fscanf(file, "%d %d %d", &present, &on, &lmpVersion) != 3)
			present = 0;
		fclose(file);
	}
	if (!present)
		return NULL;
	found = malloc(sizeof *found);
	found->on = on;
	found->lmpVersion = lmpVersion;
	*radioHandle = found;
	return &finder;
}

int BluetoothFindRadioClose(void *find)
{
	return find == &finder;
}

int DeviceIoControl(void *device, uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize,
		    uint32_t *returned, void *overlapped)
{
	radio *found = device;
	BTH_LOCAL_RADIO_INFO info;

	if (!found || code != IOCTL_BTH_GET_LOCAL_INFO || outSize < sizeof info)
		return 0;
	memset(&info, 0, sizeof info);
	info.flags = found->on ? LOCAL_RADIO_DISCOVERABLE | LOCAL_RADIO_CONNECTABLE : 0;
	info.radioInfo.lmpVersion = found->lmpVersion;
	memcpy(out, &info, sizeof info);
	*returned = sizeof info;
	return 1;
}

int CloseHandle(void *handle)
{
	free(handle);
	return 1;
}

uint32_t SetThreadExecutionState(uint32_t flags)
{
	static uint32_t previous;
	uint32_t last = previous;
	const char *path = getenv("EXECUTION_STATE");
	FILE *file = path ? fopen(path, "w") : NULL;

	if (file) {
		fprintf(file, "%X\n", flags);
		fclose(file);
	}
	previous = flags;
	return last;
}
