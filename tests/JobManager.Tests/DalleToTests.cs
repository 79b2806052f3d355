/*
 * Checks the error log that frmMain and ErrorLogHandler write into the folder held in the static
 * GlobalVars.gFilePathAppDir. Each test points that global at its own new temp folder in the
 * constructor, and Dispose restores it and deletes the folder. The shared collection keeps these
 * tests from running in parallel while they change that global. The tests check the line prefixes,
 * that no ".lock" file is left beside the log, that a lock held by another writer drops the write,
 * that purging resets the file, and that one failed write does not block later ones.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JobMgrCmdTools_DalleTo;
using Xunit;

namespace JobManager.Tests
{
    /// <summary>
    /// DT1: JobMgrCmdTools_DalleTo's main form writes the program's error log through
    /// ErrorLogHandler, and the rules of that log (lock file, line kinds, purge).
    /// </summary>
    [Collection("DalleTo")]
    public class DalleToTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DalleToTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the application's
        /// value and not the temp folder.
        /// </summary>
        private readonly string appDir = GlobalVars.gFilePathAppDir;

        public DalleToTests()
        {
            Directory.CreateDirectory(dir);
            // ErrorLogHandler resolves a bare file name such as "log.txt" against this folder.
            GlobalVars.gFilePathAppDir = dir;
        }

        public void Dispose()
        {
            // Restored before the delete, so the global is reset even if the delete throws.
            GlobalVars.gFilePathAppDir = appDir;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void DT1_MainForm_WritesStartAndCloseToErrorLog()
        {
            using (var form = new frmMain())
            {
                form.Show();
                // Processes the pending window messages so the form's start-up handling runs
                // before Close.
                Application.DoEvents();
                form.Close();
            }

            string log = File.ReadAllText(Path.Combine(dir, frmMain.ERRORLOGFILE));
            Assert.Contains("INFO: JobMgrCmdTools - DalleTo started", log);
            Assert.Contains("INFO: JobMgrCmdTools - DalleTo closed", log);
            // The lock exists only while a line is written.
            Assert.False(File.Exists(Path.Combine(dir, frmMain.ERRORLOGFILE + ".lock")));
        }

        [Fact]
        public void ErrorLog_KindsOfLines_LockAndPurge()
        {
            var handler = new ErrorLogHandler("log.txt");
            string file = Path.Combine(dir, "log.txt");
            handler.writeWarn("w1");
            handler.writeError("e1");
            // Write adds no kind prefix, only the "=== > " marker.
            handler.Write("plain");
            string text = File.ReadAllText(file);
            Assert.Contains(ErrorLogHandler.LOGHANDLERWARNING + "w1", text);
            Assert.Contains(ErrorLogHandler.LOGHANDLERERROR + "e1", text);
            Assert.Contains("=== > plain", text);

            // A lock held by someone else makes every writer give up and leaves the lock alone.
            File.WriteAllText(file + ".lock", "");
            // No exception is thrown here; the line is dropped.
            handler.writeInfo("dropped");
            Assert.DoesNotContain("dropped", File.ReadAllText(file));
            Assert.True(File.Exists(file + ".lock"));
            File.Delete(file + ".lock");

            // After a purge the file holds only the time-stamp header, and the earlier lines are
            // gone.
            handler.PurgeLog();
            Assert.StartsWith("JobMgrCmdTools - Commit Browser Settings Manager - error log time stamp: ", File.ReadAllText(file));
            Assert.DoesNotContain("e1", File.ReadAllText(file));
        }

        [Fact]
        public void ErrorLog_WriteFailsWhileLogIsOpen_LaterWritesStillLogged()
        {
            var handler = new ErrorLogHandler("log.txt");
            string file = Path.Combine(dir, "log.txt");
            // Creates the file so that FileMode.Open below can open it.
            handler.writeInfo("first");

            // A reader that shares no writing, e.g. a viewer, makes the append fail.
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // ThrowsAny also accepts subclasses of IOException.
                Assert.ThrowsAny<IOException>(() => handler.writeInfo("refused"));
            }

            handler.writeInfo("after");
            Assert.Contains("INFO: after", File.ReadAllText(file));
            // Even after the refused write, no lock file is left behind.
            Assert.False(File.Exists(file + ".lock"));
        }
    }
}
