using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace JobManager.Tests
{
	/// <summary>
	/// C6–C9 of the controls library: the status bar's panel layout and progress, the flow and
	/// grid-bag layout managers with the licence check, the tab and tile settings and the picture
	/// box, the runtime styling editor, the form manager and the combo editor element.
	/// </summary>
	public class ControlsTests
	{
		private static UltraStatusBar NewStatusBar(int width, params UltraStatusPanel[] panels)
		{
			UltraStatusBar bar = new UltraStatusBar();
			bar.Dock = DockStyle.None;
			bar.SizeGripVisible = DefaultableBoolean.False;
			bar.Size = new Size(width, 23);
			bar.Panels.AddRange(panels);
			bar.PerformLayout();
			return bar;
		}

		private static UltraStatusPanel Panel(PanelSizingMode mode, int width = 100, int minWidth = 10, string text = "")
		{
			UltraStatusPanel panel = new UltraStatusPanel();
			panel.SizingMode = mode;
			panel.Width = width;
			panel.MinWidth = minWidth;
			panel.Text = text;
			return panel;
		}

		/// <summary>C6: automatic, spring and fixed panels share the bar's width (2 pixels between panels).</summary>
		[Fact]
		public void StatusBar_LaysOutPanelsBySizingMode()
		{
			UltraStatusPanel auto = Panel(PanelSizingMode.Automatic, text: "P:");
			using (UltraStatusBar bar = NewStatusBar(600, auto, Panel(PanelSizingMode.Spring), Panel(PanelSizingMode.Fixed, 80), Panel(PanelSizingMode.Spring)))
			{
				int autoWidth = auto.AutoSizeWidth;
				int springs = 600 - autoWidth - 80 - 3 * 2;
				Assert.Equal(new Rectangle(0, 0, autoWidth, 23), bar.Controls[0].Bounds);
				Assert.Equal(new Rectangle(autoWidth + 2, 0, springs / 2, 23), bar.Controls[1].Bounds);
				Assert.Equal(new Rectangle(autoWidth + 2 + springs / 2 + 2, 0, 80, 23), bar.Controls[2].Bounds);
				Assert.Equal(600, bar.Controls[3].Bounds.Right);
			}
		}

		/// <summary>A spring panel whose minimum is above the even share keeps it; the other spring gets the rest.</summary>
		[Fact]
		public void StatusBar_SpringKeepsMinimumAboveShare()
		{
			using (UltraStatusBar bar = NewStatusBar(152, Panel(PanelSizingMode.Spring, minWidth: 90), Panel(PanelSizingMode.Spring, minWidth: 20)))
			{
				Assert.Equal(90, bar.Controls[0].Width);
				Assert.Equal(new Rectangle(92, 0, 60, 23), bar.Controls[1].Bounds);
			}
		}

		/// <summary>The progress value stays in its range; a second panel with the same key is refused.</summary>
		[Fact]
		public void StatusBar_ProgressRangeAndKeys()
		{
			using (UltraStatusBar bar = NewStatusBar(300))
			{
				UltraStatusPanel progress = new UltraStatusPanel { Key = "Progress", Style = PanelStyle.Progress };
				bar.Panels.Add(progress);
				ProgressBarInfo info = bar.Panels["Progress"].ProgressBarInfo;
				info.Value = 95;
				info.Value += info.SegmentWidth;
				Assert.Equal(info.Maximum, info.Value);
				info.Value = -5;
				Assert.Equal(info.Minimum, info.Value);
				Assert.Throws<ArgumentException>(() => bar.Panels.Add(new UltraStatusPanel { Key = "progress" }));
			}
		}

		/// <summary>C7: the flow layout centres full lines and wraps; the grid-bag layout gives the extra width by weight.</summary>
		[Fact]
		public void LayoutManagers_PlaceControls()
		{
			using (Panel flowPanel = new Panel { Size = new Size(300, 200) })
			using (UltraFlowLayoutManager flow = new UltraFlowLayoutManager())
			{
				flow.ContainerControl = flowPanel;
				for (int i = 0; i < 5; i++)
					flowPanel.Controls.Add(new Button { Size = new Size(80, 30) });
				Assert.Equal(new Point(25, 0), flowPanel.Controls[0].Location);
				Assert.Equal(new Point(195, 0), flowPanel.Controls[2].Location);
				Assert.Equal(new Point(67, 35), flowPanel.Controls[3].Location);
			}

			using (Panel gridPanel = new Panel { Size = new Size(300, 100) })
			using (UltraGridBagLayoutManager gridBag = new UltraGridBagLayoutManager())
			{
				gridBag.ContainerControl = gridPanel;
				Button wide = new Button { Size = new Size(50, 20) };
				Button fixedButton = new Button { Size = new Size(50, 20) };
				gridPanel.Controls.Add(wide);
				gridPanel.Controls.Add(fixedButton);
				GridBagConstraint c = gridBag.GetGridBagConstraint(wide);
				c.OriginX = 0;
				c.OriginY = 0;
				c.WeightX = 1;
				c.Fill = GridBagFill.Horizontal;
				gridBag.GetGridBagConstraint(fixedButton).OriginX = 1;
				gridBag.GetGridBagConstraint(fixedButton).OriginY = 0;
				Assert.Equal(new Rectangle(0, 0, 250, 20), wide.Bounds);
				Assert.Equal(new Rectangle(250, 0, 50, 20), fixedButton.Bounds);
			}
		}

		/// <summary>The licence check stays in force: a licensing file that cannot be verified is refused.</summary>
		[Fact]
		public void LayoutManager_RefusesUnverifiedLicensingFile()
		{
			string licensingFile = UltraLicenseProvider.GetLicensingFilePath(typeof(UltraGridBagLayoutManager));
			File.WriteAllText(licensingFile, string.Empty);
			try
			{
				Assert.Throws<LicenseException>(() => new UltraGridBagLayoutManager());
			}
			finally
			{
				File.Delete(licensingFile);
			}
			using (new UltraGridBagLayoutManager())
			{
			}
		}

		/// <summary>C8: tab and tile settings refuse negative sizes; the picture box is as large as its image.</summary>
		[Theory]
		[InlineData(5, -1)]
		[InlineData(-1, 5)]
		public void Settings_RefuseNegativeSizes(int width, int height)
		{
			TabSettings tabSettings = new TabSettings();
			Assert.Throws<NotSupportedException>(() => tabSettings.ImageSize = new Size(width, height));
			Assert.Throws<NotSupportedException>(() => tabSettings.Padding = new Size(width, height));
			using (UltraTilePanel tilePanel = new UltraTilePanel())
				Assert.Throws<ArgumentException>(() => tilePanel.TileSettings.MaximumSize = new Size(width, height));
		}

		[Fact]
		public void TileSettings_WithAppearance_RoundTripThroughBinaryFormatter()
		{
			using (UltraTilePanel tilePanel = new UltraTilePanel())
			{
				tilePanel.TileSettings.Appearance.BackColor = Color.Gold;
				MemoryStream stream = new MemoryStream();
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, tilePanel.TileSettings);
				stream.Position = 0;
				UltraTileSettings loaded = (UltraTileSettings)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
				Assert.Equal(Color.Gold, loaded.Appearance.BackColor);

				// The loaded settings pass on a change of their appearance.
				int changes = 0;
				loaded.SubObjectPropChanged += propChange => changes++;
				loaded.Appearance.ForeColor = Color.Red;
				Assert.Equal(1, changes);
			}
		}

		[Fact]
		public void PictureBox_PreferredSizeIsImageSize()
		{
			using (Bitmap image = new Bitmap(40, 20))
			using (UltraPictureBox pictureBox = new UltraPictureBox())
			{
				pictureBox.Image = image;
				Assert.Equal(new Size(40, 20), pictureBox.GetPreferredSize(Size.Empty));
			}
		}

		/// <summary>C9: the runtime styling editor opens with its caption; the form manager answers as a toolbars manager.</summary>
		[Fact]
		public void StylingEditorAndFormManager()
		{
			using (Form owner = new Form())
			using (AppStylistRuntime stylist = new AppStylistRuntime())
			using (UltraFormManager formManager = new UltraFormManager())
			{
				formManager.Form = owner;
				IToolbarsManager manager = formManager;
				Assert.Equal(FormDisplayStyle.Standard, manager.FormDisplayStyle);
				owner.Show();
				stylist.ShowRuntimeApplicationStylingEditor(owner, "Styles");
				Application.DoEvents();
				Form editor = Array.Find(owner.OwnedForms, f => f.Text == "Styles");
				Assert.NotNull(editor);
				Assert.True(editor.Visible);
				Assert.Null(stylist.CurrentFileName);
			}
		}

		private sealed class ValueOwner : EmbeddableEditorOwnerBase
		{
			public EditorWithCombo Editor;

			public override EmbeddableEditorBase GetEditor(object ownerContext)
			{
				return this.Editor;
			}

			public override object GetValue(object ownerContext)
			{
				return "value";
			}
		}

		private sealed class RootElement : ControlUIElementBase
		{
			public RootElement(Control control) : base(control, null)
			{
			}
		}

		/// <summary>The combo editor element puts its drop-down button as a square at the aligned side, or leaves it out.</summary>
		[Theory]
		[InlineData(ButtonDisplayStyle.Always, ButtonAlignment.Right, 80)]
		[InlineData(ButtonDisplayStyle.Always, ButtonAlignment.Left, 0)]
		[InlineData(ButtonDisplayStyle.Never, ButtonAlignment.Right, -1)]
		public void ComboEditorElement_PlacesDropDownButton(ButtonDisplayStyle displayStyle, ButtonAlignment alignment, int buttonX)
		{
			using (Control host = new Control())
			{
				ValueOwner owner = new ValueOwner();
				owner.Editor = new EditorWithCombo(owner) { ButtonDisplayStyle = displayStyle, ButtonAlignment = alignment };
				EditorWithComboUIElement element = (EditorWithComboUIElement)owner.Editor.GetEmbeddableElement(new RootElement(host), owner, null, null);
				element.Rect = new Rectangle(0, 0, 100, 20);
				element.VerifyChildElements();
				if (buttonX < 0)
					Assert.Null(element.DropDownButton);
				else
					Assert.Equal(new Rectangle(buttonX, 0, 20, 20), element.DropDownButton.Rect);
			}
		}

		[Fact]
		public void GridBagConstraint_SetBeforeTheControlJoinsTheContainer_Applies()
		{
			using (Panel gridPanel = new Panel { Size = new Size(300, 100) })
			using (UltraGridBagLayoutManager gridBag = new UltraGridBagLayoutManager())
			{
				gridBag.ContainerControl = gridPanel;
				Button wide = new Button { Size = new Size(50, 20) };
				GridBagConstraint c = gridBag.GetGridBagConstraint(wide);
				c.WeightX = 1;
				c.Fill = GridBagFill.Horizontal;
				gridPanel.Controls.Add(wide);
				Assert.Equal(new Rectangle(0, 0, 300, 20), wide.Bounds);
			}
		}
	}
}
