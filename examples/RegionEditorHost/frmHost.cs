using System;
using System.Windows.Forms;
using Quavemex.Windows.Forms;

namespace RegionEditorHost
{
	/// <summary>
	/// The Windows Forms designer's part, which is not here: a property grid over a shown FormEx,
	/// whose Region row opens the Region Editor and sets the region that it returns on the form.
	/// </summary>
	public class frmHost : Form
	{
		private System.Windows.Forms.PropertyGrid PropertyGrid;

		#region Main
		[STAThread]
		public static void Main()
		{
			FormEx frm = new FormEx();
			frm.Text = "FormEx";
			frm.Show();
			// Closing this host form ends the message loop. The FormEx shown above is not the main
			// form, so closing it alone leaves the host running.
			Application.Run(new frmHost(frm));
		}
		#endregion

		#region Constructors
		public frmHost(FormEx frm)
		{
			InitializeComponent();
			this.PropertyGrid.SelectedObject = frm;
		}
		#endregion

		#region Windows Generated Code
		private void InitializeComponent()
		{
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.Name = "PropertyGrid";
			// 
			// frmHost
			// 
			this.ClientSize = new System.Drawing.Size(320, 480);
			this.Controls.Add(this.PropertyGrid);
			this.Name = "frmHost";
			this.Text = "Region Editor Host";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
