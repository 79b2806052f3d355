/*
 * Fills placeholder tokens of the form #Name# in text with values from the server settings, a few
 * global application values and, when one is set, a job computer record. Files are processed by
 * reading the whole source file, running the same string replacement, and writing the result to a
 * destination path that can be generated when none is given. The job computer is kept in an
 * instance property shared by every call. The overloads that take a computer store it there, so it
 * stays in effect for later calls until ResetToDefaultValues or another overload replaces it.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.PlmJobManager.JobServer {

    public class GitterVar_cls {
        /// <summary>
        /// Backing field for the computer whose columns fill the #JobComputers_tbl.*# tokens; while
        /// it is null those tokens are left in the text unchanged.
        /// </summary>
        private JobComputer_cls ComputerDefUseOnGittevarReplace_lp = null;

        public GitterVar_cls() {
        }

        public JobComputer_cls ComputerDefUseOnGittevarReplace {
            get {
                return ComputerDefUseOnGittevarReplace_lp;
            }
            set {
                ComputerDefUseOnGittevarReplace_lp = value;
            }
        }

        /// <summary>
        /// Clears the stored computer, so later calls through the overloads without a computer no
        /// longer insert the values of a computer from an earlier call.
        /// </summary>
        public void ResetToDefaultValues() {
            ComputerDefUseOnGittevarReplace = null;
        }

        /// <summary>
        /// Stores the computer in the shared property before delegating, and leaves it set after
        /// returning.
        /// </summary>
        public string Replace_inTextFile_toNewTextFile(string FileSource_DPNE, string FileDest_DPNE, JobComputer_cls ComputerDefUseOnGittevarReplace_in) {
            ComputerDefUseOnGittevarReplace = ComputerDefUseOnGittevarReplace_in;
            return Replace_inTextFile_toNewTextFile(FileSource_DPNE, FileDest_DPNE);
        }

        public string Replace_inTextFile_toNewTextFile(string FileSource_DPNE, string FileDest_DPNE) {
            // The VB string comparison treats null like an empty string, so both a null and an
            // empty destination select the generated default path.
            if (Operators.CompareString(FileDest_DPNE, "", true) == 0) {
                // Default target is the executed TSQL scripts directory plus the source file's
                // name and extension, so a source of C:\t\a.sql becomes that directory joined with
                // a.sql.
                FileDest_DPNE = Path.Combine(InternalTools.MyAppl_Settings.ServerSettings.Dir_DataRoot_DP_30DataBase_21ExecutedTSQLScripts, VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(FileSource_DPNE));
                // The file name is then extended with a date/time stamp in the YYMMDDHM format by
                // the file tool, which is passed a fixed DateTime argument.
                FileDest_DPNE = VALSALOR.Tools.JF_ToolsFile.ParsePath_NExtendWithDateAndTime(FileDest_DPNE, new System.DateTime(1900, 1, 1), VALSALOR.Tools.JF_ToolsFile.DateTimeFormat_enum.Format_YYMMDDHM);
            }
            // The whole source is read into memory first; a missing or unreadable source throws
            // here before any destination file is touched.
            string SQLTemplateScript = My.MyProject.Computer.FileSystem.ReadAllText(FileSource_DPNE);

            SQLTemplateScript = GitterVarReplaceInTextString(SQLTemplateScript);
            try {
                // The text is written as ASCII, so characters outside ASCII in the template or the
                // substituted values do not survive; a write failure is passed on to the caller.
                My.MyProject.Computer.FileSystem.WriteAllText(FileDest_DPNE, SQLTemplateScript, false, System.Text.Encoding.ASCII);
            } catch (Exception) {
                throw;
            }

            // Returns the path actually written, which is the only way a caller learns the
            // generated name when no destination was given.
            return FileDest_DPNE;
        }

        public string GitterVarReplaceInTextString(string Text_inStr, JobComputer_cls ComputerDefUseOnGittevarReplace_cls) {
            ComputerDefUseOnGittevarReplace = ComputerDefUseOnGittevarReplace_cls;
            return GitterVarReplaceInTextString(Text_inStr);
        }

        /// <summary>
        /// Applies a fixed chain of ordinal, case-sensitive string.Replace calls, each replacing
        /// every occurrence of one token. Because they run in sequence, a token that appears inside
        /// an earlier substituted value is also replaced by a later step. A null value removes its
        /// token from the text, and a null input text throws.
        /// </summary>
        public string GitterVarReplaceInTextString(string Text_inStr) {
            string retVal = Text_inStr;
            var ServerSettings_cls = InternalTools.MyAppl_Settings.ServerSettings;

            retVal = retVal.Replace("#DB_N#", ServerSettings_cls.MSSQL_DB_Name);
            retVal = retVal.Replace("#DB_DP#", VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(ServerSettings_cls.MSSQL_DB_DataMdf_DPNE));
            retVal = retVal.Replace("#DB_mdf_NE#", VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(ServerSettings_cls.MSSQL_DB_DataMdf_DPNE));
            retVal = retVal.Replace("#DB_mdf_DPNE#", ServerSettings_cls.MSSQL_DB_DataMdf_DPNE);
            retVal = retVal.Replace("#DB_ldf_NE#", VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(ServerSettings_cls.MSSQL_DB_DataLdf_DPNE));
            retVal = retVal.Replace("#DB_ldf_DPNE#", ServerSettings_cls.MSSQL_DB_DataLdf_DPNE);

            retVal = retVal.Replace("#TcpPeerAddr#", ServerSettings_cls.JobServer_TcpPeerAddr);
            retVal = retVal.Replace("#JobServerComputerName#", ServerSettings_cls.JobServer_ComputerName);
            // Concatenating with an empty string turns the numeric setting into its text form for
            // insertion.
            retVal = retVal.Replace("#TcpPeerPort#", "" + ServerSettings_cls.JobServer_TcpPeerPort);
            retVal = retVal.Replace("#JobClient_WaitTimeForNextServerConnection#", "" + ServerSettings_cls.JobClient_WaitTimeForNextServerConnection);

            retVal = retVal.Replace("#FileTrans_1MBTimeOut#", "" + ServerSettings_cls.JobServer_TcpServerFileTrans_1MBTimeOut);
            retVal = retVal.Replace("#TcpServer_BaseComTimeOut#", "" + ServerSettings_cls.JobServer_TcpServer_BaseComTimeOut);
            retVal = retVal.Replace("#JobClient_ReceiveCmdTimeOut#", "" + ServerSettings_cls.JobClient_ReceiveCmdTimeOut);
            retVal = retVal.Replace("#JobServer_GenNewJobTimeOut#", "" + ServerSettings_cls.JobServer_GenNewJobTimeOut);

            // This token and #MyApplBase_TP# are replaced with the same fixed literal, not with a
            // setting.
            retVal = retVal.Replace("#MyApplName_TP#", "JobManagerV2");
            retVal = retVal.Replace("#00-ApplRoot_DP#", ServerSettings_cls.Dir_RootUsed_DP);
            retVal = retVal.Replace("#01-BinServer_DP#", ServerSettings_cls.Dir_01_BinServer_DP);
            retVal = retVal.Replace("#02-BinClient_DP#", ServerSettings_cls.Dir_02_BinClient_DP);
            retVal = retVal.Replace("#03-BinPublic_DP#", ServerSettings_cls.Dir_03_BinPublic_DP);

            // Two spellings of the token map to the same directory, so templates written with
            // either form get the same path; the Custom pair below works the same way.
            retVal = retVal.Replace("#03_BinPublic_ClientServer_DP#", ServerSettings_cls.Dir_03_BinPublic_ClientServer_DP);
            retVal = retVal.Replace("#03_BinPublic.ClientServer#", ServerSettings_cls.Dir_03_BinPublic_ClientServer_DP);

            retVal = retVal.Replace("#03-BinPublic_Custom_DP#", ServerSettings_cls.Dir_03_BinPublic_Custom_DP);
            retVal = retVal.Replace("#03-BinPublic.Custom#", ServerSettings_cls.Dir_03_BinPublic_Custom_DP);

            retVal = retVal.Replace("#10-JobLogArchiv#", ServerSettings_cls.Dir_DataRoot_DP_10JobLogArchiv);
            retVal = retVal.Replace("#11-ServerSysLog#", ServerSettings_cls.Dir_DataRoot_DP_11ServerSysLog);
            retVal = retVal.Replace("#12-Data#", ServerSettings_cls.Dir_DataRoot_DP_12Data);
            retVal = retVal.Replace("#11-Doku_DP#", ServerSettings_cls.Dir_11_DocumentationCustom_DP);
            retVal = retVal.Replace("#90-Data_DP#", ServerSettings_cls.Dir_DataRoot_DP_DATA);
            retVal = retVal.Replace("#91-DATA.TempTransfer_DP#", ServerSettings_cls.Dir_DataRoot_DP_DATA_TempTransfer);
            retVal = retVal.Replace("#DataRoot_CustomWorkInst_DP#", ServerSettings_cls.Dir_DataRoot_DP_CustomWorkInst);

            retVal = retVal.Replace("#20-JobComputerScripts_DP#", ServerSettings_cls.Dir_DataRoot_DP_Customer_SettingsGlobal_20JobComputerScripts);
            retVal = retVal.Replace("#20-JobComputerScripts_Template_DP#", ServerSettings_cls.Dir_DataRoot_DP_Customer_SettingsGlobal_20JobComputerScripts_Template);
            retVal = retVal.Replace("#30-TSQLComputerScripts_DP#", ServerSettings_cls.Dir_DataRoot_DP_Customer_SettingsGlobal_30TSQLScripts);
            retVal = retVal.Replace("#10-JobScripts_DP#", ServerSettings_cls.Dir_DataRoot_DP_Customer_SettingsGlobal_10JobScripts.ToString());
            retVal = retVal.Replace("#10-JobScripts_Template_DP#", ServerSettings_cls.Dir_DataRoot_DP_Customer_SettingsGlobal_10JobScripts_Templates);

            retVal = retVal.Replace("#MyApplVer#", GlobalInststances.MyAppl_Ver);
            retVal = retVal.Replace("#MyApplBase_TP#", "JobManagerV2");
            retVal = retVal.Replace("#MyApplTitle#", GlobalInststances.MyAppl_Title);
            retVal = retVal.Replace("#MyApplTitleShort#", GlobalInststances.MyAppl_TitleShort);

            // Only the local reference to the settings object is cleared here; the settings
            // themselves are not changed.
            ServerSettings_cls = null;
            // Computername, iep, osuser, ospasswd uns so weiter
            if ((ComputerDefUseOnGittevarReplace != null)) {
                JobComputer_cls JobComputers_cls = ComputerDefUseOnGittevarReplace;
                retVal = retVal.Replace("#JobComputers_tbl.ComputerName#", JobComputers_cls.ComputerName);
                retVal = retVal.Replace("#JobComputers_tbl.ComputerFQDN#", JobComputers_cls.ComputerFQDN);
                retVal = retVal.Replace("#JobComputers_tbl.ComputerAktiv#", "" + JobComputers_cls.ComputerAktiv);
                retVal = retVal.Replace("#JobComputers_tbl.TceUser#", JobComputers_cls.TceUser);
                retVal = retVal.Replace("#JobComputers_tbl.TcePassword#", JobComputers_cls.TcePassword);
                retVal = retVal.Replace("#JobComputers_tbl.TimeSchedule#", JobComputers_cls.TimeSchedule);
                // Date values are converted through their default string form.
                retVal = retVal.Replace("#JobComputers_tbl.LastConnectionDateTimeLocal#", "" + JobComputers_cls.LastConnectionDateTimeLocal);
                retVal = retVal.Replace("#JobComputers_tbl.LastConnectionDateTimeGMT#", "" + JobComputers_cls.LastConnectionDateTimeGMT);
                retVal = retVal.Replace("#JobComputers_tbl.Memory#", JobComputers_cls.Memory);
                retVal = retVal.Replace("#JobComputers_tbl.CpuMhz#", JobComputers_cls.CpuMhz);
                // The closing '#' keeps tokens apart, so #JobComputers_tbl.Os# does not match
                // inside #JobComputers_tbl.OsUser#.
                retVal = retVal.Replace("#JobComputers_tbl.Os#", JobComputers_cls.OS);
                retVal = retVal.Replace("#JobComputers_tbl.OsUser#", JobComputers_cls.OsUser);
                retVal = retVal.Replace("#JobComputers_tbl.OsPassword#", JobComputers_cls.OsPassword);
                retVal = retVal.Replace("#JobComputers_tbl.OSDestrib_DP#", JobComputers_cls.OSDestrib_DP);
                retVal = retVal.Replace("#JobComputers_tbl.ComputerDescription#", JobComputers_cls.ComputerDescription);
                retVal = retVal.Replace("#JobComputers_tbl.ComputerAssignment#", JobComputers_cls.ComputerAssignment);
                retVal = retVal.Replace("#JobComputers_tbl.NxVersion#", JobComputers_cls.NxVersion);
                retVal = retVal.Replace("#JobComputers_tbl.TceVersion#", JobComputers_cls.TceVersion);
                retVal = retVal.Replace("#JobComputers_tbl.Order#", JobComputers_cls.Order);
                retVal = retVal.Replace("#JobComputers_tbl.Group#", JobComputers_cls.Group);
                retVal = retVal.Replace("#JobComputers_tbl.Place#", JobComputers_cls.Place);
                retVal = retVal.Replace("#JobComputers_tbl.Notice#", JobComputers_cls.Notice);
                retVal = retVal.Replace("#JobComputers_tbl.IP#", JobComputers_cls.IP);
                retVal = retVal.Replace("#JobComputers_tbl.Custom01#", JobComputers_cls.Custom01);
                retVal = retVal.Replace("#JobComputers_tbl.Custom02#", JobComputers_cls.Custom02);
                retVal = retVal.Replace("#JobComputers_tbl.Custom03#", JobComputers_cls.Custom03);
                retVal = retVal.Replace("#JobComputers_tbl.Custom04#", JobComputers_cls.Custom04);
                JobComputers_cls = null;
            }

            return retVal;
        }
    }
}
