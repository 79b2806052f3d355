// Stand-in for the absent part of the controls library: what an embedded editor asks of the control that hosts it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// What an embedded editor asks of the control that hosts it: the value, appearance, borders
	/// and padding for an owner context. The defaults give nothing.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		public virtual bool DesignMode
		{
			get { return false; }
		}

		public abstract EmbeddableEditorBase GetEditor(object ownerContext);

		/// <summary>Whether the owner's value is shown on several lines (not by default).</summary>
		public virtual bool IsMultiLine(object ownerContext)
		{
			return false;
		}

		public abstract object GetValue(object ownerContext);

		/// <summary>Fills in the appearance asked for; returns whether anything was resolved.</summary>
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			return false;
		}

		/// <summary>The element that shows the editor for the context (null when none).</summary>
		public virtual EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			return null;
		}

		/// <summary>Whether the editor is drawn as active (Default: by its own rule).</summary>
		public virtual DefaultableBoolean DrawAsActive(object ownerContext)
		{
			return DefaultableBoolean.Default;
		}

		/// <summary>Whether the owner shows hot-tracking for the context.</summary>
		public virtual bool IsHotTrackingEnabled(object ownerContext)
		{
			return false;
		}

		public virtual bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			borderStyle = UIElementBorderStyle.Default;
			return false;
		}

		public virtual Color GetImageTransparentColor(object ownerContext)
		{
			return Color.Empty;
		}

		public virtual bool GetPadding(object ownerContext, out Size padding)
		{
			padding = Size.Empty;
			return false;
		}

		/// <summary>The largest value the editor accepts for the context (null: no limit).</summary>
		public virtual object GetMaxValue(object ownerContext)
		{
			return null;
		}

		/// <summary>The smallest value the editor accepts for the context (null: no limit).</summary>
		public virtual object GetMinValue(object ownerContext)
		{
			return null;
		}

		/// <summary>The format and format provider the editor shows the value with (none by default).</summary>
		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = null;
			provider = null;
		}

		public virtual Control GetControl(object ownerContext)
		{
			return null;
		}

		public virtual void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId)
		{
		}
	}
}
