// Stand-in for the absent part of the controls library: the main UI element of a control.
using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>The main UI element of a control: the root of its element tree, covering its client area.</summary>
	public abstract class ControlUIElementBase : UIElement
	{
		private readonly Control control;
		private readonly IUltraControl ultraControl;

		protected ControlUIElementBase(Control control, IUltraControl ultraControl) : base(null)
		{
			this.control = control;
			this.ultraControl = ultraControl;
		}

		public override Control Control
		{
			get { return this.control; }
		}

		public override ControlUIElementBase ControlElement
		{
			get { return this; }
		}

		/// <summary>The control or component that owns the element tree.</summary>
		public IUltraControl UltraControl
		{
			get { return this.ultraControl; }
		}

		public override bool Enabled
		{
			get { return this.control == null || this.control.Enabled; }
		}

		/// <summary>The style role of the control (null when it has none).</summary>
		/// <summary>The control element whose control holds the mouse capture now (null when none).</summary>
		public static ControlUIElementBase ControlElementWithMouseCapture
		{
			get { return controlElementWithMouseCapture; }
		}

		private static ControlUIElementBase controlElementWithMouseCapture;

		/// <summary>The element of this control that holds the mouse capture (null when none).</summary>
		public UIElement ElementWithMouseCapture
		{
			get { return this.elementWithMouseCapture; }
			internal set
			{
				this.elementWithMouseCapture = value;
				if (value != null)
					controlElementWithMouseCapture = this;
				else if (controlElementWithMouseCapture == this)
					controlElementWithMouseCapture = null;
			}
		}

		private UIElement elementWithMouseCapture;

		/// <summary>Ends the mouse capture: the capturing element is told its capture was aborted.</summary>
		public void TerminateCapture()
		{
			UIElement element = this.elementWithMouseCapture;
			this.ElementWithMouseCapture = null;
			if (this.control != null && this.control.Capture)
				this.control.Capture = false;
			if (element != null && !element.Disposed)
				element.OnCaptureAborted();
		}

		/// <summary>Whether the element tree is being drawn for printing (no: the stand-in does not print).</summary>
		public bool IsPrint
		{
			get { return false; }
		}

		public ComponentRole ComponentRole
		{
			get
			{
				ISupportAppStyling styled = this.ultraControl as ISupportAppStyling;
				return styled == null ? null : styled.ComponentRole;
			}
		}

		#region Keys

		/// <summary>Checks that the element the mouse last entered is still there (the plain elements keep no such state).</summary>
		public void ValidateLastElementEntered()
		{
		}

		/// <summary>The control's key-to-action mappings (null: the control maps no keys).</summary>
		protected virtual KeyActionMappingsBase KeyActionMappings
		{
			get { return null; }
		}

		/// <summary>The control's current state, as the flags its key-action mappings test.</summary>
		protected virtual long CurrentState
		{
			get { return 0; }
		}

		/// <summary>Performs a mapped action; true when it was performed.</summary>
		protected virtual bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			return false;
		}

		/// <summary>
		/// Performs the action of the first key-action mapping that fits the key, its modifiers
		/// and the control's state, when that action is allowed in the state. True when an
		/// action was performed.
		/// </summary>
		internal bool ProcessKeyDown(KeyEventArgs e)
		{
			KeyActionMappingsBase mappings = this.KeyActionMappings;
			if (mappings == null)
				return false;
			long state = this.CurrentState;
			KeyActionMappingBase mapping = mappings.GetMatchingMapping(e.KeyData, state);
			if (mapping == null || mapping.ActionCode == null || !mappings.IsActionAllowed(mapping.ActionCode, state))
				return false;
			return this.PerformKeyAction(mapping.ActionCode, e.Shift, e.Control);
		}

		#endregion // Keys

		#region Mouse

		/// <summary>Called before the control handles a mouse down; true when the element handled it.</summary>
		protected virtual bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			return false;
		}

		/// <summary>Whether a mouse down on the element starts a selection (when the element has a selectable item).</summary>
		protected virtual bool SupportsSelection(UIElement element, MouseEventArgs mouseDownEventArgs)
		{
			return element != null && element.SelectableItem != null;
		}

		/// <summary>Whether panning with the mouse wheel button scrolls vertically.</summary>
		protected virtual bool SupportsVerticalMousePanning
		{
			get { return false; }
		}

		/// <summary>Whether panning with the mouse wheel button scrolls horizontally.</summary>
		protected virtual bool SupportsHorizontalMousePanning
		{
			get { return false; }
		}

		protected virtual void OnMousePanVertical(int delta)
		{
		}

		protected virtual void OnMousePanHorizontal(int delta)
		{
		}

		#endregion // Mouse

		#region Notifications

		/// <summary>Called when the control's font changed: the child elements are positioned again.</summary>
		protected virtual void OnFontChanged()
		{
			this.DirtyChildElements();
		}

		/// <summary>Called when the element tree changed: the child elements are positioned again.</summary>
		protected virtual void InternalSetElementsChanged()
		{
			this.DirtyChildElements();
		}

		/// <summary>Called when an ink provider was registered or unregistered.</summary>
		protected internal virtual void OnInkProviderRegistrationChanged(IInkProvider inkProvider, int inkProviderListVersion)
		{
		}

		/// <summary>Called when the ink provider's state changed; repaints when asked to.</summary>
		protected internal virtual void OnInkProviderStateChange(bool invalidate)
		{
			if (invalidate)
				this.Invalidate();
		}

		#endregion // Notifications

		/// <summary>The ink provider registered for the control (none: the stand-in registers none).</summary>
		public IInkProvider GetInkProvider()
		{
			return null;
		}

		/// <summary>The glyphs the control draws for the glyph type (false, none, by default).</summary>
		protected internal virtual bool GetGlyphInfo(GlyphType glyphType, out GlyphInfoBase glyphInfo)
		{
			glyphInfo = null;
			return false;
		}
	}
}
