/* Stand-in for the user32.dll function that 004 (norlera) calls: GetScrollPos. Mono maps user32.dll
 * to libwinapi.so through norlera.dll.config. Mono's WinForms draws its scroll bars as child
 * controls, so no window here has a standard scroll bar: Windows then answers 0. */
#include <stdint.h>

int32_t GetScrollPos(void *window, int32_t bar)
{
	(void)window, (void)bar;
	return 0;
}
