/*
 * Drives the sample program's frmMain through its File menu as a user would. Each test checks what
 * a menu command does to FormEx.Forms, to the forms it opens and to the text the main window
 * lists. Commands are picked by shortcut key: F1 opens a plain form, F2 a collected one, F3 a
 * collected shaped one, Ctrl+W disposes the collected forms, and Alt+F4 exits.
 */
using System.Windows.Forms;
using Test_Quavemex.Windows.Forms;
using Xunit;

namespace Quavemex.Windows.Forms.Tests
{
	/// <summary>
	/// The program driven as the user drives it: frmMain made as Main makes it, its File menu clicked.
	/// </summary>
	public class ProgramTests : FormsTest
	{
		private const string Title = "Test of Quavemex.Windows.Forms.FormEx.Forms Member";

		private static frmMain Start()
		{
			frmMain frm = new frmMain("MainForm");
			frm.Show();
			return frm;
		}

		/// <summary>
		/// Clicks every item of the first menu whose shortcut matches, so items are found by key
		/// and not by caption.
		/// </summary>
		private static void Click(Form frm, Shortcut shortcut)
		{
			foreach (MenuItem item in frm.Menu.MenuItems[0].MenuItems)
			{
				if (item.Shortcut == shortcut)
					item.PerformClick();
			}
		}

		private static string Listed(Form frm)
		{
			// The first control holds the listing: the title line, then one line per collected key
			// other than "MainForm", each ending in "\r\n".
			return frm.Controls[0].Text;
		}

		[Fact]
		public void StartCollectsTheMainWindowAndListsIt()
		{
			frmMain frm = Start();

			Assert.Same(frm, FormEx.Forms["MainForm"]);
			Assert.Equal(Title + "\r\n", Listed(frm));
		}

		[Fact]
		public void NewOpensAPlainFormExThatIsNotCollected()
		{
			frmMain frm = Start();
			Click(frm, Shortcut.F1);

			// Only the main window is collected here, so the new form is found among
			// Application.OpenForms instead.
			Assert.Single(FormEx.Forms);
			FormEx opened = null;
			foreach (Form f in Application.OpenForms)
			{
				if (f != frm)
					opened = (FormEx)f;
			}
			Assert.True(opened.Visible);
			Assert.Equal(FormStartPosition.CenterScreen, opened.StartPosition);
		}

		[Fact]
		public void NewCollectedOpensAFormExUnderItsKey()
		{
			frmMain frm = Start();
			Click(frm, Shortcut.F2);

			FormEx opened = FormEx.Forms["FormEx #: 0"];
			Assert.Equal("FormEx #: 0", opened.Tag);
			Assert.True(opened.Visible);
			Assert.Equal(FormStartPosition.CenterScreen, opened.StartPosition);
			Assert.Equal(Title + "\r\nFormEx #: 0\r\n", Listed(frm));

			// Opening a second form, closing the first and opening a third means the next key
			// number need not equal the count. Whatever key the last form gets, its Tag must still
			// find it.
			Click(frm, Shortcut.F2);
			opened.Close();
			Click(frm, Shortcut.F2);

			FormEx last = FormEx.Forms[FormEx.Forms.Count - 1];
			Assert.Same(last, FormEx.Forms[(string)last.Tag]);
		}

		[Fact]
		public void NewCollectedShapedOpensABorderlessFormShapedLikeTheEyeball()
		{
			frmMain frm = Start();
			Click(frm, Shortcut.F3);

			FormEx opened = FormEx.Forms["FormEx #: 0"];
			Assert.Equal(FormBorderStyle.None, opened.FormBorderStyle);
			Assert.Equal(opened.BackgroundImage.Size, opened.Size);
			// the placeholder eyeball has no black pixel: the shape is all of it
			Assert.Equal(new[] { new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), opened.Size) }, WindowShape(opened));
			Assert.Equal(Title + "\r\nFormEx #: 0\r\n", Listed(frm));
		}

		[Fact]
		public void DisposeCollectedLeavesTheMainWindowAlone()
		{
			frmMain frm = Start();
			Click(frm, Shortcut.F2);
			Click(frm, Shortcut.F3);
			FormEx collected = FormEx.Forms[1];

			// Ctrl+W disposes the collected forms but keeps "MainForm" and its window, and the
			// listing drops back to the title line.
			Click(frm, Shortcut.CtrlW);

			Assert.Single(FormEx.Forms);
			Assert.Same(frm, FormEx.Forms[0]);
			Assert.True(collected.IsDisposed);
			Assert.Equal(Title + "\r\n", Listed(frm));
		}

		[Fact]
		public void ExitDisposesEveryCollectedFormAndTheMainWindow()
		{
			frmMain frm = Start();
			Click(frm, Shortcut.F2);
			FormEx collected = FormEx.Forms[1];

			Click(frm, Shortcut.AltF4);

			Assert.Empty(FormEx.Forms);
			Assert.True(collected.IsDisposed);
			Assert.True(frm.IsDisposed);
		}
	}
}
