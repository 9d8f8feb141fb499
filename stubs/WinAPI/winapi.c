/* Stand-in for the Windows user32 functions that JalmeRa.BaseAddin's WinAPI class reaches (foreground
 * window, enabling windows, opening and emptying the clipboard). Mono maps user32.dll to this library
 * through JalmeRa.BaseAddin.dll.config. Windows are plain handles: none is in the foreground until one
 * is brought there (SetForegroundWindow, as a host does with its window); a disabled window is kept in
 * a list. The clipboard holds no data here: one window at a time opens it, and emptying needs it open. */
#include <stdint.h>

#define MAX_DISABLED 64

static intptr_t foreground = 0;
static intptr_t disabled[MAX_DISABLED];
static int disabledCount = 0;

static int clipboardOpen = 0;
static intptr_t clipboardOwner = 0;

intptr_t GetForegroundWindow(void)
{
	return foreground;
}

int SetForegroundWindow(intptr_t hWnd)
{
	if (hWnd == 0)
		return 0;
	foreground = hWnd;
	return 1;
}

/* Returns nonzero when the window was disabled before the call, as Windows does. */
int EnableWindow(intptr_t hWnd, int bEnable)
{
	int i;
	for (i = 0; i < disabledCount; i++)
	{
		if (disabled[i] == hWnd)
		{
			if (bEnable)
				disabled[i] = disabled[--disabledCount];
			return 1;
		}
	}
	if (!bEnable && disabledCount < MAX_DISABLED)
		disabled[disabledCount++] = hWnd;
	return 0;
}

/* Fails while another window holds the clipboard open. */
int OpenClipboard(intptr_t hWndNewOwner)
{
	if (clipboardOpen && clipboardOwner != hWndNewOwner)
		return 0;
	clipboardOpen = 1;
	clipboardOwner = hWndNewOwner;
	return 1;
}

int EmptyClipboard(void)
{
	if (!clipboardOpen)
		return 0;
	return 1;
}

int CloseClipboard(void)
{
	if (!clipboardOpen)
		return 0;
	clipboardOpen = 0;
	return 1;
}
