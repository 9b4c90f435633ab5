/*
 * Opens an address in the desktop's own browser. Mono no longer hands an address to the desktop's
 * opener itself (Process.Start throws "Cannot find the specified file"), so off Windows xdg-open
 * is asked directly.
 */
using System;
using System.Diagnostics;

namespace BelvoLor
{
	class Browser
	{
		static public void Open(string url)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				Process.Start("xdg-open", url);
			}
			else
			{
				Process.Start(url);
			}
		}
	}
}
