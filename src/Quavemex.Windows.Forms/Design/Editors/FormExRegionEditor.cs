/*
 * Design-time modal editor for a Region property: it shows the region editor dialog through the
 * designer's editor service and returns the region that dialog built, or the old value when none
 * was built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Quavemex.Windows.Forms.Design.Editors
{
	internal class FormExRegionEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null)
			{
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)
					provider.GetService(typeof(IWindowsFormsEditorService));
				FormExRegionEditorForm formRegionEditor = new FormExRegionEditorForm();
				
				edSvc.ShowDialog(formRegionEditor);
				Region region = formRegionEditor.GetRegion();
				formRegionEditor.Dispose();
				
				return (region != null) ? region : value;
			}
			// Without a context or an instance the result is null, not value.
			return null;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
