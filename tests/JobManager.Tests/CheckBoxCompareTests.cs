/*
 * Exercises the CheckBox compare engine end to end by writing two result files, comparing them
 * with Tools_cls and checking the report text and its final status word. Each test instance gets
 * its own temporary folder and runs under en-US until Dispose restores the caller's culture and
 * deletes the folder. The Compare helper builds both files from one generated template, lets a
 * test case edit either side and the settings through a delegate, then returns the engine's
 * report. Status reads the last status line from that report, so most cases only assert OK, WRN or
 * ERR. The theories route many small cases through one switch, and each case changes a single rule
 * or setting.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using VALSALOR.PlmJobManager.CheckBox;
using VALSALOR.Tools;
using Xunit;
using Cb = VALSALOR.PlmJobManager.CheckBox.Data_cls;
using Est = VALSALOR.PlmJobManager.CheckBox.Settings_cls.DiffEsimated_As_enum;

namespace JobManager.Tests
{
    /// <summary>
    /// CB2 (compare two CheckBox result files) through the compare engine
    /// VALSALOR.PlmJobManager.CheckBox.Tools_cls, and the rules of its sections: the settings
    /// that switch a compare or turn an error into a warning, the deviation limits at their
    /// bounds, the ignore lists, the classification bands, component matching, the text methods.
    /// </summary>
    public class CheckBoxCompareTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the Guid gives each test its own folder
        /// and parallel tests cannot overwrite each other's files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "CheckBoxCompareTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures the caller's
        /// culture before it is replaced with en-US.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public CheckBoxCompareTests()
        {
            Directory.CreateDirectory(dir);
            // A fixed culture keeps decimal values such as "1.5" in the written files and the
            // expected report lines the same on every machine; Compare_TextZerosAreCultureFree
            // overrides it again for its own run.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            // Restores the culture first, so a failing Delete cannot leave the thread in en-US or
            // in a culture a test set.
            Thread.CurrentThread.CurrentCulture = culture;
            // The recursive delete also removes the template, both compared files and any settings
            // files a test wrote.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes the template as the base of both files (with component handles, view points and
        /// anchors, as real files have them), lets the case change both, and compares them.
        /// </summary>
        private string Compare(Action<Cb.CheckBoxData_cls, Cb.CheckBoxData_cls, Settings_cls> change, Settings_cls settings = null, SettingsReport_cls report = null)
        {
            // The three files are rewritten on every call, so one test can call Compare more than
            // once, as the overall-status test does.
            string template = Path.Combine(dir, "template.xml"), file1 = Path.Combine(dir, "cb1.xml"), file2 = Path.Combine(dir, "cb2.xml");
            new Cb().WriteToTemplateXMLFile(template);
            // The template is read into two separate objects, so a case's edits to one side never
            // show up on the other.
            Cb data1 = new Cb(), data2 = new Cb();
            data1.ReadFromXMLFile(template);
            data2.ReadFromXMLFile(template);
            // Without settings from the caller, the engine runs on the defaults of a fresh
            // Settings_cls, which the expected statuses depend on.
            settings = settings ?? new Settings_cls();
            foreach (Cb.CheckBoxData_cls d in new[] { data1.Data.CheckBoxData, data2.Data.CheckBoxData })
            {
                // Gives every component a distinct handle (index 0 gets "PH=x R1000abc"),
                // identical on both sides, so the components pair up by handle unless a case
                // changes it.
                for (int i = 0; i < d.AssemblyData.Components.Count; i++) { d.AssemblyData.Components[i].Handle = "PH=x R100" + i + "abc"; }
                foreach (Cb.View v in d.Drawings.SelectMany(dr => dr.Views))
                {
                    // Every view on both sides gets the same anchor and border values, so views
                    // compare equal until a case moves one of them; borders of 10 make the
                    // viewpoint cases trace as 10.5 − 10 = 0.5 and 10.6 − 10 = 0.6.
                    v.ViewAnchorX = 1; v.ViewAnchorY = 2; v.ViewAnchorZ = 3;
                    v.ViewBorderXmin = 10; v.ViewBorderYmin = 10; v.ViewBorderXmax = 20; v.ViewBorderYmax = 20; v.ViewReferencePointX = 15; v.ViewReferencePointY = 15;
                }
            }
            // The case runs after the shared setup, so its edits override the handles and view
            // values above.
            change(data1.Data.CheckBoxData, data2.Data.CheckBoxData, settings);
            data1.WriteToXMLFile(file1);
            data2.WriteToXMLFile(file2);
            // A fresh SettingsReport_cls is used when none is given, so the report head only
            // carries custom descriptions in the test that passes them.
            return new Tools_cls(settings, report ?? new SettingsReport_cls()).CompairAndReturnResultString(file1, file2);
        }

        private static string Status(string report)
        {
            // Splits on CRLF and takes the last line that starts with the short result label, so
            // an earlier line with the same label is ignored; Last throws
            // InvalidOperationException when no such line exists.
            return report.Split(new[] { "\r\n" }, StringSplitOptions.None).Last(l => l.StartsWith(Tools_cls.ResultMsgShort_Label)).Substring(Tools_cls.ResultMsgShort_Label.Length).Trim();
        }

        /// <summary>
        /// Casts the first entity of the side to a type-26 entity, so the text and dimension cases
        /// need the template's first entity to be of that type or the cast throws.
        /// </summary>
        private static Cb.Entity_Type26 Dim(Cb.CheckBoxData_cls d) { return (Cb.Entity_Type26)d.Entities[0]; }

        /// <summary>
        /// Overwrites only the first text value of the first text block, so a case's text
        /// difference is confined to one place.
        /// </summary>
        private static void Text(Cb.CheckBoxData_cls d, string text) { Dim(d).TextInfoBlocks[0].Texts.TextValues_OrigXml[0] = text; }

        private static Cb.Entity_Type25 Hatch(string text)
        {
            // Both sides get a hatch with the same handle, so the two pair as one entity and
            // differ only in the text passed in.
            Cb.Entity_Type25 e = new Cb.Entity_Type25_SubType6 { Handle = "H R555abc", Type = "25", Subtype = "6" };
            e.TextInfoBlocks.Add(new Cb.TextInfo_cls { TextType = "6", Texts = new Cb.Texts_cls(text) });
            return e;
        }

        // CB2: two files that differ in three chosen places give those lines, the counts and the
        // overall status; the head names both files and the report's descriptions.
        [Fact]
        public void Compare_ReportListsTheDifferences_AndOverallStatus()
        {
            // These descriptions only appear in the report head, which the first three assertions
            // look for.
            SettingsReport_cls report = new SettingsReport_cls { Cb1DescShort = "before", Cb2DescShort = "after", CbReportDesc = "Upgrade test" };
            string text = Compare((a, b, s) =>
            {
                // Three edits give three lines: the attribute change is counted as an error, while
                // the CliName and layer object-count changes are counted as warnings, which
                // matches the 1 and 2 in the count lines.
                b.PartHeader.Attributes[0].Value = "changed";
                b.PartHeader.CliName = "other.prt";
                b.ModelData.Layers[1].Objects_n = 200;
            }, null, report);

            Assert.Contains("Upgrade test", text);
            Assert.Contains(Path.Combine(dir, "cb2.xml"), text);
            Assert.Contains("after", text);
            Assert.Contains(" ERR: PH.Attribute:##ExampleData_of_AttributeTitle01 CB1:[AttributeValue01] CB2:[changed]", text);
            Assert.Contains(" WRN: PH.CliName", text);
            Assert.Contains(" WRN: MD.Layer:##ExampleData_of_LayerName02.Objects_n CB1:[20] CB2:[200]", text);
            Assert.Contains("Errors..................:1", text);
            Assert.Contains("Warnings................:2", text);
            Assert.Equal("ERR", Status(text));
            // An unchanged pair must give OK, which also shows that the handles and view values
            // set up by Compare cause no differences on their own.
            Assert.Equal("OK", Status(Compare((a, b, s) => { })));
        }

        [Theory]
        // Part header: CliName, part history, attributes and their lists.
        [InlineData("cli", "WRN")]
        [InlineData("cli-info", "OK")]
        [InlineData("history", "ERR")]
        [InlineData("history-wrn", "WRN")]
        [InlineData("attr-wrn", "WRN")]
        [InlineData("attr-ignored", "OK")]
        [InlineData("attr-as-number", "OK")]
        [InlineData("attr-as-text", "ERR")]
        [InlineData("attr-null-is-0", "OK")]
        [InlineData("attr-noref-blank-wrn", "WRN")]
        [InlineData("attr-noref-blank-no", "OK")]
        [InlineData("attr-noref-value", "ERR")]
        // Model data: counts at their limits, ignore list, wire objects, layers, density.
        [InlineData("feature3d-5", "OK")]
        [InlineData("feature3d-6", "ERR")]
        [InlineData("refset-ignored", "OK")]
        [InlineData("refset-missing", "ERR")]
        [InlineData("wire-10", "OK")]
        [InlineData("wire-11", "WRN")]
        [InlineData("wire-11-err", "ERR")]
        [InlineData("layer-50", "OK")]
        [InlineData("layer-missing", "OK")]
        [InlineData("alive-features", "ERR")]
        [InlineData("density-0", "ERR")]
        [InlineData("density-0-wrn", "WRN")]
        // Assembly: member count, switches, levels, handles, matrix, callout, mating.
        [InlineData("member-1", "OK")]
        [InlineData("member-2", "ERR")]
        [InlineData("member-2-wrn", "WRN")]
        [InlineData("assembly-off", "OK")]
        [InlineData("level-2", "OK")]
        [InlineData("level-all", "ERR")]
        [InlineData("handle", "ERR")]
        [InlineData("instance-handle-only", "OK")]
        [InlineData("matrix-at-max", "OK")]
        [InlineData("matrix-over-max", "ERR")]
        [InlineData("callout-0", "WRN")]
        [InlineData("callout", "ERR")]
        [InlineData("mating", "ERR")]
        [InlineData("mating-off", "OK")]
        // Drawings: view points and anchors at their limit, anchors not listed, status, notes.
        [InlineData("viewpoint-0.5", "OK")]
        [InlineData("viewpoint-0.6", "ERR")]
        [InlineData("anchor-0.6", "ERR")]
        [InlineData("anchor-none", "ERR")]
        [InlineData("anchor-none-ok", "OK")]
        [InlineData("anchor-one-zero", "OK")]
        [InlineData("anchor-one-set", "ERR")]
        [InlineData("outofdate", "ERR")]
        [InlineData("outofdate-wrn", "WRN")]
        [InlineData("notes", "ERR")]
        [InlineData("notes-ok", "OK")]
        [InlineData("viewdep", "WRN")]
        [InlineData("viewdep-err", "ERR")]
        [InlineData("drawing-missing", "ERR")]
        // Entities: text methods and their estimates, type-25 subtypes, assoc, origin, size.
        [InlineData("text-ltz", "WRN")]
        [InlineData("text-ltz-err", "ERR")]
        [InlineData("text-ltz-no", "OK")]
        [InlineData("text-astext", "ERR")]
        [InlineData("text-value-wrn", "WRN")]
        [InlineData("en25", "ERR")]
        [InlineData("en25-ignored", "OK")]
        [InlineData("assoc", "ERR")]
        [InlineData("assoc-wrn", "WRN")]
        [InlineData("origin-0.5", "OK")]
        [InlineData("origin-0.6", "ERR")]
        [InlineData("textsize", "ERR")]
        [InlineData("textbox-height", "ERR")]
        [InlineData("textbox-off", "OK")]
        public void Compare_SettingsRules(string change, string status)
        {
            Assert.Equal(status, Status(Compare((a, b, s) =>
            {
                Cb.PartHeader_cls ph = b.PartHeader;
                // The first component and first view of each side; cases that edit a single side
                // change the second file (b, c2, v2) and leave the first as the template wrote it.
                Cb.Component c1 = a.AssemblyData.Components[0], c2 = b.AssemblyData.Components[0];
                Cb.View v1 = a.Drawings[0].Views[0], v2 = b.Drawings[0].Views[0];
                switch (change)
                {
                    case "cli": ph.CliName = "other.prt"; break;
                    case "cli-info": ph.CliName = "other.prt"; s.CliNameDif_AsWarning = false; break;
                    case "history":
                    case "history-wrn":
                        // Both history lines differ, in the count and in the user name, and
                        // PartHistoryCheck_AsErr alone decides whether that is reported as ERR or
                        // WRN.
                        a.PartHeader.PartHistory_1 = "9 current run"; ph.PartHistory_1 = "10 current run";
                        a.PartHeader.PartHistory_2 = "5 02 Jan 2012 10:00 user1 NX 7.5.0.32 Save";
                        ph.PartHistory_2 = "5 02 Jan 2012 10:00 user2 NX 7.5.0.32 Save";
                        s.PartHistoryCheck_AsErr = change == "history"; break;
                    case "attr-wrn": ph.Attributes[0].Value = "x"; s.Attribute_Dif_AsErr = false; break;
                    // The lowercase pattern is expected to match the template title
                    // "...AttributeTitle01", so the ignore list matching does not depend on case.
                    case "attr-ignored": ph.Attributes[0].Value = "x"; s.Attribute_IgnorList = new[] { "*title01" }; break;
                    case "attr-as-number":
                    case "attr-as-text":
                        // "1.50" and "1.5" differ as text but are equal as numbers, so only the
                        // case that adds the "*" number list passes.
                        a.PartHeader.Attributes[0].Value = "1.50"; ph.Attributes[0].Value = "1.5";
                        if (change == "attr-as-number") { s.Attr_value_compare_as_number_list = new[] { "*" }; }
                        break;
                    // An empty value on one side against "0" on the other passes only because the
                    // attribute title is in the null-ok list.
                    case "attr-null-is-0": a.PartHeader.Attributes[0].Value = ""; ph.Attributes[0].Value = "0"; s.Attr_value_null_ok_when_compValue_is_0_list = new[] { "*Title01" }; break;
                    // The new attribute exists only in the second file; with a blank value its
                    // difference is estimated by the setting (WRN or no report), while the next
                    // case with a value stays ERR even when blank values are not reported.
                    case "attr-noref-blank-wrn": ph.Attributes.Add(new Cb.Attribute { Titel = "New" }); s.Attr_WithNoRef_AndBlankValue_etimate_as = Est.DiffReport_as_WRN; break;
                    case "attr-noref-blank-no": ph.Attributes.Add(new Cb.Attribute { Titel = "New" }); s.Attr_WithNoRef_AndBlankValue_etimate_as = Est.DiffReport_NO; break;
                    case "attr-noref-value": ph.Attributes.Add(new Cb.Attribute { Titel = "New", Value = "v" }); s.Attr_WithNoRef_AndBlankValue_etimate_as = Est.DiffReport_NO; break;

                    case "feature3d-5": b.ModelData.Refsets[0].Feature3D_n = 15; break;
                    case "feature3d-6": b.ModelData.Refsets[0].Feature3D_n = 16; break;
                    // The expected OK needs "*Name0?" to cover both the removed refset and the
                    // first refset, whose count of 99 would otherwise fail.
                    case "refset-ignored": b.ModelData.Refsets[0].Feature3D_n = 99; b.ModelData.Refsets.RemoveAt(1); s.RefsetNames_IgnorList = new[] { "*Name0?" }; break;
                    case "refset-missing": b.ModelData.Refsets.RemoveAt(1); break;
                    case "wire-10": b.ModelData.Refsets[0].ObjectsWire_n = 110; break;
                    case "wire-11": b.ModelData.Refsets[0].ObjectsWire_n = 111; break;
                    case "wire-11-err": b.ModelData.Refsets[0].ObjectsWire_n = 111; s.ObjectsWire_n_dif_AsErr = true; break;
                    case "layer-50": b.ModelData.Layers[0].Objects_n = 60; break;
                    // A missing layer is expected to pass, unlike a missing refset, which fails.
                    case "layer-missing": b.ModelData.Layers.RemoveAt(0); break;
                    case "alive-features": a.ModelData.ModelDataBase.Features.AliveFeatures_n = 10; b.ModelData.ModelDataBase.Features.AliveFeatures_n = 11; break;
                    // The body is added only to the second file with a density of "0.0"; with
                    // Density_is_0_AsErr off, the "0" case drops to WRN.
                    case "density-0": b.ModelData.ModelDataBase.Bodies.Add(new Cb.Body { Handle = "B R1abc", Density = "0.0" }); break;
                    case "density-0-wrn": b.ModelData.ModelDataBase.Bodies.Add(new Cb.Body { Handle = "B R1abc", Density = "0" }); s.Density_is_0_AsErr = false; break;

                    case "member-1": c2.MemberCount = 2; break;
                    case "member-2": c2.MemberCount = 3; break;
                    case "member-2-wrn": c2.MemberCount = 3; s.MemberCount_Dif_AsErr = false; break;
                    case "assembly-off": c2.MemberCount = 3; s.Assembly_DoCompare = false; break;
                    // The suppress-state change on the second component passes at the default
                    // level limit and is only reported when -1 widens the compare to all levels.
                    case "level-2": b.AssemblyData.Components[1].SuppressState = "x"; break;
                    case "level-all": b.AssemblyData.Components[1].SuppressState = "x"; s.AssemblyComponentLevel_DoCompareUntilLevel = -1; break;
                    case "handle":
                        // Components without instance handle pair by their handle alone.
                        foreach (Cb.Component c in a.AssemblyData.Components.Concat(b.AssemblyData.Components)) { c.InstanceHandle = ""; }
                        c2.Handle = "PH=x R999abc"; break;
                    case "instance-handle-only":
                        // Without handles the components still pair, through their instance handles.
                        foreach (Cb.Component c in a.AssemblyData.Components.Concat(b.AssemblyData.Components)) { c.Handle = ""; }
                        break;
                    // The differences are 0.00001 (expected to pass) and 0.00002 (expected to
                    // fail), which brackets the default matrix deviation limit.
                    case "matrix-at-max": c1.Matrix.X1 = 1; c2.Matrix.X1 = 1.00001m; break;
                    case "matrix-over-max": c1.Matrix.X1 = 1; c2.Matrix.X1 = 1.00002m; break;
                    // "01" against "1" fails as is; with Callout_RemoveLeading0 on, it drops to
                    // WRN instead of passing.
                    case "callout-0": c1.Callout = "01"; c2.Callout = "1"; s.Callout_RemoveLeading0 = true; break;
                    case "callout": c1.Callout = "01"; c2.Callout = "1"; break;
                    case "mating": c2.Mating.MatingStatus = "broken"; break;
                    case "mating-off": c2.Mating.MatingStatus = "broken"; s.Mating_DoCompare = false; break;

                    case "viewpoint-0.5": v2.ViewBorderXmin = 10.5m; break;
                    case "viewpoint-0.6": v2.ViewBorderXmin = 10.6m; break;
                    case "anchor-0.6": v2.ViewAnchorZ = 3.6m; break;
                    case "anchor-none":
                    case "anchor-none-ok":
                        // Both views get the same value in all three anchor coordinates;
                        // ViewAnchorPointValuesNotListed_AsErr alone decides whether that state is
                        // ERR or OK.
                        foreach (Cb.View v in new[] { v1, v2 }) { v.ViewAnchorX = int.MinValue / 10; v.ViewAnchorY = int.MinValue / 10; v.ViewAnchorZ = int.MinValue / 10; }
                        s.ViewAnchorPointValuesNotListed_AsErr = change == "anchor-none"; break;
                    case "anchor-one-zero":
                    case "anchor-one-set":
                        v1.ViewAnchorX = int.MinValue / 10; v1.ViewAnchorY = int.MinValue / 10; v1.ViewAnchorZ = int.MinValue / 10;
                        // Only the first view gets the value; the second keeps the values from
                        // Compare (1, 2, 3), which give ERR, unless it is set to zeros, which
                        // pass.
                        if (change == "anchor-one-zero") { v2.ViewAnchorX = 0; v2.ViewAnchorY = 0; v2.ViewAnchorZ = 0; }
                        s.ViewAnchorPointValuesNotListed_AsErr = false; break;
                    case "outofdate": v2.OutOfDateStatus = 9; break;
                    case "outofdate-wrn": v2.OutOfDateStatus = 9; s.ViewOutOfDateStatus_Dif_AsErr = false; break;
                    case "notes": v1.ViewNotes_n = 1; v2.ViewNotes_n = 2; break;
                    case "notes-ok": v1.ViewNotes_n = 1; v2.ViewNotes_n = 2; s.ViewNotes_n_Dif_AsErr = false; break;
                    case "viewdep": b.Drawings[0].ViewDependentObjects_n = 99; break;
                    case "viewdep-err": b.Drawings[0].ViewDependentObjects_n = 99; s.ViewDependentObj_Dif_AsErr = true; break;
                    case "drawing-missing": b.Drawings[0].Name = "other"; break;

                    // After stripping zeros "Tol +-01.500" equals "Tol +-1.5": the default
                    // estimate reports WRN, and the setting can raise it to ERR or drop it;
                    // comparing as plain text gives ERR.
                    case "text-ltz": Text(a, "Tol +-01.500"); Text(b, "Tol +-1.5"); break;
                    case "text-ltz-err": Text(a, "Tol +-01.500"); Text(b, "Tol +-1.5"); s.Entity_Type26_TextCompairMethod_RemoveLeadingTrailingZeros = Est.DiffReport_as_ERR; break;
                    case "text-ltz-no": Text(a, "Tol +-01.500"); Text(b, "Tol +-1.5"); s.Entity_Type26_TextCompairMethod_RemoveLeadingTrailingZeros = Est.DiffReport_NO; break;
                    case "text-astext": Text(a, "Tol +-01.500"); Text(b, "Tol +-1.5"); s.Entity_Type26_TextCompairMethod = Settings_cls.TextCompairMethod_enum.AsText; break;
                    // A real value difference (1.5 against 1.6) is kept as WRN here only because
                    // Entity_Type26_TextValueDif_AsErr is off.
                    case "text-value-wrn": Text(a, "Tol +-1.5"); Text(b, "Tol +-1.6"); s.Entity_Type26_TextValueDif_AsErr = false; break;
                    case "en25":
                    case "en25-ignored":
                        a.Entities.Add(Hatch("A")); b.Entities.Add(Hatch("B"));
                        // The ignore list names the hatch subtype "6" as set in Hatch, so the
                        // differing texts "A" and "B" are not reported.
                        if (change == "en25-ignored") { s.EntitisType25_SubTypes_IgnorList = new[] { "6" }; }
                        break;
                    case "assoc": Dim(b).AssocEnt1 = "(null)"; break;
                    case "assoc-wrn": Dim(b).AssocEnt1 = "(null)"; s.Entity_Type26_AssocEnt_Dif_AsErr = false; break;
                    case "origin-0.5": Dim(b).Origin.X = 1.5m; break;
                    case "origin-0.6": Dim(b).Origin.X = 1.6m; break;
                    case "textsize": Dim(b).TextInfoBlocks[0].TextSize = 0.6; break;
                    case "textbox-height": Dim(b).TextboxHeight = 0.6; break;
                    case "textbox-off": Dim(b).TextboxHeight = 0.6; s.TextBoxSize_DoCompare = false; break;
                }
            })));
        }

        // Volume, centre of gravity and moment of inertia: classified by the standard bands of
        // their rule lists, on the prototype analysis (M1) or on the refsets (M2).
        [Theory]
        [InlineData("M1", "vol", 0.00004, "OK")]
        [InlineData("M1", "vol", 0.00007, "WRN")]
        [InlineData("M1", "vol", 0.0002, "ERR")]
        [InlineData("M1", "cog", 0.0007, "WRN")]
        [InlineData("M1", "moi", 0.2, "ERR")]
        [InlineData("M1", "moi", 0.03, "OK")]
        [InlineData("M2", "vol", 0.0002, "ERR")]
        [InlineData("M2", "cog", 0.002, "ERR")]
        [InlineData("M3", "vol", 0.0002, "ERR")]
        public void Compare_MassPropertiesBands(string method, string what, double dif, string status)
        {
            string text = Compare((a, b, s) =>
            {
                // Any method other than "M1" and "M2" selects M3, so the "M3" rows run the
                // auto-switch method.
                s.SolidBodiesCheck_Methode = method == "M1" ? Settings_cls.SolidBodiesCheck_Methode_enum.M1_PartSolidBodies
                    : method == "M2" ? Settings_cls.SolidBodiesCheck_Methode_enum.M2_PartAndAssemblySolidBodies
                    : Settings_cls.SolidBodiesCheck_Methode_enum.M3_PartSolidBodies_AutoSwitchTo_PartAndAssemblySolidBodies;
                foreach (Cb.CheckBoxData_cls d in new[] { a, b })
                {
                    // M1 reads the prototype analysis; under M3 it is missing, so M3 falls back to the refsets.
                    if (method == "M1") { d.ModelData.PrototypeAnalysis.Volume = 10; }
                    // Both sides first get identical values (volume 10, points 1, 2, 3) in the
                    // prototype analysis and the first refset, so only the offset below differs.
                    Cb.Refset r = d.ModelData.Refsets[0];
                    r.Volume = 10;
                    foreach (Cb.Point3D p in new[] { d.ModelData.PrototypeAnalysis.CentreOfGravity, d.ModelData.PrototypeAnalysis.MomentOfInertia, r.CentreOfGravity, r.MomentOfInertia }) { p.X = 1; p.Y = 2; p.Z = 3; }
                }
                Cb.Refset r2 = b.ModelData.Refsets[0];
                Cb.PrototypeAnalysisData_cls p2 = b.ModelData.PrototypeAnalysis;
                // The offset goes into both the prototype analysis and the refset, so whichever
                // source the method reads sees the same difference: on a volume of 10, +0.00004
                // passes, +0.00007 warns and +0.0002 fails under M1.
                if (what == "vol") { p2.Volume += dif; r2.Volume += dif; }
                if (what == "cog") { p2.CentreOfGravity.X += (decimal)dif; r2.CentreOfGravity.X += (decimal)dif; }
                if (what == "moi") { p2.MomentOfInertia.X += (decimal)dif; r2.MomentOfInertia.X += (decimal)dif; }
            });
            Assert.Equal(status, Status(text));
            // M3 is expected to report the refset source because its prototype volume is left
            // unset.
            Assert.Contains(method == "M1" ? "PrototypeAnalysis (M1)" : "Refsets (M2)", text);
        }

        // The text compare ignores leading and trailing zeros in any culture ("10.50" = "10.5"
        // also where the decimal separator is a comma).
        [Theory]
        [InlineData("en-US")]
        [InlineData("de-DE")]
        public void Compare_TextZerosAreCultureFree(string cultureName)
        {
            // Overrides the en-US culture set by the constructor; Dispose restores the original
            // culture afterwards.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureName);
            string text = Compare((a, b, s) => { Text(a, "L=10.50"); Text(b, "L=10.5"); });
            // The report shows the zero-stripped text with a dot even under de-DE, and the
            // difference stays a warning.
            Assert.Contains("equal without leading/trailing zeros:'L=10.5'", text);
            Assert.Equal("WRN", Status(text));
        }

        // A file that can't be read gives an error line; the debug setting lists the settings
        // used; the performance setting adds the run times.
        [Fact]
        public void Compare_UnreadableFile_DebugAndPerfData()
        {
            string file = Path.Combine(dir, "cb.xml");
            new Cb().WriteToTemplateXMLFile(file);
            // The second file is never written, so reading CB2 fails while CB1 is a valid
            // template.
            string text = new Tools_cls(new Settings_cls(), new SettingsReport_cls()).CompairAndReturnResultString(file, Path.Combine(dir, "missing.xml"));
            Assert.Contains(" ERR: CB2.File can't be read", text);
            Assert.Equal("ERR", Status(text));

            // The second part uses a readable pair and only checks the extra report lines that the
            // two settings add.
            text = Compare((a, b, s) => { s.DebugDetailsToCheckBoxCompairReport = true; s.PerfDataEvaluate = true; });
            Assert.Contains(" |-> Matrix_DeviationMax....", text);
            Assert.Contains(" Run.Duration", text);
        }

        // CB3: the settings file is read with its values and the standard bands; a broken file is
        // told through the return object and still gives the defaults.
        [Fact]
        public void Settings_ReadFromXML_GoodAndBrokenFile()
        {
            string good = Path.Combine(dir, "CheckBoxSettings_good.xml"), broken = Path.Combine(dir, "CheckBoxSettings_broken.xml");
            Settings_cls written = new Settings_cls { MemberCountDeviationMax = 7 };
            // Only MemberCountDeviationMax is changed from its default, so the checks below can
            // tell the written value apart from the defaults that survive.
            new JF_ObjectSerialization_cls().WriteToXML_DPNE(written, good);
            // The XML is cut off inside an element, so deserialisation must fail.
            File.WriteAllText(broken, "<Settings_cls><MemberCountDeviationMax>x");

            JF_Return_cls ret = new JF_Return_cls();
            Settings_cls read = new Tools_cls(good).Settings_Obj_ReadFromXML(good, ref ret);
            Assert.True(ret.ResultIsEverythingOk);
            Assert.Equal(7, read.MemberCountDeviationMax);
            // These settings were left at their defaults when written and must come back the same:
            // three standard volume bands and the path of the file read.
            Assert.True(read.MemberCount_Dif_AsErr);
            Assert.Equal(3, read.VolumeDeviation_ResultClassiRules.Count);
            Assert.Equal(good, read.zzCBSettingsFile_DPNE);

            ret = new JF_Return_cls();
            read = new Tools_cls(broken).Settings_Obj_ReadFromXML(broken, ref ret);
            // The failure is reported through the return object rather than thrown, and a settings
            // object with the standard bands is still returned.
            Assert.False(ret.ResultIsEverythingOk);
            Assert.NotNull(read);
            Assert.Equal(3, read.CentreOfGravity_ResultClassiRules.Count);
        }
    }
}
