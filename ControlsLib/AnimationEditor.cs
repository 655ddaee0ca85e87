/*
 * Opens a modal dialog that edits a copy of an Animation property and returns the copy only when
 * the dialog ends with OK. Any other dialog result, a missing editor service, or a value that is
 * not an Animation falls through to the base editor, which returns the value unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using DataStore;
using GlobalLib;

namespace ControlsLib
{
	public class AnimationEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) is System.Windows.Forms.Design.IWindowsFormsEditorService)
			{
				Animation animation = value as Animation;
				Animation animation2 = new Animation();
				if (animation == null)
				{
					return base.EditValue(context, provider, value);
				}
				// Each property is copied by hand, so a property added to Animation must also be
				// copied here, or the returned copy will carry that property's default.
				animation2.Ctrl = animation.Ctrl;
				animation2.EnableMove = animation.EnableMove;
				animation2.StartPosition = animation.StartPosition;
				animation2.EndPosition = animation.EndPosition;
				animation2.From = animation.From;
				animation2.To = animation.To;
				animation2.EnableSize = animation.EnableSize;
				animation2.StartSize = animation.StartSize;
				animation2.EndSize = animation.EndSize;
				animation2.EnableFill = animation.EnableFill;
				animation2.StartFill = animation.StartFill;
				animation2.EndFill = animation.EndFill;
				MyClassEditor myClassEditor = new MyClassEditor("Animation Editor", animation2);
				if (myClassEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					return animation2;
				}
			}
			return base.EditValue(context, provider, value);
		}
	}
}
