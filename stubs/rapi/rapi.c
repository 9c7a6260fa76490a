/*
 * Stand-in for rapi.dll, the desktop side of the Windows CE device link (ActiveSync RAPI),
 * built as librapi.so so that Mono satisfies DllImport("rapi.dll") of 002's RemoteReader.
 * It holds only the calls RemoteReader makes. The device it answers for is picked by the
 * environment variable RAPI_DEVICE:
 *   absent     no device is connected: the init event is never signalled
 *   runtime    a device whose registry holds HKLM\Software\Microsoft\.NETCompactFramework
 *              with the value "2.0.5238.00" (the .NET Compact Framework 2.0 is installed)
 *   noruntime  a device without that key (the default when RAPI_DEVICE is unset)
 * The init event handed back is a real Mono wait handle: the library runs inside the Mono
 * process that P/Invokes it, so it creates a System.Threading.ManualResetEvent through
 * Mono's embedding API and returns that event's Handle (a foreign pointer makes Mono's
 * WaitOne crash).
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <mono/jit/jit.h>
#include <mono/metadata/object.h>
#include <mono/metadata/appdomain.h>

#define HKEY_LOCAL_MACHINE 0x80000002u
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_DEVICE_NOT_CONNECTED 1167
#define REG_DWORD 4
#define CF_KEY "Software\\Microsoft\\.NETCompactFramework"
#define CF_VALUE "2.0.5238.00"
#define CF_HKEY 0x100u

typedef struct
{
	int cbsize;
	void *heRapiInit;
	int32_t hrRapiInit;
} RAPIINIT;

static int connected;
static int keyOpen;

static const char *device(void)
{
	const char *d = getenv("RAPI_DEVICE");
	return d != NULL ? d : "noruntime";
}

/* Compares a UTF-16 string from the caller with an ASCII one, ignoring case as the CE registry does. */
static int same(const uint16_t *w, const char *a)
{
	for (; *w != 0 && *a != 0; w++, a++)
	{
		uint16_t c = *w >= 'A' && *w <= 'Z' ? *w + 32 : *w;
		char d = *a >= 'A' && *a <= 'Z' ? *a + 32 : *a;
		if (c != (uint16_t)(unsigned char)d)
			return 0;
	}
	return *w == 0 && *a == 0;
}

/* A new ManualResetEvent of the calling Mono runtime, kept alive; returns its Handle. */
static void *newMonoEvent(int signalled)
{
	MonoClass *cls = mono_class_from_name(mono_get_corlib(), "System.Threading", "ManualResetEvent");
	MonoObject *ev = mono_object_new(mono_domain_get(), cls);
	MonoBoolean initialState = (MonoBoolean)signalled;
	void *args[1] = { &initialState };
	mono_runtime_invoke(mono_class_get_method_from_name(cls, ".ctor", 1), ev, args, NULL);
	/* The caller's WaitHandle takes the handle over, so this object must never be finalized. */
	mono_gchandle_new(ev, 0);
	MonoObject *handle = mono_property_get_value(mono_class_get_property_from_name(cls, "Handle"), ev, NULL, NULL);
	return *(void **)mono_object_unbox(handle);
}

int CeRapiInitEx(RAPIINIT *init)
{
	connected = strcmp(device(), "absent") != 0;
	init->hrRapiInit = 0;
	/* The event is signalled once the device link is up; with no device it stays unsignalled. */
	init->heRapiInit = newMonoEvent(connected);
	return 0;
}

int CeCloseHandle(int handle)
{
	return 0;
}

uint32_t CeRapiUninit(void)
{
	connected = 0;
	keyOpen = 0;
	return 0;
}

uint32_t CeRegOpenKeyEx(uint32_t hKey, const uint16_t *subKey, int options, int samDesired, uint32_t *result)
{
	*result = 0;
	if (!connected)
		return ERROR_DEVICE_NOT_CONNECTED;
	if (hKey != HKEY_LOCAL_MACHINE || !same(subKey, CF_KEY) || strcmp(device(), "runtime") != 0)
		return ERROR_FILE_NOT_FOUND;
	keyOpen = 1;
	*result = CF_HKEY;
	return 0;
}

/* RemoteReader passes no buffer (data is 0): the call only tells whether the value exists. */
uint32_t CeRegQueryValueEx(uint32_t hKey, const uint16_t *name, int reserved, int *type, int data, int *cbData)
{
	if (!connected)
		return ERROR_DEVICE_NOT_CONNECTED;
	if (hKey != CF_HKEY || !keyOpen)
		return ERROR_INVALID_HANDLE;
	if (!same(name, CF_VALUE))
		return ERROR_FILE_NOT_FOUND;
	*type = REG_DWORD;
	*cbData = 4;
	return 0;
}

uint32_t CeRegCloseKey(uint32_t hKey)
{
	if (hKey != CF_HKEY || !keyOpen)
		return ERROR_INVALID_HANDLE;
	keyOpen = 0;
	return 0;
}
