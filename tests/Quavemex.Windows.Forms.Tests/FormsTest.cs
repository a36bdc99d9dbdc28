/*
 * Base class for the form tests. xUnit disposes each test's class instance after the test runs,
 * and Dispose then disposes every form left in FormEx.Forms and every open form. The helpers read
 * a window's bounding shape back from the X server through libX11 and libXext, so tests can
 * compare it with a bitmap pixel by pixel.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quavemex.Windows.Forms.Tests
{
	/// <summary>
	/// FormEx.Forms is static: each test leaves no form behind. Also reads a window's shape back from X.
	/// </summary>
	public abstract class FormsTest : IDisposable
	{
		public void Dispose()
		{
			// Counts down because disposing a form removes it from the collection, and a forward
			// loop would skip entries.
			for (int i = FormEx.Forms.Count - 1; i > -1; i--)
			{
				FormEx.Forms[i].Dispose();
			}
			for (int i = Application.OpenForms.Count - 1; i > -1; i--)
			{
				Application.OpenForms[i].Dispose();
			}
		}

		/// <summary>
		/// The rectangles of the bounding shape of the top-level X window that holds the control.
		/// </summary>
		protected static Rectangle[] WindowShape(Control control)
		{
			IntPtr display = XOpenDisplay(IntPtr.Zero);
			IntPtr window = control.Handle, root, parent, children;
			uint n;
			// Climbs parent by parent until the window's parent is the root, so the shape is read
			// from the top-level ancestor; the loop also stops if XQueryTree fails.
			while (XQueryTree(display, window, out root, out parent, out children, out n) != 0)
			{
				XFree(children);
				if (parent == root)
					break;
				window = parent;
			}

			int count, ordering;
			// Kind 0 asks for the bounding shape. Each XRectangle is 8 bytes: x and y as shorts,
			// then width and height as unsigned shorts.
			IntPtr rects = XShapeGetRectangles(display, window, 0, out count, out ordering);
			Rectangle[] shape = new Rectangle[count];
			for (int i = 0; i < count; i++)
			{
				IntPtr r = rects + i * 8;
				shape[i] = new Rectangle(Marshal.ReadInt16(r), Marshal.ReadInt16(r, 2),
					(ushort)Marshal.ReadInt16(r, 4), (ushort)Marshal.ReadInt16(r, 6));
			}
			XFree(rects);
			XCloseDisplay(display);
			return shape;
		}

		/// <summary>
		/// True when any rectangle holds the point; an empty shape holds none.
		/// </summary>
		protected static bool Contains(Rectangle[] shape, int x, int y)
		{
			foreach (Rectangle r in shape)
			{
				if (r.Contains(x, y))
					return true;
			}
			return false;
		}

		[DllImport("libX11.so.6")]
		private static extern IntPtr XOpenDisplay(IntPtr name);

		[DllImport("libX11.so.6")]
		private static extern int XCloseDisplay(IntPtr display);

		[DllImport("libX11.so.6")]
		private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);

		[DllImport("libX11.so.6")]
		private static extern int XFree(IntPtr data);

		[DllImport("libXext.so.6")]
		private static extern IntPtr XShapeGetRectangles(IntPtr display, IntPtr window, int kind, out int count, out int ordering);
	}
}
