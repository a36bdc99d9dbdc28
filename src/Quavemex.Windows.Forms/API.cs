/*
 * Declares P/Invoke bindings to GDI and User32 functions that build, combine, paint and apply
 * window regions, get and release device contexts, and show windows. It also declares the RECT and
 * WINDOWPOS layouts and the CombineRgn modes those functions take. Handles are passed as int
 * throughout. Under the Win32 rules, regions and brushes a caller creates go back through
 * DeleteObject, and each GetDC is paired with ReleaseDC on the same window.
 */
using System.Runtime.InteropServices;

namespace Quavemex.Windows.Forms
{
	internal class API
	{
		#region API

		/// <summary>
		/// hrgnDest must already be a region, for example one from CreateRectRgn. The result
		/// replaces its contents, and the return value is the region's type, or 0 on error.
		/// </summary>
		[DllImport("Gdi32.dll", EntryPoint = "CombineRgn")]
		public static extern int CombineRgn(int hrgnDest, int hrgnSrc1, int hrgnSrc2, int fnCombineMode);

		[DllImport("Gdi32.dll", EntryPoint = "CreateRectRgn")]
		public static extern int CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

		[DllImport("Gdi32.dll", EntryPoint = "CreateSolidBrush", SetLastError = true)]
		public static extern int CreateSolidBrush(int crColor);

		[DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
		public static extern int DeleteObject(int hObject);
		[DllImport("User32.dll", EntryPoint = "DrawAnimatedRects")]
		public static extern int DrawAnimatedRects(int hwnd, int idAni, ref RECT lprcFrom, ref RECT lprcTo);

		[DllImport("User32.dll", EntryPoint = "GetDC", SetLastError = true)]
		public static extern int GetDC(int hWnd);

		[DllImport("User32.dll", EntryPoint = "GetSysColorBrush")]
		public static extern int GetSysColorBrush(int nIndex);

		[DllImport("User32.dll", EntryPoint = "GetWindowRect", SetLastError = true)]
		public static extern int GetWindowRect(int hWnd, ref RECT lpRect);

		[DllImport("Gdi32.dll", EntryPoint = "PaintRgn", SetLastError = true)]
		public static extern int PaintRgn(int hdc, int hrgn);

		[DllImport("Gdi32.dll", EntryPoint = "SelectObject")]
		public static extern int SelectObject(int hdc, int hgdiobj);

		[DllImport("Gdi32.dll", EntryPoint = "Rectangle")]
		public static extern int Rectangle(int hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

		[DllImport("User32.dll", EntryPoint = "ReleaseDC")]
		public static extern int ReleaseDC(int hWnd, int hDC);

		[DllImport("User32.dll", EntryPoint = "GetWindowRgn")]
		public static extern int GetWindowRgn(int hWnd, int hRgn);

		/// <summary>
		/// Once this succeeds the system owns hRgn, so the caller must not delete it afterwards; a
		/// nonzero bRedraw repaints the window.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SetWindowRgn", SetLastError = true)]
		public static extern int SetWindowRgn(int hWnd, int hRgn, int bRedraw);

		[DllImport("User32.dll", EntryPoint = "ShowWindow", SetLastError = true)]
		public static extern int ShowWindow(int hWnd, int nCmdShow);
		#endregion

		#region Structs

		public struct LPRECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		public struct WINDOWPOS
		{
			public int hwnd;
			public int hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public uint flags;
		}
		#endregion

		#region Enums

		/// <summary>
		/// The values match the Win32 RGN_ constants, so a member cast to int can go straight into
		/// CombineRgn's fnCombineMode.
		/// </summary>
		public enum RegionCombineMode
		{
			RGN_AND = 1,
			RGN_OR = 2,
			RGN_XOR = 3,
			RGN_DIFF = 4,
			RGN_COPY = 5
		}
		#endregion
	}
}
