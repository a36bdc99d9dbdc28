/*
 * A test window for FormEx's shared Forms collection. Main starts it under the key "MainForm". The
 * File menu handlers create plain, keyed or bitmap-shaped FormEx windows and give each keyed one
 * its key as Tag. After adding or disposing collected forms, they call ShowCollectedForms to
 * rebuild the read-only text box from FormEx.Forms. The close and exit handlers dispose every
 * other collected form, and exit then disposes this form and ends the application.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Quavemex.Windows.Forms;

namespace Test_Quavemex.Windows.Forms
{
	public class frmMain : Quavemex.Windows.Forms.FormEx
	{
		private System.Windows.Forms.TextBox txtForms;
		private System.Windows.Forms.MainMenu MainMenu;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFile_Sep01;
		private System.Windows.Forms.MenuItem mnuFile_New;
		private System.Windows.Forms.MenuItem mnuFile_NewCollected;
		private System.Windows.Forms.MenuItem mnuFile_Exit;
		private System.Windows.Forms.MenuItem mnuFile_CloseCollected;
		private System.Windows.Forms.MenuItem mnuFile_NewCollectedShaped;
		private System.Windows.Forms.MenuItem mnuFile_Sep02;
		/// <summary>
		/// Read and then incremented, so the first key is "FormEx #: 0" and the next "FormEx #: 1";
		/// both collected handlers share it, so keys stay distinct.
		/// </summary>
		private int collectedNumber = 0;

		#region Main
		[STAThread]
		public static void Main()
		{
			Quavemex.Windows.Forms.FormEx frm = new frmMain("MainForm");
			Application.Run(frm);
		}
		#endregion
		
		#region Constructors
		public frmMain()
		{
			InitializeComponent();
		}

		public frmMain(string key): base(key)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		#endregion
		
		#region Overridden Events
		protected override void OnLoad(System.EventArgs e) 
		{
			base.OnLoad (e);
			// Runs after base load, so the list reflects whatever FormEx.Forms already holds when
			// the window opens.
			this.ShowCollectedForms();
		}
		#endregion

		#region Windows Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.txtForms = new System.Windows.Forms.TextBox();
			this.MainMenu = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFile_New = new System.Windows.Forms.MenuItem();
			this.mnuFile_NewCollected = new System.Windows.Forms.MenuItem();
			this.mnuFile_Sep01 = new System.Windows.Forms.MenuItem();
			this.mnuFile_CloseCollected = new System.Windows.Forms.MenuItem();
			this.mnuFile_Sep02 = new System.Windows.Forms.MenuItem();
			this.mnuFile_Exit = new System.Windows.Forms.MenuItem();
			this.mnuFile_NewCollectedShaped = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// txtForms
			// 
			this.txtForms.CausesValidation = false;
			this.txtForms.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtForms.Multiline = true;
			this.txtForms.Name = "txtForms";
			this.txtForms.ReadOnly = true;
			this.txtForms.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtForms.Size = new System.Drawing.Size(378, 191);
			this.txtForms.TabIndex = 0;
			this.txtForms.Text = "";
			// 
			// MainMenu
			// 
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuFile});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuFile_New,
			this.mnuFile_NewCollected,
			this.mnuFile_NewCollectedShaped,
			this.mnuFile_Sep01,
			this.mnuFile_CloseCollected,
			this.mnuFile_Sep02,
			this.mnuFile_Exit});
			this.mnuFile.Text = "File";
			// 
			// mnuFile_New
			// 
			this.mnuFile_New.Index = 0;
			this.mnuFile_New.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuFile_New.Text = "New Quavemex.Windows.Forms.FormEx";
			this.mnuFile_New.Click += new System.EventHandler(this.mnuFile_New_Click);
			// 
			// mnuFile_NewCollected
			// 
			this.mnuFile_NewCollected.Index = 1;
			this.mnuFile_NewCollected.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.mnuFile_NewCollected.Text = "New Collected Quavemex.Windows.Forms.FormEx";
			this.mnuFile_NewCollected.Click += new System.EventHandler(this.mnuFile_NewCollected_Click);
			// 
			// mnuFile_Sep01
			// 
			this.mnuFile_Sep01.Index = 3;
			this.mnuFile_Sep01.Text = "-";
			// 
			// mnuFile_CloseCollected
			// 
			this.mnuFile_CloseCollected.Index = 4;
			this.mnuFile_CloseCollected.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
			this.mnuFile_CloseCollected.Text = "Dispose() Collected Quavemex.Windows.Forms.FormEx";
			this.mnuFile_CloseCollected.Click += new System.EventHandler(this.mnuFile_CloseCollected_Click);
			// 
			// mnuFile_Sep02
			// 
			this.mnuFile_Sep02.Index = 5;
			this.mnuFile_Sep02.Text = "-";
			// 
			// mnuFile_Exit
			// 
			this.mnuFile_Exit.Index = 6;
			this.mnuFile_Exit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.mnuFile_Exit.Text = "E&xit";
			this.mnuFile_Exit.Click += new System.EventHandler(this.mnuFile_Exit_Click);
			// 
			// mnuFile_NewCollectedShaped
			// 
			this.mnuFile_NewCollectedShaped.Index = 2;
			this.mnuFile_NewCollectedShaped.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.mnuFile_NewCollectedShaped.Text = "New Collected System.Windows.Form.FormEx Shaped";
			this.mnuFile_NewCollectedShaped.Click += new System.EventHandler(this.mnuFile_NewCollectedShaped_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(378, 191);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.txtForms});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Menu = this.MainMenu;
			this.Name = "frmMain";
			this.Text = "Test of Quavemex.Windows.Forms.FormEx.Forms Member";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Convenience Functions
        private void ShowCollectedForms()
        {
            // Clearing first makes each call a full rebuild rather than an append.
            this.txtForms.Clear();
            foreach (FormEx ef in FormEx.Forms)
            {
                // The label comes from Tag first, then Text, then ToString(); a null Tag casts to
                // a null string and falls through to the next test.
                if ((string)ef.Tag != "" && ef.Tag != null)
                    this.txtForms.Text += (string)ef.Tag;
                else if (ef.Text != "" && ef.Text != null)
                    this.txtForms.Text += ef.Text;
                else
                    this.txtForms.Text += ef.ToString();
                // The text is non-empty after any entry, so in practice every line, including the
                // last, ends with CRLF.
                if (this.txtForms.Text != "" && this.txtForms.Text != null)
                    this.txtForms.Text += "\r\n";
                this.txtForms.SelectionLength = 0;
            }
        }
		#endregion

		#region File Menu
		private void mnuFile_New_Click(object sender, System.EventArgs e)
		{
			FormEx frm = new FormEx();
			frm.StartPosition = FormStartPosition.CenterScreen;
			frm.Show();
		}
		private void mnuFile_NewCollected_Click(object sender, System.EventArgs e)
		{
			string key = "FormEx #: " + this.collectedNumber++;
			FormEx frm = new FormEx(key);
			// The form is looked up in FormEx.Forms by the key just used, so the keyed constructor
			// must already have registered it; ShowCollectedForms prints the Tag set here.
			FormEx.Forms[key].Tag = key;
			frm.StartPosition = FormStartPosition.CenterScreen;
			frm.Show();
			this.ShowCollectedForms();
		}
		private void mnuFile_CloseCollected_Click(object sender, System.EventArgs e)
		{
			// Counting down keeps the indices still to visit valid if Dispose takes a form out of
			// Forms; this form is skipped so the menu keeps working.
			for (int i=FormEx.Forms.Count-1; i>-1; i--)
			{
				if (FormEx.Forms[i].Equals(this) == false)
					FormEx.Forms[i].Dispose();
			}
			this.ShowCollectedForms();
		}
		private void mnuFile_Exit_Click(object sender, System.EventArgs e)
		{
			for (int i=FormEx.Forms.Count-1; i>-1; i--)
			{
				if (FormEx.Forms[i].Equals(this) == false)
					FormEx.Forms[i].Dispose();
			}
			this.Dispose();
			Application.Exit();
		}
		#endregion
		
		private void frmMain_Load(object sender, System.EventArgs e)
		{
		}

		private void RegionData()
		{
			byte[] regionBytes;
			string outPut = "";

			if (this.Region != null)
			{
				// Each region-data byte is written in decimal on its own line, with no trailing
				// newline. Without a Region, the same is done for a region built from the visible
				// clip bounds.
				regionBytes = this.Region.GetRegionData().Data;
				for (int i=0; i<regionBytes.Length; i++)
				{
					if (i != regionBytes.Length-1)
						outPut += regionBytes[i].ToString("g") + "\r\n";
					else
						outPut += regionBytes[i].ToString("g");
				}

				MessageBox.Show(this, outPut, "Region Data from " + this.Name + ".Region");
			}
			else
			{
				Graphics gr = this.CreateGraphics();
				regionBytes = new System.Drawing.Region(gr.VisibleClipBounds).GetRegionData().Data;
				for (int i=0; i<regionBytes.Length; i++)
				{
					if (i != regionBytes.Length-1)
						outPut += regionBytes[i].ToString("g") + "\r\n";
					else
						outPut += regionBytes[i].ToString("g");
				}

				MessageBox.Show(this, outPut, "Region Data from " + this.Name + ".VisibleClipBounds");
			}
		}

		private void mnuFile_NewCollectedShaped_Click(object sender, System.EventArgs e)
		{
			string key = "FormEx #: " + this.collectedNumber++;
			Assembly a = System.Reflection.Assembly.GetAssembly(typeof(frmMain));
			Bitmap bmp = new Bitmap(a.GetManifestResourceStream("Test_Quavemex.Windows.Forms.eyeball.bmp"));
			Color transparencyKey = Color.Black;

			FormEx frm = new FormEx(key);
			FormEx.Forms[key].Tag = key;
			frm.StartPosition = FormStartPosition.CenterScreen;
			// The form is sized to the bitmap and has no border, so the background image fills the
			// whole window.
			frm.Size = new System.Drawing.Size(bmp.Width, bmp.Height);
			frm.FormBorderStyle = FormBorderStyle.None;
			frm.BackgroundImage = bmp;
			frm.Show();
			frm.Cursor = Cursors.WaitCursor;

			// Show has already run, so the form has a handle for GetDC. The region returned from
			// black as the key colour is then painted onto the form's device context.
			int hrgn = frm.ToHRGN (transparencyKey, bmp);
			var hdc = API.GetDC (frm.Handle.ToInt32());
			API.PaintRgn(hdc, hrgn);

			frm.Cursor = Cursors.Default;

			this.ShowCollectedForms();
		}

	}
}
