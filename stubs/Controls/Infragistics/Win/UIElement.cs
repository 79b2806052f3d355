// Stand-in for the absent part of the controls library: the base of the elements that lay out and draw a control's parts.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIElementDrawing.UIElementBorderStyles;

namespace Infragistics.Win
{
	/// <summary>
	/// A rectangular part of a control. Elements form a tree: each element positions its child
	/// elements in <see cref="PositionChildElements"/>. The stand-in keeps the layout and the
	/// mouse entry points; drawing is plain (the hosting controls show their parts with plain
	/// WinForms controls).
	/// </summary>
	public abstract class UIElement : IDisposable
	{
		private UIElement parent;
		private Rectangle rect;
		private bool disposed;
		private bool enabled = true;
		private bool childElementsDirty = true;
		private Border3DSide borderSides = Border3DSide.All;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private IToolTipItem toolTipItem;
		private object primaryContext;

		/// <summary>The child elements; set to null to have a fresh collection made on the next access.</summary>
		protected UIElementsCollection childElementsCollection;

		/// <summary>Makes an element without a parent yet (see <see cref="SetParent"/>).</summary>
		protected UIElement() : this(null)
		{
		}

		/// <summary>Puts the element under another parent (for an element made before its parent or moved to another one).</summary>
		protected internal void SetParent(UIElement parent)
		{
			this.parent = parent;
		}

		protected UIElement(UIElement parent)
		{
			this.parent = parent;
		}

		/// <summary>The element that holds this one (null for the control's main element).</summary>
		public virtual UIElement Parent
		{
			get { return this.parent; }
		}

		/// <summary>The element that holds this one, as the derived elements name it.</summary>
		protected UIElement parentElement
		{
			get { return this.parent; }
		}

		/// <summary>The control that shows the element (found through the parents).</summary>
		public virtual Control Control
		{
			get { return this.parent == null ? null : this.parent.Control; }
		}

		/// <summary>The main element of the control.</summary>
		public virtual ControlUIElementBase ControlElement
		{
			get { return this.parent == null ? this as ControlUIElementBase : this.parent.ControlElement; }
		}

		/// <summary>The part of the element's rectangle that lies inside all of its parents' rectangles.</summary>
		public Rectangle ClipRect
		{
			get
			{
				Rectangle clip = this.rect;
				for (UIElement p = this.parent; p != null; p = p.Parent)
					clip.Intersect(p.Rect);
				return clip;
			}
		}

		/// <summary>The element's rectangle in the control's client coordinates.</summary>
		public virtual Rectangle Rect
		{
			get { return this.rect; }
			set
			{
				if (this.rect == value)
					return;
				this.rect = value;
				this.childElementsDirty = true;
			}
		}

		/// <summary>The rectangle inside the element's borders.</summary>
		public virtual Rectangle RectInsideBorders
		{
			get
			{
				Rectangle inside = this.rect;
				int width = BorderWidths.GetWidth(this.BorderStyle);
				if (width == 0)
					return inside;
				Border3DSide sides = this.BorderSides;
				if ((sides & Border3DSide.Left) != 0) { inside.X += width; inside.Width -= width; }
				if ((sides & Border3DSide.Right) != 0) inside.Width -= width;
				if ((sides & Border3DSide.Top) != 0) { inside.Y += width; inside.Height -= width; }
				if ((sides & Border3DSide.Bottom) != 0) inside.Height -= width;
				if (inside.Width < 0) inside.Width = 0;
				if (inside.Height < 0) inside.Height = 0;
				return inside;
			}
		}

		/// <summary>The child elements, positioned when they are out of date.</summary>
		public UIElementsCollection ChildElements
		{
			get
			{
				if (this.childElementsCollection == null)
					this.childElementsCollection = new UIElementsCollection(this.ChildElementArrayCapacity);
				return this.childElementsCollection;
			}
		}

		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>Whether the element is enabled: set to false to disable it; an element in a disabled parent is disabled too.</summary>
		public virtual bool Enabled
		{
			get { return this.enabled && (this.parent == null || this.parent.Enabled); }
			set { this.enabled = value; }
		}

		/// <summary>The sides of the element on which borders are drawn.</summary>
		public virtual Border3DSide BorderSides
		{
			get { return this.borderSides; }
			set { this.borderSides = value; }
		}

		public virtual UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}

		public virtual UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Default; }
		}

		/// <summary>The style role of the element (null when none).</summary>
		public virtual UIRole UIRole
		{
			get { return null; }
		}

		public virtual Cursor Cursor
		{
			get { return this.parent == null ? null : this.parent.Cursor; }
		}

		public virtual Region Region
		{
			get { return null; }
		}

		protected virtual bool ClipSelf
		{
			get { return false; }
		}

		protected virtual bool ClipChildren
		{
			get { return false; }
		}

		protected virtual bool WantsMouseHoverNotification
		{
			get { return false; }
		}

		protected virtual bool DrawsFocusRect
		{
			get { return false; }
		}

		/// <summary>Whether the point is inside the element.</summary>
		public bool Contains(Point point)
		{
			return this.Contains(point, false);
		}

		public virtual bool Contains(Point point, bool ignoreClipping)
		{
			return this.rect.Contains(point);
		}

		/// <summary>The context object of the type, looked for on this element and then on its parents.</summary>
		public object GetContext(Type type)
		{
			return this.GetContext(type, true);
		}

		/// <summary>The element's own context object (null for a plain element).</summary>
		public object GetContext()
		{
			return this.GetContext(null, false);
		}

		/// <summary>The object the element stands for; <see cref="GetContext(Type, bool)"/> finds it by its type.</summary>
		public object PrimaryContext
		{
			get { return this.primaryContext; }
			set { this.primaryContext = value; }
		}

		public virtual object GetContext(Type type, bool checkParentElementContexts)
		{
			if (this.primaryContext != null && (type == null || type.IsInstanceOfType(this.primaryContext)))
				return this.primaryContext;
			if (checkParentElementContexts && this.parent != null)
				return this.parent.GetContext(type, true);
			return null;
		}

		/// <summary>The innermost element at the point (this one when no child holds it, null when outside).</summary>
		public UIElement ElementFromPoint(Point point)
		{
			if (!this.Contains(point))
				return null;
			this.VerifyChildElements();
			for (int i = this.ChildElements.Count - 1; i >= 0; i--)
			{
				UIElement child = this.ChildElements[i];
				UIElement hit = child == null ? null : child.ElementFromPoint(point);
				if (hit != null)
					return hit;
			}
			return this;
		}

		/// <summary>
		/// Takes the first element of exactly the type (or of a derived type, when
		/// <paramref name="exactType"/> is false) out of the old child elements, so that it can be
		/// reused; its slot is set to null. Null when there is none.
		/// </summary>
		public static UIElement ExtractExistingElement(System.Collections.ArrayList oldElements, Type type, bool exactType)
		{
			if (oldElements == null)
				return null;
			for (int i = 0; i < oldElements.Count; i++)
			{
				UIElement element = oldElements[i] as UIElement;
				if (element == null || element.Disposed)
					continue;
				if (exactType ? element.GetType() == type : type.IsInstanceOfType(element))
				{
					oldElements[i] = null;
					return element;
				}
			}
			return null;
		}

		/// <summary>Like <see cref="ExtractExistingElement(System.Collections.ArrayList, Type, bool)"/>, taking only an element whose context is <paramref name="context"/>.</summary>
		public static UIElement ExtractExistingElement(System.Collections.ArrayList oldElements, Type type, bool removeFromOldElements, object context)
		{
			if (oldElements == null)
				return null;
			for (int i = 0; i < oldElements.Count; i++)
			{
				UIElement element = oldElements[i] as UIElement;
				if (element == null || element.Disposed || element.GetType() != type)
					continue;
				if (context != null && element.GetContext(context.GetType(), false) != context)
					continue;
				if (removeFromOldElements)
					oldElements[i] = null;
				return element;
			}
			return null;
		}

		/// <summary>The nearest element above this one of the given type (null when none).</summary>
		public UIElement GetAncestor(Type type)
		{
			for (UIElement parent = this.Parent; parent != null; parent = parent.Parent)
			{
				if (type.IsInstanceOfType(parent))
					return parent;
			}
			return null;
		}

		/// <summary>The first element below this one of the given type whose context is <paramref name="context"/>.</summary>
		public UIElement GetDescendant(Type type, object context)
		{
			this.VerifyChildElements();
			foreach (UIElement child in this.ChildElements)
			{
				if (child == null)
					continue;
				if (type.IsInstanceOfType(child) && (context == null || child.GetContext(context.GetType()) == context))
					return child;
				if (!child.ContinueDescendantSearch(type, context == null ? null : new object[] { context }))
					continue;
				UIElement found = child.GetDescendant(type, context);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The working area of the screen that shows <paramref name="rect"/>.</summary>
		public static Rectangle GetDeskTopWorkArea(Rectangle rect)
		{
			return Screen.FromRectangle(rect).WorkingArea;
		}

		/// <summary>The first element of the type among the children, depth first (null when none).</summary>
		public UIElement GetDescendant(Type type)
		{
			this.VerifyChildElements();
			foreach (UIElement child in this.ChildElements)
			{
				if (child == null)
					continue;
				if (type.IsInstanceOfType(child))
					return child;
				if (!child.ContinueDescendantSearch(type, null))
					continue;
				UIElement found = child.GetDescendant(type);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Draws the element and then its children: the resolved back colour, image and borders
		/// (plainly; a theme is used when <see cref="DrawTheme"/> draws one).
		/// </summary>
		public void Draw(Graphics graphics, Rectangle invalidRect)
		{
			if (!this.rect.IntersectsWith(invalidRect) || this.disposed)
				return;
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.AllRender;
			this.ResolveAppearance(ref appearance, ref requested);
			UIElementDrawParams drawParams = new UIElementDrawParams(this, graphics, invalidRect, appearance);
			if (!this.DrawTheme(ref drawParams))
			{
				this.DrawBackColor(ref drawParams);
				this.DrawImageBackground(ref drawParams);
			}
			this.DrawImage(ref drawParams);
			this.DrawBorders(ref drawParams);
			this.DrawForeground(ref drawParams);
			this.VerifyChildElements();
			this.DrawChildElements(ref drawParams);
			this.OnAfterDraw(ref drawParams);
		}

		/// <summary>Draws the element (the stand-in draws directly: no double buffer, no alpha blending).</summary>
		public void Draw(Graphics graphics, Rectangle invalidRect, bool doubleBuffer, AlphaBlendMode alphaBlendMode)
		{
			this.Draw(graphics, invalidRect);
		}

		/// <summary>Draws the element at the size given (the stand-in draws it at its own rect, directly).</summary>
		public void Draw(Graphics graphics, Rectangle invalidRect, bool doubleBuffer, AlphaBlendMode alphaBlendMode, Size elementSize)
		{
			this.Draw(graphics, invalidRect);
		}

		/// <summary>Draws the child elements.</summary>
		protected virtual void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			foreach (UIElement child in this.ChildElements)
			{
				if (child != null)
					child.Draw(drawParams.Graphics, drawParams.InvalidRect);
			}
		}

		/// <summary>Whether a search for descendants of the type (with the contexts) goes on below this element.</summary>
		protected virtual bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			return true;
		}

		/// <summary>The number of child elements the element expects to hold.</summary>
		protected virtual int ChildElementArrayCapacity
		{
			get { return 4; }
		}

		/// <summary>The item that a mouse down on the element selects (null when none).</summary>
		public virtual Infragistics.Shared.ISelectableItem SelectableItem
		{
			get { return this.parent == null ? null : this.parent.SelectableItem; }
		}

		/// <summary>The Windows hit-test code of the point (HTCLIENT by default).</summary>
		public virtual int GetNonClientHitTestCode(Point point)
		{
			return NativeWindowMethods.HTCLIENT;
		}

		/// <summary>Positions the child elements when the element changed since the last layout.</summary>
		public void VerifyChildElements()
		{
			if (!this.childElementsDirty)
				return;
			this.childElementsDirty = false;
			this.PositionChildElements();
		}

		/// <summary>Marks the child elements to be positioned again.</summary>
		public void DirtyChildElements()
		{
			this.childElementsDirty = true;
			this.Invalidate();
		}

		/// <summary>Marks the child elements for a new layout; <paramref name="invalidate"/> also repaints.</summary>
		public void DirtyChildElements(bool invalidate)
		{
			this.childElementsDirty = true;
			if (invalidate)
				this.Invalidate();
		}

		/// <summary>Lays out the child elements if marked; <paramref name="recursive"/> does the same for their children.</summary>
		public void VerifyChildElements(bool recursive)
		{
			this.VerifyChildElements();
			if (!recursive)
				return;
			foreach (UIElement child in this.ChildElements)
			{
				if (child != null)
					child.VerifyChildElements(true);
			}
		}

		/// <summary>Has the control repaint the element's rectangle.</summary>
		public void Invalidate()
		{
			Control control = this.Control;
			if (control != null && !control.IsDisposed)
				control.Invalidate(this.rect);
		}

		/// <summary>Has the control repaint the element's rectangle (its children lie inside it).</summary>
		public void Invalidate(bool invalidateChildren)
		{
			this.Invalidate();
		}

		/// <summary>Moves the element and (always, in the stand-in) its children.</summary>
		public void Offset(int deltaX, int deltaY, bool offsetChildren)
		{
			this.Offset(deltaX, deltaY);
		}

		/// <summary>Moves the element and its children.</summary>
		public void Offset(int deltaX, int deltaY)
		{
			this.rect.Offset(deltaX, deltaY);
			if (this.childElementsCollection == null)
				return;
			foreach (UIElement child in this.childElementsCollection)
			{
				if (child != null)
					child.Offset(deltaX, deltaY);
			}
		}

		/// <summary>Positions the child elements inside the element (none by default).</summary>
		protected virtual void PositionChildElements()
		{
		}

		/// <summary>Fills in the appearance properties the element sets itself.</summary>
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		/// <summary>Resolves the element's appearance (its own settings, then its parents').</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.InitAppearance(ref appearance, ref requestedProps);
			if (this.parent != null && requestedProps != AppearancePropFlags.Empty)
				this.parent.ResolveAppearance(ref appearance, ref requestedProps);
		}

		protected virtual bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return false;
		}

		/// <summary>Fills the element with its resolved back colour (nothing when none is set).</summary>
		protected virtual void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBackColor(ref drawParams.AppearanceData, this.rect, drawParams.InvalidRect, this.Enabled, null);
		}

		protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawImage(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>Draws the focus rectangle of an element that has the focus (called by the control; nothing by default).</summary>
		protected virtual void DrawFocus(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>The object that supplies the element's tool tip (null when none).</summary>
		public IToolTipItem ToolTipItem
		{
			get { return this.toolTipItem; }
			set { this.toolTipItem = value; }
		}

		/// <summary>Whether the element has an accessible object of its own.</summary>
		public virtual bool IsAccessibleElement
		{
			get { return false; }
		}

		/// <summary>The element's accessible object (null when it has none).</summary>
		public virtual AccessibleObject AccessibilityInstance
		{
			get { return null; }
		}

		protected internal virtual bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			return false;
		}

		protected internal virtual bool OnMouseUp(MouseEventArgs e)
		{
			return false;
		}

		protected internal virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		protected internal virtual void OnMouseEnter()
		{
		}

		protected internal virtual void OnMouseLeave()
		{
		}

		protected internal virtual void OnMouseHover()
		{
		}

		protected internal virtual void OnClick()
		{
		}

		/// <summary>The options the element's text is drawn with (the control's).</summary>
		protected internal virtual GdiDrawStringFlags GdiDrawStringFlags
		{
			get { return DrawUtility.GetGdiDrawStringFlags(this.Control); }
		}

		/// <summary>Whether the element wants to be told about the mouse input at the point (yes by default).</summary>
		protected virtual bool WantsInputNotification(UIElementInputType inputType, Point point)
		{
			return true;
		}

		/// <summary>Called when the element lost the mouse capture it had taken.</summary>
		protected internal virtual void OnCaptureAborted()
		{
		}

		protected internal virtual void OnDoubleClick(bool adjustableArea)
		{
		}

		/// <summary>Disposes the element and its children.</summary>
		public void Dispose()
		{
			if (this.disposed)
				return;
			this.disposed = true;
			this.OnDispose();
			if (this.childElementsCollection != null)
			{
				foreach (UIElement child in this.childElementsCollection)
				{
					if (child != null)
						child.Dispose();
				}
				this.childElementsCollection = null;
			}
		}

		protected virtual void OnDispose()
		{
		}
	}
}
