using System;
using System.Globalization;
using System.IO;

namespace JobMgrCmdTools_DalleTo
{
    /// <summary>
    /// Serializes appends to one log file across processes with a sibling ".lock" file: its
    /// existence marks the log as busy, and every public writer gives up silently if it cannot take
    /// the lock.
    /// </summary>
    public class ErrorLogHandler
    {

        #region Constants

        private const string LOGHEADER = "JobMgrCmdTools - Commit Browser Settings Manager - error log time stamp: ";
        private const string LOGDATEFORMAT = "d";
        private const string LOGTIMEFORMAT = "T";

        public const string LOGHANDLERWARNING = "\r\nWARNING: ";
        public const string LOGHANDLERERROR = "\r\nERROR: ";
        public const string LOGHANDLERINFO = "\r\nINFO: ";

        #endregion

        #region Private vars

        //---------------------
        // The partial path to the log file.
        private string errorLogFile;

        //---------------------
        // The full filepath to the log file.
        private string logFilePathName;

        //---------------------
        // The full filepath to the lock file.
        private string lockFilePathName;

        //---------------------
        // The current time
        private string STRINGDATEANDTIME;

        #endregion

        #region Constructors

        //*********************************
        // Constructor for the ErrorLogHandler class.
        public ErrorLogHandler(string FilePathLogFile)
            : base()
        {
            errorLogFile = FilePathLogFile;
            // The log always sits under the application directory, so a caller passes a path
            // relative to it.
            logFilePathName = GlobalVars.gFilePathAppDir + "\\" + FilePathLogFile;
            lockFilePathName = logFilePathName + ".lock";
            AdjustTimeZone();
        }

        #endregion

        #region Accessors

        //*********************************
        // The accessor for the partial path to 
        // the log file.
        public string ErrorLogFile
        {
            get { return errorLogFile; }
        }

        //*********************************
        // The accessor for the full path to 
        // the log file.
        public string LogFilePathName
        {
            get { return logFilePathName; }
        }

        //*********************************
        // The accessor for the full path 
        // name to the lock file.
        public string LockFilePathName
        {
            get { return lockFilePathName; }
        }

        #endregion

        #region Handler Methods

        //*********************************
        // Used to the current time.
        private void GetCurrentTime()
        {
            // Date and time are joined with no separator between them, and both use
            // invariant-culture short date ("d") and long time ("T") patterns.
            STRINGDATEANDTIME = DateTime.Now.ToString(LOGDATEFORMAT, CultureInfo.InvariantCulture)
                                + DateTime.Now.ToString(LOGTIMEFORMAT, CultureInfo.InvariantCulture)
                                + " === > ";
        }

        //*********************************
        // Used to adjust for time differences.
        private void AdjustTimeZone()
        {
            // Works out the local offset twice, once by subtracting UTC from local time and once
            // from TimeZone, then keeps the absolute difference between the two.
            DateTime currTime = DateTime.Now;
            DateTime UTCCurrTime = DateTime.Now.ToUniversalTime();
            TimeSpan currTimeZone = currTime.Subtract(UTCCurrTime);
            TimeZone currZone = TimeZone.CurrentTimeZone;
            TimeSpan myLocalTimeZone = currZone.GetUtcOffset(DateTime.Now);
            TimeSpan myUniversalTimeZone = TimeSpan.Zero;

            // Both offsets come from the same clock, so they normally match, and the result here
            // is then zero.
            if (currTimeZone < myLocalTimeZone)
                myLocalTimeZone = myLocalTimeZone.Subtract(currTimeZone);
            else
                myLocalTimeZone = currTimeZone.Subtract(myLocalTimeZone);

            DateTime tempTime = DateTime.Now.ToUniversalTime().Add(myLocalTimeZone);

            // An hour is added on top during daylight saving time. gURForLogs is written in the
            // current culture's default format.
            if (DateTime.Now.IsDaylightSavingTime() == true)
                GlobalVars.gURForLogs = tempTime.AddHours(1).ToString();
            else
                GlobalVars.gURForLogs = tempTime.ToString();

            // Only the whole-hour part of the offset is stored, so a half-hour zone loses its
            // minutes.
            GlobalVars.gUTCTimeOffSet = myLocalTimeZone.Hours.ToString();
        }

        //*********************************
        // Writes something to the log file.
        public void Write(string LogMessage)
        {
            int i;

            // Lock the log file before accessing it.
            for (i = 0; i < GlobalVars.gLockTries; i++)
            {
                if (LockLogFileForAccess())
                    break;
            }

            // The loop runs out without a break only when every attempt failed. The message is
            // then dropped and the lock file is left untouched, because it belongs to whoever else
            // holds it.
            if (i >= GlobalVars.gLockTries)
                return;
            
            try
            {
                using (StreamWriter w = File.AppendText(LogFilePathName))
                {
                    GetCurrentTime();
                    LogWrite(STRINGDATEANDTIME + LogMessage, w);
                }
            }
            finally
            {
                // Unlocks only after the writer is closed, so the next holder sees the whole entry.
                // The lock file is removed even when an exception occurs.
                UnlockLogFileForAccess();
            }
        }

        //*********************************
        // Writes something unconditionally
        // to the log file.
        public void writeInfo(string LogMessage)
        {
            int i;

            // Look the log file before accessing it.
            for (i = 0; i < GlobalVars.gLockTries; i++)
            {
                if (LockLogFileForAccess())
                    break;
            }

            if (i >= GlobalVars.gLockTries)
                return;

            try
            {
                using (StreamWriter w = File.AppendText(LogFilePathName))
                {
                    GetCurrentTime();
                    LogWrite(STRINGDATEANDTIME + LOGHANDLERINFO + LogMessage, w);
                }
            }
            finally
            {
                UnlockLogFileForAccess();
            }
        }

        //*********************************
        // Writes an error message to the 
        // log file.  This method attaches
        // a header showing what it is.
        public void writeError(string LogMessage)
        {
            int i;

            // Look the log file before accessing it.
            for (i = 0; i < GlobalVars.gLockTries; i++)
            {
                if (LockLogFileForAccess())
                    break;
            }

            if (i >= GlobalVars.gLockTries)
                return;

            try
            {
                using (StreamWriter w = File.AppendText(LogFilePathName))
                {
                    GetCurrentTime();
                    LogWrite(STRINGDATEANDTIME + LOGHANDLERERROR + LogMessage, w);
                }
            }
            finally
            {
                UnlockLogFileForAccess();
            }
        }

        //*********************************
        // Writes a warning message to the 
        // log file.  This method attaches
        // a header to indicate that it is
        // a warning.
        public void writeWarn(string LogMessage)
        {
            int i;

            // Look the log file before accessing it.
            for (i = 0; i < GlobalVars.gLockTries; i++)
            {
                if (LockLogFileForAccess())
                    break;
            }

            if (i >= GlobalVars.gLockTries)
                return;

            try
            {
                using (StreamWriter w = File.AppendText(LogFilePathName))
                {
                    GetCurrentTime();
                    LogWrite(STRINGDATEANDTIME + LOGHANDLERWARNING + LogMessage, w);
                }
            }
            finally
            {
                UnlockLogFileForAccess();
            }
        }

        //*********************************
        // Clears the contents of the
        // log file.
        public void PurgeLog()
        {
            int i;

            // Lock the log file before accessing it.
            for (i = 0; i < GlobalVars.gLockTries; i++)
            {
                if (LockLogFileForAccess())
                    break;
            }

            if (i >= GlobalVars.gLockTries)
                return;

            // A missing log is created with just the header. This branch ends with a newline,
            // while the truncate branch below writes none.
            try
            {
                if (File.Exists(LogFilePathName) == false )
                {
                    using (StreamWriter w = File.AppendText(LogFilePathName))
                    {
                        w.Write(LOGHEADER + DateTime.Now + "\r\n");
                    }
                    return;
                }

                string Contents = "";

                //--------
                // Eliminate the contents of the log.

                using (StreamWriter w1 = new StreamWriter(LogFilePathName))
                {
                    w1.Write(Contents);
                }

                //--------
                // Add an identifying header.

                using (StreamWriter w2 = File.AppendText(LogFilePathName))
                {
                    w2.Write(LOGHEADER + DateTime.Now);
                }
            }
            finally
            {
                UnlockLogFileForAccess();
            }
        }

        //*********************************
        // Used to write an entry to the
        // log file.  Each write also gets
        // a time and date stamp.
        private static void LogWrite(string logMessage, TextWriter txtWriter)
        {
            // A failed WriteLine is retried on the same writer with the exception text. If that
            // second write also fails, its exception reaches the caller.
            try
            {
                txtWriter.WriteLine(logMessage);
            }
            catch (Exception ex)
            {
                txtWriter.WriteLine("LogWrite ... exception is: " + ex.Message);
            }    
        }

        //**************************************
        // Lock the log file so we can manipulate
        // it.  Perform no operation if it is 
        // already locked.
        public bool LockLogFileForAccess()
        {
            // The existence check is only a shortcut; CreateNew fails when the file already
            // exists, so only one process can take the lock.
            if( File.Exists( LockFilePathName ) )
            {
                System.Threading.Thread.Sleep(50);
                return false;
            }

            try
            {
                File.Open(LockFilePathName, FileMode.CreateNew, FileAccess.Write).Close();
            }
            catch (IOException ex) when (!(ex is DirectoryNotFoundException))
            {
                // Taken by another process, or released again just after: the caller tries again.
                System.Threading.Thread.Sleep(50);
                return false;
            }

            return true;
        }

        //**************************************
        // Unlock the log file we are done with
        // it.  Perform no operation if type of
        // lock is definitiely none.
        public void UnlockLogFileForAccess()
        {
            // Deletes the lock no matter who created it.
            if (File.Exists(LockFilePathName))
                File.Delete(LockFilePathName);
        }

        #endregion

    }
}
