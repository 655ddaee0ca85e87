using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ControlsLib
{
	/// <summary>
	/// Base of the ControlsLib designers: hides the properties named through AddProperties from
	/// the property grid, keeps moved controls on the grid, and draws the guide handles.
	/// </summary>
	public class BcBaseDesigner : ControlDesigner
	{
		protected Type m_Type;
		private List<string> m_Properties = new List<string>();
		protected IComponentChangeService CmpChgService;
		protected ISelectionService selectService;
		protected bool NewComp = false;
		protected bool SkipAdjustBounds = false;
		protected Bitmap m_DragBmp = new Bitmap(16, 16);

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			CmpChgService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			selectService = GetService(typeof(ISelectionService)) as ISelectionService;
			Control.Move += new EventHandler(Control_Move);
		}

		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);
			NewComp = true;
		}

		private void Control_Move(object sender, EventArgs e)
		{
			if (!SkipAdjustBounds)
			{
				GlobalFunctions.AdjustBounds(Control);
			}
		}

		public void AddProperties(string[] names)
		{
			m_Properties.AddRange(names);
		}

		public void RemoveProperty(string name)
		{
			m_Properties.Remove(name);
		}

		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);
			foreach (string name in m_Properties)
			{
				properties.Remove(name);
			}
		}

		public Rectangle GetGuideRect(Point pt)
		{
			return new Rectangle(pt.X - 3, pt.Y - 3, 6, 6);
		}

		public void DrawGuideRect(Graphics g, Rectangle r)
		{
			ControlPaint.DrawGrabHandle(g, r, true, true);
		}
	}
}
