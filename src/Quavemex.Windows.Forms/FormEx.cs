using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Quavemex.Windows.Forms
{
	public class FormEx : Form
	{
		#region Fields

		private static FormExCollection _forms = new FormExCollection();

		#endregion

		#region Constructors

		public FormEx()
		{
		}

		public FormEx(string key)
		{
			// Forms made without a key never enter the collection.
			if (key == null || key == "")
			{
				throw new SystemException("Invalid key.");
			}

			_forms.Add(this, key);
		}

		#endregion

		#region Form Methods

		public new void Dispose()
		{
			// Dispose(bool) also removes the form, so each removal first checks Contains.
			if (_forms.Contains(this))
			{
				_forms.Remove(this);
			}

			base.Dispose();
			base.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _forms.Contains(this))
			{
				_forms.Remove(this);
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Shapes this form to every pixel of bmp that is not transparencyKey; returns the region's handle.
		/// </summary>
		public int ToHRGN(Color transparencyKey, Bitmap bmp)
		{
			// The region starts empty. Each run is ORed in and its temporary handle deleted at
			// once.
			int hrgn = API.CreateRectRgn(0, 0, 0, 0);

			foreach (Rectangle run in OpaqueRuns(transparencyKey, bmp))
			{
				int hrgnRun = API.CreateRectRgn(run.Left, run.Top, run.Right, run.Bottom);
				API.CombineRgn(hrgn, hrgn, hrgnRun, (int)API.RegionCombineMode.RGN_OR);
				API.DeleteObject(hrgnRun);
			}

			// Coordinates are relative to the window's top-left corner. Once SetWindowRgn succeeds
			// the system owns the region, so the caller must not delete the returned handle.
			API.SetWindowRgn(this.Handle.ToInt32(), hrgn, 1);
			return hrgn;
		}

		/// <summary>
		/// The runs of pixels of each row of bmp whose colour is not transparencyKey.
		/// </summary>
		internal static List<Rectangle> OpaqueRuns(Color transparencyKey, Bitmap bmp)
		{
			List<Rectangle> runs = new List<Rectangle>();
			int key = transparencyKey.ToArgb();

			// Colours are compared by ARGB, so one that differs from the key only in alpha counts
			// as opaque. The row "key A A key B" gives runs (1,y,2,1) and (4,y,1,1).
			for (int y = 0; y < bmp.Height; y++)
			{
				int x = 0;
				while (x < bmp.Width)
				{
					if (bmp.GetPixel(x, y).ToArgb() == key)
					{
						x++;
						continue;
					}

					int start = x;
					while (x < bmp.Width && bmp.GetPixel(x, y).ToArgb() != key)
					{
						x++;
					}
					runs.Add(new Rectangle(start, y, x - start, 1));
				}
			}
			return runs;
		}
		#endregion

		#region Properties

		public static FormExCollection Forms
		{
			get { return _forms; }
			set { _forms = value; }
		}

		[Browsable(true), Editor(typeof(Design.Editors.FormExRegionEditor), typeof(UITypeEditor))]
		public new Region Region
		{
			get { return base.Region; }
			set { base.Region = value; }
		}
		#endregion
	}
}
