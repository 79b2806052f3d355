// Stand-in for the absent part of the controls library: the base of the components that lay out the controls of a container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc.Design;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A component that lays out the child controls of its <see cref="ContainerControl"/> with a
	/// layout manager (made by <see cref="CreateLayoutManager"/>): each child is a
	/// <see cref="ControlLayoutItem"/>, laid out again whenever the container lays out.
	/// </summary>
	public abstract class ControlLayoutManagerBase : Component, ILayoutContainer, ISupportInitialize
	{
		private readonly Dictionary<Control, ControlLayoutItem> items = new Dictionary<Control, ControlLayoutItem>();
		private LayoutManagerBase layoutManager;
		private Control containerControl;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private int initializing;
		private bool inLayout;

		/// <summary>Raised after a property of the component changed.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected ControlLayoutManagerBase(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>The layout manager that places the items (made on first use).</summary>
		protected LayoutManagerBase LayoutManager
		{
			get
			{
				if (this.layoutManager == null)
					this.layoutManager = this.CreateLayoutManager();
				return this.layoutManager;
			}
		}

		/// <summary>The control whose child controls are laid out (null for none).</summary>
		[DefaultValue(null)]
		[TypeConverter(typeof(LayoutControlContainerTypeConverter))]
		public Control ContainerControl
		{
			get { return this.containerControl; }
			set
			{
				if (value == this.containerControl)
					return;
				if (value != null && !this.IsValidControlContainer(value, true))
					return;
				this.Unhook();
				this.containerControl = value;
				this.Hook();
				this.PerformLayout(true);
				this.NotifyPropChange(ControlLayoutManagerPropertyIds.ContainerControl);
			}
		}

		/// <summary>Whether BeginInit was called without its EndInit.</summary>
		protected bool IsInitializing
		{
			get { return this.initializing > 0; }
		}

		/// <summary>The handler to hook to sub-objects' notices; it calls <see cref="OnSubObjectPropChanged"/>.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>Whether the control can be the container: any control but a child of its own layout.</summary>
		public bool IsValidControlContainer(Control control, bool throwException)
		{
			bool valid = control != null && !control.IsDisposed;
			if (!valid && throwException)
				throw new ArgumentException("The control cannot hold a layout.", "control");
			return valid;
		}

		/// <summary>The layout item of the control; made (with its constraint) when <paramref name="create"/> is set.</summary>
		protected ControlLayoutItem GetControlLayoutItem(Control control, bool create)
		{
			if (control == null)
				return null;
			ControlLayoutItem item;
			if (!this.items.TryGetValue(control, out item) && create)
			{
				item = new ControlLayoutItem(control, this);
				this.InitializeConstraint(item);
				this.items.Add(control, item);
			}
			return item;
		}

		/// <summary>Lays the container out now (when <paramref name="forceLayout"/> is set or items changed).</summary>
		public void PerformLayout(bool forceLayout)
		{
			this.PerformLayout(forceLayout, false);
		}

		public void PerformLayout(bool forceLayout, bool invalidateLayout)
		{
			if (this.containerControl == null || this.IsInitializing || this.inLayout)
				return;
			if (invalidateLayout)
				this.LayoutManager.InvalidateLayout();
			this.inLayout = true;
			try
			{
				this.containerControl.SuspendLayout();
				this.LayoutManager.LayoutContainer(this, this.containerControl);
			}
			finally
			{
				this.containerControl.ResumeLayout(false);
				this.inLayout = false;
			}
		}

		/// <summary>Gives the item the constraint that the layout manager needs.</summary>
		protected abstract void InitializeConstraint(ControlLayoutItem cli);

		protected abstract LayoutManagerBase CreateLayoutManager();

		/// <summary>Called after a child control left the container and its item the layout.</summary>
		protected virtual void OnControlLayoutItemRemoved(ControlLayoutItem layoutItem)
		{
		}

		/// <summary>Called with the notice of a hooked sub-object: lays out again and tells the listeners.</summary>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			this.PerformLayout(true);
			this.NotifyPropChange(propChangeInfo.PropId, propChangeInfo);
		}

		/// <summary>Tells the listeners of <see cref="PropertyChanged"/> that the property changed.</summary>
		protected void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		protected void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}

		public void BeginInit()
		{
			this.initializing++;
		}

		public void EndInit()
		{
			if (this.initializing > 0 && --this.initializing == 0)
				this.PerformLayout(true);
		}

		Rectangle ILayoutContainer.GetBounds(object containerContext)
		{
			Control container = containerContext as Control ?? this.containerControl;
			return container == null ? Rectangle.Empty : container.DisplayRectangle;
		}

		void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle itemBounds, object containerContext)
		{
			ControlLayoutItem controlItem = item as ControlLayoutItem;
			if (controlItem != null)
				controlItem.Control.Bounds = itemBounds;
		}

		private void Hook()
		{
			if (this.containerControl == null)
				return;
			this.containerControl.ControlAdded += this.OnContainerControlAdded;
			this.containerControl.ControlRemoved += this.OnContainerControlRemoved;
			this.containerControl.Layout += this.OnContainerLayout;
			foreach (Control child in this.containerControl.Controls)
				this.AddChild(child);
		}

		private void Unhook()
		{
			if (this.containerControl == null)
				return;
			this.containerControl.ControlAdded -= this.OnContainerControlAdded;
			this.containerControl.ControlRemoved -= this.OnContainerControlRemoved;
			this.containerControl.Layout -= this.OnContainerLayout;
			foreach (Control child in this.containerControl.Controls)
				this.RemoveChild(child);
		}

		private void AddChild(Control child)
		{
			ControlLayoutItem item = this.GetControlLayoutItem(child, true);
			if (!this.LayoutManager.LayoutItems.Contains(item))
				this.LayoutManager.LayoutItems.Add(item, item.Constraint);
		}

		private void RemoveChild(Control child)
		{
			ControlLayoutItem item = this.GetControlLayoutItem(child, false);
			if (item == null)
				return;
			this.LayoutManager.LayoutItems.Remove(item);
			this.items.Remove(child);
			this.OnControlLayoutItemRemoved(item);
		}

		private void OnContainerControlAdded(object sender, ControlEventArgs e)
		{
			this.AddChild(e.Control);
			this.PerformLayout(true);
		}

		private void OnContainerControlRemoved(object sender, ControlEventArgs e)
		{
			this.RemoveChild(e.Control);
			this.PerformLayout(true);
		}

		private void OnContainerLayout(object sender, LayoutEventArgs e)
		{
			this.PerformLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.Unhook();
			base.Dispose(disposing);
		}
	}
}
