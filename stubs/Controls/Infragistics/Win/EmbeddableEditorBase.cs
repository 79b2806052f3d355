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

		protected EmbeddableEditorBase(EmbeddableEditorOwnerBase defaultOwner)
		{
		}

		/// <summary>Converts the values shown (null for none).</summary>
		public IEditorDataFilter DataFilter { get; set; }

		/// <summary>Whether the editor is editing a value now (the plain stand-in edits none).</summary>
		public virtual bool IsInEditMode
		{
			get { return false; }
		}

		/// <summary>The value being edited (null when not in edit mode).</summary>
		public virtual object Value
		{
			get { return null; }
		}

		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>The size the editor needs to show the owner's value.</summary>
		public abstract Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool includeBorders, bool includePadding);

		/// <summary>The element that shows the value (the previous one again when it fits).</summary>
		public abstract EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement);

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
