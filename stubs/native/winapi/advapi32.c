/* Stand-in for the registry functions of Windows' advapi32.dll that 004 (norlera) declares:
 * RegOpenKeyExW, RegEnumKeyW, RegQueryValueExA (RegQueryValueEx with the ANSI character set).
 * Mono maps advapi32.dll to libwinapi.so through norlera.dll.config. This machine has no Windows
 * registry, so the registry answers as an empty one does: a predefined root key opens to itself and
 * has no subkeys and no values, every subkey is missing, and other handles are invalid. */
#include <stdint.h>

typedef uint16_t WCHAR;
enum { ERROR_SUCCESS = 0, ERROR_FILE_NOT_FOUND = 2, ERROR_INVALID_HANDLE = 6, ERROR_NO_MORE_ITEMS = 259 };

/* HKEY_CLASSES_ROOT 0x80000000 .. HKEY_CURRENT_USER_LOCAL_SETTINGS 0x80000007 */
static int root(uintptr_t key)
{
	return key >= 0x80000000u && key <= 0x80000007u;
}

int32_t RegOpenKeyExW(uintptr_t key, const WCHAR *subKey, uint32_t options, int32_t sam, uintptr_t *result)
{
	(void)options, (void)sam;
	*result = 0;
	if (!root(key))
		return ERROR_INVALID_HANDLE;
	if (subKey && *subKey)
		return ERROR_FILE_NOT_FOUND;
	*result = key;
	return ERROR_SUCCESS;
}

int32_t RegEnumKeyW(uintptr_t key, int32_t index, WCHAR *name, int32_t size)
{
	(void)index, (void)name, (void)size;
	return root(key) ? ERROR_NO_MORE_ITEMS : ERROR_INVALID_HANDLE;
}

int32_t RegQueryValueExA(uintptr_t key, const char *name, int32_t reserved, uint32_t *type, char *data, uint32_t *size)
{
	(void)name, (void)reserved, (void)type, (void)data, (void)size;
	return root(key) ? ERROR_FILE_NOT_FOUND : ERROR_INVALID_HANDLE;
}
