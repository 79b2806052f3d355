// Stand-in for the absent part of the controls library: the base of the editors that controls embed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The base of the editors that controls embed to show and edit a value.</summary>
	public abstract class EmbeddableEditorBase : IDisposable
	{
		private bool disposed;
		private EmbeddableUIElementBase elementBeingEdited;
		private object editedValue;
		private bool isEnteringEditMode;

		protected EmbeddableEditorBase(EmbeddableEditorOwnerBase defaultOwner)
		{
		}

		/// <summary>Raised before the editor enters edit mode; setting Cancel keeps it out.</summary>
		public event System.ComponentModel.CancelEventHandler BeforeEnterEditMode;

		/// <summary>Raised after the editor entered edit mode.</summary>
		public event EventHandler AfterEnterEditMode;

		/// <summary>Raised before the editor leaves edit mode; setting Cancel keeps it editing (unless the exit is forced).</summary>
		public event BeforeExitEditModeEventHandler BeforeExitEditMode;

		/// <summary>Raised after the editor left edit mode.</summary>
		public event EventHandler AfterExitEditMode;

		/// <summary>Raised when the value changed while editing.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised for a key pressed while editing.</summary>
		public event KeyEventHandler KeyDown;

		/// <summary>Raised for a character typed while editing.</summary>
		public event KeyPressEventHandler KeyPress;

		/// <summary>Raised for a key released while editing.</summary>
		public event KeyEventHandler KeyUp;

		/// <summary>
		/// Raised before the drop-down of an editor that has one opens, after it opened and after it
		/// closed, and when the selected text changes while editing. The stand-in's editors show no
		/// drop-down and no selection of their own, so these are not raised.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler BeforeDropDown;
		public event EventHandler AfterDropDown;
		public event EventHandler AfterCloseUp;
		public event EventHandler SelectionChanged;

		/// <summary>Whether the editor has a drop-down (no, by default).</summary>
		public virtual bool SupportsDropDown
		{
			get { return false; }
		}

		/// <summary>Whether the editor is entering edit mode now (between the start and the end of <see cref="EnterEditMode"/>).</summary>
		public bool IsEnteringEditMode
		{
			get { return this.isEnteringEditMode; }
		}

		/// <summary>Converts the values shown (null for none).</summary>
		public IEditorDataFilter DataFilter { get; set; }

		/// <summary>Whether the editor is editing a value now.</summary>
		public virtual bool IsInEditMode
		{
			get { return this.elementBeingEdited != null; }
		}

		/// <summary>The element whose value is being edited (null when not in edit mode).</summary>
		public EmbeddableUIElementBase ElementBeingEdited
		{
			get { return this.elementBeingEdited; }
		}

		/// <summary>The value: while editing the edited one, afterwards the last one edited.</summary>
		public virtual object Value
		{
			get { return this.IsInEditMode ? this.GetEditedValue() : this.editedValue; }
			set { this.editedValue = value; }
		}

		/// <summary>Whether the editor's text can be selected (not by default).</summary>
		public virtual bool SupportsSelectableText
		{
			get { return false; }
		}

		/// <summary>Whether the editor can show a value of the type (any by default).</summary>
		public virtual bool CanRenderType(Type type)
		{
			return true;
		}

		/// <summary>Whether values are compared as they are rather than by their text (when they are comparable).</summary>
		public virtual bool ComparesByValue(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return true;
		}

		/// <summary>The value as the owner shows it: formatted with the owner's format, "" for none.</summary>
		public virtual string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (valueToConvert == null || valueToConvert is DBNull)
				return string.Empty;
			string format = null;
			IFormatProvider provider = null;
			if (owner != null)
				owner.GetFormatInfo(ownerContext, out format, out provider);
			IFormattable formattable = valueToConvert as IFormattable;
			if (formattable != null && !string.IsNullOrEmpty(format))
				return formattable.ToString(format, provider);
			return Convert.ToString(valueToConvert, provider);
		}

		/// <summary>The edited value as the owner keeps it (as it is by default).</summary>
		public virtual object ValueToDataValue(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return valueToConvert;
		}

		/// <summary>Whether the edited text is a valid value.</summary>
		public virtual bool IsValid
		{
			get { return true; }
		}

		/// <summary>The text being edited (the value's text by default).</summary>
		public virtual string CurrentEditText
		{
			get
			{
				object value = this.Value;
				return value == null ? string.Empty : value.ToString();
			}
		}

		/// <summary>Whether the editor can take the keyboard focus (not by default).</summary>
		public virtual bool CanFocus
		{
			get { return false; }
		}

		/// <summary>Gives the editor the keyboard focus; false when it cannot take it.</summary>
		public virtual bool Focus()
		{
			return false;
		}

		public virtual int SelectionStart { get; set; }

		public virtual int SelectionLength { get; set; }

		/// <summary>
		/// Starts editing the value of the element: raises <see cref="BeforeEnterEditMode"/> (which
		/// may cancel) and then <see cref="AfterEnterEditMode"/>. False when it did not start.
		/// </summary>
		public virtual bool EnterEditMode(EmbeddableUIElementBase element)
		{
			if (element == null || this.disposed)
				return false;
			if (this.IsInEditMode && !this.ExitEditMode(false, true))
				return false;
			System.ComponentModel.CancelEventArgs before = new System.ComponentModel.CancelEventArgs();
			System.ComponentModel.CancelEventHandler beforeHandler = this.BeforeEnterEditMode;
			if (beforeHandler != null)
				beforeHandler(this, before);
			if (before.Cancel)
				return false;
			this.elementBeingEdited = element;
			this.editedValue = element.Owner == null ? null : this.GetValue(element.Owner, element.OwnerContext);
			this.isEnteringEditMode = true;
			try
			{
				this.OnEnterEditMode(element);
				EventHandler after = this.AfterEnterEditMode;
				if (after != null)
					after(this, EventArgs.Empty);
			}
			finally
			{
				this.isEnteringEditMode = false;
			}
			return true;
		}

		/// <summary>
		/// Stops editing: raises <see cref="BeforeExitEditMode"/> (which may cancel unless
		/// <paramref name="forceExit"/>, and may turn <paramref name="applyChanges"/> off) and then
		/// <see cref="AfterExitEditMode"/>. With the changes applied, <see cref="Value"/> keeps the
		/// edited value. False when the editor stays in edit mode.
		/// </summary>
		public virtual bool ExitEditMode(bool forceExit, bool applyChanges)
		{
			if (!this.IsInEditMode)
				return true;
			BeforeExitEditModeEventArgs before = new BeforeExitEditModeEventArgs(applyChanges);
			BeforeExitEditModeEventHandler beforeHandler = this.BeforeExitEditMode;
			if (beforeHandler != null)
				beforeHandler(this, before);
			if (before.Cancel && !forceExit)
				return false;
			if (before.ApplyChanges)
				this.editedValue = this.GetEditedValue();
			EmbeddableUIElementBase element = this.elementBeingEdited;
			this.elementBeingEdited = null;
			this.OnExitEditMode(element);
			EventHandler after = this.AfterExitEditMode;
			if (after != null)
				after(this, EventArgs.Empty);
			return true;
		}

		/// <summary>The value as edited so far (the value at the start by default).</summary>
		protected virtual object GetEditedValue()
		{
			return this.editedValue;
		}

		/// <summary>Called when editing starts (shows the edit control in editors that have one).</summary>
		protected virtual void OnEnterEditMode(EmbeddableUIElementBase element)
		{
		}

		/// <summary>Called when editing stopped (removes the edit control in editors that have one).</summary>
		protected virtual void OnExitEditMode(EmbeddableUIElementBase element)
		{
		}

		protected void RaiseValueChanged()
		{
			EventHandler handler = this.ValueChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		protected void RaiseKeyDown(KeyEventArgs e)
		{
			KeyEventHandler handler = this.KeyDown;
			if (handler != null)
				handler(this, e);
		}

		protected void RaiseKeyPress(KeyPressEventArgs e)
		{
			KeyPressEventHandler handler = this.KeyPress;
			if (handler != null)
				handler(this, e);
		}

		protected void RaiseKeyUp(KeyEventArgs e)
		{
			KeyEventHandler handler = this.KeyUp;
			if (handler != null)
				handler(this, e);
		}

		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>The size the editor needs to show the owner's value.</summary>
		public abstract Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool includeBorders, bool includePadding);

		/// <summary>The size the editor needs to show the owner's value within <paramref name="width"/> (no wider than it when it is positive).</summary>
		public Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool includeBorders, bool includePadding, int width)
		{
			Size size = this.GetSize(owner, ownerContext, valueOnly, includeBorders, includePadding);
			if (width > 0 && size.Width > width)
				size.Width = width;
			return size;
		}

		/// <summary>The element that shows the value (the previous one again when it fits).</summary>
		public abstract EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement);

		/// <summary>The element that shows the value; the button and focus flags do not change the plain element.</summary>
		public EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawAsActive, EmbeddableUIElementBase previousElement)
		{
			return this.GetEmbeddableElement(parentElement, owner, ownerContext, previousElement);
		}

		/// <summary>The element that shows the value; the button, focus and ink flags do not change the plain element.</summary>
		public EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawAsActive, bool showInkButton, EmbeddableUIElementBase previousElement)
		{
			return this.GetEmbeddableElement(parentElement, owner, ownerContext, previousElement);
		}

		/// <summary>The type of the element <see cref="GetEmbeddableElement(UIElement, EmbeddableEditorOwnerBase, object, EmbeddableUIElementBase)"/> makes.</summary>
		public virtual Type GetEmbeddableElementType()
		{
			return typeof(EmbeddableUIElementBase);
		}

		/// <summary>Whether the editor can edit values of the type (text by default).</summary>
		public virtual bool CanEditType(Type type)
		{
			return type == typeof(string);
		}

		/// <summary>Whether the editor's edit control has the focus.</summary>
		public virtual bool Focused
		{
			get { return false; }
		}

		/// <summary>Whether the editor handles the key itself while editing (not by default).</summary>
		public virtual bool IsInputKey(Keys keyData)
		{
			return false;
		}

		/// <summary>The accessible object of the editor inside <paramref name="parent"/>.</summary>
		public virtual AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return parent;
		}

		/// <summary>The owner's value passed through the data filter.</summary>
		protected object GetValue(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			object value = owner.GetValue(ownerContext);
			return this.DataFilter == null ? value : this.DataFilter.Convert(value);
		}

		public void Dispose()
		{
			if (this.disposed)
				return;
			if (this.IsInEditMode)
				this.ExitEditMode(true, false);
			this.disposed = true;
			this.OnDispose();
		}

		protected virtual void OnDispose()
		{
		}

		/// <summary>The type converter of a property that holds an editor component (standard conversions only).</summary>
		public class EmbeddableEditorComponentConverter : System.ComponentModel.TypeConverter
		{
		}

		/// <summary>The type converter of a property that holds an editor control (standard conversions only).</summary>
		public class EmbeddableEditorControlConverter : System.ComponentModel.TypeConverter
		{
		}
	}
}
