// Stand-in for the absent part of the controls library: the component that applies application styles to plain WinForms controls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Keeps, per plain WinForms control, whether application styles apply to it. No application
	/// style is loaded by the stand-in, so the controls keep their plain look.
	/// </summary>
	public class InboxControlStyler : Component, ISupportInitialize
	{
		private readonly Dictionary<Control, InboxControlStyleSettings> settings = new Dictionary<Control, InboxControlStyleSettings>();
		private ApplyAppStyling applyAppStyling = ApplyAppStyling.Full;
		private string defaultStyleSetName;
		private string defaultStyleLibraryName;

		public InboxControlStyler(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public ApplyAppStyling ApplyAppStyling
		{
			get { return this.applyAppStyling; }
			set { this.applyAppStyling = value; }
		}

		public string DefaultStyleSetName
		{
			get { return this.defaultStyleSetName; }
			set { this.defaultStyleSetName = value; }
		}

		public string DefaultStyleLibraryName
		{
			get { return this.defaultStyleLibraryName; }
			set { this.defaultStyleLibraryName = value; }
		}

		public void SetStyleSettings(Control control, InboxControlStyleSettings styleSettings)
		{
			this.settings[control] = styleSettings;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
