// Stand-in for the absent part of the controls library: the small helpers that the controls share.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The small helpers that the controls share (system settings, mnemonics, forms, drawing objects).</summary>
	public static class Utilities
	{
		/// <summary>Marks a public type as meant for the library's own use.</summary>
		[AttributeUsage(AttributeTargets.All)]
		public sealed class InternalUseOnlyAttribute : Attribute
		{
		}

		/// <summary>Whether the system shows high-contrast colours.</summary>
		public static bool IsHighContrast
		{
			get { return SystemInformation.HighContrast; }
		}

		/// <summary>
		/// Whether the library asserts a permission before a protected call. The stand-in never
		/// does: it runs with full trust, where the call needs no assert.
		/// </summary>
		public static bool CanAssert
		{
			get { return false; }
		}

		/// <summary>The character after the first single ampersand of the text ('\0' when there is none).</summary>
		public static char GetFirstMnemonicChar(string text)
		{
			if (text == null)
				return '\0';
			for (int i = 0; i < text.Length - 1; i++)
			{
				if (text[i] != '&')
					continue;
				if (text[i + 1] != '&')
					return text[i + 1];
				i++;
			}
			return '\0';
		}

		/// <summary>The text without its mnemonic ampersands ("&amp;&amp;" stays as one ampersand).</summary>
		public static string StripMnemonics(string text)
		{
			if (string.IsNullOrEmpty(text))
				return text;
			StringBuilder result = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '&')
				{
					if (i + 1 < text.Length && text[i + 1] == '&')
					{
						result.Append('&');
						i++;
					}
					continue;
				}
				result.Append(text[i]);
			}
			return result.ToString();
		}

		public static Timer CreateTimer()
		{
			return new Timer();
		}

		public static Pen CreatePen(Color color)
		{
			return new Pen(color);
		}

		public static Brush CreateSolidBrush(Color color)
		{
			return new SolidBrush(color);
		}

		/// <summary>The font the appearances' text is measured with: the base font (the stand-in's appearances set no fonts).</summary>
		public static Font CreateLargestFont(AppearanceData[] appearances, Font baseFont, GdiDrawStringFlags flags)
		{
			return (Font)baseFont.Clone();
		}

		/// <summary>How the component was inherited in the designer (not inherited when it has no such attribute).</summary>
		public static InheritanceAttribute GetInheritanceAttribute(IComponent component)
		{
			InheritanceAttribute attribute = component == null ? null : TypeDescriptor.GetAttributes(component)[typeof(InheritanceAttribute)] as InheritanceAttribute;
			return attribute ?? InheritanceAttribute.NotInherited;
		}

		/// <summary>Whether the control is on the active form.</summary>
		public static bool IsControlOnActiveForm(Control control)
		{
			return IsControlOnActiveForm(control, false);
		}

		/// <summary>Whether the control is on the active form; with <paramref name="checkOwnerForms"/> a form whose owner or MDI parent is active counts too.</summary>
		public static bool IsControlOnActiveForm(Control control, bool checkOwnerForms)
		{
			Form form = control == null ? null : control.FindForm();
			Form active = Form.ActiveForm;
			if (form == null || active == null)
				return false;
			if (form == active)
				return true;
			if (!checkOwnerForms)
				return false;
			for (Form owner = form.Owner ?? form.MdiParent; owner != null; owner = owner.Owner ?? owner.MdiParent)
			{
				if (owner == active)
					return true;
			}
			return false;
		}

		public static Control GetParent(Control control)
		{
			return control == null ? null : control.Parent;
		}

		/// <summary>
		/// The component of the name: one of the container's designer components, or else a
		/// control of the name among the container's controls. Null when there is none.
		/// </summary>
		public static Component FindContainedComponentByName(Control container, string name)
		{
			if (container == null || string.IsNullOrEmpty(name))
				return null;
			if (container.Site != null && container.Site.Container != null)
			{
				foreach (IComponent component in container.Site.Container.Components)
				{
					if (component.Site != null && component.Site.Name == name)
						return component as Component;
				}
			}
			Control[] found = container.Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>Whether a button in the state shows pressed.</summary>
		public static bool IsPressed(UIElementButtonState state)
		{
			return (state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver
				|| (state & UIElementButtonState.StateButtonDown) != 0;
		}

		/// <summary>Whether a button in the state shows hot-tracked.</summary>
		public static bool IsHotTracked(UIElementButtonState state)
		{
			return (state & UIElementButtonState.MouseOver) != 0;
		}

		public static Screen GetPrimaryScreen()
		{
			return Screen.PrimaryScreen;
		}
	}
}
