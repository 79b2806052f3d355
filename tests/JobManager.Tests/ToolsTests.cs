/*
 * Exercises the VALSALOR tool library through xUnit: command-line parsing and help text,
 * time-schedule checks, tnsnames.ora reading, SQL filter building, registry-backed control layout,
 * folder zipping, path splitting and a failed XML read. xUnit builds a fresh instance for each
 * test, so the constructor gives every test its own empty temporary folder and Dispose deletes it
 * with all contents. The registry test cleans up its own uniquely named key instead. The
 * scheduler, tnsnames reader, GUI tools and serializer are instances whose state the assertions
 * read after the call; the other helpers are static.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using VALSALOR.Tools;
using VALSALOR.Tools.JF_Ora;
using Xunit;
using CLA = VALSALOR.Tools.CLA;

namespace JobManager.Tests
{
    /// <summary>
    /// L6 (the -Name value parser and its help), L7 (time schedules), L8 (tnsnames.ora), L11 (SQL
    /// filters), L13 (control layout in the registry), L14 (zip a folder), and the path parts and
    /// serializer failure that the settings and CheckBox jobs rest on.
    /// </summary>
    public class ToolsTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps repeated or parallel runs from sharing a folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ToolsTests_" + Guid.NewGuid().ToString("N"));

        public ToolsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete removes everything a test wrote; a file still held open would
            // make cleanup throw and fail that test.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The second string holds a literal backslash-n rather than a newline; the L6 test expects
        /// the help writer to turn it into CRLF.
        /// </summary>
        [CLA.Tools.HelpIntroduction("Sample tool", "Reads a job.\\nWrites a log.")]
        public class SampleArgs : CLA.CLA_Base_cls
        {
            /// <summary>
            /// Judging by the assertions, the first argument is the default and the second is what
            /// the help's Example line prints.
            /// </summary>
            [CLA.Tools.Param("C:\\root", "D:\\data", "Root folder")]
            public string Root { get; set; }

            [CLA.Tools.Param(1, "5", "How many")]
            public int Count { get; set; }

            [CLA.Tools.Param(false, "", "Talk more")]
            public bool Verbose { get; set; }

            /// <summary>
            /// The #job# placeholder matches no property; the L6 test expects the unclaimed -job
            /// argument to fill it.
            /// </summary>
            [CLA.Tools.Param("out_#job#.log", "x.log", "Log file")]
            public string Out { get; set; }
        }

        [Fact]
        public void L6_CommandLine_ParsesNameValueArgumentsAndWritesHelp()
        {
            // Typed as object because the parser takes it by ref; the cast below reads the filled
            // result.
            object args = new SampleArgs();
            // Lower-case -root checks that names match case-insensitively, and -Verbose with no
            // value checks that a bare flag sets a bool to true.
            var cla = new ReadOnlyCollection<string>(new[] { "-root", "/tmp/r", "-Count", "7", "-Verbose", "-job", "42" });

            Assert.True(CLA.Tools.ApplCLAs_Parse(cla, ref args));
            var parsed = (SampleArgs)args;
            Assert.Equal("/tmp/r", parsed.Root);
            Assert.Equal(7, parsed.Count);
            Assert.True(parsed.Verbose);
            // The default out_#job#.log with job 42 gives out_42.log.
            Assert.Equal("out_42.log", parsed.Out);

            string help = CLA.Tools.get_HelpAutoDocu_Get(parsed);
            Assert.Contains("Sample tool", help);
            Assert.Contains("Reads a job.\r\nWrites a log.", help);
            Assert.Contains(" Parameter..: -Count", help);
            // The example shows D:\data from the attribute, not the parsed /tmp/r value.
            Assert.Contains(" Example....: -Root D:\\data", help);
        }

        [Theory]
        [InlineData("2026-12-15 23:30", true, 3)]   // Tuesday, after the start of a segment across midnight
        [InlineData("2026-12-16 05:59", true, 3)]   // Wednesday morning, before its end
        [InlineData("2026-12-15 12:00", false, 0)]  // outside the segment: no job may run
        [InlineData("2026-12-19 23:30", false, 0)]  // Saturday is not in WD=1-5
        public void L7_TimeSchedule_SegmentAcrossMidnight(string now, bool valid, int jobsMax)
        {
            var scheduler = new TimeScheduler_cls("night");
            // The second line allows weekdays 1 to 5 from 22:00 to 06:00, a span crossing
            // midnight, with at most three jobs.
            string schedule = "[TRW=7] [TWW=60]\r\n[WD=1-5 TS=22:00-06:00 JobsMax=3] night work\r\n";

            // Every case passes the same 4 and 8, so only the time decides the result.
            bool result = scheduler.ScheduleString_Valid_by_Time(schedule, DateTime.Parse(now, System.Globalization.CultureInfo.InvariantCulture), 4, 8);

            Assert.Equal(valid, result);
            // The assertion expects a match to copy JobsMax into JobExecuteMax and a miss to leave
            // it at 0.
            Assert.Equal(jobsMax, scheduler.JobClientControl_Obj.JobExecuteMax);
        }

        [Fact]
        public void L8_TnsNamesOra_ParsesEntriesAcrossLines()
        {
            string file = Path.Combine(dir, "tnsnames.ora");
            // The file has a comment line, a blank line, and an entry spread over several lines,
            // so the reader must join lines until the parentheses close.
            File.WriteAllText(file,
                "# local databases\r\n" +
                "ORCL =\r\n" +
                "  (DESCRIPTION =\r\n" +
                "    (ADDRESS = (PROTOCOL = TCP)(HOST = db1)(PORT = 1521))\r\n" +
                "    (CONNECT_DATA = (SERVICE_NAME = orcl))\r\n" +
                "  )\r\n" +
                "\r\n" +
                "TEST2 =\r\n" +
                "  (DESCRIPTION = (ADDRESS = (HOST = db2)))\r\n");

            var tns = new TnsNamesOra_cls(file);

            // The comment and blank lines add no entries.
            Assert.Equal(2, tns.TnsItems.Count);
            // Looking up lower-case orcl is expected to find the entry written as ORCL.
            TnsItem_cls orcl = tns.TnsItem("orcl");
            Assert.True(orcl.TnsItemParseOK);
            // All whitespace and line breaks are dropped, while the value text keeps its case.
            Assert.Equal("(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=db1)(PORT=1521))(CONNECT_DATA=(SERVICE_NAME=orcl)))", orcl.TnsConnection);
            // An unknown alias yields an item rather than null, with the parse flag false.
            Assert.False(tns.TnsItem("missing").TnsItemParseOK);
        }

        [Theory]
        [InlineData("", "IN", "A,B*,C", "(Col IN ('A','C') OR Col LIKE 'B%')")]
        [InlineData("", "IN", "A;B!NOT!C", "((Col IN ('A','B')) AND NOT (Col LIKE 'C'))")]
        [InlineData("", "IN", "!NOT!C*", "(NOT Col LIKE 'C%')")]
        [InlineData("X=1", "=", "x", "X=1 AND Col = 'x'")]
        public void L11_SqlFilter_InWildcardAndNot(string sqlCur, string op, string values, string expected)
        {
            // Plain values go into one IN list and starred values become LIKE with %, joined by
            // OR. Values after !NOT! are excluded with AND NOT. A current filter is joined to the
            // new part with AND.
            Assert.Equal(expected, JF_ToolsSql.Filter_AddFilter_GenericSql(sqlCur, "Col", op, values));
        }

        [Fact]
        public void L11_SqlFilter_NothingToAdd_KeepsCurrentFilter()
        {
            // In this three-argument form the second argument is the connector. An empty new part
            // returns the current filter unchanged.
            Assert.Equal("A=1", JF_ToolsSql.Filter_AddFilter_GenericSql("A=1", "AND", ""));
            Assert.Equal("A=1 OR B=2", JF_ToolsSql.Filter_AddFilter_GenericSql("A=1", "OR", "B=2"));
        }

        [Fact]
        public void L13_ControlLayout_SavedAndRestoredInRegistry()
        {
            // The finally block deletes the tree even after a failed assertion. The false argument
            // stops an error if the key was never created.
            string keyPath = "Software\\JobManagerTests\\" + Guid.NewGuid().ToString("N");
            try
            {
                var tools = new JF_GUIfrmTools("ToolsTests", "TT", "test");
                // All saves and loads below go under this key.
                tools.MyApplSoftwareRegKey = Registry.CurrentUser.CreateSubKey(keyPath);
                var button = new Button { Name = "NameBox", Text = "job 1", Width = 222, Height = 33 };

                tools.ControlOrg_SaveRestore_WinControl(JF_GUIfrmTools.LoadOrSave_Action.UserDefaultSave, button);
                // Text is restored by the first call and size by this one, as the three assertions
                // show.
                tools.ControlOrg_WidthHeight(JF_GUIfrmTools.LoadOrSave_Action.UserDefaultSave, button);
                // The last argument is the default returned on load when nothing is stored.
                tools.VarOrg_SaveRestore_Value(JF_GUIfrmTools.LoadOrSave_Action.UserDefaultSave, "LastGroup", "G7", "");

                // Only the Name matches the saved button, so the restored values must be looked up
                // by control name.
                var restored = new Button { Name = "NameBox" };
                tools.ControlOrg_SaveRestore_WinControl(JF_GUIfrmTools.LoadOrSave_Action.UserDefaultLoad, restored);
                tools.ControlOrg_WidthHeight(JF_GUIfrmTools.LoadOrSave_Action.UserDefaultLoad, restored);

                Assert.Equal("job 1", restored.Text);
                Assert.Equal(222, restored.Width);
                Assert.Equal(33, restored.Height);
                Assert.Equal("G7", tools.VarOrg_SaveRestore_Value(JF_GUIfrmTools.LoadOrSave_Action.UserDefaultLoad, "LastGroup", "", "none"));
                Assert.Equal("none", tools.VarOrg_SaveRestore_Value(JF_GUIfrmTools.LoadOrSave_Action.UserDefaultLoad, "NotSaved", "", "none"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
            }
        }

        [Fact]
        public void L14_Compression_ZipsAndUnzipsAFolder()
        {
            string source = Path.Combine(dir, "src");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "beta");
            string zip = Path.Combine(dir, "src.zip");
            string target = Path.Combine(dir, "out");

            JF_Return_cls zipped = JF_Compression.ZipDir(zip, source, JF_Compression.CompessionLevel_enum.BestCompression);
            JF_Return_cls unzipped = JF_Compression.UnZipToDir(zip, target);

            Assert.True(zipped.ResultIsEverythingOk, zipped.ResultMsgEvaluate);
            // ReturnString is expected to carry the zip file's path.
            Assert.Equal(zip, zipped.ReturnString);
            Assert.True(unzipped.ResultIsEverythingOk, unzipped.ResultMsgEvaluate);
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(target, "a.txt")));
            // The subfolder and its file must survive the round trip.
            Assert.Equal("beta", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
        }

        [Fact]
        public void L14_Compression_MissingTargetFolder_ReportsException()
        {
            // The folder "no" does not exist; the failure is expected in the returned object with
            // ExUp set, not as a thrown exception.
            JF_Return_cls result = JF_Compression.ZipDir(Path.Combine(dir, "no", "x.zip"), dir, JF_Compression.CompessionLevel_enum.BestSpeed);

            Assert.False(result.ResultIsEverythingOk);
            Assert.True(result.ExUp);
        }

        [Theory]
        [InlineData("C:\\a\\b.c\\Name.tar.xml", "C:\\a\\b.c\\", "Name.tar", ".xml", "C:\\a\\")]
        [InlineData("/srv/jm/ServerSettings-Prod.xml", "/srv/jm/", "ServerSettings-Prod", ".xml", "/srv/")]
        [InlineData("C:\\a/mixed\\file", "C:\\a/mixed\\", "file", "", "C:\\a/")]
        [InlineData("plain.txt", "", "plain", ".txt", "")]
        public void PathParts_HandleBothSeparators(string path, string dp, string n, string e, string dpMinus1)
        {
            // DP keeps the trailing separator; a dot in a folder name such as b.c does not start
            // the extension.
            Assert.Equal(dp, JF_ToolsFile.ParsePath_DP(path));
            // Only the last extension is removed, so Name.tar.xml gives Name.tar.
            Assert.Equal(n, JF_ToolsFile.ParsePath_N(path));
            Assert.Equal(e, JF_ToolsFile.ParsePath_E(path));
            Assert.Equal(n + e, JF_ToolsFile.ParsePath_NE(path));
            // DPMinus1 is the parent folder with its separator; a bare file name gives empty
            // strings throughout.
            Assert.Equal(dpMinus1, JF_ToolsFile.ParsePath_DPMinus1(path));
            Assert.Equal(dp + n + "_x" + e, JF_ToolsFile.ParsePath_NExtendAtEnd(path, "_x"));
        }

        public class Sample
        {
            public string Name { get; set; }
        }

        [Fact]
        public void ObjectSerialization_BadXml_ReturnsNullWithXmlException()
        {
            string file = Path.Combine(dir, "bad.xml");
            // The closing tag </Nam> does not match <Name>, so the XML is malformed.
            File.WriteAllText(file, "<Sample><Name>x</Nam></Sample>");
            var serializer = new JF_ObjectSerialization_cls();

            Sample read = serializer.ReadFromXML_DPNE<Sample>(file, System.Text.Encoding.GetEncoding(28591), null);

            Assert.Null(read);
            Assert.False(serializer.ReturnValues.ResultIsEverythingOk);
            // The error is expected to be caught and stored in ReturnValues rather than thrown,
            // with System.Xml as its source.
            Assert.IsType<InvalidOperationException>(serializer.ReturnValues.Ex);
            Assert.Equal("System.Xml", serializer.ReturnValues.Ex.Source);
        }

        [Theory]
        [InlineData("2026-12-20 12:00", true)]   // Sunday lies in WD=5-2 across the week end
        [InlineData("2026-12-16 12:00", false)]  // Wednesday does not
        public void L7_TimeSchedule_ReversedWeekdayPairWrapsOverWeekEnd(string now, bool valid)
        {
            var scheduler = new TimeScheduler_cls("weekend");
            // The start day is greater than the end day, so the range is expected to wrap from day
            // 5 through the week end to day 2.
            string schedule = "[TRW=7] [TWW=60]\r\n[WD=5-2 TS=00:00-23:59 JobsMax=2] weekend work\r\n";

            Assert.Equal(valid, scheduler.ScheduleString_Valid_by_Time(schedule, DateTime.Parse(now, System.Globalization.CultureInfo.InvariantCulture), 4, 8));
        }
    }
}
