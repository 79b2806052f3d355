/*
 * Compares two CheckBox result files under one settings object and builds a plain-text report in
 * the instance buffer Report_lp. A compare starts in CompairAndReturnResultString: it clears the
 * buffer and the three counters, loads settings when none are set yet, reads both files, writes
 * the head, runs the section comparisons in a fixed order, and ends with WriteEnd, which derives
 * the overall status from the counters. Every finding passes through Dif, which writes one line
 * and raises exactly one counter, so the counters always match the lines written. The buffer,
 * counters and the static tolerances and text method set on Data_cls types are shared state, so
 * one instance runs one compare at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using VALSALOR.Tools;
using JobManager.CmdTools.ResultClassification;

namespace VALSALOR.PlmJobManager.CheckBox
{
    /// <summary>
    /// The CheckBox compare engine. It reads a CheckBox settings file (Settings_cls) and compares
    /// two CheckBox result files (Data_cls) under those settings into a text report: a head, one
    /// section per part of the data, and the counts with the line "ResultMsgShort.....:" that
    /// carries the overall status (OK, WRN or ERR). Each difference is one line that says what
    /// differs, both values, and whether it counts as error (ERR), warning (WRN) or info (INF).
    /// </summary>
    public class Tools_cls
    {
        /// <summary>
        /// WriteEnd makes the report's last line from this label, a space and OK, WRN or ERR.
        /// </summary>
        public const string ResultMsgShort_Label = "ResultMsgShort.....:";

        /// <summary>
        /// "Not set" markers of Data_cls: counters of components and refsets, counters of
        /// drawings, views and features, and the point coordinates of refsets and matrices.
        /// </summary>
        private const long NotSetLong = long.MinValue + 1;
        /// <summary>
        /// CompareCount receives this as its marker for int counters, widened to long, and prints
        /// "n.s." for a side that holds it.
        /// </summary>
        private const int NotSetInt = int.MinValue / 10;
        /// <summary>
        /// HasValue treats a point as having no value when any coordinate equals this marker.
        /// </summary>
        private static readonly decimal NotSetDec = new decimal(-1, int.MaxValue, 0, true, 0);

        /// <summary>
        /// Null until a constructor or Settings_Obj_ReadFromXML sets it;
        /// CompairAndReturnResultString fills it before any section reads S.
        /// </summary>
        private Settings_cls Settings_Obj_lp;
        /// <summary>
        /// Never null after either constructor, so WriteHead can read its fields without a check.
        /// </summary>
        private SettingsReport_cls SettingsReport_Obj_lp;
        /// <summary>
        /// Read only when no settings object is set at compare time; an empty or missing path then
        /// gives default settings.
        /// </summary>
        private string SettingsFile_DPNE_lp = "";
        /// <summary>
        /// Replaced with a new builder at the start of each compare, so a second call on the same
        /// instance does not carry over earlier lines.
        /// </summary>
        private StringBuilder Report_lp = new StringBuilder();
        /// <summary>
        /// Raised only by Dif and read only by WriteEnd; reset together with the buffer.
        /// </summary>
        private int Err_n, Wrn_n, Inf_n;

        public Tools_cls(string SettingsFile_DPNE_p)
        {
            // A null path becomes "", for which File.Exists later returns false, so the defaults
            // are used.
            SettingsFile_DPNE_lp = SettingsFile_DPNE_p ?? "";
            SettingsReport_Obj_lp = new SettingsReport_cls();
        }

        public Tools_cls(Settings_cls Settings_Obj_p, SettingsReport_cls SettingsReport_Obj_p)
        {
            Settings_Obj_lp = Settings_Obj_p;
            // A null report object is replaced so that WriteHead always has description fields to
            // print.
            SettingsReport_Obj_lp = SettingsReport_Obj_p ?? new SettingsReport_cls();
        }

        /// <summary>
        /// Reads the settings file. A failed read is told through Return_Obj_p and still gives an
        /// object (the defaults), so the property grid has something to show. Empty rule lists get
        /// the standard bands.
        /// </summary>
        public Settings_cls Settings_Obj_ReadFromXML(string SettingsFile_DPNE_p, ref JF_Return_cls Return_Obj_p)
        {
            JF_ObjectSerialization_cls ObjSer_Obj = new JF_ObjectSerialization_cls();
            Settings_cls Settings_Obj = null;
            try
            {
                Settings_Obj = ObjSer_Obj.ReadFromXML_DPNE<Settings_cls>(SettingsFile_DPNE_p);
                // When the read returns normally, the serializer's own return object replaces the
                // one the caller passed in.
                Return_Obj_p = ObjSer_Obj.ReturnValues;
            }
            catch (Exception ex)
            {
                // The catch writes into the caller's object, so Return_Obj_p has to arrive
                // non-null.
                Return_Obj_p.ExMsg = "Tools_cls.Settings_Obj_ReadFromXML"; Return_Obj_p.Ex = ex;
            }
            if (Settings_Obj == null)
            {
                // An exception is made up only when none was recorded, so the caller can still see
                // that nothing usable was read while getting the default object.
                if (Return_Obj_p.Ex == null) { Return_Obj_p.Ex = new InvalidOperationException("No CheckBox settings in file: " + SettingsFile_DPNE_p); }
                Settings_Obj = new Settings_cls();
            }
            // Stored on the object itself so WriteHead can print it under CB.Settings.
            Settings_Obj.zzCBSettingsFile_DPNE = SettingsFile_DPNE_p;
            // Also runs on the defaults made above, so they get the standard bands as well.
            Settings_Obj.CheckStandards();
            // Kept as this instance's settings, so a later compare uses them without reading the
            // file again.
            Settings_Obj_lp = Settings_Obj;
            SettingsFile_DPNE_lp = SettingsFile_DPNE_p;
            return Settings_Obj;
        }

        /// <summary>
        /// Short alias used by all sections; it can be null only before
        /// CompairAndReturnResultString has run its settings step.
        /// </summary>
        private Settings_cls S
        {
            get { return Settings_Obj_lp; }
        }

        /// <summary>
        /// Reads both files as Data_cls, compares them under the settings and returns the whole
        /// report. A file that can't be read gives an error line in place of the sections.
        /// </summary>
        public string CompairAndReturnResultString(string Xml1_DPNE_p, string Xml2_DPNE_p)
        {
            Report_lp = new StringBuilder();
            // The counters must go back to zero here because WriteEnd derives the status from them
            // alone.
            Err_n = 0; Wrn_n = 0; Inf_n = 0;
            if (Settings_Obj_lp == null)
            {
                JF_Return_cls Return_Obj = new JF_Return_cls();
                // The return object is local, so a failed read here leaves only default settings,
                // with nothing written to the report.
                if (System.IO.File.Exists(SettingsFile_DPNE_lp)) { Settings_Obj_ReadFromXML(SettingsFile_DPNE_lp, ref Return_Obj); } else { Settings_Obj_lp = new Settings_cls(); }
            }
            // Runs even for settings passed to the constructor, so those also get the standard
            // bands before use.
            S.CheckStandards();

            Data_cls Cb1_Obj = new Data_cls();
            Data_cls Cb2_Obj = new Data_cls();
            // Both files are read before any output; a null Data afterwards is the sign of a
            // failed read that the code checks below.
            JF_Return_cls Ret1_Obj = Cb1_Obj.ReadFromXMLFile(Xml1_DPNE_p);
            JF_Return_cls Ret2_Obj = Cb2_Obj.ReadFromXMLFile(Xml2_DPNE_p);

            // The head is written even when a read failed; it leaves out the NX line for an
            // unreadable file.
            WriteHead(Xml1_DPNE_p, Xml2_DPNE_p, Cb1_Obj, Cb2_Obj);
            // When either file is unreadable, no data section is written at all, only one ERR line
            // per bad file, so the status is always ERR.
            if (Cb1_Obj.Data == null || Cb2_Obj.Data == null)
            {
                Section("CheckBox Files");
                if (Cb1_Obj.Data == null) { Dif(ResultStatus_enum.ERR, "CB1.File can't be read", Xml1_DPNE_p, "", Ret1_Obj.ResultMsgEvaluate); }
                if (Cb2_Obj.Data == null) { Dif(ResultStatus_enum.ERR, "CB2.File can't be read", "", Xml2_DPNE_p, Ret2_Obj.ResultMsgEvaluate); }
            }
            else
            {
                // An exception in any section stops all later sections; lines already written
                // stay, and one ERR line is added, so the status becomes ERR.
                try
                {
                    Data_cls.CheckBoxData_cls Cbd1 = Cb1_Obj.Data.CheckBoxData, Cbd2 = Cb2_Obj.Data.CheckBoxData;
                    // This call order is the order of the sections in the report.
                    ComparePartHeader(Cbd1.PartHeader, Cbd2.PartHeader);
                    CompareModelData(Cbd1.ModelData, Cbd2.ModelData);
                    CompareAssembly(Cbd1.AssemblyData, Cbd2.AssemblyData);
                    CompareDrawings(Cbd1.Drawings, Cbd2.Drawings);
                    CompareEntities(true, Cbd1, Cbd2);
                    CompareEntities(false, Cbd1, Cbd2);
                    // Performance lines are written only when the setting asks for them; they
                    // never change the counters.
                    if (S.PerfDataEvaluate) { ComparePerfData(Cb1_Obj.Data, Cb2_Obj.Data); }
                }
                catch (Exception ex)
                {
                    Dif(ResultStatus_enum.ERR, "Compare stopped by an error", Xml1_DPNE_p, Xml2_DPNE_p, ex.Message);
                }
            }
            // Always runs, so every report ends with the counts and the status line.
            WriteEnd();
            return Report_lp.ToString();
        }

        // ==========================================================================
        // == Report lines ==========================================================
        // ==========================================================================

        private void Line(string Text_p)
        {
            // Lines end with CR LF on any platform.
            Report_lp.Append(Text_p).Append("\r\n");
        }

        private void Label(string Label_p, object Value_p)
        {
            // All head, result and performance labels use the same pad width of 25, so the values
            // start in one column.
            Line(JF_ToolsString.StringPadRight(Label_p, 25, '.', ":", '~') + Value_p);
        }

        private void Section(string Name_p)
        {
            // A rule of dashes of the same width separates each section from the one before.
            Line(JF_ToolsString.StringPadRight("", 25, '-', "-", '~'));
            Line(Name_p + ":");
        }

        /// <summary>
        /// One difference line. OK counts as info (INF); UNK (no classification rule matched)
        /// counts as error.
        /// </summary>
        private void Dif(ResultStatus_enum Status_p, string What_p, object Cb1_p, object Cb2_p, string Reason_p = "")
        {
            // INF is the default, so OK and any status not listed below are counted as info.
            string Status_str = "INF";
            switch (Status_p)
            {
                case ResultStatus_enum.ERR:
                case ResultStatus_enum.UNK:
                    // UNK comes from Classify when no rule matched, and counts as an error.
                    Status_str = "ERR"; Err_n += 1; break;
                case ResultStatus_enum.WRN:
                    Status_str = "WRN"; Wrn_n += 1; break;
                default:
                    Inf_n += 1; break;
            }
            // Example: Dif(WRN, "PH.CliName", "A", "B") writes " WRN: PH.CliName CB1:[A] CB2:[B]";
            // a reason is added after one space only when it is not empty.
            Line(String.Format(" {0}: {1} CB1:[{2}] CB2:[{3}]{4}", Status_str, What_p, Cb1_p, Cb2_p, String.IsNullOrEmpty(Reason_p) ? "" : " " + Reason_p));
        }

        private void Dif(Settings_cls.DiffEsimated_As_enum Estimate_p, string What_p, object Cb1_p, object Cb2_p, string Reason_p = "")
        {
            // DiffReport_NO writes nothing and raises no counter.
            if (Estimate_p == Settings_cls.DiffEsimated_As_enum.DiffReport_NO) { return; }
            // Any estimate other than DiffReport_as_ERR is written as a warning.
            Dif(Estimate_p == Settings_cls.DiffEsimated_As_enum.DiffReport_as_ERR ? ResultStatus_enum.ERR : ResultStatus_enum.WRN, What_p, Cb1_p, Cb2_p, Reason_p);
        }

        private static ResultStatus_enum ErrOrWrn(bool AsErr_p)
        {
            // Turns a setting of the kind "…_AsErr" into ERR or WRN; it never gives OK.
            return AsErr_p ? ResultStatus_enum.ERR : ResultStatus_enum.WRN;
        }

        private void WriteHead(string Xml1_DPNE_p, string Xml2_DPNE_p, Data_cls Cb1_Obj, Data_cls Cb2_Obj)
        {
            SettingsReport_cls Rep = SettingsReport_Obj_lp;
            Line("CheckBox Compare Report");
            Label("Report", Rep.CbReportDesc);
            Label("CB1.File", Xml1_DPNE_p);
            Label("CB1.Desc", Rep.Cb1DescShort);
            Label("CB1.DescFull", Rep.Cb1DescFull);
            // Only for a file that was read, since the NX data hangs on Data.
            if (Cb1_Obj.Data != null) { Label("CB1.NX", Cb1_Obj.Data.NxData.NXVerPrint + " " + Cb1_Obj.Data.CheckBoxData.PartHeader.NXPartHistoryShort); }
            Label("CB2.File", Xml2_DPNE_p);
            Label("CB2.Desc", Rep.Cb2DescShort);
            Label("CB2.DescFull", Rep.Cb2DescFull);
            if (Cb2_Obj.Data != null) { Label("CB2.NX", Cb2_Obj.Data.NxData.NXVerPrint + " " + Cb2_Obj.Data.CheckBoxData.PartHeader.NXPartHistoryShort); }
            // The version stamp of the settings wins; the report's stamp is used only when that
            // one is null or empty.
            Label("CB.Version", String.IsNullOrEmpty(S.CbVersionStamp) ? Rep.CbVersionStamp : S.CbVersionStamp);
            Label("CB.Settings", S.zzCBSettingsFile_DPNE);
            // Local time of the compare, so two reports on the same files differ in this line.
            Label("Compare.Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            if (S.DebugDetailsToCheckBoxCompairReport)
            {
                Line("Settings used:");
                // Dumps every public property of the settings, in the order reflection returns
                // them.
                foreach (PropertyInfo Prop in typeof(Settings_cls).GetProperties())
                {
                    // Indexers are skipped because GetValue with no index arguments can't read
                    // them.
                    if (Prop.GetIndexParameters().Length > 0) { continue; }
                    object Value = Prop.GetValue(S, null);
                    // The string[] test must come before the ICollection test, since arrays are
                    // collections too; string lists are joined with commas, other collections such
                    // as rule lists show only their count, e.g. "3 item(s)".
                    if (Value is string[]) { Value = String.Join(",", (string[])Value); }
                    else if (Value is System.Collections.ICollection) { Value = ((System.Collections.ICollection)Value).Count + " item(s)"; }
                    // A wider pad of 65 is used here so the long property names still line up.
                    Line(JF_ToolsString.StringPadRight(" |-> " + Prop.Name, 65, '.', ":", '~') + Value);
                }
            }
        }

        private void WriteEnd()
        {
            Section("Result");
            Label("Errors", Err_n);
            Label("Warnings", Wrn_n);
            Label("Infos", Inf_n);
            // Example: 0 errors, 2 warnings and 5 infos give WRN; infos never affect the status.
            ResultStatus_enum Status = Err_n > 0 ? ResultStatus_enum.ERR : (Wrn_n > 0 ? ResultStatus_enum.WRN : ResultStatus_enum.OK);
            Line(ResultMsgShort_Label + " " + Status.ToString());
        }

        // ==========================================================================
        // == Helpers ===============================================================
        // ==========================================================================

        /// <summary>
        /// True when the name matches an entry of the list, ignoring case. An entry may hold the
        /// wildcards * and ?, so "*" matches every name and "FACET*" matches "FACETED".
        /// </summary>
        private static bool InList(string[] List_p, string Name_p)
        {
            // A null list matches no name.
            if (List_p == null) { return false; }
            foreach (string Pattern in List_p)
            {
                // Blank entries are skipped, so they never turn into a pattern that matches only
                // empty names.
                if (String.IsNullOrEmpty(Pattern)) { continue; }
                // The entry is trimmed and escaped, then the escaped * and ? are turned back into
                // wildcards; the anchors make the whole name match, e.g. "FACET*" becomes
                // ^FACET.*$ and does not match "MYFACET".
                string Regex_str = "^" + Regex.Escape(Pattern.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                // A null name is tested as "", which only patterns like "*" match.
                if (Regex.IsMatch(Name_p ?? "", Regex_str, RegexOptions.IgnoreCase)) { return true; }
            }
            return false;
        }

        private static bool Eq(string Text1_p, string Text2_p)
        {
            // Case is ignored and null equals "", so a missing value and an empty one never count
            // as a difference.
            return String.Compare(Text1_p ?? "", Text2_p ?? "", true) == 0;
        }

        /// <summary>
        /// Reads a number with "." or "," as decimal separator, whatever the culture.
        /// </summary>
        private static bool ParseNum(string Text_p, out double Value_p)
        {
            // Example: "1,5" becomes "1.5" and parses to 1.5; thousands separators are not
            // accepted, so "1.234,5" fails; null or blank text gives false.
            return double.TryParse((Text_p ?? "").Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Value_p);
        }

        /// <summary>
        /// Pairs the items of two lists by key, ignoring case, in the order of the first list. An
        /// item without partner is paired with null; those of the second list come last.
        /// </summary>
        private static List<KeyValuePair<T, T>> Pair<T>(IEnumerable<T> List1_p, IEnumerable<T> List2_p, Func<T, string> Key_p) where T : class
        {
            // The result holds one pair per item of both lists together, with null on the side
            // that lacks the key.
            List<KeyValuePair<T, T>> Pairs = new List<KeyValuePair<T, T>>();
            // Works on a copy, so removing matched items does not touch the caller's list.
            List<T> Rest2 = new List<T>(List2_p);
            foreach (T Item1 in List1_p)
            {
                // Takes the first unused match, so duplicate keys pair in order: the first "A" of
                // list 1 with the first "A" of list 2, the second with the second.
                T Item2 = Rest2.FirstOrDefault(x => Eq(Key_p(x), Key_p(Item1)));
                // Removing the partner makes sure an item of list 2 is paired at most once.
                if (Item2 != null) { Rest2.Remove(Item2); }
                Pairs.Add(new KeyValuePair<T, T>(Item1, Item2));
            }
            // Items of the second list that found no partner are added last, in their own order.
            foreach (T Item2 in Rest2) { Pairs.Add(new KeyValuePair<T, T>(null, Item2)); }
            return Pairs;
        }

        /// <summary>
        /// Reports an item found in one file only and returns false; true when both have it.
        /// </summary>
        private bool BothHave<T>(KeyValuePair<T, T> Pair_p, string What_p, Func<T, string> Print_p, ResultStatus_enum Status_p) where T : class
        {
            // The line prints the item from the side that has it, with an empty value for the
            // other side; Pair never yields a pair with both sides null.
            if (Pair_p.Key == null) { Dif(Status_p, What_p + " missing in CB1", "", Print_p(Pair_p.Value)); return false; }
            if (Pair_p.Value == null) { Dif(Status_p, What_p + " missing in CB2", Print_p(Pair_p.Key), ""); return false; }
            return true;
        }

        private void CompareText(string What_p, string Text1_p, string Text2_p, ResultStatus_enum Status_p)
        {
            // Uses Eq, so case and the difference between null and empty are not reported.
            if (!Eq(Text1_p, Text2_p)) { Dif(Status_p, What_p, Text1_p, Text2_p); }
        }

        /// <summary>
        /// Counts may differ by up to DevMax_p. A count at the "not set" marker on one side only
        /// is a difference too.
        /// </summary>
        private void CompareCount(string What_p, long Count1_p, long Count2_p, long DevMax_p, ResultStatus_enum Status_p, long NotSet_p)
        {
            // Equal counts give no line, and this includes both sides holding the marker.
            if (Count1_p == Count2_p) { return; }
            bool BothSet = Count1_p != NotSet_p && Count2_p != NotSet_p;
            // Example: 10 against 12 with DevMax 2 gives |−2| = 2 ≤ 2, so no line; with DevMax 1
            // the line shows "Dif:[2] > Max:[1]", the signed value CB2 − CB1; the tolerance
            // applies only when both sides are set.
            if (BothSet && Math.Abs(Count1_p - Count2_p) <= DevMax_p) { return; }
            // A side at the marker is printed as "n.s." and the line then carries no reason.
            Dif(Status_p, What_p, Count1_p == NotSet_p ? "n.s." : Count1_p.ToString(), Count2_p == NotSet_p ? "n.s." : Count2_p.ToString(),
                BothSet ? String.Format("Dif:[{0}] > Max:[{1}]", Count2_p - Count1_p, DevMax_p) : "");
        }

        private void CompareDouble(string What_p, double Value1_p, double Value2_p, double DevMax_p, string Print1_p, string Print2_p)
        {
            // A line comes only when JF_Math.lengthDifBool reports a difference for this
            // tolerance; it is always an error, and the reason shows the signed value Value2 −
            // Value1.
            if (JF_Math.lengthDifBool(Value1_p, Value2_p, DevMax_p)) { Dif(ResultStatus_enum.ERR, What_p, Print1_p, Print2_p, String.Format("Dif:[{0}] > Max:[{1}]", Value2_p - Value1_p, DevMax_p)); }
        }

        private static bool HasValue(Data_cls.Point3D Point_p)
        {
            // A point counts as given only when its own flag is set and none of the three
            // coordinates holds the marker.
            return Point_p.XYZHasValue && Point_p.X != NotSetDec && Point_p.Y != NotSetDec && Point_p.Z != NotSetDec;
        }

        /// <summary>
        /// Points must match per coordinate within DevMax_p. A point given in one file only is a
        /// difference.
        /// </summary>
        private void ComparePoint(string What_p, Data_cls.Point3D Point1_p, Data_cls.Point3D Point2_p, double DevMax_p)
        {
            bool Has1 = HasValue(Point1_p), Has2 = HasValue(Point2_p);
            // A point given in neither file gives no line.
            if (!Has1 && !Has2) { return; }
            if (Has1 && Has2 && Data_cls.Point3D.OperatorCompareIsEqual(Point1_p, Point2_p, DevMax_p)) { return; }
            // The static Point3D tolerance is set only when a difference is to be written, before
            // the text and reason are built; the value stays set for later Point3D use.
            Data_cls.Point3D.DeviationMax = DevMax_p;
            // The reason text is added only when both points are given; a one-sided point shows
            // just the two formatted values.
            Dif(ResultStatus_enum.ERR, What_p, Point1_p.FormatXYZasString(), Point2_p.FormatXYZasString(), Has1 && Has2 ? Data_cls.Point3D.DifReasonText_toString(Point1_p, Point2_p) : "");
        }

        /// <summary>
        /// Classifies a deviation by the rule list (ResultClassificationEngine_cls); the rule's
        /// status gives the line, an OK rule gives none.
        /// </summary>
        private void Classify(List<ResultClassiRule_cls> Rules_p, string What_p, double Value_p, string Print1_p, string Print2_p, string Reason_p)
        {
            // The rule that ValueInDeltaRange picks for the value decides the status; the line's
            // reason is the rule's ResultMsgExtData, a space and Reason_p.
            ResultClassiRule_cls Rule_Obj = ResultClassificationEngine_cls.ValueInDeltaRange(Rules_p, Value_p);
            if (Rule_Obj.ResultStatus != ResultStatus_enum.OK) { Dif(Rule_Obj.ResultStatus, What_p, Print1_p, Print2_p, Rule_Obj.ResultMsgExtData + " " + Reason_p); }
        }

        private void ClassifyPoint(List<ResultClassiRule_cls> Rules_p, string What_p, Data_cls.Point3D Point1_p, Data_cls.Point3D Point2_p)
        {
            bool Has1 = HasValue(Point1_p), Has2 = HasValue(Point2_p);
            if (!Has1 && !Has2) { return; }
            // A point given in one file only is always an error, whatever the rules say.
            if (Has1 != Has2) { Dif(ResultStatus_enum.ERR, What_p, Point1_p.FormatXYZasString(), Point2_p.FormatXYZasString(), "given in one file only"); return; }
            // The value classified is the 3D distance between the two points, so the rule bands
            // apply to the size of the shift, not to a single axis.
            Classify(Rules_p, What_p, Data_cls.Point3D.VectorDistance(Point1_p, Point2_p), Point1_p.ToString(Point2_p), Point2_p.ToString(Point1_p), Data_cls.Point3D.DifReasonVektor_toString(Point1_p, Point2_p));
        }

        /// <summary>
        /// Volume (absolute difference), centre of gravity and moment of inertia (3D distance),
        /// each classified by its rule list.
        /// </summary>
        private void CompareMassProps(string What_p, bool HasVol1_p, double Vol1_p, bool HasVol2_p, double Vol2_p, Data_cls.Point3D Cog1_p, Data_cls.Point3D Cog2_p, Data_cls.Point3D Moi1_p, Data_cls.Point3D Moi2_p)
        {
            // A volume given on one side only is an error shown as "n.s.".
            if (HasVol1_p != HasVol2_p) { Dif(ResultStatus_enum.ERR, What_p + ".Volume", HasVol1_p ? Vol1_p.ToString() : "n.s.", HasVol2_p ? Vol2_p.ToString() : "n.s."); }
            else if (HasVol1_p) { Classify(S.VolumeDeviation_ResultClassiRules, What_p + ".Volume", Math.Abs(Vol1_p - Vol2_p), Vol1_p.ToString(), Vol2_p.ToString(), ""); }
            ClassifyPoint(S.CentreOfGravity_ResultClassiRules, What_p + ".CentreOfGravity", Cog1_p, Cog2_p);
            ClassifyPoint(S.MomentOfInertia_ResultClassiRules, What_p + ".MomentOfInertia", Moi1_p, Moi2_p);
        }

        // ==========================================================================
        // == Sections ==============================================================
        // ==========================================================================

        private void ComparePartHeader(Data_cls.PartHeader_cls Ph1_p, Data_cls.PartHeader_cls Ph2_p)
        {
            Section(Settings_cls.Cat01_PartHeaderSection);
            // The compare form of the name is tested, but the plain CliName is printed.
            if (!Eq(Ph1_p.CliNameForCompare, Ph2_p.CliNameForCompare))
            {
                // With CliNameDif_AsWarning off, the difference is still written but as OK, which
                // Dif counts as info.
                Dif(S.CliNameDif_AsWarning ? ResultStatus_enum.WRN : ResultStatus_enum.OK, "PH.CliName", Ph1_p.CliName, Ph2_p.CliName);
            }

            // Every saved entry of CB1 (all but the current one, PartHistory_1) must stand in CB2
            // under its number; PartHistoryItem_cls's == allows the one-hour shift.
            HashSet<string> Done = new HashSet<string>();
            foreach (Data_cls.PartHeader_cls.PartHistoryItem_cls His1_Obj in Ph1_p.PartHistory_Data.PartHistoryList)
            {
                // The current entry is skipped, and the Num|text set makes a duplicate entry give
                // at most one line; only CB1's entries are checked, so entries found only in CB2
                // give no line.
                if (His1_Obj.PartHistoryText == Ph1_p.PartHistory_1 || !Done.Add(His1_Obj.Num + "|" + His1_Obj.PartHistoryText)) { continue; }
                // An entry with the same Num is taken; for a negative Num the text must also
                // match.
                Data_cls.PartHeader_cls.PartHistoryItem_cls His2_Obj = Ph2_p.PartHistory_Data.PartHistoryList.FirstOrDefault(x => x.Num == His1_Obj.Num && (x.Num >= 0 || x.PartHistoryText == His1_Obj.PartHistoryText));
                // ReferenceEquals keeps the null test away from the overloaded == and != of the
                // history item; the overloaded != then decides whether the two entries differ.
                if (ReferenceEquals(His2_Obj, null) || His1_Obj != His2_Obj)
                {
                    // "missing" in the CB2 column means no entry with that number was found.
                    Dif(ErrOrWrn(S.PartHistoryCheck_AsErr), "PH.PartHistory(" + His1_Obj.Num + ")", His1_Obj.PartHistoryText, ReferenceEquals(His2_Obj, null) ? "missing" : His2_Obj.PartHistoryText);
                }
            }

            // Attributes are paired by Titel, ignoring case.
            foreach (KeyValuePair<Data_cls.Attribute, Data_cls.Attribute> Pair_Obj in Pair(Ph1_p.Attributes, Ph2_p.Attributes, a => a.Titel))
            {
                Data_cls.Attribute Attr1 = Pair_Obj.Key, Attr2 = Pair_Obj.Value;
                string Titel = (Attr1 ?? Attr2).Titel;
                // The ignore list is checked against the title from whichever side has the
                // attribute, with the same wildcards as InList.
                if (InList(S.Attribute_IgnorList, Titel)) { continue; }
                string What = "PH.Attribute:" + Titel;
                if (Attr1 == null || Attr2 == null)
                {
                    string Value = (Attr1 ?? Attr2).Value;
                    What += " missing in " + (Attr1 == null ? "CB1" : "CB2");
                    // An attribute present on one side only with a blank value is estimated by its
                    // own setting, which can also hide it with DiffReport_NO.
                    if (String.IsNullOrEmpty(Value)) { Dif(S.Attr_WithNoRef_AndBlankValue_etimate_as, What, Attr1 == null ? "" : Value, Attr2 == null ? "" : Value); }
                    else { Dif(ErrOrWrn(S.Attribute_Dif_AsErr), What, Attr1 == null ? "" : Value, Attr2 == null ? "" : Value); }
                    continue;
                }
                // Attributes on both sides are reported only when AttrValueIsEqual finds them
                // unequal.
                if (!AttrValueIsEqual(Titel, Attr1.Value, Attr2.Value)) { Dif(ErrOrWrn(S.Attribute_Dif_AsErr), What, Attr1.Value, Attr2.Value); }
            }
        }

        /// <summary>
        /// Equal as text, as numbers (Attr_value_compare_as_number_list: "1.50" = "1.5"), or an
        /// empty value against 0 (Attr_value_null_ok_when_compValue_is_0_list).
        /// </summary>
        private bool AttrValueIsEqual(string Titel_p, string Value1_p, string Value2_p)
        {
            // The first test is exact and case-sensitive, unlike Eq, so "abc" and "ABC" go on to
            // the tests below and end up unequal.
            if (String.Equals(Value1_p ?? "", Value2_p ?? "")) { return true; }
            double Num1, Num2;
            bool IsNum1 = ParseNum(Value1_p, out Num1), IsNum2 = ParseNum(Value2_p, out Num2);
            // Example: "1,50" and "1.5" both parse to 1.5 and are equal when the title is in the
            // list; numbers are compared exactly, without tolerance.
            if (IsNum1 && IsNum2 && InList(S.Attr_value_compare_as_number_list, Titel_p)) { return Num1 == Num2; }
            if (InList(S.Attr_value_null_ok_when_compValue_is_0_list, Titel_p))
            {
                // Only a null or empty value counts as empty; "0.0" parses to 0 and passes.
                if (String.IsNullOrEmpty(Value1_p) && IsNum2 && Num2 == 0) { return true; }
                if (String.IsNullOrEmpty(Value2_p) && IsNum1 && Num1 == 0) { return true; }
            }
            return false;
        }

        private void CompareModelData(Data_cls.ModelData_cls Md1_p, Data_cls.ModelData_cls Md2_p)
        {
            Section(Settings_cls.Cat02_ModelData);
            Data_cls.PrototypeAnalysisData_cls Pa1 = Md1_p.PrototypeAnalysis, Pa2 = Md2_p.PrototypeAnalysis;
            // M2 takes the solid bodies of the refsets; M3 does so only when a file has no
            // prototype analysis data.
            bool UseRefsets = S.SolidBodiesCheck_Methode == Settings_cls.SolidBodiesCheck_Methode_enum.M2_PartAndAssemblySolidBodies ||
                (S.SolidBodiesCheck_Methode == Settings_cls.SolidBodiesCheck_Methode_enum.M3_PartSolidBodies_AutoSwitchTo_PartAndAssemblySolidBodies && !(Pa1.hasVolume && Pa2.hasVolume));
            // The report states which source was used, so its mass lines can be read correctly.
            Label(" SolidBodiesCheck", UseRefsets ? "Refsets (M2)" : "PrototypeAnalysis (M1)");
            if (!UseRefsets)
            {
                // Zero tolerance, so any difference in the body count is an error.
                CompareCount("MD.PrototypeAnalysis.VolumeBodies_n", Pa1.VolumeBodies_n, Pa2.VolumeBodies_n, 0, ResultStatus_enum.ERR, NotSetLong);
                CompareMassProps("MD.PrototypeAnalysis", Pa1.hasVolume, Pa1.Volume, Pa2.hasVolume, Pa2.Volume, Pa1.CentreOfGravity, Pa2.CentreOfGravity, Pa1.MomentOfInertia, Pa2.MomentOfInertia);
            }

            Data_cls.Features_cls Fe1 = Md1_p.ModelDataBase.Features, Fe2 = Md2_p.ModelDataBase.Features;
            // Feature counters are int values, so the int marker is passed.
            CompareCount("MD.Features.AliveFeatures_n", Fe1.AliveFeatures_n, Fe2.AliveFeatures_n, S.AliveFeatures_n_DeviationMax, ResultStatus_enum.ERR, NotSetInt);
            CompareCount("MD.Features.TotalFeatures_n", Fe1.TotalFeatures_n, Fe2.TotalFeatures_n, S.TotalFeatures_n_DeviationMax, ResultStatus_enum.ERR, NotSetInt);

            // Each file is scanned on its own, with its name as key, so a body with density 0 is
            // reported even when the other file has no such body.
            foreach (KeyValuePair<string, Data_cls.ModelData_cls> File_Obj in new[] { new KeyValuePair<string, Data_cls.ModelData_cls>("CB1", Md1_p), new KeyValuePair<string, Data_cls.ModelData_cls>("CB2", Md2_p) })
            {
                foreach (Data_cls.Body Body_Obj in File_Obj.Value.ModelDataBase.Bodies)
                {
                    double Density;
                    // Only a density that parses and is exactly 0 is reported; an empty or
                    // unreadable density gives no line.
                    if (ParseNum(Body_Obj.Density, out Density) && Density == 0)
                    {
                        // The density is printed in the column of the file where the body was
                        // found.
                        Dif(ErrOrWrn(S.Density_is_0_AsErr), "MD.Body:" + Body_Obj.HandlePrint + ".Density is 0 in " + File_Obj.Key, File_Obj.Key == "CB1" ? Body_Obj.Density : "", File_Obj.Key == "CB2" ? Body_Obj.Density : "", "Material:" + Body_Obj.Material);
                    }
                }
            }

            foreach (KeyValuePair<Data_cls.Refset, Data_cls.Refset> Pair_Obj in Pair(Md1_p.Refsets, Md2_p.Refsets, r => r.Name))
            {
                // Ignored refset names are tested with the name from whichever side has the
                // refset.
                if (InList(S.RefsetNames_IgnorList, (Pair_Obj.Key ?? Pair_Obj.Value).Name)) { continue; }
                // A refset in one file only is an error, and nothing more is compared for it.
                if (!BothHave(Pair_Obj, "MD.Refset", r => r.NamePrintFullInfo, ResultStatus_enum.ERR)) { continue; }
                Data_cls.Refset Rs1 = Pair_Obj.Key, Rs2 = Pair_Obj.Value;
                string What = "MD." + Rs1.NamePrint;
                CompareCount(What + ".Feature3D_n", Rs1.Feature3D_n, Rs2.Feature3D_n, S.Refset_Feature3D_n_DeviationMax, ResultStatus_enum.ERR, NotSetLong);
                CompareCount(What + ".ObjectsWire_n", Rs1.ObjectsWire_n, Rs2.ObjectsWire_n, S.ObjectsWire_n_DeviationMax, ErrOrWrn(S.ObjectsWire_n_dif_AsErr), NotSetLong);
                // Volume and mass properties of refsets are compared only when the refset source
                // was chosen above, so they are never checked twice.
                if (UseRefsets)
                {
                    CompareCount(What + ".VolumeBodies_n", Rs1.VolumeBodies_n, Rs2.VolumeBodies_n, 0, ResultStatus_enum.ERR, NotSetLong);
                    CompareMassProps(What, Rs1.hasVolume, Rs1.Volume, Rs2.hasVolume, Rs2.Volume, Rs1.CentreOfGravity, Rs2.CentreOfGravity, Rs1.MomentOfInertia, Rs2.MomentOfInertia);
                }
            }

            // A layer missing in one file counts there with 0 objects.
            foreach (KeyValuePair<Data_cls.Layer, Data_cls.Layer> Pair_Obj in Pair(Md1_p.Layers, Md2_p.Layers, l => l.Name))
            {
                // Example: a layer with 3 objects found only in CB1 is compared as 3 against 0;
                // with LayerObjects_n_DeviationMax 5 no line is written.
                CompareCount("MD." + (Pair_Obj.Key ?? Pair_Obj.Value).NamePrint + ".Objects_n", Pair_Obj.Key == null ? 0 : Pair_Obj.Key.Objects_n, Pair_Obj.Value == null ? 0 : Pair_Obj.Value.Objects_n,
                    S.LayerObjects_n_DeviationMax, ErrOrWrn(S.LayerObjects_n_dif_AsErr), NotSetLong);
            }
        }

        /// <summary>
        /// Components are matched by their compare handle (else the instance handle). Only those
        /// down to AssemblyComponentLevel_DoCompareUntilLevel (-1 = all) take part, without
        /// UG_Geometry=NO ones or reference components when their settings say so.
        /// </summary>
        private List<Data_cls.Component> ComponentsToCompare(Data_cls.Assembly_cls As_p)
        {
            int Level = S.AssemblyComponentLevel_DoCompareUntilLevel;
            // Any negative level means no level limit.
            return As_p.Components.Where(c => (Level < 0 || c.ComponentLevel <= Level)
                && (S.UG_GeometryNO_DoCompare || !Eq(c.UG_Geometry, "NO"))
                && (S.ReferenceComponent_DoCompare || !(Eq(c.ReferenceComponent, "YES") || Eq(c.ReferenceComponent, "TRUE") || Eq(c.ReferenceComponent, "1")))).ToList();
        }

        private static string ComponentKey(Data_cls.Component Comp_p)
        {
            // The "I:" prefix keeps instance handles in their own key space, so they never pair
            // with a compare handle of the same text.
            return String.IsNullOrEmpty(Comp_p.HandleForCompair) ? "I:" + Comp_p.InstanceHandleForCompair : Comp_p.HandleForCompair;
        }

        private void CompareAssembly(Data_cls.Assembly_cls As1_p, Data_cls.Assembly_cls As2_p)
        {
            Section(Settings_cls.Cat03_AssemblyData);
            // When off, the section has a single plain line and adds nothing to the counts.
            if (!S.Assembly_DoCompare) { Line(" Not compared (Assembly_DoCompare=False)"); return; }
            foreach (KeyValuePair<Data_cls.Component, Data_cls.Component> Pair_Obj in Pair(ComponentsToCompare(As1_p), ComponentsToCompare(As2_p), ComponentKey))
            {
                if (!BothHave(Pair_Obj, "AS.Comp", c => c[Data_cls.PrintLevel.L2_MiddelInfo], ResultStatus_enum.ERR)) { continue; }
                Data_cls.Component Co1 = Pair_Obj.Key, Co2 = Pair_Obj.Value;
                // The name in every line of this component comes from the CB1 side.
                string What = "AS.Comp:" + (String.IsNullOrEmpty(Co1.HandleForCompair) ? Co1.InstanceHandleForCompairPrint : Co1.HandleForCompairPrint) + "/Callout:" + Co1.Callout;

                if (S.Arrangement_DoCompare) { CompareText(What + ".Arrangement", Co1.ComponentArrangement.UsedArrangement, Co2.ComponentArrangement.UsedArrangement, ResultStatus_enum.ERR); }
                if (S.Callout_DoCompare && !Eq(Co1.Callout, Co2.Callout))
                {
                    // Equal once the leading zeros are gone ("01" = "1"): a warning.
                    bool EqualWithout0 = S.Callout_RemoveLeading0 && Eq((Co1.Callout ?? "").TrimStart('0'), (Co2.Callout ?? "").TrimStart('0'));
                    Dif(EqualWithout0 ? ResultStatus_enum.WRN : ResultStatus_enum.ERR, What + ".Callout", Co1.Callout, Co2.Callout, EqualWithout0 ? "equal without leading zeros" : "");
                }
                // Each property below is compared only when its flag is on.
                if (S.Mating_DoCompare && Co1.Mating != Co2.Mating) { Dif(ResultStatus_enum.ERR, What + ".Mating", Co1.Mating.ToString(), Co2.Mating.ToString()); }
                if (S.MemberCount_DoCompare) { CompareCount(What + ".MemberCount", Co1.MemberCount, Co2.MemberCount, S.MemberCountDeviationMax, ErrOrWrn(S.MemberCount_Dif_AsErr), NotSetLong); }
                if (S.ReferenceComponent_DoCompare) { CompareText(What + ".ReferenceComponent", Co1.ReferenceComponent, Co2.ReferenceComponent, ResultStatus_enum.ERR); }
                if (S.RefsetCurr_DoCompare) { CompareText(What + ".RefsetCurr", Co1.RefsetCurr, Co2.RefsetCurr, ResultStatus_enum.ERR); }
                if (S.SuppressState_DoCompare) { CompareText(What + ".SuppressState", Co1.SuppressState, Co2.SuppressState, ResultStatus_enum.ERR); }
                if (S.SuppressByExpression_DoCompare) { CompareText(What + ".SuppressByExpression", Co1.SuppressByExpression, Co2.SuppressByExpression, ResultStatus_enum.ERR); }
                if (S.TranslMatrix_DoCompare)
                {
                    // The static Matrix tolerance is set just before the != test and the printing
                    // that follow.
                    Data_cls.Matrix.DeviationMax = S.Matrix_DeviationMax;
                    if (Co1.Matrix != Co2.Matrix) { Dif(ResultStatus_enum.ERR, What + ".Matrix", Co1.Matrix.ToString(Co2.Matrix), Co2.Matrix.ToString(Co1.Matrix), Co1.Matrix.DifXYZReasonText_toString(Co2.Matrix)); }
                }
                // UG_Geometry is compared for every paired component, with no flag.
                CompareText(What + ".UG_Geometry", Co1.UG_Geometry, Co2.UG_Geometry, ResultStatus_enum.ERR);
            }
        }

        private void CompareDrawings(List<Data_cls.Drawing> Dr1_p, List<Data_cls.Drawing> Dr2_p)
        {
            Section(Settings_cls.Cat04_DrawingData);
            // One tolerance serves the view points and the view anchors.
            double Dev = S.ViewPoints_DeviationMax;
            foreach (KeyValuePair<Data_cls.Drawing, Data_cls.Drawing> Pair_Obj in Pair(Dr1_p, Dr2_p, d => d.Name))
            {
                if (!BothHave(Pair_Obj, "DR.Drawing", d => d.NamePrint, ResultStatus_enum.ERR)) { continue; }
                string What = "DR.Drawing:" + Pair_Obj.Key.NamePrint;
                // Zero tolerance: any change in the count is reported.
                CompareCount(What + ".ViewDependentObjects_n", Pair_Obj.Key.ViewDependentObjects_n, Pair_Obj.Value.ViewDependentObjects_n, 0, ErrOrWrn(S.ViewDependentObj_Dif_AsErr), NotSetInt);

                // Views are paired by name only within the same pair of drawings.
                foreach (KeyValuePair<Data_cls.View, Data_cls.View> ViewPair_Obj in Pair(Pair_Obj.Key.Views, Pair_Obj.Value.Views, v => v.Name))
                {
                    if (!BothHave(ViewPair_Obj, What + ".View", v => v.NamePrint, ResultStatus_enum.ERR)) { continue; }
                    Data_cls.View Vi1 = ViewPair_Obj.Key, Vi2 = ViewPair_Obj.Value;
                    string WhatV = What + ".View:" + Vi1.NamePrint;
                    CompareCount(WhatV + ".OutOfDateStatus", Vi1.OutOfDateStatus, Vi2.OutOfDateStatus, 0, ErrOrWrn(S.ViewOutOfDateStatus_Dif_AsErr), NotSetInt);
                    // All three 2D points must be within the tolerance; one failure gives a single
                    // line that shows all three of each side.
                    if (!(Data_cls.Point2D.OperatorCompareIsEqual(Vi1.ViewBorderMin, Vi2.ViewBorderMin, Dev) && Data_cls.Point2D.OperatorCompareIsEqual(Vi1.ViewBorderMax, Vi2.ViewBorderMax, Dev)
                        && Data_cls.Point2D.OperatorCompareIsEqual(Vi1.ViewReferencePoint, Vi2.ViewReferencePoint, Dev)))
                    {
                        Dif(ResultStatus_enum.ERR, WhatV + ".ViewPoints", Vi1.ViewBorderMin + " " + Vi1.ViewBorderMax + " " + Vi1.ViewReferencePoint, Vi2.ViewBorderMin + " " + Vi2.ViewBorderMax + " " + Vi2.ViewReferencePoint, "Max:[" + Dev + "]");
                    }
                    if (S.ViewAnchorPoint_DoCompair) { CompareViewAnchor(WhatV + ".ViewAnchor", Vi1, Vi2, Dev); }
                    // With ViewNotes_n_Dif_AsErr off the difference is still written, as OK,
                    // counted as info.
                    if (Vi1.ViewNotes_n != Vi2.ViewNotes_n) { Dif(S.ViewNotes_n_Dif_AsErr ? ResultStatus_enum.ERR : ResultStatus_enum.OK, WhatV + ".ViewNotes_n", Vi1.ViewNotes_n, Vi2.ViewNotes_n); }
                }
            }
        }

        /// <summary>
        /// Anchors given in both files must match within the view point tolerance. One not given:
        /// an error under ViewAnchorPointValuesNotListed_AsErr; otherwise OK when neither is given,
        /// or when the given one is (0,0,0).
        /// </summary>
        private void CompareViewAnchor(string What_p, Data_cls.View Vi1_p, Data_cls.View Vi2_p, double Dev_p)
        {
            bool Has1 = Vi1_p.ViewAnchorDataExist, Has2 = Vi2_p.ViewAnchorDataExist;
            if (Has1 && Has2)
            {
                // Both given: one error line when the anchors differ by more than the tolerance.
                if (!Data_cls.Point3D.OperatorCompareIsEqual(Vi1_p.ViewAnchor, Vi2_p.ViewAnchor, Dev_p)) { Dif(ResultStatus_enum.ERR, What_p, Vi1_p.ViewAnchor.ToString(Vi2_p.ViewAnchor), Vi2_p.ViewAnchor.ToString(Vi1_p.ViewAnchor), "Max:[" + Dev_p + "]"); }
                return;
            }
            Data_cls.View Given = Has1 ? Vi1_p : (Has2 ? Vi2_p : null);
            // No anchor on either side counts as zero.
            bool GivenIsZero = ReferenceEquals(Given, null) || (Given.ViewAnchorX == 0 && Given.ViewAnchorY == 0 && Given.ViewAnchorZ == 0);
            // Example: CB1 at (0,0,0) and no anchor in CB2 gives no line unless
            // ViewAnchorPointValuesNotListed_AsErr is set; CB1 at (5,0,0) gives an error in any
            // case.
            if (S.ViewAnchorPointValuesNotListed_AsErr || !GivenIsZero)
            {
                // "n.l." marks the side that has no anchor data.
                Dif(ResultStatus_enum.ERR, What_p + " not listed", Has1 ? Vi1_p.ViewAnchor.ToString() : "n.l.", Has2 ? Vi2_p.ViewAnchor.ToString() : "n.l.");
            }
        }

        /// <summary>
        /// Entities of type 25 (drafting) or 26 (dimension), matched by type, subtype and compare
        /// handle. Type-25 subtypes of EntitisType25_SubTypes_IgnorList are left out.
        /// </summary>
        private void CompareEntities(bool Type25_p, Data_cls.CheckBoxData_cls Cbd1_p, Data_cls.CheckBoxData_cls Cbd2_p)
        {
            Section(Type25_p ? Settings_cls.Cat05_EntitisType25 : Settings_cls.Cat06_EntitisType26);
            // Only entities of type Entity_Type26 are kept; the is-test sends those that are also
            // Entity_Type25 to the type-25 pass and the rest to the type-26 pass, and the subtype
            // ignore list applies only to type 25.
            Func<Data_cls.CheckBoxData_cls, List<Data_cls.Entity_Type26>> Entities = d => d.Entities.OfType<Data_cls.Entity_Type26>()
                .Where(e => (e is Data_cls.Entity_Type25) == Type25_p && !(Type25_p && InList(S.EntitisType25_SubTypes_IgnorList, e.Subtype))).ToList();
            string Tag = Type25_p ? "EN25" : "EN26";

            // The key joins type, subtype and compare handle, so an entity whose subtype changed
            // shows up as missing on both sides.
            foreach (KeyValuePair<Data_cls.Entity_Type26, Data_cls.Entity_Type26> Pair_Obj in Pair(Entities(Cbd1_p), Entities(Cbd2_p), e => e.Type + "/" + e.Subtype + "/" + e.HandleForCompair))
            {
                // Entities on one side only are always errors, printed with their texts and their
                // sheet and view.
                if (Pair_Obj.Key == null) { Dif(ResultStatus_enum.ERR, Tag + ".Entity missing in CB1", "", Pair_Obj.Value.NamePrint_OriginAndAllTextBlkInfos + " " + Location(Pair_Obj.Value, Cbd2_p)); continue; }
                if (Pair_Obj.Value == null) { Dif(ResultStatus_enum.ERR, Tag + ".Entity missing in CB2", Pair_Obj.Key.NamePrint_OriginAndAllTextBlkInfos + " " + Location(Pair_Obj.Key, Cbd1_p), ""); continue; }
                Data_cls.Entity_Type26 En1 = Pair_Obj.Key, En2 = Pair_Obj.Value;
                // The name of every line of this entity comes from CB1, including its sheet and
                // view.
                string What = Tag + ".Subtype:" + En1.Subtype + "(" + En1.Description + ")/Handle:" + En1.HandlePrint + Location(En1, Cbd1_p);

                // Text blocks are matched by position; example: 3 blocks in CB1 and 2 in CB2 give
                // "TextInfo-3 missing in CB2".
                for (int InX = 0; InX < Math.Max(En1.TextInfoBlocks.Count, En2.TextInfoBlocks.Count); InX++)
                {
                    string WhatT = What + ".TextInfo-" + (InX + 1);
                    if (InX >= En1.TextInfoBlocks.Count || InX >= En2.TextInfoBlocks.Count)
                    {
                        Dif(ErrOrWrn(Type25_p ? S.Entity_Type25_TextValueDif_AsErr : S.Entity_Type26_TextValueDif_AsErr), WhatT + " missing in " + (InX >= En1.TextInfoBlocks.Count ? "CB1" : "CB2"),
                            InX < En1.TextInfoBlocks.Count ? En1.TextInfoBlocks[InX].TextsInfo_as_string() : "", InX < En2.TextInfoBlocks.Count ? En2.TextInfoBlocks[InX].TextsInfo_as_string() : "");
                        continue;
                    }
                    CompareTextInfo(Type25_p, WhatT, En1.TextInfoBlocks[InX], En2.TextInfoBlocks[InX]);
                }

                // Entity origin and text box origin each use their own tolerance.
                ComparePoint(What + ".Origin", En1.Origin, En2.Origin, S.TextOrigin_DeviationMax);
                ComparePoint(What + ".TextboxOrigin", En1.TextboxOrigin, En2.TextboxOrigin, S.TextBoxOrigin_DeviationMax);
                // Text box size is compared only when TextBoxSize_DoCompare is set.
                if (S.TextBoxSize_DoCompare)
                {
                    CompareDouble(What + ".TextboxLength", En1.TextboxLength, En2.TextboxLength, S.TextBoxSize_DeviationMax, En1.TextboxLength.ToString(), En2.TextboxLength.ToString());
                    CompareDouble(What + ".TextboxHeight", En1.TextboxHeight, En2.TextboxHeight, S.TextBoxSize_DeviationMax, En1.TextboxHeight.ToString(), En2.TextboxHeight.ToString());
                }
                // For type 26 only, and only the presence of each associated entity is compared,
                // not which entity it is.
                if (!Type25_p && (En1.AssocEnt1_HasAssoc != En2.AssocEnt1_HasAssoc || En1.AssocEnt2_HasAssoc != En2.AssocEnt2_HasAssoc))
                {
                    Dif(ErrOrWrn(S.Entity_Type26_AssocEnt_Dif_AsErr), What + ".AssocEnt", En1.AssocEnt1 + "/" + En1.AssocEnt2, En2.AssocEnt1 + "/" + En2.AssocEnt2);
                }
            }
        }

        /// <summary>
        /// Sheet and view of an entity (ToolsForData_cls.ViewDependentData); "" for an entity
        /// that names none.
        /// </summary>
        private static string Location(Data_cls.Entity_Type26 Ent_p, Data_cls.CheckBoxData_cls Cbd_p)
        {
            // An entity with no ViewDependent data gets no location text; otherwise the text
            // starts with "/".
            return Ent_p.ViewDependent == null ? "" : "/" + ToolsForData_cls.ViewDependentData(Cbd_p.Drawings, Ent_p);
        }

        /// <summary>
        /// Texts that differ as text but are equal once the leading and trailing zeros are gone
        /// ("01.50" = "1.5") are estimated by Entity_Type2x_TextCompairMethod_RemoveLeadingTrailingZeros
        /// when that method is chosen; other differences by Entity_Type2x_TextValueDif_AsErr. Text
        /// size and angle (in degrees) must match within their tolerances.
        /// </summary>
        private void CompareTextInfo(bool Type25_p, string What_p, Data_cls.TextInfo_cls Ti1_p, Data_cls.TextInfo_cls Ti2_p)
        {
            // The method is chosen per entity type, so type 25 and type 26 can follow different
            // rules.
            Settings_cls.TextCompairMethod_enum Method = Type25_p ? S.Entity_Type25_TextCompairMethod : S.Entity_Type26_TextCompairMethod;
            bool SameType = Eq(Ti1_p.TextType, Ti2_p.TextType);
            // Copies keep the texts' own lines for compare free for the chosen method.
            Data_cls.Texts_cls Copy1 = new Data_cls.Texts_cls(), Copy2 = new Data_cls.Texts_cls();
            Copy1.TextValues_OrigXml.AddRange(Ti1_p.Texts.TextValues_OrigXml);
            Copy2.TextValues_OrigXml.AddRange(Ti2_p.Texts.TextValues_OrigXml);
            // A first plain text comparison with AsText; when the texts match and the text types
            // match, no text line is written.
            if (!(SameType && Data_cls.Texts_cls.OperatorCompareIsEqual(Copy1, Copy2, Settings_cls.TextCompairMethod_enum.AsText)))
            {
                // The static method is set here, so the comparison below and later Texts_cls
                // comparisons use it.
                Data_cls.Texts_cls.TextCompairMethode = Method;
                // Different text types always reach this point, even when the texts are equal.
                if (Method == Settings_cls.TextCompairMethod_enum.RemoveLeadingTrailingZeros && Data_cls.TextInfo_cls.OperatorCompareIsEqual(Ti1_p, Ti2_p, Method))
                {
                    // The estimate setting can make this a warning, an error or hide it with
                    // DiffReport_NO.
                    Dif(Type25_p ? S.Entity_Type25_TextCompairMethod_RemoveLeadingTrailingZeros : S.Entity_Type26_TextCompairMethod_RemoveLeadingTrailingZeros, What_p + ".Text",
                        Ti1_p.Texts.TextValues_OrigXml_as_String_forPrint(), Ti2_p.Texts.TextValues_OrigXml_as_String_forPrint(), "equal without leading/trailing zeros:" + Ti1_p.Texts.TextValues_forCompair_as_String_forPrint());
                }
                else
                {
                    // Any other text difference, or any difference when the method is not
                    // RemoveLeadingTrailingZeros, is estimated by the "…TextValueDif_AsErr"
                    // setting.
                    Dif(ErrOrWrn(Type25_p ? S.Entity_Type25_TextValueDif_AsErr : S.Entity_Type26_TextValueDif_AsErr), What_p + ".Text", Ti1_p.TextsInfo_as_string(), Ti2_p.TextsInfo_as_string());
                }
            }
            // Text size is always compared, whatever happened with the text itself.
            CompareDouble(What_p + ".TextSize", Ti1_p.TextSize, Ti2_p.TextSize, S.TextTextSize_DeviationMax, Ti1_p.TextSize.ToString(), Ti2_p.TextSize.ToString());
            double Angle1, Angle2;
            // The angles are read as radians and turned into degrees before the tolerance applies,
            // e.g. 1.5708 becomes about 90.0.
            if (ParseNum(Ti1_p.TextAngle, out Angle1) && ParseNum(Ti2_p.TextAngle, out Angle2))
            {
                CompareDouble(What_p + ".TextAngle", Angle1 / Math.PI * 180.0, Angle2 / Math.PI * 180.0, S.TextTextAngle_DeviationMax, Ti1_p.TextAngleInDegres_as_String, Ti2_p.TextAngleInDegres_as_String);
            }
            else if (!Eq(Ti1_p.TextAngle, Ti2_p.TextAngle)) { Dif(ResultStatus_enum.ERR, What_p + ".TextAngle", Ti1_p.TextAngle, Ti2_p.TextAngle); }
        }

        /// <summary>
        /// The run times of both files (total, load, update) and their ratio CB2/CB1, as plain
        /// lines that don't count as differences.
        /// </summary>
        private void ComparePerfData(Data_cls.PLMJobManager_CheckBoxData Data1_p, Data_cls.PLMJobManager_CheckBoxData Data2_p)
        {
            Section("Performance Data [PERF]");
            // Three durations per file: the whole run, the part load, and the span from start to
            // end of the update.
            Func<Data_cls.PLMJobManager_CheckBoxData, TimeSpan[]> Times = d => new[] {
                d.RunDataPerformance.DurationTimeSpan, d.RunData.LoadPartDurationTimeSpan,
                d.RunData.EndUpdateDateTime_AsDateTime.Subtract(d.RunData.StartUpdateDateTime_AsDateTime) };
            TimeSpan[] Times1 = Times(Data1_p), Times2 = Times(Data2_p);
            string[] Names = { "Run", "LoadPart", "Update" };
            for (int InX = 0; InX < Names.Length; InX++)
            {
                // Example: 2 s in CB1 and 3 s in CB2 give "1.50"; a CB1 time of zero or less gives
                // "-", and the invariant culture keeps the dot as separator.
                string Ratio = Times1[InX].Ticks > 0 ? ((double)Times2[InX].Ticks / Times1[InX].Ticks).ToString("0.00", CultureInfo.InvariantCulture) : "-";
                // Written with Label and not Dif, so these lines never change the counts or the
                // status.
                Label(" " + Names[InX] + ".Duration", String.Format("CB1:[{0}] CB2:[{1}] CB2/CB1:[{2}]", Times1[InX], Times2[InX], Ratio));
            }
        }
    }
}
