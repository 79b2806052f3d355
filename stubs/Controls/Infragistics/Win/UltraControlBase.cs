// Stand-in for the absent part of the controls library: the base of the library's controls.
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// The base of the library's controls: it owns the control's main UI element, keeps it as
	/// large as the client area, has it position its child elements on every layout and draw
	/// itself on paint, and tells property changes through <see cref="PropertyChanged"/>.
	/// </summary>
	public abstract class UltraControlBase : ControlBase, IUltraControl, IUltraControlElement, ISupportAppStyling
	{
		private ComponentRole componentRole;
		private bool componentRoleMade;
		private AlphaBlendMode alphaBlendMode;

		/// <summary>Raised after a property of the control changed.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>The control's main UI element.</summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		/// <summary>The handlers of the control's events, kept by event key.</summary>
		protected System.ComponentModel.EventHandlerList EventsOptimized
		{
			get { return this.Events; }
		}

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		/// <summary>How the control's elements are alpha blended when drawn (kept; the stand-in draws without blending).</summary>
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set { this.alphaBlendMode = value; }
		}

		/// <summary>Whether the control draws flat (not in the stand-in: its elements keep their 3-D edges).</summary>
		/// <summary>Whether the control draws its parts with the system theme when one is active (kept; the stand-in draws no theme).</summary>
		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set { this.supportThemes = value; }
		}

		private bool supportThemes = true;

		/// <summary>Whether the control draws flat (as <see cref="UseFlatModeResolved"/>).</summary>
		public bool IsFlatMode
		{
			get { return this.UseFlatModeResolved; }
		}

		public bool UseFlatModeResolved
		{
			get { return false; }
		}

		/// <summary>
		/// Draws a contained control into the graphics (for a transition or a drop shadow). The
		/// stand-in shows contained controls as themselves, so it draws nothing.
		/// </summary>
		protected void DrawControl(Control control, System.Drawing.Graphics graphics, System.Drawing.Rectangle rect, System.Drawing.Rectangle clipRect, float opacity)
		{
		}

		/// <summary>The style role of the control (made by <see cref="CreateComponentRole"/> on first use).</summary>
		public ComponentRole ComponentRole
		{
			get
			{
				if (!this.componentRoleMade)
				{
					this.componentRoleMade = true;
					this.componentRole = this.CreateComponentRole();
				}
				return this.componentRole;
			}
		}

		/// <summary>Makes the style role of the control (none by default).</summary>
		protected virtual ComponentRole CreateComponentRole()
		{
			return null;
		}

		/// <summary>The colour map that makes the image's transparent colour transparent (null when none is set).</summary>
		public ColorMap[] GetTransparentColorMap(object image)
		{
			return null;
		}

		/// <summary>Tells the listeners of <see cref="PropertyChanged"/> that the property changed.</summary>
		protected void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		protected void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Sizes the main element to the client area and positions its child elements.</summary>
		protected void VerifyControlElement()
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element == null)
				return;
			element.Rect = this.ClientRectangle;
			element.DirtyChildElements();
			element.VerifyChildElements();
		}

		private int updateCount;

		/// <summary>Suspends painting until the matching <see cref="EndUpdate(bool)"/>.</summary>
		public virtual void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>Resumes painting; the last call repaints the control when <paramref name="invalidate"/> is true.</summary>
		public virtual void EndUpdate(bool invalidate)
		{
			if (this.updateCount > 0)
				this.updateCount--;
			if (this.updateCount == 0 && invalidate)
				this.Invalidate();
		}

		/// <summary>Whether painting is suspended by <see cref="BeginUpdate"/>.</summary>
		public bool IsUpdating
		{
			get { return this.updateCount > 0; }
		}

		/// <summary>Whether a click at the point acts on the control at design time (no by default).</summary>
		protected internal virtual bool IsPointDesignTimeActive(System.Drawing.Point point)
		{
			return false;
		}

		/// <summary>Called when the system theme changed.</summary>
		protected virtual void OnThemeChanged()
		{
		}

		/// <summary>Called when the Office 2007 colour scheme changed.</summary>
		protected virtual void OnOffice2007ColorSchemeChanged()
		{
		}

		/// <summary>Called when the mouse enters a UI element of the control.</summary>
		protected virtual void OnMouseEnterElement(UIElementEventArgs e)
		{
			if (e == null)
				throw new System.ArgumentException();
		}

		/// <summary>Called when the mouse leaves a UI element of the control.</summary>
		protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
		{
			if (e == null)
				throw new System.ArgumentException();
		}

		#region Mouse routing

		private UIElement lastElementEntered;

		/// <summary>The element that took the mouse capture (kept by the control element, which can end it).</summary>
		private UIElement CaptureElement
		{
			get
			{
				ControlUIElementBase main = this.ControlUIElement;
				return main == null ? null : main.ElementWithMouseCapture;
			}
			set
			{
				ControlUIElementBase main = this.ControlUIElement;
				if (main != null)
					main.ElementWithMouseCapture = value;
			}
		}

		/// <summary>
		/// Hands the mouse down to the innermost element at the point and then to its parents
		/// until one handles it; the element that asks for the capture gets the mouse up.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			ControlUIElementBase main = this.ControlUIElement;
			if (main == null)
				return;
			for (UIElement element = main.ElementFromPoint(e.Location); element != null; element = element.Parent)
			{
				UIElement capture = null;
				if (element.OnMouseDown(e, false, ref capture))
				{
					this.CaptureElement = capture;
					break;
				}
			}
		}

		/// <summary>
		/// Hands the mouse up to the element that took the capture; when none did, to the innermost
		/// element at the point and then to its parents until one handles it (a right-click's context
		/// menu), else to the control's selection manager (the control itself, when it is one).
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			UIElement capture = this.CaptureElement;
			this.CaptureElement = null;
			if (capture != null && !capture.Disposed)
				capture.OnMouseUp(e);
			else if (capture == null && !this.ElementsHandleMouseUp(e) && this is ISelectionManager)
			{
				MouseMessageInfo info = new MouseMessageInfo(e.Button, MouseMessageType.Up, e.X, e.Y);
				((ISelectionManager)this).OnMouseUp(ref info);
			}
		}

		private bool ElementsHandleMouseUp(MouseEventArgs e)
		{
			ControlUIElementBase main = this.ControlUIElement;
			for (UIElement element = main == null ? null : main.ElementFromPoint(e.Location); element != null; element = element.Parent)
			{
				if (element.OnMouseUp(e))
					return true;
			}
			return false;
		}

		/// <summary>Tells the elements the mouse enters and leaves, and the capturing element where the mouse moves.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ControlUIElementBase main = this.ControlUIElement;
			if (main == null)
				return;
			if (this.CaptureElement != null && !this.CaptureElement.Disposed)
			{
				this.CaptureElement.OnMouseMove(e);
				return;
			}
			UIElement element = main.ElementFromPoint(e.Location);
			if (!object.ReferenceEquals(element, this.lastElementEntered))
			{
				this.LeaveLastElement();
				this.lastElementEntered = element;
				if (element != null)
				{
					element.OnMouseEnter();
					this.OnMouseEnterElement(new UIElementEventArgs(element));
				}
			}
			if (element != null)
				element.OnMouseMove(e);
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			if (this.CaptureElement == null)
				this.LeaveLastElement();
		}

		private void LeaveLastElement()
		{
			UIElement last = this.lastElementEntered;
			this.lastElementEntered = null;
			if (last == null || last.Disposed)
				return;
			last.OnMouseLeave();
			this.OnMouseLeaveElement(new UIElementEventArgs(last));
		}

		#endregion // Mouse routing

		/// <summary>Has the main element perform the key's mapped action when the control did not handle the key.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			ControlUIElementBase element = this.ControlUIElement;
			if (!e.Handled && element != null && element.ProcessKeyDown(e))
				e.Handled = true;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			this.VerifyControlElement();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.updateCount > 0)
				return;
			ControlUIElementBase element = this.ControlUIElement;
			if (element == null)
				return;
			if (element.Rect != this.ClientRectangle)
				this.VerifyControlElement();
			element.Draw(e.Graphics, e.ClipRectangle);
		}

		/// <summary>The accessible object of one of the library's controls.</summary>
		public class UltraControlAccessibleObject : Control.ControlAccessibleObject
		{
			public UltraControlAccessibleObject(UltraControlBase owner) : base(owner)
			{
			}
		}
	}
}
