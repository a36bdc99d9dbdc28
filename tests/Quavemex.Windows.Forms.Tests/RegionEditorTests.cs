/*
 * Tests FormEx's Region property editor and its FormExRegionEditorForm dialog without a designer.
 * EditorHost stands in for both the type-descriptor context and the editor service. Its ShowDialog
 * loads an image file into the dialog and returns OK at once instead of showing it. The dialog's
 * toolbar and canvas handlers are private, so tests reach them and its controls by reflection.
 * Each region read back is compared with the image pixel by pixel: a pixel must lie inside unless
 * it has the chosen colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Quavemex.Windows.Forms.Design.Editors;
using Xunit;

namespace Quavemex.Windows.Forms.Tests
{
	public class RegionEditorTests : FormsTest
	{
		/// <summary>
		/// A black ground with shapes in other colours, saved as a PNG file.
		/// </summary>
		private static string MakeImageFile(out Bitmap image)
		{
			image = new Bitmap(40, 30);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(Color.Black);
				g.FillEllipse(Brushes.Red, 2, 2, 20, 20);
				g.FillRectangle(Brushes.Lime, 25, 5, 10, 20);
			}
			// A new GUID name on each call keeps separate calls from writing to the same file.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
			image.Save(file, ImageFormat.Png);
			return file;
		}

		private static object Field(object o, string name)
		{
			// Reads a private instance field by name; if no field has that name, GetField returns
			// null and this call throws.
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		private static void ClickCanvas(FormExRegionEditorForm form, string tool, int x, int y)
		{
			// Presses the toolbar button first, so the canvas click that follows acts with that
			// tool.
			ToolBarButton button = (ToolBarButton)Field(form, tool);
			form.GetType().GetMethod("FromImage_Toolbar_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { null, new ToolBarButtonClickEventArgs(button) });
			form.GetType().GetMethod("FromImage_Canvas_Click", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		private static void AssertRegionIsNotColour(Region region, Bitmap image, Color colour)
		{
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					Assert.True(region.IsVisible(x, y) == (image.GetPixel(x, y).ToArgb() != colour.ToArgb()), "pixel " + x + "," + y);
				}
			}
		}

		private class EditorHost : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			public string ImageFile;
			public object Instance { get; set; }
			public IContainer Container { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			/// <summary>
			/// Offers only the editor service, which is how the editor reaches ShowDialog below.
			/// </summary>
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
			public void CloseDropDown() { }
			public void DropDownControl(Control control) { }

			public DialogResult ShowDialog(Form dialog)
			{
				// With no file the dialog is left untouched, and the second EditValue call below
				// expects to get back the very value it passed in.
				if (this.ImageFile != null)
					((FormExRegionEditorForm)dialog).LoadImage(this.ImageFile);
				return DialogResult.OK;
			}
		}

		[Fact]
		public void TheRegionPropertyIsEditedThroughTheRegionEditor()
		{
			Bitmap image;
			FormEx frm = new FormEx();
			frm.Show();
			EditorHost host = new EditorHost { Instance = frm, ImageFile = MakeImageFile(out image) };
			PropertyDescriptor property = TypeDescriptor.GetProperties(frm)["Region"];
			UITypeEditor editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));

			Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(host));
			// The image has a black ground, so the returned region must cover every non-black
			// pixel and nothing else.
			Region region = (Region)editor.EditValue(host, host, frm.Region);

			AssertRegionIsNotColour(region, image, Color.Black);

			host.ImageFile = null;
			Assert.Same(region, editor.EditValue(host, host, region));
		}

		[Fact]
		public void TheEyedropperPicksTheImagePixelOnAZoomedCanvas()
		{
			Bitmap image;
			FormExRegionEditorForm form = new FormExRegionEditorForm();
			form.Show();
			form.LoadImage(MakeImageFile(out image));

			ClickCanvas(form, "FromImage_Toolbar_btnZoom", 0, 0);
			// With zoom on, the canvas is twice the 40x30 image, 80x60. Canvas point (61,21)
			// halves to image pixel (30,10), which lies in the lime rectangle spanning x 25..34
			// and y 5..24.
			ClickCanvas(form, "FromImage_Toolbar_btnEyeDropper", 2 * 30 + 1, 2 * 10 + 1);

			Assert.Equal(new Size(80, 60), ((Control)Field(form, "FromImage_Canvas")).ClientSize);
			Assert.Equal(Color.Lime.ToArgb(), ((Control)Field(form, "FromImage_ToolPanel_ColorPictureBox")).BackColor.ToArgb());
			// Picking lime makes the region every pixel that is not lime, so the black ground now
			// lies inside it.
			AssertRegionIsNotColour(form.GetRegion(), image, Color.Lime);
		}

		[Fact]
		public void NoRegionWithoutAnImage()
		{
			FormExRegionEditorForm form = new FormExRegionEditorForm();
			form.Show();

			((Control)Field(form, "FromImage_ToolPanel_ColorPictureBox")).BackColor = Color.Red;

			// Setting a colour is not enough: GetRegion returns null while no image is loaded.
			Assert.Null(form.GetRegion());
		}
	}
}
