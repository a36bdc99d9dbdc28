using System;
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
			if (_forms.Contains(this))
			{
				_forms.Remove(this);
			}

			base.Dispose();
			base.Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Properties

		public static FormExCollection Forms
		{
			get { return _forms; }
			set { _forms = value; }
		}
		#endregion
	}
}
