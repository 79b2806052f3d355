/*
 * Exercises the job server's process-group configuration, its report tables and the
 * parameter-panel contract through xUnit facts and theories. xUnit builds a new instance for each
 * test, so each test gets its own temp folder: the constructor creates it and Dispose removes it.
 * The folder is used for the XML round trip, as a path that holds no assembly, and as a foreign
 * working directory. Tests that set the global process-group settings or the current directory put
 * them back in finally blocks. The nested Context type carries only an Instance, which is all the
 * converters tested here read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using VALSALOR.Tools;
using VALSALOR.PlmJobManager.JobServer;
using VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig;
using VALSALOR.PlmJobManager.JobServer.ProcessState;
using VALSALOR.PlmJobManager.JobServer.Reporting;
using VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract;

namespace JobManager.Tests
{
    /// <summary>
    /// L9 process groups, states, colours, status config, access rules, column definitions and the
    /// process-group value list; L10 report tables; L15 the parameter-panel contract.
    /// </summary>
    public class ProcessGroupTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps tests from sharing a folder, even when they run in
        /// parallel or repeatedly.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pgtests_" + Guid.NewGuid().ToString("N"));

        public ProcessGroupTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// The recursive delete removes the XML file and anything else written to the folder; an
        /// IOException is swallowed so cleanup cannot fail a test that passed.
        /// </summary>
        public void Dispose() { try { Directory.Delete(dir, true); } catch (IOException) { } }

        /// <summary>
        /// The column key passed here, such as ProcStateCol01, is what
        /// ProcessGroup_FindByProcStateCol and the process-group value list match against later.
        /// </summary>
        private static ProcessGroup Group(string col, string name, bool active, bool jp)
        {
            return new ProcessGroup(col) { Name = name, Active = active, AvailableInJobPlaner = jp };
        }

        // ---------- L9 ----------

        [Fact]
        public void L9_ProcessGroups_RoundTripThroughXml_FindAndValueList()
        {
            // Fills every sub-setting of the first group, writes both groups to XML, reads them
            // back into ProcessGroupSettings and checks that each setting survived.
            var groups = new ProcessGroups();
            var g1 = Group("ProcStateCol01", "Build", true, true);
            // Colours are compared by ToArgb further down, because Color equality also compares
            // how a colour was created (a named colour against FromArgb).
            g1.ProcStates.Add(new ProcState("D.OK", "Done") { CustomBackgroundColor = Color.Red });
            g1.StatusConfig.JobPlanerObjectStatusSetTo = "P";
            g1.JobPlanerSettings.ObjectFilter = ".";
            g1.ColumnDefinitions.Add(new ColumnDefinition());
            g1.ParameterConfiguration.Parameters.Add(new Parameter { Name = "a", Value = "1" });
            g1.UserAccessRules = new System.Collections.Generic.List<UserAccessRule_cls>
                { new UserAccessRule_cls { AccessConditions = new[] { new UserAccessRule_cls.EvalValues_cls() } } };
            groups.Add(g1);
            groups.Add(Group("ProcStateCol02", "Check", false, false));

            string file = Path.Combine(dir, "ProcessGroups.xml");
            var ser = new JF_ObjectSerialization_cls();
            ser.WriteToXML_DPNE(groups, file);
            var settings = new ProcessGroupSettings(ser.ReadFromXML_DPNE<ProcessGroups>(file));

            // The lookup key is in lower case and still finds ProcStateCol01, so the match ignores
            // case; the result must be the very instance exposed as ProcessGroup01.
            ProcessGroup back = settings.ProcessGroup_FindByProcStateCol("procstatecol01");
            Assert.Same(back, settings.ProcessGroup01);
            Assert.Equal("Build", back.Name);
            Assert.Equal("P", back.StatusConfig.JobPlanerObjectStatusSetTo);
            // The "." written into ObjectFilter does not come back as written; the test expects
            // this filter text after the round trip.
            Assert.Equal("ObjectType='UGMASTER'", back.JobPlanerSettings.ObjectFilter);
            Assert.Equal(Color.Red.ToArgb(), back.ProcStates[0].BackgroundColor.ToArgb());
            // A ColumnDefinition created with no arguments comes back with this header text.
            Assert.Equal("Rf.Res.", back.ColumnDefinitions[0].ColumnHeader);
            // ParamValueLine renders each parameter as /name="value"; a single parameter gives a
            // single entry with no surrounding spaces.
            Assert.Equal("/a=\"1\"", back.ParameterConfiguration.Parameters.ParamValueLine());
            // One rule holding a single condition in its default state is expected to grant
            // access.
            Assert.True(back.UserAccessOk);
            // Only two groups were added, so the third slot stays null.
            Assert.Null(settings.ProcessGroup03);
            // ToString renders column 01 as P.01, then the name in square brackets, then (JP)
            // because the group is available in the job planner.
            Assert.Equal("P.01 [Build](JP)", back.ToString());
            // For an inactive group the converter shows its name followed by (inactive).
            Assert.Equal("Check (inactive)", new ProcessGroupConverter().ConvertTo(settings.ProcessGroup02, typeof(string)));

            try
            {
                // The value list reads the global settings, so they are set here and reset in
                // finally, where leaving them set would leak into other tests.
                GlobalInststances.MyAppl_ProcessGroupSettings = settings;
                var items = GlobalInststances.JobControl_ProcStateCol_ValueList.ValueListItems;
                // The second group, which is inactive and not available in the job planner, is
                // left out; the one item carries the column key as its data and the ToString text
                // as its display text.
                Assert.Equal(1, items.Count);
                Assert.Equal("ProcStateCol01", items[0].DataValue);
                Assert.Equal("P.01 [Build](JP)", items[0].DisplayText);
            }
            finally
            {
                GlobalInststances.MyAppl_ProcessGroupSettings = null;
            }
            // With the global settings back at null, the value list is empty rather than throwing.
            Assert.Equal(0, GlobalInststances.JobControl_ProcStateCol_ValueList.ValueListItems.Count);
        }

        [Fact]
        public void L9_JobPlanerSettingsConverter_ConvertsItsOwnType()
        {
            var conv = new JobPlanerSettingsConverter();
            // CanConvertTo accepts only JobPlanerSettings as the target type, not StatusConfig.
            Assert.True(conv.CanConvertTo(null, typeof(JobPlanerSettings)));
            Assert.False(conv.CanConvertTo(null, typeof(StatusConfig)));
            var s = new JobPlanerSettings { ObjectFilter = "x=1", AutoSelectObjects = ".." };
            // In the summary, AutoSelectObjects ".." shows as [=ObjectFilter], AutoStart Now shows
            // its default False, and the string ends with a trailing separator.
            Assert.Equal("Obj.Filter:[x=1] - AutoSel:Obj.:[=ObjectFilter] - AutoStart Now:[False] - ",
                conv.ConvertTo(null, null, s, typeof(string)));
        }

        [Theory]
        [InlineData("A", false)]   // not-allowed default "A"
        [InlineData("D", true)]    // allowed default "D;N;W"
        [InlineData("W", true)]
        [InlineData("P", false)]   // in neither list
        [InlineData("d", false)]   // Like is case-sensitive
        public void L9_StatusConfig_DefaultRules(string status, bool allowed)
        {
            var sc = new StatusConfig();
            // ResetToDefaultValues loads the default like and not-like lists that the inline cases
            // rely on.
            sc.ResetToDefaultValues();
            Assert.Equal(allowed, sc.CheckIfStatusIsAllowed(status));
        }

        [Fact]
        public void L9_StatusConfig_NotLikeWinsOverLike()
        {
            // D.ERR matches both D* and the not-like entry; the not-like entry decides, so it is
            // refused while D.OK passes.
            var sc = new StatusConfig { JobPlanerObjectStateChangeAllowIfStatusIsLike = "D*", JobPlanerObjectStateChangeAllowIfStatusIsNOTLike = "D.ERR" };
            Assert.True(sc.CheckIfStatusIsAllowed("D.OK"));
            Assert.False(sc.CheckIfStatusIsAllowed("D.ERR"));
            // No reset is called here, yet this property reads TriState.True.
            Assert.Equal(Microsoft.VisualBasic.TriState.True, sc.JobServerObject_UGMaster_Befor_UGNonMaster);
        }

        [Theory]
        [InlineData("A.ERR", 194, 194, 240, "Black")] // prefix wins over suffix
        [InlineData("D.OK", 0, 155, 0, "White")]
        [InlineData("d", 0, 143, 0, "White")]
        [InlineData("X.WRN", 255, 97, 0, "White")]
        [InlineData("M", 255, 97, 0, "White")]     // the plain manual state
        [InlineData("M*", 158, 117, 68, "White")]  // a longer name: the wildcard manual state
        [InlineData("Q.WRN", 255, 208, 62, "Black")]
        [InlineData("Q.ERR", 236, 0, 11, "White")]
        [InlineData("?", 237, 135, 37, "Black")]
        public void L9_ProcStateColors_ByName(string name, int r, int g, int b, string fore)
        {
            // The state is built from its name alone, so the colours come only from name matching.
            var ps = new ProcState(name);
            Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), ps.BackgroundColor.ToArgb());
            // The foreground is chosen for contrast with the background and is checked by its
            // known colour name.
            Assert.Equal(fore, ps.ForegroundColor.Name);
        }

        [Fact]
        public void L9_ProcStateColors_CustomBackgroundDrivesContrast()
        {
            // A black custom background must switch the contrast colour to white, even though
            // state N normally has a light background.
            var ps = new ProcState("N") { CustomBackgroundColor = Color.Black };
            Assert.Equal(Color.White, ps.ForegroundColor);
            Assert.Equal(192, ProcStateColors.N_None.Background.R); // the shared definition is untouched
        }

        [Fact]
        public void L9_ProcStates_IncludingCommonReplacesByName()
        {
            // Two own states are combined with the common list; the test expects a count of
            // Common.Count + 2, a lookup of "M" that returns the own "m" entry, and Z as the last
            // entry.
            var own = new ProcStates(new[] { new ProcState("m", "mine"), new ProcState("Z", "zed") });
            IProcStates all = own.IncludingCommon;
            Assert.Equal(own.Common.Count + 2, all.Count);
            ProcState found = null;
            Assert.True(all.TryGet("M", ref found));
            Assert.Equal("mine", found.Description);
            Assert.Equal("Z", all[all.Count - 1].Name);
            // Basic is expected to hold exactly four states.
            Assert.Equal(4, own.Basic.Count);
        }

        [Theory]
        [InlineData("include", "*", true, "Include via")]
        [InlineData("exclude", "*", false, "Exclude via")]
        [InlineData("include", "nobody", false, "UserAcces is konfigured")]
        public void L9_UserAccessRules(string kind, string value, bool ok, string msgStart)
        {
            // A process-level variable feeds %PGTEST_USER%, so both conditions evaluate the value
            // alice.
            Environment.SetEnvironmentVariable("PGTEST_USER", "alice");
            // This condition matches alice against A*; in the include cases it is switched off, so
            // only cond decides.
            var include = new UserAccessRule_cls.EvalValues_cls { VarName = "%PGTEST_USER%", VarValue = "A*" };
            var cond = new UserAccessRule_cls.EvalValues_cls { VarName = "%PGTEST_USER%", VarValue = value };
            // For the exclude case both conditions match alice, yet the excluding * condition wins
            // and access is denied.
            if (kind == "exclude") cond.IncludeExclude = UserAccessRule_cls.EvalValues_cls.InclExclude_Enum.Exclude;
            else include.Active = false;
            var pg = new ProcessGroup("ProcStateCol05");
            pg.UserAccessRules = new System.Collections.Generic.List<UserAccessRule_cls>
                { new UserAccessRule_cls { Name = "r1", AccessConditions = new[] { include, cond } } };
            Assert.Equal(ok, pg.UserAccessOk);
            // The message begins with text that names the deciding kind of condition; when nothing
            // matches, it begins with the configured-rule text.
            Assert.StartsWith(msgStart, pg.UserAccessMsg);
        }

        [Theory]
        [InlineData("<", "abc", "xyz", true)]   // non-numbers count as 0 < 1
        [InlineData(">", "10", "9", true)]
        [InlineData("=", "Abc", "aBC", true)]
        [InlineData("<>", "a", "a", false)]
        [InlineData("LIKE", "a", "a", false)]  // unknown operator
        public void L9_EvalBoolean_Operators(string op, string has, string value, bool expected)
        {
            // VarNameHasValue is the left operand and VarValue the right one: > compares 10 and 9
            // as numbers, = ignores case, and <> on equal values is false.
            var ev = new UserAccessRule_cls.EvalValues_cls { Operater = op, VarValue = value };
            ev.VarNameHasValue = has;
            Assert.Equal(expected, ev.EvalBoolean());
        }

        [Fact]
        public void L9_ColumnDefinition_CategoryMatchAndSwitchToRegex()
        {
            // In the default pattern type SearchPattern is a plain category name; the resulting
            // regex and replacement pull out the text that follows R.f: inside the brackets, here
            // OK.
            var cd = new ColumnDefinition { SearchPattern = "R.f" };
            string cell = "x [R.f:OK] y";
            Assert.Equal("OK", Regex.Replace(cell, cd.ResultingRegExPattern, cd.ResultingReplacement));
            // Switching to RegularExpression rewrites SearchPattern into the equivalent regex,
            // with the dot escaped and a named result group, so the same cell still yields OK.
            cd.MatchingPatternType = ColumnDefinition.ColumnMatchingPatternType.RegularExpression;
            Assert.Equal(".*\\[R\\.f:(?<result>.*?)\\].*", cd.SearchPattern);
            Assert.Equal("OK", Regex.Replace(cell, cd.ResultingRegExPattern, cd.ResultingReplacement));
        }

        [Theory]
        [InlineData(ColumnDefinitionCellFormat.CellFormatPatternType.Substring, "a*b", ".*a\\*b.*")]
        [InlineData(ColumnDefinitionCellFormat.CellFormatPatternType.Wildcard, "A*B?.c", "A.*B.\\.c")]
        [InlineData(ColumnDefinitionCellFormat.CellFormatPatternType.RegularExpression, "^a.$", "^a.$")]
        public void L9_CellFormat_Patterns(ColumnDefinitionCellFormat.CellFormatPatternType type, string pattern, string regex)
        {
            // Substring escapes the text and wraps it in .*, Wildcard turns * into .* and ? into .
            // and escapes literal dots, and RegularExpression passes the text through unchanged.
            var cf = new ColumnDefinitionCellFormat { MatchingPatternType = type, ContentMatchingPattern = pattern };
            Assert.Equal(regex, cf.ResultingRegExPattern);
            // The HTML hex string is parsed as RGB: #102030 gives R=0x10, G=0x20, B=0x30.
            cf.ForegroundColorHtml = "#102030";
            Assert.Equal(Color.FromArgb(0x10, 0x20, 0x30).ToArgb(), cf.ForegroundColor.ToArgb());
        }

        // ---------- L10 ----------

        [Fact]
        public void L10_ReportTables_SortCloneAndNames()
        {
            // Report-name rows hold a position, a name and a description; the x row has a position
            // that is not numeric.
            var names = new DataTable();
            names.Columns.Add("Position", typeof(string));
            names.Columns.Add("Name");
            names.Columns.Add("Description");
            names.Rows.Add("2", "Second", "d2");
            names.Rows.Add("1", "First", "d1");
            names.Rows.Add("x", "Bad", "d3");

            var data = new DataTable("raw");
            data.Columns.Add("Id", typeof(int));
            data.Columns.Add("Text");
            data.Rows.Add(1, "a");

            // Building a ReportTable renames the wrapped DataTable after the report name, here raw
            // becomes Second.
            var second = new ReportTable(data, ReportTableName.FromReportNamesRow(names.Rows[0]));
            var first = new ReportTable(new DataTable(), ReportTableName.FromReportNamesRow(names.Rows[1]));
            // A row whose position cannot be parsed yields null instead of a name.
            Assert.Null(ReportTableName.FromReportNamesRow(names.Rows[2]));
            Assert.Equal("Second", data.TableName);
            // Every column of the data table becomes a visible column, in its original order.
            Assert.Equal(new[] { "Id", "Text" }, second.VisibleColumns.Select(c => c.Name));
            Assert.True(second.VisibleColumns.All(c => c.Visibility));

            var list = new System.Collections.Generic.List<ReportTable> { second, first };
            // Sort orders by position, so First (1) comes before Second (2), whatever order they
            // were added in.
            list.Sort();
            Assert.Same(first, list[0]);
            // Comparing with an object that is not a ReportTable returns 0 rather than throwing.
            Assert.Equal(0, first.CompareTo("other"));

            // The clone keeps the id, both columns and the table name, but no rows.
            ReportTable clone = second.CloneWithEmptyDataTable();
            Assert.Equal(second.TableId, clone.TableId);
            Assert.Equal(0, clone.Table.Rows.Count);
            Assert.Equal(2, clone.Table.Columns.Count);
            Assert.Equal("Second", clone.Table.TableName);
            // A name derived back from a plain DataTable has position 0.
            Assert.Equal(0, ReportTableName.FromTable(data).Position);
        }

        // ---------- L15 ----------

        [Fact]
        public void L15_ParamsPanel_FindCreateAndParameterLine()
        {
            // The test assembly itself serves as the panel assembly, because TestParamsPanel below
            // implements IParamsPanel.
            string asm = typeof(TestParamsPanel).Assembly.Location;
            var config = new ParameterPanelConfig(asm, typeof(TestParamsPanel).FullName);
            config.Parameters.Add(new Parameter { Name = "a", Value = "1" });
            config.Parameters.Add(new Parameter { Name = "b", Value = "x y" });
            config.Parameters.Add(new Parameter { Name = "c" });

            Assert.True(ParameterPanelConfig.TestForValidParamPanelAssembly(asm));
            // The class-name converter reads the ParameterPanelConfig from the context's Instance
            // and lists the panel classes in that assembly.
            var classes = new ClassNamesTypeConverter().GetStandardValues(new Context(config)).Cast<string>().ToList();
            Assert.Contains(typeof(TestParamsPanel).FullName, classes);
            Assert.IsType<TestParamsPanel>(config.ParamsPanelInstanceCreate());
            // The summary shows the short class name and the parameter count, 3.
            Assert.Equal("[ParamsForm:TestParamsPanel] [Parameters:3]", new ParameterPanelConfigConverter().ConvertTo(config, typeof(string)));
            // A parameter with no value renders as empty quotes, and a value containing a space is
            // kept inside its quotes.
            Assert.Equal("/a=\"1\" /b=\"x y\" /c=\"\"", config.Parameters.ParamValueLine());
            Assert.Equal("x y", config.Parameters.ParamByName("b").Value);
            // ParamByName is case-sensitive, so B does not find b.
            Assert.Null(config.Parameters.ParamByName("B"));
        }

        [Theory]
        [InlineData("", "", "[ParamsForm:default/none] [Parameters:0]")]
        [InlineData("self", "No.Such.Class", "[ParamsForm:ClassNotFound!] [Parameters:0]")]
        [InlineData("missing", "X", "[ParamsForm:ERROR] [Parameters:0]")]
        public void L15_ParamsPanel_ConfigSummaryBranches(string assembly, string cls, string summary)
        {
            // self names a real assembly that lacks the requested class; missing names a file in
            // the empty temp folder.
            if (assembly == "self") assembly = typeof(TestParamsPanel).Assembly.Location;
            if (assembly == "missing") assembly = Path.Combine(dir, "missing.dll");
            var config = new ParameterPanelConfig(assembly, cls);
            Assert.Equal(summary, new ParameterPanelConfigConverter().ConvertTo(config, typeof(string)));
            // In each of these branches no panel is created and null is returned.
            Assert.Null(config.ParamsPanelInstanceCreate());
        }

        [Fact]
        public void L15_ClassNames_ErrorEntries()
        {
            var conv = new ClassNamesTypeConverter();
            // A null context yields one error entry instead of an exception.
            Assert.Equal(new[] { "Error fetching Classnames" }, conv.GetStandardValues(null).Cast<string>());
            // The job-server assembly holds no IParamsPanel type, so the list holds a single
            // message that names its path.
            string noPanel = typeof(ProcState).Assembly.Location;
            Assert.Equal(new[] { "No IParamsPanel implementation found in [" + noPanel + "]" },
                conv.GetStandardValues(new Context(new ParameterPanelConfig(noPanel, ""))).Cast<string>());
        }

        [Fact]
        public void L15_ParamsPanel_FileNameFoundInProgramFolderFromOtherWorkingDirectory()
        {
            // Only the bare file name is used, so once the working directory moves to the empty
            // temp folder, the lookups have to find the file in the program folder.
            string name = Path.GetFileName(typeof(TestParamsPanel).Assembly.Location);
            string workingDirectory = Environment.CurrentDirectory;
            // The current directory is process-wide state, so it is restored in finally.
            Environment.CurrentDirectory = dir;
            try
            {
                Assert.Contains(name, new AssemblyNamesTypeConverter().GetStandardValues(null).Cast<string>());
                var config = new ParameterPanelConfig(name, typeof(TestParamsPanel).FullName);
                Assert.Contains(typeof(TestParamsPanel).FullName, new ClassNamesTypeConverter().GetStandardValues(new Context(config)).Cast<string>());
                Assert.IsType<TestParamsPanel>(config.ParamsPanelInstanceCreate());
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
            }
        }

        /// <summary>
        /// Only Instance carries data; the other members return null or defaults, which is enough
        /// for converters that read nothing but Instance.
        /// </summary>
        private sealed class Context : ITypeDescriptorContext
        {
            public Context(object instance) { Instance = instance; }
            public object Instance { get; }
            public IContainer Container => null;
            public PropertyDescriptor PropertyDescriptor => null;
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
            public object GetService(Type serviceType) => null;
        }
    }

    /// <summary>A plug-in panel as a panel assembly offers it.</summary>
    public class TestParamsPanel : System.Windows.Forms.UserControl, IParamsPanel
    {
    }
}
