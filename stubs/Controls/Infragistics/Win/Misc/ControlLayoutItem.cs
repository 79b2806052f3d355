// Stand-in for the absent part of the controls library: a control as an item of a layout manager.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A control as an item of a layout manager. Its preferred size is the control's size when
	/// the item was made, until it is set.
	/// </summary>
	public class ControlLayoutItem : ILayoutItem
	{
		private readonly Control control;
		private readonly ControlLayoutManagerBase manager;
		private Size preferredSize;
		private bool preferredSizeSet;
		private object constraint;

		public ControlLayoutItem(Control control, ControlLayoutManagerBase manager)
		{
			if (control == null)
				throw new ArgumentNullException("control");
			this.control = control;
			this.manager = manager;
			this.preferredSize = control.Size;
		}

		public Control Control
		{
			get { return this.control; }
		}

		/// <summary>The item's constraint in the layout (null when it has none).</summary>
		public object Constraint
		{
			get { return this.constraint; }
			set { this.constraint = value; }
		}

		public Size PreferredSize
		{
			get { return this.preferredSize; }
			set
			{
				this.preferredSize = value;
				this.preferredSizeSet = true;
				if (this.manager != null)
					this.manager.PerformLayout(true);
			}
		}

		/// <summary>Whether the preferred size was set (rather than taken from the control).</summary>
		public bool ShouldSerializePreferredSize()
		{
			return this.preferredSizeSet;
		}

		public Size MinimumSize
		{
			get { return this.control.MinimumSize; }
		}

		/// <summary>
		/// Whether the control takes part: its own Visible setting, which stays true while a
		/// parent (such as a form not shown yet) is hidden.
		/// </summary>
		public bool IsVisible
		{
			get { return GetOwnVisible(this.control); }
		}

		/// <summary>
		/// The control's own Visible setting. Control.Visible also reports false for a control
		/// whose parent is hidden, and the framework keeps the own setting private: mono holds it
		/// in the field is_visible, the .NET Framework in state bit 2 (GetState).
		/// </summary>
		private static bool GetOwnVisible(Control control)
		{
			if (control.Visible)
				return true;
			FieldInfo field = typeof(Control).GetField("is_visible", BindingFlags.NonPublic | BindingFlags.Instance);
			if (field != null && field.FieldType == typeof(bool))
				return (bool)field.GetValue(control);
			MethodInfo getState = typeof(Control).GetMethod("GetState", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(int) }, null);
			if (getState != null)
				return (bool)getState.Invoke(control, new object[] { 2 });
			return false;
		}
	}
}
