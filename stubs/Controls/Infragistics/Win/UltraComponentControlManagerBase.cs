// Stand-in for the absent part of the controls library: the base of the components that manage a form's controls.
using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>The base of the components (form manager, toolbars manager) that manage a form and its controls.</summary>
	public abstract class UltraComponentControlManagerBase : Component
	{
		private bool visible = true;

		protected UltraComponentControlManagerBase()
		{
		}

		protected UltraComponentControlManagerBase(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>Raised after a property of the component changed.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Whether the controls the component manages are shown.</summary>
		public virtual bool Visible
		{
			get { return this.visible; }
			set
			{
				if (this.visible == value)
					return;
				this.visible = value;
				this.InvalidateControls();
			}
		}

		/// <summary>Repaints the managed controls when <paramref name="invalidate"/> is true (nothing suspends repainting).</summary>
		public virtual void EndUpdate(bool invalidate)
		{
			if (invalidate)
				this.InvalidateControls();
		}

		/// <summary>Whether repainting is suspended (never: nothing suspends it).</summary>
		public bool IsUpdating
		{
			get { return false; }
		}

		/// <summary>Repaints the controls the component manages (none by default).</summary>
		protected virtual void InvalidateControls()
		{
		}

		/// <summary>Tells the listeners of <see cref="PropertyChanged"/> that the property changed.</summary>
		protected void NotifyPropChange(object propId)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(new PropChangeInfo(this, propId, null)));
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Called when the mouse enters a UI element of a managed control.</summary>
		protected virtual void OnMouseEnterElement(UIElementEventArgs e)
		{
			if (e == null)
				throw new ArgumentException();
		}

		/// <summary>Called when the mouse leaves a UI element of a managed control.</summary>
		protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
		{
			if (e == null)
				throw new ArgumentException();
		}
	}
}
