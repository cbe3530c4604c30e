/*
 * Converts screen pixels to WPF device-independent units by reading the screen's logical DPI
 * through GDI and scaling by 96 over that DPI.
 */
using System;
using System.Runtime.InteropServices;

namespace MideLix.TellMe.UI.Converters
{
	public class PositionConverter
	{
		public const int LOGPIXELSX = 88;
		public const int LOGPIXELSY = 90;
		public const int DEFAULTPIXELDENSITY = 96;

		[DllImport("gdi32.dll", ExactSpelling = true, SetLastError = false)]
		public static extern int GetDeviceCaps([In]IntPtr hDc, [In]int nIndex);

		[DllImport("user32.dll", ExactSpelling = true, SetLastError = false)]
		public static extern IntPtr GetDC([In]IntPtr hWnd); //return handle to DC

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

		public static void TransformToUnits(int pixelX, int pixelY, out double unitx, out double unitY)
		{
			// A device context for the whole screen is fetched and released on every call, so the
			// DPI is read fresh each time.
			var hDc = GetDC(IntPtr.Zero);

			var dpix = GetDeviceCaps(hDc, LOGPIXELSX);
			var dpiy = GetDeviceCaps(hDc, LOGPIXELSY);
			ReleaseDC(IntPtr.Zero, hDc);

			// The division is done in integers before the result becomes a double: at 120 DPI, 101
			// pixels gives 9696/120 = 80, not 80.8.
			unitx = pixelX * DEFAULTPIXELDENSITY/dpix;
			unitY = pixelY * DEFAULTPIXELDENSITY/dpiy;
		}
	}
}
