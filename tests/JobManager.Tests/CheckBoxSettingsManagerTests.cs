using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using VALSALOR.PlmJobManager.CBConfig_Settings;
using VALSALOR.PlmJobManager.CheckBox;
using VALSALOR.PlmJobManager.CheckBox.SettingsManager;
using VALSALOR.PlmJobManager.CheckBox.SettingsManager.My;
using VALSALOR.Tools;
using Xunit;
using CbSettings = VALSALOR.PlmJobManager.CheckBox.Settings_cls;
using Frm = VALSALOR.PlmJobManager.CheckBox.SettingsManager.CheckBoxSettingsManager_frm;
using SmTools = VALSALOR.PlmJobManager.CheckBox.SettingsManager.Tools_cls;

namespace JobManager.Tests
{
    /// <summary>
    /// CB1-CB8: the CheckBox Settings Manager started by its Main (My.MyApplication) on a root
    /// folder that the test writes: 02-BinClient.Custom with a CheckBox settings file, a manager
    /// config and a server-settings file, and two groups of CheckBox result files (P100_sheet with
    /// its TIFF images, P200_part) in a data folder.
    /// </summary>
    public class CheckBoxSettingsManagerTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "CheckBoxSettingsManagerTests_" + Guid.NewGuid().ToString("N"));
        private readonly string custom, data, xml1, xml2;
        private readonly DialogCloser closer;

        public CheckBoxSettingsManagerTests()
        {
            custom = Path.Combine(root, "02-BinClient.Custom");
            data = Path.Combine(root, "data");
            Directory.CreateDirectory(custom);
            Directory.CreateDirectory(data);
            new JF_ObjectSerialization_cls().WriteToXML_DPNE(new CbSettings(), Path.Combine(custom, "CheckBoxSettings.xml"));
            new CBConfig_Settings_cls { CheckBoxSettingsXml = "CheckBoxSettings.xml", JobServerSettingsXml = "ServerSettings_Test.xml" }.WriteSettingsFile(Path.Combine(custom, "CBMgrConfig.xml"));
            Directory.CreateDirectory(Path.Combine(root, "01-BinServer"));
            File.WriteAllText(Path.Combine(custom, "ServerSettings_Test.xml"), "<?xml version=\"1.0\" encoding=\"Windows-1252\"?>\n<MyAppl_ServerSettings_cls><Licence_Customer_NameShort>ABC</Licence_Customer_NameShort><Dir_Root1_DP>" + root + "</Dir_Root1_DP></MyAppl_ServerSettings_cls>");
            foreach (string name in new[] { "P100_sheet_#NX80", "P100_sheet_#NX40", "P200_part_#NX80", "P200_part_#NX40" })
            {
                new Data_cls().WriteToTemplateXMLFile(Path.Combine(data, name + ".xml"));
            }
            foreach (string name in new[] { "P100_sheet_SH1_#NX80", "P100_sheet_SH1_#NX40", "P100_sheet_SH1_#NX80_#NX40_merge" })
            {
                using (Bitmap image = new Bitmap(120, 90)) image.Save(Path.Combine(data, name + ".tif"), ImageFormat.Tiff);
            }
            File.WriteAllText(Path.Combine(data, "P100_sheet_SH1_#NX80.cgm"), "cgm");
            xml1 = Path.Combine(data, "P100_sheet_#NX80.xml");
            xml2 = Path.Combine(data, "P100_sheet_#NX40.xml");
            closer = new DialogCloser();
        }

        public void Dispose()
        {
            closer.Dispose();
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Runs the program's Main with the arguments; the check runs once the form is shown, then
        /// the form closes. The settings a new process starts without are reset first.
        /// </summary>
        private static void Start(Action<Frm> check, params string[] args)
        {
            SmTools.GetTools_obj().jobMgrSettings_obj = new VALSALOR.PlmJobManager.JobServer.SettingsManager.MyAppl_ServerSettings_cls();
            SmTools.GetTools_obj().CBconfig_Obj = new CBConfig_Settings_cls();
            Frm form = MyProject.Forms.CheckBoxSettingsManager_frm;
            Exception failure = null;
            form.Shown += (s, e) => form.BeginInvoke(new Action(() =>
            {
                try { check(form); } catch (Exception ex) { failure = ex; }
                form.Close();
            }));
            MyApplication.Main(args);
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private string[] Args(params string[] more)
        {
            return new[] { "-JobMgr_Root_DP", root, "-CBConfigXml", "CBMgrConfig.xml" }.Concat(more).ToArray();
        }

        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static List<string> Items(ComboBox box)
        {
            return box.Items.Cast<object>().Select(i => i.ToString()).ToList();
        }

        private static List<UltraTab> Tabs(UltraTabControl control)
        {
            return control.Tabs.Cast<UltraTab>().ToList();
        }

        private static string TabText(UltraTab tab)
        {
            return tab.TabPage.Controls[0].Text;
        }

        /// <summary>The tool's item as the toolbar shows it (popup items included).</summary>
        private static ToolStripItem Tool(Frm form, string key)
        {
            IEnumerable<ToolStripItem> items = form.Controls.OfType<UltraToolbarsDockArea>().SelectMany(a => a.Controls.OfType<ToolStrip>()).SelectMany(s => s.Items.Cast<ToolStripItem>());
            for (List<ToolStripItem> level = items.ToList(); level.Count > 0; level = level.OfType<ToolStripDropDownItem>().SelectMany(d => d.DropDownItems.Cast<ToolStripItem>()).ToList())
            {
                ToolStripItem item = level.FirstOrDefault(i => i.Name == key);
                if (item != null) return item;
            }
            throw new KeyNotFoundException(key);
        }

        /// <summary>An uncompressed 8-bit grey TIFF of 120x90 pixels of one shade.</summary>
        private static void WriteGreyTiff(string path, byte shade)
        {
            // Width, height, bits per sample, no compression, black is zero, data offset, one sample, data size.
            int[] tags = { 256, 120, 257, 90, 258, 8, 259, 1, 262, 1, 273, 110, 277, 1, 279, 120 * 90 };
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new byte[] { 0x49, 0x49, 42, 0, 8, 0, 0, 0, 8, 0 });
                for (int i = 0; i < tags.Length; i += 2)
                {
                    writer.Write((short)tags[i]);
                    writer.Write((short)3);
                    writer.Write(1);
                    writer.Write(tags[i + 1]);
                }
                writer.Write(0);
                writer.Write(Enumerable.Repeat(shade, 120 * 90).ToArray());
            }
        }

        /// <summary>Runs the program as a process of its own until the file appears.</summary>
        private static void StartProcess(string exe, string rootVariable, string waitFor)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            info.EnvironmentVariables.Remove("JobMgr_Root_DP");
            if (rootVariable != null) info.EnvironmentVariables["JobMgr_Root_DP"] = rootVariable;
            using (Process program = Process.Start(info))
            {
                Stopwatch watch = Stopwatch.StartNew();
                while (!File.Exists(waitFor) && !program.HasExited && watch.ElapsedMilliseconds < 30000) System.Threading.Thread.Sleep(100);
                if (!program.HasExited) program.Kill();
            }
            Assert.True(File.Exists(waitFor));
        }

        /// <summary>A shell script that appends its arguments to the log file.</summary>
        private static string Recorder(string path, string log)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\necho \"$@\" >> '" + log + "'\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        // CB1: a start with the root folder as argument and no recorded config: the combo boxes
        // are filled from 02-BinClient.Custom, one new config is made and recorded (a second start
        // makes none), the settings show with their standard bands, the window size comes back.
        [Fact]
        public void CB1_Start_FillsComboBoxesRecordsOneNewConfigAndRestoresTheSize()
        {
            Start(form =>
            {
                Assert.Contains("CheckBoxSettings.xml", Items(form.CBXmlFilesComboBox));
                Assert.Equal(new[] { "CBMgrConfig.xml", "CBMgrConfig_2.xml" }, Items(form.CBMgrConfigFileComboBox).OrderBy(i => i));
                Assert.Equal("CBMgrConfig_2.xml", form.CBMgrConfigFileComboBox.Text);
                Assert.Equal("ServerSettings_Test.xml", SmTools.GetTools_obj().CBconfig_Obj.JobServerSettingsXml);
                Assert.NotEmpty(((CbSettings)form.CBSettings_PropertyGrid.SelectedObject).MomentOfInertia_ResultClassiRules);
                Assert.StartsWith("CheckBox Settings and Viewer (V", form.Text);
            }, "-JobMgr_Root_DP", root);
            Start(form =>
            {
                Assert.Equal(2, Items(form.CBMgrConfigFileComboBox).Count);
                Assert.Equal("CBMgrConfig_2.xml", form.CBMgrConfigFileComboBox.Text);
                form.Size = new Size(600, 450);
            }, "-JobMgr_Root_DP", root);
            Start(form => Assert.Equal(new Size(600, 450), form.Size), "-JobMgr_Root_DP", root);
            Assert.Empty(closer.Texts);
        }

        // CB1: without the argument the root comes from %JobMgr_Root_DP%, without that from the
        // program's ancestor folder named like JobManagerV2 (the program started as a process, the
        // first start there makes the settings and config files of the root).
        [Fact]
        public void CB1_Start_RootFromEnvironmentThenFromAncestorFolder()
        {
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CheckBoxSettingsManager.exe");
            StartProcess(program, root, Path.Combine(custom, "CBMgrConfig_2.xml"));

            string jobManager = Path.Combine(root, "JobManagerV2"), bin = Path.Combine(jobManager, "01-Bin", "CBMgr");
            Directory.CreateDirectory(bin);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(f => f.EndsWith(".dll") || f == program))
            {
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            }
            StartProcess(Path.Combine(bin, "CheckBoxSettingsManager.exe"), null, Path.Combine(jobManager, "02-BinClient.Custom", "CBMgrConfig.xml"));
            Assert.True(File.Exists(Path.Combine(jobManager, "02-BinClient.Custom", "CheckBoxSettings.xml")));
        }

        // CB2: -Compare compares the two files with the current settings and shows the report in
        // a new tab; the report is written to a …_CBDif.txt; the toolbar's Compare adds another.
        [Fact]
        public void CB2_Compare_ShowsReportTabWritesItAndComparesAgainFromToolbar()
        {
            Start(form =>
            {
                UltraTab report = Tabs(form.CompareUltraTabControl).Single(t => t.Text.StartsWith("Comp. "));
                Assert.Contains(VALSALOR.PlmJobManager.CheckBox.Tools_cls.ResultMsgShort_Label, TabText(report));
                Assert.Same(report, form.CompareUltraTabControl.SelectedTab);

                Tool(form, "Open Compare Result in TXT Editor").PerformClick();
                string written = Path.Combine(Path.GetTempPath(), "P100_sheet_#NX40_#NX80_CBDif.txt");
                Assert.Equal(TabText(report), File.ReadAllText(written));
                File.Delete(written);

                Tool(form, "Compare").PerformClick();
                Assert.Equal(2, Tabs(form.CompareUltraTabControl).Count(t => t.Text.StartsWith("Comp. ")));
            }, Args("-CBXmlFile1", xml1, "-CBXmlFile2", xml2, "-Compare"));
        }

        // CB2, CB6: an existing original dif file keeps -Compare from running; it shows in its own
        // tab and gives the recent entry its result.
        [Fact]
        public void CB2_Compare_OriginalDifFileShownInsteadOfACompare()
        {
            string original = Path.Combine(data, "P100_sheet_#NX80_#NX40_CBDif.txt");
            File.WriteAllText(original, "original report\r\nResultMsgShort.....: OK-original\r\n");
            Start(form =>
            {
                Assert.DoesNotContain(Tabs(form.CompareUltraTabControl), t => t.Text.StartsWith("Comp. "));
                UltraTab originalTab = Tabs(form.CompareUltraTabControl).Single(t => t.Text == "Org. CB Dif File");
                Assert.Equal(original, originalTab.TabPage.Controls[0].Tag);
                Assert.Contains("OK-original", TabText(originalTab));
                Assert.Equal("OK-original", SmTools.GetTools_obj().actCBFilesAndResults_obj.result);
            }, Args("-CBXmlFile1", xml1, "-CBXmlFile2", xml2, "-Compare"));
        }

        // CB3: a new settings file with the standard settings, a changed value saved, a file
        // deleted after the question is answered with OK.
        [Fact]
        public void CB3_Settings_NewSaveAndDelete()
        {
            Start(form =>
            {
                form.TabControl1.SelectedTab = form.CBSettings;
                form.NewCBXmlFileButton.PerformClick();
                string file = Path.Combine(custom, "CheckBoxSettings_2.xml");
                Assert.True(File.Exists(file));
                Assert.Equal("CheckBoxSettings_2.xml", form.CBXmlFilesComboBox.Text);
                CbSettings settings = (CbSettings)form.CBSettings_PropertyGrid.SelectedObject;
                Assert.NotEmpty(settings.VolumeDeviation_ResultClassiRules);

                settings.Matrix_DeviationMax = 0.25;
                form.SaveCBXmlFileButton.PerformClick();
                Assert.Equal(0.25, new JF_ObjectSerialization_cls().ReadFromXML_DPNE<CbSettings>(file).Matrix_DeviationMax);

                closer.Answer = DialogResult.OK;
                form.DeleteCBXmlFileButton.PerformClick();
                WaitFor(() => !File.Exists(file));
                Assert.DoesNotContain("CheckBoxSettings_2.xml", Items(form.CBXmlFilesComboBox));
            }, Args());
        }

        // CB4: a new manager config is made, loaded and selected; a file's description is kept in
        // the selected config; a config is deleted after OK.
        [Fact]
        public void CB4_Config_NewDescriptionSavedAndDelete()
        {
            Start(form =>
            {
                form.TabControl1.SelectedTab = form.CBConfig;
                form.NewCBMgrConfigFileButton.PerformClick();
                string file = Path.Combine(custom, "CBMgrConfig_2.xml");
                Assert.True(File.Exists(file));
                Assert.Equal("CBMgrConfig_2.xml", form.CBMgrConfigFileComboBox.Text);
                Assert.Same(SmTools.GetTools_obj().CBconfig_Obj, form.cbConfigPropertyGrid.SelectedObject);
                Assert.Equal("ServerSettings_Test.xml", SmTools.GetTools_obj().CBconfig_Obj.JobServerSettingsXml);

                form.Cb1DescTextBox.Text = "first extract";
                typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.Cb1DescTextBox, new object[] { EventArgs.Empty });
                CBConfig_Settings_cls saved = new CBConfig_Settings_cls();
                saved.LoadSettings(file, ref saved);
                Assert.Equal("first extract", saved.Cb1DescShort);

                closer.Answer = DialogResult.OK;
                form.DeleteCBMgrConfigFileButton.PerformClick();
                WaitFor(() => !File.Exists(file));
                Assert.Equal(new[] { "CBMgrConfig.xml" }, Items(form.CBMgrConfigFileComboBox));
            }, Args());
        }

        // CB4: after a delete the config that the combo then shows is loaded (grid and
        // descriptions), and the next change in the grid is saved into it with its own values.
        [Fact]
        public void CB4_Config_DeleteLoadsTheConfigShownThen()
        {
            new CBConfig_Settings_cls { CheckBoxSettingsXml = "CheckBoxSettings.xml", JobServerSettingsXml = "ServerSettings_Test.xml", CBExtractionSuffix1 = "_2", Cb1DescShort = "second" }.WriteSettingsFile(Path.Combine(custom, "CBMgrConfig_2.xml"));
            Start(form =>
            {
                form.TabControl1.SelectedTab = form.CBConfig;
                closer.Answer = DialogResult.OK;
                form.DeleteCBMgrConfigFileButton.PerformClick();
                WaitFor(() => !File.Exists(Path.Combine(custom, "CBMgrConfig_2.xml")));
                Assert.Equal("CBMgrConfig.xml", form.CBMgrConfigFileComboBox.Text);
                Assert.Equal("", form.Cb1DescTextBox.Text);

                typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.cbConfigPropertyGrid, new object[] { new PropertyValueChangedEventArgs(null, null) });
                CBConfig_Settings_cls saved = new CBConfig_Settings_cls();
                saved.LoadSettings(Path.Combine(custom, "CBMgrConfig.xml"), ref saved);
                Assert.Equal("", saved.CBExtractionSuffix1);
                Assert.Equal("", saved.Cb1DescShort);
            }, "-JobMgr_Root_DP", root, "-CBConfigXml", "CBMgrConfig_2.xml");
        }

        // CB5: each pair of files of one group is recorded for the user, newest first; the popup
        // shows the entries and Exit; an entry reloads its files; a start without files loads the
        // newest entry.
        [Fact]
        public void CB5_RecentFiles_RecordedShownInPopupAndReloaded()
        {
            Start(form =>
            {
                form.xml1TextBox.Text = Path.Combine(data, "P200_part_#NX80.xml");
                form.xml2TextBox.Text = Path.Combine(data, "P200_part_#NX40.xml");
                List<CBFilesAndResults_cls> recent = SmTools.GetTools_obj().lastShownCBFilesAndResults_obj.lastShownFilesAndResults;
                Assert.Equal(new[] { "P200_part", "P100_sheet" }, recent.Select(r => r.groupname));

                ToolStripDropDownItem recentMenu = (ToolStripDropDownItem)Tool(form, CheckBoxSettingsManager_frm.LastFilesAndResultsToolKey);
                recentMenu.ShowDropDown();
                Assert.Equal(new[] { "P200_part", "P100_sheet", "Exit" }, recentMenu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                ToolStripItem entry = Tool(form, "lastLoadedFiles1");
                recentMenu.HideDropDown();
                entry.PerformClick();
                Assert.Equal(xml1, form.xml1TextBox.Text);
                Assert.Equal(xml2, form.xml2TextBox.Text);
            }, Args("-CBXmlFile1", xml1, "-CBXmlFile2", xml2));
            Assert.True(File.Exists(Path.Combine(custom, "ABC_WorkInst_TestSystem", Environment.UserName, "CBConfigSettings_User.xml")));
            Start(form => Assert.Equal(xml2, form.xml2TextBox.Text), Args());
        }

        // CB6: the groups of the folder, the group's images with size, type and date, the TIFF
        // compare tab that loads its viewer when selected, and a group change that loads its files.
        [Fact]
        public void CB6_GroupsImagesAndTiffCompare()
        {
            Start(form =>
            {
                Assert.Equal(new[] { "all", "P100_sheet", "P200_part" }, Items(form.selectCompareGroupComboBox).OrderBy(i => i));
                Assert.Equal("P100_sheet", form.selectCompareGroupComboBox.Text);
                List<UltraListViewItem> files = form.UltraListView1.Items.Cast<UltraListViewItem>().ToList();
                Assert.Equal(4, files.Count);
                UltraListViewItem cgm = files.Single(i => i.Value.Equals("P100_sheet_SH1_#NX80.cgm"));
                Assert.Equal(".cgm File", cgm.SubItems[form.UltraListView1.SubItemColumns["type"]].Value);
                Assert.EndsWith(" KB", (string)cgm.SubItems[form.UltraListView1.SubItemColumns["size"]].Value);
                Assert.Equal(2, cgm.Appearance.Image);

                UltraTab tiffTab = Tabs(form.CompareUltraTabControl).Single(t => t.Text == "SH1");
                form.CompareUltraTabControl.SelectedTab = tiffTab;
                TiffCompareViewer viewer = (TiffCompareViewer)tiffTab.TabPage.Controls[0];
                List<PictureBox> pictures = new List<PictureBox>();
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                pictures.AddRange(all(viewer).OfType<PictureBox>());
                WaitFor(() => pictures.All(p => p.Image != null));
                Assert.Equal(new Size(12, 9), pictures.Where(p => p.SizeMode == PictureBoxSizeMode.Zoom).Select(p => p.Image.Size).Distinct().Single());

                form.selectCompareGroupComboBox.SelectedItem = "P200_part";
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.selectCompareGroupComboBox, new object[] { EventArgs.Empty });
                Assert.Equal(Path.Combine(data, "P200_part_#NX80.xml"), form.xml1TextBox.Text);
                Assert.Equal(Path.Combine(data, "P200_part_#NX40.xml"), form.xml2TextBox.Text);
            }, Args("-CBXmlFile1", xml1, "-CBXmlFile2", xml2));
        }

        // CB6: the full-size image of a TIFF compare tab shows on screen, first the merged image,
        // then the one whose thumbnail is clicked (grey TIFFs, as drawings are stored).
        [Fact]
        public void CB6_TiffCompare_FullSizeImageShowsOnScreen()
        {
            WriteGreyTiff(Path.Combine(data, "P100_sheet_SH1_#NX80_#NX40_merge.tif"), 0x40);
            WriteGreyTiff(Path.Combine(data, "P100_sheet_SH1_#NX80.tif"), 0x80);
            Start(form =>
            {
                UltraTab tiffTab = Tabs(form.CompareUltraTabControl).Single(t => t.Text == "SH1");
                form.CompareUltraTabControl.SelectedTab = tiffTab;
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                List<PictureBox> pictures = all(tiffTab.TabPage.Controls[0]).OfType<PictureBox>().ToList();
                WaitFor(() => pictures.All(p => p.Image != null));
                PictureBox full = pictures.Single(p => p.SizeMode == PictureBoxSizeMode.AutoSize);
                Func<Color> shown = () =>
                {
                    full.Refresh();
                    using (Bitmap shot = new Bitmap(1, 1))
                    {
                        using (Graphics g = Graphics.FromImage(shot)) g.CopyFromScreen(full.PointToScreen(new Point(5, 5)), Point.Empty, new Size(1, 1));
                        return shot.GetPixel(0, 0);
                    }
                };
                WaitFor(() => shown().ToArgb() == Color.FromArgb(0x40, 0x40, 0x40).ToArgb());
                // The thumbnails in their order: merged, first, second image.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pictures.Where(p => p.SizeMode == PictureBoxSizeMode.Zoom).ElementAt(1), new object[] { EventArgs.Empty });
                WaitFor(() => shown().ToArgb() == Color.FromArgb(0x80, 0x80, 0x80).ToArgb());
            }, Args("-CBXmlFile1", xml1, "-CBXmlFile2", xml2));
        }

        // CB7: a configured program gets the selected file for #File1_DPNE#; the text editor
        // compares the report with both files; the folder opens in the file manager.
        [Fact]
        public void CB7_ExternalPrograms_GetTheirArguments()
        {
            string log = Path.Combine(root, "calls.txt");
            CbSettings settings = new CbSettings();
            settings.CBCmdProgDefs.Add(new CBCmdProgDef_cls { Extention = ".tif", CmdProg = Recorder(Path.Combine(root, "viewer.sh"), log), CmdOptions = "-view #File1_DPNE#" });
            new JF_ObjectSerialization_cls().WriteToXML_DPNE(settings, Path.Combine(custom, "CheckBoxSettings.xml"));
            Recorder(Path.Combine(root, "03-BinPublic", "PSPad editor", "PSPad.exe"), log);
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(Recorder(Path.Combine(root, "bin", "explorer.exe"), log)) + ":" + path);
            try
            {
                Start(form =>
                {
                    Application.DoEvents();
                    ListView shown = form.UltraListView1.Controls.OfType<ListView>().Single();
                    ListViewItem row = shown.Items.Cast<ListViewItem>().Single(r => r.Text == "P100_sheet_SH1_#NX40.tif");
                    row.Selected = true;
                    Application.DoEvents();
                    Rectangle bounds = shown.GetItemRect(row.Index);
                    typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shown, new object[] { new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 30, bounds.Y + bounds.Height / 2, 0) });
                    WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("-view " + Path.Combine(data, "P100_sheet_SH1_#NX40.tif")));

                    Tool(form, "Open and Compare in TXT Editor").PerformClick();
                    WaitFor(() => File.ReadAllText(log).Contains("/D " + xml1 + " " + xml2));
                    Tool(form, "Open CB Data Directory").PerformClick();
                    WaitFor(() => File.ReadAllText(log).Contains(data + Path.DirectorySeparatorChar + "\n"));
                }, Args("-CBXmlFile1", xml1, "-CBXmlFile2", xml2));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        // CB7: a file that two entries of the extension list match (".TIF;.TIFF") is handed over
        // once: one selected file fills no second placeholder, two fill #File1 and #File2 in order.
        [Fact]
        public void CB7_ExternalPrograms_EachSelectedFileHandedOverOnce()
        {
            string log = Path.Combine(root, "calls.txt"), a = Path.Combine(data, "P100_sheet_SH1_#NX80.tif"), b = Path.Combine(data, "P100_sheet_SH1_#NX40.tif");
            CbSettings settings = new CbSettings();
            settings.CBCmdProgDefs.Add(new CBCmdProgDef_cls { Extention = ".TIF;.TIFF", CmdProg = Recorder(Path.Combine(root, "diff.sh"), log), CmdOptions = "--left #File1_DPNE# --right #File2_DPNE#" });
            new JF_ObjectSerialization_cls().WriteToXML_DPNE(settings, Path.Combine(custom, "CheckBoxSettings.xml"));
            Start(form =>
            {
                Application.DoEvents();
                ListView shown = form.UltraListView1.Controls.OfType<ListView>().Single();
                foreach (string file in new[] { a, b })
                {
                    ListViewItem row = shown.Items.Cast<ListViewItem>().Single(r => r.Text == Path.GetFileName(file));
                    row.Selected = true;
                    Application.DoEvents();
                    Rectangle bounds = shown.GetItemRect(row.Index);
                    typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shown, new object[] { new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 30, bounds.Y + bounds.Height / 2, 0) });
                }
                WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("--right " + b));
                Assert.Equal("--left " + a + " --right " + b + "\n", File.ReadAllText(log));
            }, Args("-CBXmlFile1", xml1, "-CBXmlFile2", xml2));
        }

        // CB8: in view mode the settings tabs are gone and the title says so.
        [Fact]
        public void CB8_ViewMode_RemovesSettingsTabs()
        {
            Start(form =>
            {
                Assert.Equal(new[] { "Compare" }, Tabs(form.TabControl1).Select(t => t.Key));
                Assert.StartsWith("CheckBox Viewer (V", form.Text);
                Assert.False(form.UltraToolbarsManager2.Tools["Compare"].SharedProps.Enabled);
            }, Args("-ApplMode", "View"));
        }

        // CB6: files named without the group separator (the folder's path has an underscore) start
        // with no group but "all" and no error.
        [Fact]
        public void CB6_Groups_FileNamesWithoutSeparator()
        {
            string a = Path.Combine(data, "Before.xml"), b = Path.Combine(data, "After.xml");
            new Data_cls().WriteToTemplateXMLFile(a);
            new Data_cls().WriteToTemplateXMLFile(b);
            Start(form =>
            {
                Assert.Equal(b, form.xml2TextBox.Text);
                Assert.Equal(new[] { "all" }, Items(form.selectCompareGroupComboBox));
            }, Args("-CBXmlFile1", a, "-CBXmlFile2", b));
            Assert.Empty(closer.Texts);
        }
    }
}
