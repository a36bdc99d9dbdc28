/*
 * Checks FormEx's static Forms collection and its ToHRGN method. The tests show that the
 * collection pairs a string key with each form made through the keyed constructor, and drops that
 * pair when the form is disposed or closed. ToHRGN shapes a shown form from a bitmap. The
 * FormsTest base disposes every leftover form after each test, so each test starts with an empty
 * collection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Quavemex.Windows.Forms.Tests
{
	public class FormExTests : FormsTest
	{
		[Fact]
		public void AKeyIsNeeded()
		{
			Assert.Equal("Invalid key.", Assert.Throws<SystemException>(() => new FormEx("")).Message);
			Assert.Equal("Invalid key.", Assert.Throws<SystemException>(() => new FormEx(null)).Message);
			Assert.Empty(FormEx.Forms);
		}

		[Fact]
		public void KeysAndFormsStayPairedWhenOneIsDisposed()
		{
			FormEx a = new FormEx("a"), b = new FormEx("b"), c = new FormEx("c");

			b.Dispose();

			Assert.Equal(new[] { "a", "c" }, FormEx.Forms.Keys);
			Assert.Same(a, FormEx.Forms["a"]);
			Assert.Same(c, FormEx.Forms["c"]);
			// IndexOf by key must give the position where c now sits after b was removed, so keys
			// and forms shift together.
			Assert.Same(c, FormEx.Forms[FormEx.Forms.IndexOf("c")]);
			Assert.False(FormEx.Forms.Contains(b));

			((IDisposable)c).Dispose();
			a.Show();
			a.Close();

			Assert.Empty(FormEx.Forms);
		}

		[Fact]
		public void ToHRGNShapesTheFormToEveryPixelThatIsNotTheTransparencyKey()
		{
			Bitmap bmp = new Bitmap(8, 6);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.Black);
				g.FillRectangle(Brushes.Red, 1, 1, 3, 2);
				g.FillRectangle(Brushes.Lime, 5, 1, 2, 4);
				g.FillRectangle(Brushes.White, 0, 5, 8, 1);
			}
			// Blacks out pixel (2,1) inside the red rectangle (x 1..3, y 1..2), so the shape must
			// leave a hole inside a filled run.
			bmp.SetPixel(2, 1, Color.Black);
			FormEx frm = new FormEx();
			frm.FormBorderStyle = FormBorderStyle.None;
			frm.Size = bmp.Size;
			frm.Show();

			Assert.NotEqual(0, frm.ToHRGN(Color.Black, bmp));

			Rectangle[] shape = WindowShape(frm);
			for (int y = 0; y < bmp.Height; y++)
			{
				for (int x = 0; x < bmp.Width; x++)
				{
					Assert.True(Contains(shape, x, y) == (bmp.GetPixel(x, y).ToArgb() != Color.Black.ToArgb()), "pixel " + x + "," + y);
				}
			}
		}
	}
}
