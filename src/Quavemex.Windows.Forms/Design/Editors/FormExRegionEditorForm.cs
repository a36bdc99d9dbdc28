/*
 * A dialog that builds a Region from a bitmap. With the pointer tool, a canvas click loads an
 * image file, and the region is built from that image and the key colour shown in the tool panel.
 * The region is rebuilt whenever that colour changes, whether from the eyedropper or the colour
 * dialog. The zoom tool toggles the canvas between one and two screen pixels per image pixel, and
 * the scroll bars move the canvas inside its scroll area.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quavemex.Windows.Forms.Design.Editors
{
	public class FormExRegionEditorForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl RegionEditors;
		private System.Windows.Forms.TabPage RegionEditor_FromImage;
		private System.Windows.Forms.TabPage RegionEditor_Custom;
		private System.Windows.Forms.ToolBar FromImage_Toolbar;
		private System.Windows.Forms.ToolBarButton FromImage_Toolbar_btnPointer;
		private System.Windows.Forms.ToolBarButton FromImage_Toolbar_btnEyeDropper;
		private System.Windows.Forms.ToolBarButton FromImage_Toolbar_btnZoom;
		private System.Windows.Forms.ImageList FromImage_Toolbar_ImageList;
		private System.Windows.Forms.OpenFileDialog OpenImageFileDialog;
		private System.Windows.Forms.ColorDialog ColorDialog;
		private System.Windows.Forms.Panel FromImage_ToolPanel;
		private System.Windows.Forms.ToolTip ToolTip;
		private System.Windows.Forms.PictureBox FromImage_ScrollArea;
		private System.Windows.Forms.PictureBox FromImage_Canvas;
		private System.Windows.Forms.VScrollBar FromImage_ScrollV;
		private System.Windows.Forms.Panel FromImage_ScrollH_DockPanel;
		private System.Windows.Forms.HScrollBar FromImage_ScrollH;
		private System.Windows.Forms.Panel FromImage_ScrollH_DockPanal_Spacer;
		private System.Windows.Forms.PictureBox FromImage_ToolPanel_ColorPictureBox;
		private System.Windows.Forms.Label FromImage_ToolPanel_ColorLabel;

		/// <summary>
		/// Stays null until MakeRegion runs with an image loaded; GetRegion returns whatever is
		/// here.
		/// </summary>
		private Region region = null;
		/// <summary>
		/// Screen pixels per image pixel on the canvas; only 1 or 2.
		/// </summary>
		private int zoom = 1;
		/// <summary>
		/// Gap kept around the canvas inside the scroll area, counted on both sides of the
		/// scrollable extent.
		/// </summary>
		private const int CanvasMargin = 8;

		public FormExRegionEditorForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The form's scaling resizes the scroll bars after the tab page's Resize: size them once more.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			this.RegionEditor_FromImage_Resize(this, e);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormExRegionEditorForm));
			this.RegionEditors = new System.Windows.Forms.TabControl();
			this.RegionEditor_FromImage = new System.Windows.Forms.TabPage();
			this.FromImage_Canvas = new System.Windows.Forms.PictureBox();
			this.FromImage_ScrollArea = new System.Windows.Forms.PictureBox();
			this.FromImage_ToolPanel = new System.Windows.Forms.Panel();
			this.FromImage_ToolPanel_ColorPictureBox = new System.Windows.Forms.PictureBox();
			this.FromImage_Toolbar = new System.Windows.Forms.ToolBar();
			this.FromImage_Toolbar_btnPointer = new System.Windows.Forms.ToolBarButton();
			this.FromImage_Toolbar_btnEyeDropper = new System.Windows.Forms.ToolBarButton();
			this.FromImage_Toolbar_btnZoom = new System.Windows.Forms.ToolBarButton();
			this.FromImage_Toolbar_ImageList = new System.Windows.Forms.ImageList(this.components);
			this.RegionEditor_Custom = new System.Windows.Forms.TabPage();
			this.OpenImageFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.ColorDialog = new System.Windows.Forms.ColorDialog();
			this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.FromImage_ScrollV = new System.Windows.Forms.VScrollBar();
			this.FromImage_ScrollH_DockPanel = new System.Windows.Forms.Panel();
			this.FromImage_ScrollH = new System.Windows.Forms.HScrollBar();
			this.FromImage_ScrollH_DockPanal_Spacer = new System.Windows.Forms.Panel();
			this.FromImage_ToolPanel_ColorLabel = new System.Windows.Forms.Label();
			this.RegionEditors.SuspendLayout();
			this.RegionEditor_FromImage.SuspendLayout();
			this.FromImage_ToolPanel.SuspendLayout();
			this.FromImage_ScrollH_DockPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// RegionEditors
			// 
			this.RegionEditors.Alignment = System.Windows.Forms.TabAlignment.Right;
			this.RegionEditors.Controls.Add(this.RegionEditor_FromImage);
			this.RegionEditors.Controls.Add(this.RegionEditor_Custom);
			this.RegionEditors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RegionEditors.Multiline = true;
			this.RegionEditors.Name = "RegionEditors";
			this.RegionEditors.SelectedIndex = 0;
			this.RegionEditors.Size = new System.Drawing.Size(632, 446);
			this.RegionEditors.TabIndex = 0;
			// 
			// RegionEditor_FromImage
			// 
			this.RegionEditor_FromImage.Controls.Add(this.FromImage_ScrollV);
			this.RegionEditor_FromImage.Controls.Add(this.FromImage_ScrollH_DockPanel);
			this.RegionEditor_FromImage.Controls.Add(this.FromImage_ScrollArea);
			this.RegionEditor_FromImage.Controls.Add(this.FromImage_ToolPanel);
			this.RegionEditor_FromImage.Controls.Add(this.FromImage_Toolbar);
			this.RegionEditor_FromImage.Location = new System.Drawing.Point(4, 4);
			this.RegionEditor_FromImage.Name = "RegionEditor_FromImage";
			this.RegionEditor_FromImage.Size = new System.Drawing.Size(605, 438);
			this.RegionEditor_FromImage.TabIndex = 0;
			this.RegionEditor_FromImage.Text = "From Image";
			this.RegionEditor_FromImage.Resize += new System.EventHandler(this.RegionEditor_FromImage_Resize);
			// 
			// FromImage_Canvas
			// 
			this.FromImage_Canvas.BackColor = System.Drawing.Color.Transparent;
			this.FromImage_Canvas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.FromImage_Canvas.Location = new System.Drawing.Point(8, 8);
			this.FromImage_Canvas.Name = "FromImage_Canvas";
			this.FromImage_Canvas.Size = new System.Drawing.Size(536, 376);
			this.FromImage_Canvas.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.FromImage_Canvas.TabIndex = 5;
			this.FromImage_Canvas.TabStop = false;
			this.FromImage_Canvas.Click += new System.EventHandler(this.FromImage_Canvas_Click);
			// 
			// FromImage_ScrollArea
			// 
			this.FromImage_ScrollArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.FromImage_ScrollArea.Controls.Add(this.FromImage_Canvas);
			this.FromImage_ScrollArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FromImage_ScrollArea.Location = new System.Drawing.Point(40, 32);
			this.FromImage_ScrollArea.Name = "FromImage_ScrollArea";
			this.FromImage_ScrollArea.Size = new System.Drawing.Size(565, 406);
			this.FromImage_ScrollArea.TabIndex = 4;
			this.FromImage_ScrollArea.TabStop = false;
			// 
			// FromImage_ToolPanel
			// 
			this.FromImage_ToolPanel.Controls.Add(this.FromImage_ToolPanel_ColorLabel);
			this.FromImage_ToolPanel.Controls.Add(this.FromImage_ToolPanel_ColorPictureBox);
			this.FromImage_ToolPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.FromImage_ToolPanel.Location = new System.Drawing.Point(40, 0);
			this.FromImage_ToolPanel.Name = "FromImage_ToolPanel";
			this.FromImage_ToolPanel.Size = new System.Drawing.Size(565, 32);
			this.FromImage_ToolPanel.TabIndex = 1;
			// 
			// FromImage_ToolPanel_ColorPictureBox
			// 
			this.FromImage_ToolPanel_ColorPictureBox.BackColor = System.Drawing.Color.Black;
			this.FromImage_ToolPanel_ColorPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.FromImage_ToolPanel_ColorPictureBox.Location = new System.Drawing.Point(8, 4);
			this.FromImage_ToolPanel_ColorPictureBox.Name = "FromImage_ToolPanel_ColorPictureBox";
			this.FromImage_ToolPanel_ColorPictureBox.Size = new System.Drawing.Size(24, 24);
			this.FromImage_ToolPanel_ColorPictureBox.TabIndex = 0;
			this.FromImage_ToolPanel_ColorPictureBox.TabStop = false;
			this.ToolTip.SetToolTip(this.FromImage_ToolPanel_ColorPictureBox, "Color Used to Create Region From Image");
			this.FromImage_ToolPanel_ColorPictureBox.Click += new System.EventHandler(this.FromImage_ToolPanel_ColorPictureBox_Click);
			this.FromImage_ToolPanel_ColorPictureBox.BackColorChanged += new System.EventHandler(this.FromImage_ToolPanel_ColorPictureBox_BackColorChanged);
			// 
			// FromImage_Toolbar
			// 
			this.FromImage_Toolbar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.FromImage_Toolbar.AutoSize = false;
			this.FromImage_Toolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								  this.FromImage_Toolbar_btnPointer,
																								  this.FromImage_Toolbar_btnEyeDropper,
																								  this.FromImage_Toolbar_btnZoom});
			this.FromImage_Toolbar.ButtonSize = new System.Drawing.Size(32, 32);
			this.FromImage_Toolbar.Dock = System.Windows.Forms.DockStyle.Left;
			this.FromImage_Toolbar.DropDownArrows = true;
			this.FromImage_Toolbar.ImageList = this.FromImage_Toolbar_ImageList;
			this.FromImage_Toolbar.Name = "FromImage_Toolbar";
			this.FromImage_Toolbar.ShowToolTips = true;
			this.FromImage_Toolbar.Size = new System.Drawing.Size(40, 438);
			this.FromImage_Toolbar.TabIndex = 0;
			this.FromImage_Toolbar.Tag = "from_image_toolbar";
			this.FromImage_Toolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.FromImage_Toolbar_ButtonClick);
			// 
			// FromImage_Toolbar_btnPointer
			// 
			this.FromImage_Toolbar_btnPointer.ImageIndex = 0;
			this.FromImage_Toolbar_btnPointer.Pushed = true;
			this.FromImage_Toolbar_btnPointer.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.FromImage_Toolbar_btnPointer.Tag = "pointer";
			this.FromImage_Toolbar_btnPointer.ToolTipText = "Pointer";
			// 
			// FromImage_Toolbar_btnEyeDropper
			// 
			this.FromImage_Toolbar_btnEyeDropper.ImageIndex = 1;
			this.FromImage_Toolbar_btnEyeDropper.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.FromImage_Toolbar_btnEyeDropper.Tag = "eyedropper";
			this.FromImage_Toolbar_btnEyeDropper.ToolTipText = "Color Picker";
			// 
			// FromImage_Toolbar_btnZoom
			// 
			this.FromImage_Toolbar_btnZoom.ImageIndex = 2;
			this.FromImage_Toolbar_btnZoom.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.FromImage_Toolbar_btnZoom.Tag = "zoom";
			this.FromImage_Toolbar_btnZoom.ToolTipText = "Zoom";
			// 
			// FromImage_Toolbar_ImageList
			// 
			this.FromImage_Toolbar_ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.FromImage_Toolbar_ImageList.ImageSize = new System.Drawing.Size(32, 32);
			this.FromImage_Toolbar_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FromImage_Toolbar_ImageList.ImageStream")));
			this.FromImage_Toolbar_ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// RegionEditor_Custom
			// 
			this.RegionEditor_Custom.Location = new System.Drawing.Point(4, 4);
			this.RegionEditor_Custom.Name = "RegionEditor_Custom";
			this.RegionEditor_Custom.Size = new System.Drawing.Size(617, 586);
			this.RegionEditor_Custom.TabIndex = 1;
			this.RegionEditor_Custom.Text = "Custom";
			// 
			// ColorDialog
			// 
			this.ColorDialog.Color = System.Drawing.Color.Lime;
			// 
			// FromImage_ScrollV
			// 
			this.FromImage_ScrollV.Dock = System.Windows.Forms.DockStyle.Right;
			this.FromImage_ScrollV.Location = new System.Drawing.Point(590, 32);
			this.FromImage_ScrollV.Name = "FromImage_ScrollV";
			this.FromImage_ScrollV.Size = new System.Drawing.Size(15, 391);
			this.FromImage_ScrollV.TabIndex = 7;
			this.FromImage_ScrollV.ValueChanged += new System.EventHandler(this.FromImage_Scroll_ValueChanged);
			// 
			// FromImage_ScrollH_DockPanel
			// 
			this.FromImage_ScrollH_DockPanel.Controls.Add(this.FromImage_ScrollH_DockPanal_Spacer);
			this.FromImage_ScrollH_DockPanel.Controls.Add(this.FromImage_ScrollH);
			this.FromImage_ScrollH_DockPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.FromImage_ScrollH_DockPanel.Location = new System.Drawing.Point(40, 423);
			this.FromImage_ScrollH_DockPanel.Name = "FromImage_ScrollH_DockPanel";
			this.FromImage_ScrollH_DockPanel.Size = new System.Drawing.Size(565, 15);
			this.FromImage_ScrollH_DockPanel.TabIndex = 6;
			// 
			// FromImage_ScrollH
			// 
			this.FromImage_ScrollH.Dock = System.Windows.Forms.DockStyle.Left;
			this.FromImage_ScrollH.Name = "FromImage_ScrollH";
			this.FromImage_ScrollH.Size = new System.Drawing.Size(577, 15);
			this.FromImage_ScrollH.TabIndex = 1;
			this.FromImage_ScrollH.ValueChanged += new System.EventHandler(this.FromImage_Scroll_ValueChanged);
			// 
			// FromImage_ScrollH_DockPanal_Spacer
			// 
			this.FromImage_ScrollH_DockPanal_Spacer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.FromImage_ScrollH_DockPanal_Spacer.Dock = System.Windows.Forms.DockStyle.Right;
			this.FromImage_ScrollH_DockPanal_Spacer.Location = new System.Drawing.Point(550, 0);
			this.FromImage_ScrollH_DockPanal_Spacer.Name = "FromImage_ScrollH_DockPanal_Spacer";
			this.FromImage_ScrollH_DockPanal_Spacer.Size = new System.Drawing.Size(15, 15);
			this.FromImage_ScrollH_DockPanal_Spacer.TabIndex = 0;
			// 
			// FromImage_ToolPanel_ColorLabel
			// 
			this.FromImage_ToolPanel_ColorLabel.Location = new System.Drawing.Point(40, 8);
			this.FromImage_ToolPanel_ColorLabel.Name = "FromImage_ToolPanel_ColorLabel";
			this.FromImage_ToolPanel_ColorLabel.Size = new System.Drawing.Size(52, 16);
			this.FromImage_ToolPanel_ColorLabel.TabIndex = 1;
			this.FromImage_ToolPanel_ColorLabel.Text = "Region";
			// 
			// FormExRegionEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Controls.Add(this.RegionEditors);
			this.Name = "FormExRegionEditorForm";
			this.Text = "Region Editor";
			this.RegionEditors.ResumeLayout(false);
			this.RegionEditor_FromImage.ResumeLayout(false);
			this.FromImage_ToolPanel.ResumeLayout(false);
			this.FromImage_ScrollH_DockPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public Region GetRegion()
		{
			return region;
		}

		#region FromImage

		private void UnPushToolbarButtons(ToolBar tb)
		{
			foreach (ToolBarButton b in tb.Buttons)
			{
				b.Pushed = false;
			}
		}

		/// <summary>
		/// Makes the tools act as a radio group: the button whose Tag is the given button's Tag
		/// stays pushed, and every other one is released.
		/// </summary>
		private void UnPushToolbarButtons(ToolBar tb, ToolBarButton exceptToolbarButton)
		{
			foreach (ToolBarButton b in tb.Buttons)
			{
				if (b.Tag == exceptToolbarButton.Tag) 
				{ 
					b.Pushed = true; 
				}
				else 
				{ 
					b.Pushed = false; 
				}
			}
		}

		/// <summary>
		/// Shows the image file on the canvas, at its own size, and makes its region.
		/// </summary>
		internal void LoadImage(string fileName)
		{
			this.FromImage_Canvas.Image = new Bitmap(fileName);
			this.zoom = 1;
			this.SizeCanvas();
			this.MakeRegion();
		}

		/// <summary>
		/// The region of the image's pixels that are not the colour in the tool panel: FormEx.ToHRGN's rule.
		/// </summary>
		private void MakeRegion()
		{
			Bitmap image = (Bitmap)this.FromImage_Canvas.Image;
			if (image == null)
			{
				return;
			}

			// A new Region covers an infinite area, so it is emptied before the runs are united
			// into it.
			Region imageRegion = new Region();
			imageRegion.MakeEmpty();
			foreach (Rectangle run in FormEx.OpaqueRuns(this.FromImage_ToolPanel_ColorPictureBox.BackColor, image))
			{
				imageRegion.Union(run);
			}
			this.region = imageRegion;
		}

		private void SizeCanvas()
		{
			Image image = this.FromImage_Canvas.Image;
			// The canvas stretches its image, so this size applies the zoom. Callers reach here
			// only with an image loaded, since Width and Height are read without a check.
			this.FromImage_Canvas.ClientSize = new Size(image.Width * this.zoom, image.Height * this.zoom);
			this.SizeScrollBars();
		}

		/// <summary>
		/// Lets the scroll bars reach every part of the canvas that the scroll area does not show.
		/// </summary>
		private void SizeScrollBars()
		{
			// The visible part of the scroll area once one bar's thickness is taken from each
			// dimension.
			Size view = this.FromImage_ScrollArea.ClientSize - new Size(this.FromImage_ScrollV.Width, this.FromImage_ScrollH.Height);
			this.SizeScrollBar(this.FromImage_ScrollH, this.FromImage_Canvas.Width + 2 * CanvasMargin, view.Width);
			this.SizeScrollBar(this.FromImage_ScrollV, this.FromImage_Canvas.Height + 2 * CanvasMargin, view.Height);
		}

		/// <summary>
		/// E.g. content 600, view 400: the bar is enabled, LargeChange is 400 and Maximum is 599,
		/// so the highest reachable Value is 599 - 400 + 1 = 200 = content - view, and Value is
		/// clamped to 200. With content 300 the bar is disabled and Value goes back to 0.
		/// </summary>
		private void SizeScrollBar(ScrollBar bar, int content, int view)
		{
			bar.Enabled = content > view;
			bar.LargeChange = Math.Max(view, 1);
			bar.Maximum = Math.Max(content - 1, 0);
			bar.Value = Math.Min(bar.Value, Math.Max(content - view, 0));
		}

		#endregion

		#region EventHandlers

		private void FromImage_Toolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// A toggle button flips itself when clicked, so each case pushes the clicked tool
			// again and releases the others. This leaves one tool active even when the pushed tool
			// is clicked twice.
			switch(e.Button.Tag.ToString())
			{
				case "pointer":
					UnPushToolbarButtons(FromImage_Toolbar, FromImage_Toolbar_btnPointer);
					break;
				case "eyedropper":
					UnPushToolbarButtons(FromImage_Toolbar, FromImage_Toolbar_btnEyeDropper);
					break;
				case "zoom":
					UnPushToolbarButtons(FromImage_Toolbar, FromImage_Toolbar_btnZoom);
					break;
			}
		}

		private void FromImage_Canvas_Click(object sender, System.EventArgs e)
		{
			Bitmap image = (Bitmap)this.FromImage_Canvas.Image;

			if (this.FromImage_Toolbar_btnPointer.Pushed)
			{
				if (this.OpenImageFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					this.LoadImage(this.OpenImageFileDialog.FileName);
				}
			}
			else if (image != null && this.FromImage_Toolbar_btnEyeDropper.Pushed)
			{
				Point p = ((MouseEventArgs)e).Location;
				// Dividing by zoom maps a canvas point to an image pixel: at zoom 2, a click at
				// (10, 7) reads pixel (5, 3). Setting the colour fires BackColorChanged, which
				// rebuilds the region.
				this.FromImage_ToolPanel_ColorPictureBox.BackColor = image.GetPixel(p.X / this.zoom, p.Y / this.zoom);
			}
			else if (image != null && this.FromImage_Toolbar_btnZoom.Pushed)
			{
				// Only the canvas size changes; the region stays in image pixels, so it is not
				// rebuilt.
				this.zoom = (this.zoom == 1) ? 2 : 1;
				this.SizeCanvas();
			}
		}

		private void FromImage_ToolPanel_ColorPictureBox_Click(object sender, System.EventArgs e)
		{
			this.ColorDialog.Color = this.FromImage_ToolPanel_ColorPictureBox.BackColor;
			if (this.ColorDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.FromImage_ToolPanel_ColorPictureBox.BackColor = this.ColorDialog.Color;
			}
		}

		private void FromImage_ToolPanel_ColorPictureBox_BackColorChanged(object sender, System.EventArgs e)
		{
			this.MakeRegion();
		}

		private void FromImage_Scroll_ValueChanged(object sender, System.EventArgs e)
		{
			// E.g. a horizontal Value of 0 puts the canvas at x = 8; a Value of 50 puts it at -42,
			// scrolled left past the margin.
			this.FromImage_Canvas.Location = new Point(CanvasMargin - this.FromImage_ScrollH.Value, CanvasMargin - this.FromImage_ScrollV.Value);
		}

		#endregion

		private void RegionEditor_FromImage_Resize(object sender, System.EventArgs e)
		{
			// The horizontal bar is docked left in its panel, so its width is set here to leave
			// the spacer free in the corner beside the vertical bar.
			this.FromImage_ScrollH.Width = this.FromImage_ScrollH_DockPanel.Width - this.FromImage_ScrollH_DockPanal_Spacer.Width;
			this.SizeScrollBars();
		}
	}
}
