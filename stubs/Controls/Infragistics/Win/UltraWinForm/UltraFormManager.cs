// Stand-in for the absent part of the controls library: the body of the form manager.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>The paint messages that the MDI parent's window got while its painting was held back.</summary>
	[Flags]
	internal enum WmPaintEvents
	{
		None = 0,
		WM_NCPAINT = 1,
		WM_ERASEBKGND = 2,
	}

	/// <summary>
	/// The form manager: it gives its <see cref="Form"/> the library's form display style and
	/// answers what other controls (the status bar) ask of a toolbars manager. The stand-in draws
	/// no custom frame: the form keeps its standard Windows frame, and the window subclassers are
	/// not attached.
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public partial class UltraFormManager
	{
		private const int DefaultRoundedFormBorderWidth = 4;

		private readonly List<Form> maximizedMdiChildren = new List<Form>();
		private UltraLicense license;
		private Form form;
		private WmPaintEvents mdiParentInvalidation;
		private int initializing;
		internal bool isDisposing;

		public UltraFormManager() : this(null)
		{
		}

		public UltraFormManager(IContainer container) : base(container)
		{
			// A missing licensing file must not keep the component from working.
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraFormManager), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}
		}

		/// <summary>The form that the manager manages (null for none).</summary>
		[DefaultValue(null)]
		public Form Form
		{
			get { return this.form; }
			set
			{
				if (this.form == value)
					return;
				if (this.form != null)
					this.form.Disposed -= this.OnFormDisposed;
				this.form = value;
				if (this.form != null)
					this.form.Disposed += this.OnFormDisposed;
			}
		}

		/// <summary>Whether the MDI parent's own painting is held back (never: the stand-in draws no frame of its own).</summary>
		internal bool PreventMdiParentPaintProcessing
		{
			get { return false; }
		}

		internal void UpdateMdiParentInvalidationFlags(WmPaintEvents paintEvent)
		{
			this.mdiParentInvalidation |= paintEvent;
		}

		internal void RemoveMaximizedMdiChildForm(Form child)
		{
			if (child != null)
				this.maximizedMdiChildren.Remove(child);
		}

		internal void ClearMaximizedMdiChildren()
		{
			this.maximizedMdiChildren.Clear();
		}

		int IToolbarsManager.RoundedFormBorderWidth
		{
			get { return DefaultRoundedFormBorderWidth; }
		}

		FormDisplayStyle IToolbarsManager.FormDisplayStyle
		{
			get { return FormDisplayStyle.Standard; }
		}

		ToolbarFormBorderStyle IToolbarsManager.ToolbarFormBorderStyle
		{
			get { return ToolbarFormBorderStyle.NonThemed; }
		}

		// The form manager docks no toolbars in a container.
		System.Windows.Forms.Control IToolbarsManager.DockWithinContainer
		{
			get { return null; }
		}

		bool IToolbarsManager.IsFormActive
		{
			get { return this.form != null && Form.ActiveForm == this.form; }
		}

		void IToolbarsManager.ResolveFormBorderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		public void BeginInit()
		{
			this.initializing++;
		}

		public void EndInit()
		{
			if (this.initializing > 0)
				this.initializing--;
		}

		void IHandleUserPreferenceChanged.OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			if (this.form != null && !this.form.IsDisposed)
				this.form.Invalidate(true);
		}

		private void OnFormDisposed(object sender, EventArgs e)
		{
			this.Form = null;
		}

		protected override void Dispose(bool disposing)
		{
			this.isDisposing = true;
			if (disposing)
			{
				this.Form = null;
				this.maximizedMdiChildren.Clear();
			}
			base.Dispose(disposing);
		}

		/// <summary>The part of the MDI client subclasser that the stand-in keeps: its state.</summary>
		private partial class MdiClientSubClasser
		{
			private readonly UltraFormManager formManager;
			private readonly MdiClient mdiClient;
			private bool active;

			internal MdiClientSubClasser(UltraFormManager formManager, MdiClient mdiClient)
			{
				this.formManager = formManager;
				this.mdiClient = mdiClient;
				this.active = true;
			}
		}

		/// <summary>The part of the form subclasser that the stand-in keeps: its message handling passes everything on.</summary>
		private partial class FormSubClasser
		{
			private IComponentChangeService ComponentChangeService
			{
				get
				{
					ISite site = this.formManager.Site;
					return site == null ? null : site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				}
			}

			private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
			{
			}

			private void WndProcImpl(ref Message m)
			{
				base.WndProc(ref m);
			}
		}
	}
}
