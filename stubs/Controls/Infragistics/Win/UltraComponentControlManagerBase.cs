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
		private int updateCount;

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

		/// <summary>Suspends repainting the managed controls until the matching <see cref="EndUpdate(bool)"/>.</summary>
		public virtual void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>Resumes repainting; the last call repaints the managed controls when <paramref name="invalidate"/> is true.</summary>
		public virtual void EndUpdate(bool invalidate)
		{
			if (this.updateCount > 0)
				this.updateCount--;
			if (this.updateCount == 0 && invalidate)
				this.InvalidateControls();
		}

		/// <summary>Whether repainting is suspended by <see cref="BeginUpdate"/>.</summary>
		public bool IsUpdating
		{
			get { return this.updateCount > 0; }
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
