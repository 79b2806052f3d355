/*
 * Holds the job server's configuration as one object. Attributes give each property a category,
 * order and description for a property grid, and keep some members out of the grid or out of XML
 * serialization. Most getters fill in a default when the stored value is empty or zero. Many paths
 * are derived on each read from a root folder that is resolved once and cached in Dir_RootUsed_DP,
 * so the root settings must be final before any path is read. Licence_KeyResolve computes the
 * expected key that Licence_Check compares. DataRoot_PathCheckCreate builds the instance's folder
 * tree through MyAppl_DirCreate and reports the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using VALSALOR.Tools;
using VALSALOR.Tools.OrderedPropertyGrid;
using IO = System.IO;

namespace VALSALOR.PlmJobManager.JobServer.SettingsManager
{
    [TypeConverter(typeof(PropertySorter))]
    public class MyAppl_ServerSettings_cls
    {

        // new variabel (abstract) - neede to recognize wher e this object instance is used 
        // sample: following settings are setup in instance 1: InstanceNumber ->1 
        // sample: following settings are setup in instance 2:Instancenumber ->2
        private long _InstanceNumber;
        /// <summary>
        /// Shared by every instance in the process. Each constructor run increments it before
        /// copying it into InstanceNumber, so the first settings object gets 1, the second gets 2,
        /// and so on.
        /// </summary>
        private static long sharedInstanceNumber;
        /// <summary>
        /// Hidden from the property grid and ignored by XML serialization, so a loaded object keeps
        /// the number it got from the construction counter unless code assigns it afterwards.
        /// </summary>
        [Browsable(false), XmlIgnore()]
        public long InstanceNumber
        {
            get
            {
                return _InstanceNumber;
            }

            set
            {
                _InstanceNumber = value;
            }
        }

        /// <summary>
        /// Seeds the backing fields with the values the getters treat as unset (empty strings,
        /// zeros, false flags), so the lazy defaults below take effect on first read. It also sets
        /// the fore color to the system button-text color, starts an empty replace-rule list, turns
        /// on multisite row coloring, and takes the next shared instance number in the last two
        /// lines.
        /// </summary>
        public MyAppl_ServerSettings_cls()
        {
            JobServer_WorkInstanceForeColor_lp = ColorTranslator.FromHtml("buttontext");
            MSSQL_DB_Name_lp = "";
            JobServer_TcpPeerPort_lcls = 0;
            JobServer_TcpServerFileTrans_1MBTimeOut_lp = 0;
            JobServer_TcpServer_BaseComTimeOut_lp = 0;
            JobClient_ReceiveCmdTimeOut_lp = 0;
            JobServer_GenNewJobTimeOut_lp = 0;
            Dir_Base_DPsearched = false;
            Dir_RootMirrorUsed_DPsearched = false;
            Dir_01_BinServer_DP_lp = "";
            Dir_01_BinServerCustomWsUser_DP_checked_bol = false;
            Dir_DataRoot_DP_11ServerSysLog_lp = "";
            Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP_DirExistChecked_lp = false;
            Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP_lp = "";
            Dir_DataRoot_DP_90JobTempBackFromClient_lp = "";
            Dir_DataRoot_DP_90JobTempImportExecuteOnLocalUserTemp_lp = "";
            UGII_ROOT_DIR_SEARCH_P_lp = "";
            Dir_ObjectsSetStautsListsToProceed_DP_lp = "";
            Dir_ObjectsSetStautsListsAfterProceed_DP_lp = "";
            Refile_MCS_Convert_LogfilesCreateBehaver_lp = GlobalConstants.Refile_MCS_Convert_LogfilesCreateBehaver_enum.WriteWarnigLogfilesOnly;
            ReplaceRules = new List<JF_Replace_cls.ReplaceRule_cls>();
            ObjectList_MultiSiteObjects_DoColor_Datarows_lp = true;

            sharedInstanceNumber += 1;
            InstanceNumber = sharedInstanceNumber;
        }
        /// <summary>
        /// Chains to the parameterless constructor, so objects built this way are initialised and
        /// numbered exactly like the others.
        /// </summary>
        public MyAppl_ServerSettings_cls(bool InitDefaults) : this()
        {
        }

        #region CT Licence

        /// <summary>
        /// Category text for the licence properties below. The leading number keeps the categories
        /// in numeric order when the grid sorts them by name.
        /// </summary>
        public const string Cat01_CustomerLicense = "01 Customer licence";

        string _Licence_Customer_NameShort;
        [Description("CustomerNameShort max 10 chars (use only 'a-Z' '0-9' chars)"), Category(Cat01_CustomerLicense), PropertyOrder(10)]
        public string Licence_Customer_NameShort
        {
            get
            {
                return _Licence_Customer_NameShort;
            }

            set
            {
                _Licence_Customer_NameShort = value;
            }
        }

        string _Licence_Customer_NameFull;
        [Description("Customer Full Name"), Category(Cat01_CustomerLicense), PropertyOrder(20)]
        public string Licence_Customer_NameFull
        {
            get
            {
                return _Licence_Customer_NameFull;
            }

            set
            {
                _Licence_Customer_NameFull = value;
            }
        }
        int _Licence_ConCurrentJobClients;
        [Description("con current job clients"), Category(Cat01_CustomerLicense), PropertyOrder(30)]
        public int Licence_ConCurrentJobClients
        {
            get
            {
                return _Licence_ConCurrentJobClients;
            }

            set
            {
                _Licence_ConCurrentJobClients = value;
            }
        }
        System.DateTime _Licence_validUntil_Date;
        [Description("Licence is valid until this date"), Category(Cat01_CustomerLicense), PropertyOrder(40)]
        public System.DateTime Licence_validUntil_Date
        {
            get
            {
                return _Licence_validUntil_Date;
            }

            set
            {
                _Licence_validUntil_Date = value;
            }
        }
        /// <summary>
        /// Backing field for Licence_Key. The setter may replace what was assigned with a computed
        /// key.
        /// </summary>
        string Licence_Key_Clstr;
        [Description("your software licence key."), Category(Cat01_CustomerLicense), PropertyOrder(50)]
        public string Licence_Key
        {
            get
            {
                return Licence_Key_Clstr;
            }

            // The dot is replaced by the computed key only on a machine whose upper-cased name
            // matches "VALSALOR-*" (text comparison) or equals one fixed host name. On any other
            // machine the dot is stored as given. The key is computed from the other licence
            // fields as they stand at the moment of this assignment. Those fields must already
            // hold their final values, or the stored key will not match a later
            // Licence_KeyResolve.
            set
            {
                Licence_Key_Clstr = value;
                // set to default when set to '.'
                if (((Licence_Key == "." & (Microsoft.VisualBasic.CompilerServices.LikeOperator.LikeString(My.MyProject.Computer.Name.ToUpper(), "VALSALOR-*", CompareMethod.Text) | string.Compare(My.MyProject.Computer.Name.ToUpper(), "devhost01.example", true) == 0)))) { Licence_Key_Clstr = Licence_KeyResolve(); }
            }
        }
        /// <summary>
        /// Builds the expected key as the short name followed by four code parts, each preceded by
        /// "-". The parts come from the concurrent-client count plus 9999, the full name, the short
        /// name and the expiry date, each encoded by KeyCodePart_gen. The result depends only on
        /// these four licence fields, so changing any of them makes Licence_Check fail until the
        /// stored key is renewed.
        /// </summary>
        public string Licence_KeyResolve()
        {
            {
                string[] withBlock = new string[9];
                withBlock[0] = Licence_Customer_NameShort;
                withBlock[1] = "-";
                // The count is offset before encoding. For example, 5 clients gives the text
                // "10004", whose digit codes 49, 48, 48, 48 and 52 end in 9, 8, 8, 8 and 2, so the
                // part is "988820".
                withBlock[2] = KeyCodePart_gen((Licence_ConCurrentJobClients + 9999).ToString());
                withBlock[3] = "-";
                // A null full name makes KeyCodePart_gen return an empty part, which leaves two
                // adjacent dashes in the key.
                withBlock[4] = KeyCodePart_gen(Licence_Customer_NameFull);
                withBlock[5] = "-";
                withBlock[6] = KeyCodePart_gen(Licence_Customer_NameShort);
                withBlock[7] = "-";
                // The date text is the two-digit day, the two-digit month and then the year, with
                // no separators. Day 5 of month 3 therefore starts with "0503".
                withBlock[8] = KeyCodePart_gen(Licence_validUntil_Date.Day.ToString().PadLeft(2, '0') + Licence_validUntil_Date.Month.ToString().PadLeft(2, '0') + Licence_validUntil_Date.Year);
                // string.Concat treats a null short name in the first slot as empty, so a missing
                // short name makes the key start with "-".
                return string.Concat(withBlock);
            }
        }

        /// <summary>
        /// Turns any text into six digit characters. Spaces are removed, and each remaining
        /// character is clamped into the '0' to 'z' code range: lower characters become '1' and
        /// higher ones become 'z'. The last decimal digit of each character code is written into a
        /// buffer slot. The slot advances from 0 through 6 and then wraps to 0, so later characters
        /// overwrite earlier ones. Slots never written stay '0'. For example, "ABC" has codes 65,
        /// 66 and 67 and gives "567000".
        /// </summary>
        private string KeyCodePart_gen(string KeyText)
        {
            const int KeyCodePart_Maxlen = 6; // must be even
            int KeyCodePart_Pos = -1;         // must be -1
            if (KeyText == null)
            {
                return "";
            }

            // The literal already has nine characters, so PadLeft to seven changes nothing and the
            // buffer starts as "000000000". Only its first six characters are ever returned.
            string KeyCodePart = "000000000".PadLeft(KeyCodePart_Maxlen + 1, '0');
            KeyText = KeyText.Replace(" ", "").Trim();

            for (int KeyText_Idx = 0, loopTo = KeyText.Length - 1; KeyText_Idx <= loopTo; KeyText_Idx++)
            {
                char KeyText_Char = KeyText[KeyText_Idx];
                if (Strings.Asc(KeyText_Char) < 48) // chars lower that '0'
                {
                    KeyText_Char = '1';
                }

                if (Strings.Asc(KeyText_Char) > 122) // chars higher that 'z'
                {
                    KeyText_Char = 'z';
                }

                // After slot 6 the position is reset to -1, so the increment below puts the next
                // character into slot 0. The eighth character of a long text therefore overwrites
                // the first one.
                if (KeyCodePart_Pos == KeyCodePart_Maxlen)
                    KeyCodePart_Pos = -1;
                KeyCodePart_Pos += 1;
                // Keeps only the last digit of the decimal character code. For example, 'z' (122)
                // gives "2", '1' (49) gives "9" and 'A' (65) gives "5".
                string KeyCodePart_CharTMP = Strings.Asc(KeyText_Char).ToString().Substring(Strings.Asc(KeyText_Char).ToString().Length - 1);
                KeyCodePart = KeyCodePart.Substring(0, KeyCodePart_Pos) + KeyCodePart_CharTMP + KeyCodePart.Substring(KeyCodePart_Pos + 1);
            }

            // Only slots 0 to 5 reach the result, so the part always has exactly six characters
            // for non-null input, including empty text, which gives "000000".
            return KeyCodePart.Substring(0, KeyCodePart_Maxlen);
        }

        string Licence_Check_MSG_Lp;
        [Browsable(false)]
        public string Licence_Check_MSG
        {
            get
            {
                return Licence_Check_MSG_Lp;
            }

            set
            {
                Licence_Check_MSG_Lp = value;
            }
        }

        /// <summary>
        /// Passes only when the stored key equals the computed key ignoring case, and the current
        /// local time is not later than the expiry value. A time part on the expiry value therefore
        /// counts. Both comparisons are always evaluated because &amp; is used. The outcome text is
        /// left in Licence_Check_MSG for the caller to display.
        /// </summary>
        public bool Licence_Check()
        {
            bool Licence_check_bol = (string.Compare(Licence_Key, Licence_KeyResolve(), true) == 0) & (DateTime.Compare(DateAndTime.Now, Licence_validUntil_Date) <= 0);
            if (Licence_check_bol == false)
            {
                Licence_Check_MSG = "your licence is not valid" + ControlChars.CrLf + "please edit your licence";
                // When exactly the Control key is held while the check runs, the failure message
                // also lists the stored key, the computed key and the date comparison, padded into
                // aligned columns.
                if (Control.ModifierKeys == Keys.Control)
                {
                    Licence_Check_MSG = Licence_Check_MSG + ControlChars.CrLf + ControlChars.CrLf + "##Debug:" + ControlChars.CrLf + "Me.Licence_Key:".PadRight(40) + Licence_Key + ControlChars.CrLf + "Me.Licence_KeyResolve:".PadRight(40) + Licence_KeyResolve() + ControlChars.CrLf + "Now() <= Me.Licence_validUntil_Date".PadRight(40) + (DateTime.Compare(DateAndTime.Now, Licence_validUntil_Date) <= 0).ToString();
                }
            }
            else
            {
                Licence_Check_MSG = "your Licence is valid";
            }

            return Licence_check_bol;
        }

        #endregion

        #region CT2 - JobServer VALSALOR Connection

        // --- CT2 Constants ---
        public const string Cat02_JobManagerDbWorkInstance = "02 JobManager DB work instance";

        string JobServer_WorkInstanceNameCurr_lp;
        [Description("work instance (use only 'a..Z' '0..9' chars) [Examples: 'TestSystem' 'ProdSystem']"), Category(Cat02_JobManagerDbWorkInstance), PropertyOrder(10)]
        public string JobServer_WorkInstanceNameCurr
        {
            get
            {
                // An empty or null value is replaced by "TestSystem" and stored, so this property
                // never reads empty. The emptiness tests on it elsewhere in this class therefore
                // only ever fail because of the short name.
                if (string.IsNullOrEmpty(JobServer_WorkInstanceNameCurr_lp))
                {
                    JobServer_WorkInstanceNameCurr_lp = "TestSystem";
                }

                return JobServer_WorkInstanceNameCurr_lp;
            }

            set
            {
                JobServer_WorkInstanceNameCurr_lp = value;
            }
        }

        // --- CP3  WorkInstanceTitel ---
        string JobServer_WorkInstanceTitelNameRule_lp;
        /// <summary>
        /// The rule "." selects the standard title computed by JobServer_WorkInstanceTitelName. An
        /// empty rule reads back as "." and is stored that way.
        /// </summary>
        [Description("alterativ work instance titel [Example[s]: TestSystem ProdSystem]" + ControlChars.CrLf + "Doc:Use '.' for Standard Titel"), Category(Cat02_JobManagerDbWorkInstance), PropertyOrder(11)]
        public string JobServer_WorkInstanceTitelNameRule
        {
            get
            {
                if (string.IsNullOrEmpty(JobServer_WorkInstanceTitelNameRule_lp))
                {
                    JobServer_WorkInstanceTitelNameRule_lp = ".";
                }

                return JobServer_WorkInstanceTitelNameRule_lp;
            }

            // Every assignment calls TitelTestMainFormChanged on the notification singleton,
            // including assignments made while settings are loaded.
            set
            {
                JobServer_WorkInstanceTitelNameRule_lp = value;
                NotificationService_cls.GetSingletonInstance().TitelTestMainFormChanged();
            }
        }
        /// <summary>
        /// Computed on each read, never stored. With the rule "." (compared ignoring case), it
        /// joins the work instance and the short name with a space and trims the result.
        /// "TestSystem" and "ABC" give "TestSystem ABC", and a null short name gives just
        /// "TestSystem". Any other rule text is returned unchanged as the title.
        /// </summary>
        [Description("evalueted workinstance titel" + ControlChars.CrLf + "#Doc: please see value of:JobServer_WorkInstanceTitelNameRule"), Category(Cat02_JobManagerDbWorkInstance), PropertyOrder(12)]
        public string JobServer_WorkInstanceTitelName
        {
            get
            {
                string JobServer_WorkInstanceTitelNameRule_tmpstr = "";
                if (string.Compare(JobServer_WorkInstanceTitelNameRule, ".", true) == 0)
                {
                    JobServer_WorkInstanceTitelNameRule_tmpstr = (JobServer_WorkInstanceNameCurr + " " + Licence_Customer_NameShort).Trim();
                }
                else
                {
                    JobServer_WorkInstanceTitelNameRule_tmpstr = JobServer_WorkInstanceTitelNameRule;
                }

                return JobServer_WorkInstanceTitelNameRule_tmpstr;
            }
        }
        // -- New work instance color define ---
        System.Drawing.Color JobServer_WorkInstanceForeColor_lp;
        /// <summary>
        /// The Color itself is excluded from XML. Its value is saved and loaded through
        /// JobServer_WorkInstanceForeColorHtml.
        /// </summary>
        [Description("Defines JobServer Text for Color for this JobServer WorkInstance" + ControlChars.CrLf + "#Doc: To use default Color just remove this value. #New: 2.1194;18.02.2013;K.Miller"), Category(Cat02_JobManagerDbWorkInstance), XmlIgnore(), Editor(typeof(System.Drawing.Color), typeof(System.Drawing.Color)), PropertyOrder(13)]
        public System.Drawing.Color JobServer_WorkInstanceForeColor
        {
            get
            {

                // An empty Color reports the name "0", so an unset or cleared value falls back to
                // the system button-text color. That fallback is written back into the field.
                if (JobServer_WorkInstanceForeColor_lp.Name.Equals("0"))
                {
                    JobServer_WorkInstanceForeColor_lp = System.Drawing.ColorTranslator.FromHtml("buttontext");
                }

                return JobServer_WorkInstanceForeColor_lp;
            }

            // Each assignment forwards the new color to the notification singleton's
            // OnForeColorOfMainFormChanged, whether it comes from the grid or from the HTML
            // property below.
            set
            {
                JobServer_WorkInstanceForeColor_lp = value;
                NotificationService_cls.GetSingletonInstance().OnForeColorOfMainFormChanged(value);
            }
        }

        // Read Input via HTML Color Code
        [Browsable(false)]
        public string JobServer_WorkInstanceForeColorHtml
        {
            // Reads through the Color getter, so the button-text fallback applies here too.
            // ColorTranslator.ToHtml keeps a system or named color by its name and writes other
            // colors as a #RRGGBB code.
            get
            {
                return ColorTranslator.ToHtml(JobServer_WorkInstanceForeColor);
            }

            // Parses the text with ColorTranslator.FromHtml and assigns it through the Color
            // property. Loading this value from XML therefore also raises the fore-color
            // notification.
            set
            {
                JobServer_WorkInstanceForeColor = ColorTranslator.FromHtml(value);
            }
        }

        #endregion CT2

        #region CT3 - SqlServer DB
        // --- CT3 Constants ---
        public const string Cat03_SqlServerDatabaseSettings = "03 SqlServer Database settings";

        /// <summary>
        /// Backing field for the server host. When empty, the getter substitutes the local computer
        /// name.
        /// </summary>
        private string MSSQL_DB_Server_lp;
        [Description("SqlServer HostName" + ControlChars.CrLf + "#Info: If other then standard port (1433) is used then set: SqlServerHostName,PortNumber #Example: sqlhost01.example,1233"), Category(Cat03_SqlServerDatabaseSettings), PropertyOrder(10)]
        public string MSSQL_DB_Server
        {
            get
            {
                // The default is stored through the setter, so after the first read the computer
                // name becomes a saved setting. Renaming the machine later does not change it.
                if (string.IsNullOrEmpty(MSSQL_DB_Server_lp))
                {
                    MSSQL_DB_Server = My.MyProject.Computer.Name;
                }

                return MSSQL_DB_Server_lp;
            }

            set
            {
                MSSQL_DB_Server_lp = value;
            }
        }

        private string MSSQL_DB_Instance_lp;
        /// <summary>
        /// "." means no named instance, and MSSQL_DB_DataSource then uses the server name alone. An
        /// empty value reads as "JobManagerV2" and is stored.
        /// </summary>
        [Description("SqlServer database instance default=JobManagerV2" + ControlChars.CrLf + "#Info: Use '.' if you want to use no InstanceName"), Category(Cat03_SqlServerDatabaseSettings), PropertyOrder(20)]
        public string MSSQL_DB_Instance
        {
            get
            {
                if (string.IsNullOrEmpty(MSSQL_DB_Instance_lp))
                {
                    MSSQL_DB_Instance = "JobManagerV2";
                }

                return MSSQL_DB_Instance_lp;
            }

            set
            {
                MSSQL_DB_Instance_lp = value;
            }
        }

        private string MSSQL_DB_Dir_lp;
        [Description("SqlServer database directory ()"), Category(Cat03_SqlServerDatabaseSettings), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor)), PropertyOrder(30)]
        public string MSSQL_DB_Dir
        {
            get
            {
                // Chooses the drive for the default folder. D: is used when it is a fixed drive
                // with at least as much free space as C:; otherwise C: is used. For example, a
                // fixed D: with 200 GB free against 50 GB on C: gives
                // "D:\JobManagerV2.DatabaseFiles" for the default instance. A missing or non-fixed
                // D: gives the C: path. Free space on D: is only read after D: is known to be
                // fixed.
                if (string.IsNullOrEmpty(MSSQL_DB_Dir_lp))
                {
                    IO.DriveInfo D_obj = My.MyProject.Computer.FileSystem.GetDriveInfo("C:\\");
                    IO.DriveInfo D_obj_tmp = My.MyProject.Computer.FileSystem.GetDriveInfo("D:\\");
                    {
                        if (D_obj_tmp.DriveType == IO.DriveType.Fixed)
                        {
                            if (D_obj_tmp.TotalFreeSpace < D_obj.TotalFreeSpace)
                            {
                                D_obj_tmp = D_obj;
                            }
                        }
                        else
                        {
                            D_obj_tmp = D_obj;
                        }
                    }
                    // The instance name is read at this moment and the combined path is stored.
                    // Changing MSSQL_DB_Instance later does not move an already-defaulted
                    // directory.
                    MSSQL_DB_Dir = IO.Path.Combine(D_obj_tmp.Name, MSSQL_DB_Instance + ".DatabaseFiles");
                }

                return MSSQL_DB_Dir_lp;
            }

            set
            {
                MSSQL_DB_Dir_lp = value;
            }
        }

        private string MSSQL_DB_User_lp;
        [Description("SqlServer database username ()"), Category(Cat03_SqlServerDatabaseSettings), PropertyOrder(40)]
        public string MSSQL_DB_User
        {
            get
            {
                if (string.IsNullOrEmpty(MSSQL_DB_User_lp))
                {
                    MSSQL_DB_User = "sa";
                }

                return MSSQL_DB_User_lp;
            }

            set
            {
                MSSQL_DB_User_lp = value;
            }
        }

        private string MSSQL_DB_Password_lp;
        [Description("SqlServer database password (default=CHANGE_ME)"), Category(Cat03_SqlServerDatabaseSettings), PasswordPropertyText(true), PropertyOrder(50)]
        public string MSSQL_DB_Password
        {
            get
            {
                // An empty password falls back to the fixed default named in the description, and
                // that default is stored and saved. PasswordPropertyText masks the value in the
                // grid but not in the saved settings.
                if (string.IsNullOrEmpty(MSSQL_DB_Password_lp))
                {
                    MSSQL_DB_Password = "CHANGE_ME";
                }

                return MSSQL_DB_Password_lp;
            }

            set
            {
                MSSQL_DB_Password_lp = value;
            }
        }

        private int MSSQL_DB_ConnectionTimeout_lp;
        [Description("SqlServer database ConnectionTimeout (default=30)"), Category(Cat03_SqlServerDatabaseSettings), PropertyOrder(60)]
        public int MSSQL_DB_ConnectionTimeout
        {
            get
            {
                // Only exactly 0 triggers the 30-second default. A negative value is returned as
                // stored.
                if (MSSQL_DB_ConnectionTimeout_lp == 0)
                {
                    MSSQL_DB_ConnectionTimeout_lp = 30;
                }

                return MSSQL_DB_ConnectionTimeout_lp;
            }

            set
            {
                MSSQL_DB_ConnectionTimeout_lp = value;
            }
        }

        private int MSSQL_DB_CommandTimeout_lp;
        [Description("SqlServer database CommandTimeout (default=60)"), Category(Cat03_SqlServerDatabaseSettings), PropertyOrder(70)]
        public int MSSQL_DB_CommandTimeout
        {
            get
            {
                // Same rule as the connection timeout: only 0 becomes the 60-second default, and
                // negatives pass through.
                if (MSSQL_DB_CommandTimeout_lp == 0)
                {
                    MSSQL_DB_CommandTimeout_lp = 60;
                }

                return MSSQL_DB_CommandTimeout_lp;
            }

            set
            {
                MSSQL_DB_CommandTimeout_lp = value;
            }
        }
        /// <summary>
        /// An empty stored value means "follow the default". The default is rebuilt on every read
        /// as the instance name, "_" and MyAppl_WorkInstanceNameFull, for example
        /// "JobManagerV2_ABC_WorkInst_TestSystem". Changing the instance, the short name or the
        /// work instance therefore changes the database name unless an explicit name is stored.
        /// </summary>
        [Description("SqlServer database name Default:MSSQL_DB_Instance_MyAppl_WorkInstanceNameFull" + ControlChars.CrLf + "Info: clear this inputfield to get the default DB_NAME"), Category(Cat03_SqlServerDatabaseSettings), PropertyOrder(80)]
        public string MSSQL_DB_Name
        {
            get
            {
                if (string.IsNullOrEmpty(MSSQL_DB_Name_lp))
                {
                    return MSSQL_DB_Instance + "_" + MyAppl_WorkInstanceNameFull;
                }
                else
                {
                    return MSSQL_DB_Name_lp;
                }
            }

            set
            {
                // Assigning a name equal to the current default, ignoring case, clears the field
                // so the name keeps following the default. Any other text is stored as an explicit
                // name. The value must not be null, because ToUpper is called on it.
                if (string.Compare((MSSQL_DB_Instance + "_" + MyAppl_WorkInstanceNameFull).ToUpper(), value.ToUpper(), true) == 0)
                {
                    MSSQL_DB_Name_lp = "";
                }
                else
                {
                    MSSQL_DB_Name_lp = value;
                }
            }
        }

        /// <summary>
        /// Initialised to "" and reset to "" in the constructor. Both mean "use the derived
        /// default".
        /// </summary>
        private string MSSQL_DB_Name_lp = "";

        [Description("SqlServer ODSL Connection String (used for T-SQL Scripts)"), Category(Cat03_SqlServerDatabaseSettings), Browsable(false)]
        public string MSSQL_OSQL_DBConnectionString
        {
            get
            {
                // Builds the server, user and password switches for a command-line SQL tool, with
                // spaces before and after so the text can sit between other arguments. Server
                // "HOST" with the default instance gives " -S HOST\JobManagerV2 -U ... -P ... ".
                // The values are inserted without quotes.
                return " -S " + MSSQL_DB_DataSource + " -U " + MSSQL_DB_User + " -P " + MSSQL_DB_Password + " ";
            }
        }

        [Description("SqlServer  Database Provider (Standard=System.Data.SqlClient)"), Category(Cat03_SqlServerDatabaseSettings)]
        public string MSSQL_DB_DataSource
        {
            get
            {

                // Uses the server alone when the instance is "." (any case) or empty. Otherwise it
                // appends the instance after a backslash, so "HOST" and "JobManagerV2" give
                // "HOST\JobManagerV2". A server entered as "host,port" keeps its port text in
                // front of the backslash.
                if (string.Compare(MSSQL_DB_Instance, ".", true) == 0 | string.IsNullOrEmpty(MSSQL_DB_Instance))
                {
                    return MSSQL_DB_Server;
                }
                else
                {
                    return MSSQL_DB_Server + "\\" + MSSQL_DB_Instance;
                }
            }
        }
        [Category(Cat03_SqlServerDatabaseSettings)]
        public string MSSQL_DB_DataSourceFull
        {
            get
            {
                // Text for display only, combining server, instance and the effective database
                // name, for example "Server/Inst:[HOST/JobManagerV2]
                // DB:[JobManagerV2_ABC_WorkInst_TestSystem]".
                return "Server/Inst:[" + MSSQL_DB_Server + "/" + MSSQL_DB_Instance + "] DB:[" + MSSQL_DB_Name + "]";
            }
        }

        [Description("Database Provider"), Category(Cat03_SqlServerDatabaseSettings), Browsable(false)]
        public string MyAppl_DBProvider
        {
            get
            {
                return "System.Data.SqlClient";
            }
        }
        [Description("SqlServer Connection String"), Category(Cat03_SqlServerDatabaseSettings)]
        public string MyAppl_DBConnectionString
        {
            get
            {
                // The template receives the data source, the effective database name, the
                // credentials and the connection timeout converted to text by concatenation.
                // "MultipleActiveResultSets=True;" is appended directly to whatever the template
                // returns.
                return JF_ToolsSql.SqlServerDBConnectionStringGetFromTemplate(MSSQL_DB_DataSource, MSSQL_DB_Name, MSSQL_DB_User, MSSQL_DB_Password, "" + MSSQL_DB_ConnectionTimeout) + "MultipleActiveResultSets=True;";
            }
        }

        [Category(Cat03_SqlServerDatabaseSettings), Browsable(false), Description("SqlServer database datafile")]
        public string MSSQL_DB_DataMdf_DPNE
        {
            get
            {
                // The data and log file names follow the effective database name inside
                // MSSQL_DB_Dir, for example "...\JobManagerV2_ABC_WorkInst_TestSystem_Data.mdf"
                // and "..._Log.ldf".
                return IO.Path.Combine(MSSQL_DB_Dir, MSSQL_DB_Name + "_Data.mdf");
            }
        }
        [Description("SqlServer Database logfile"), Category(Cat03_SqlServerDatabaseSettings), Browsable(false)]
        public string MSSQL_DB_DataLdf_DPNE
        {
            get
            {
                return IO.Path.Combine(MSSQL_DB_Dir, MSSQL_DB_Name + "_Log.ldf");
            }
        }

        #endregion CT3

        #region CT4 - JobServer Tcp
        // --- CT4 Constants ---
        public const string Cat04_JobServerTcpSettings = "04 JobServer Tcp settings";

        private string JobServer_ServerName_lp;
        [Description("JobServer ServerName (Example: MyComputerName)"), Category(Cat04_JobServerTcpSettings), PropertyOrder(11)]
        public string JobServer_ComputerName
        {
            get
            {
                if (string.IsNullOrEmpty(JobServer_ServerName_lp))
                {
                    // The default is the machine name trimmed and upper-cased. It is stored, so
                    // later reads return the same text even if the machine name changes.
                    JobServer_ServerName_lp = My.MyProject.Computer.Name.Trim().ToUpper();
                }

                return JobServer_ServerName_lp;
            }

            set
            {
                JobServer_ServerName_lp = value;
            }

        }
        private string JobServer_TcpPeerAddr_lp;
        [Description("JobServer TcpServer PeerAddress (Network LAN Adapter IP Address Example: 192.168.3.51) (cmd -> ipconfig)"), Category(Cat04_JobServerTcpSettings), PropertyOrder(12)]
        public string JobServer_TcpPeerAddr
        {
            get
            {
                // When the stored address is empty (Nz with an empty fallback), every address from
                // GetLocalIPs is joined with " # " and stored. Addresses A and B first build " # A
                // # B", which the trim below turns into "A # B". With no local addresses the field
                // stays empty, and the lookup repeats on the next read.
                if (string.Compare(JF_NullValues_NZ.NullValues.Nz(JobServer_TcpPeerAddr_lp, "").ToString(), "", false) == 0)
                {
                    JobServer_TcpPeerAddr_lp = "";
                    string[] IP_ListStr = JF_Tools_OS.GetLocalIPs();
                    foreach (string ListIPstr in IP_ListStr)
                    {
                        JobServer_TcpPeerAddr_lp = JobServer_TcpPeerAddr_lp + " # " + ListIPstr;
                    }

                    JobServer_TcpPeerAddr_lp = JobServer_TcpPeerAddr_lp.Trim('#', ' ');
                }

                return JobServer_TcpPeerAddr_lp;
            }

            set
            {
                JobServer_TcpPeerAddr_lp = value;
            }
        }
        private int JobServer_TcpPeerPort_lcls;
        [Description("JobServer Tcp:PeerPort (Standard=13000)"), Category(Cat04_JobServerTcpSettings), PropertyOrder(13)]
        public int JobServer_TcpPeerPort
        {
            get
            {
                // Zero becomes 13000 and is stored. The port also names the per-server folder
                // built by Dir_DataRoot_DP_90JobTempBackFromClient.
                if (JobServer_TcpPeerPort_lcls == 0)
                {
                    JobServer_TcpPeerPort_lcls = 13000;
                }

                return JobServer_TcpPeerPort_lcls;
            }

            set
            {
                JobServer_TcpPeerPort_lcls = value;
            }
        }

        private int JobClient_ServerResponseTimeout_lp;
        [Description("JobClient timeout for receiving first Data after successful connected to JobServer (Default=240)" + ControlChars.CrLf + "Info: JobServer lets connect multiple JobClients at the same time, but they will be served serialized, " + "so after connection is established, a Client may not receive Data until all previos connected Clients are gone."), Category(Cat04_JobServerTcpSettings), PropertyOrder(20)]
        public int JobClient_ServerResponseTimeout
        {
            get
            {
                // Unlike the SQL timeouts, zero and negative values both fall back, here to 240,
                // and the fallback is stored.
                if (JobClient_ServerResponseTimeout_lp <= 0)
                {
                    JobClient_ServerResponseTimeout_lp = 240;
                }

                return JobClient_ServerResponseTimeout_lp;
            }

            set
            {
                JobClient_ServerResponseTimeout_lp = value;
            }
        }
        private int JobClient_TWR_TimeReConnectWait_ForNextServerConnection_lp; // Default = 30 = 30 [sec]
        [Description("JobClient TWR TimeWaitRun Time [sec] (Default=30 [sec])"), Category(Cat04_JobServerTcpSettings), PropertyOrder(21)]
        public int JobClient_WaitTimeForNextServerConnection
        {
            get
            {
                if (JobClient_TWR_TimeReConnectWait_ForNextServerConnection_lp <= 0)
                {
                    // Zero or negative values are replaced by 30 through the setter. The resulting
                    // value is one of the two numbers formatted into
                    // MyAppl_JobComputerTimeSchedule_Template.
                    JobClient_WaitTimeForNextServerConnection = 30;
                }

                return JobClient_TWR_TimeReConnectWait_ForNextServerConnection_lp;
            }

            set
            {
                JobClient_TWR_TimeReConnectWait_ForNextServerConnection_lp = value;
            }
        }
        private int JobClient_TWW_WaitWaitTime_lp; // Default = 60 = 60[sec]
        [Description("JobClient TWW TimeWaitWait [sec] (Default=60 [sec])"), Category(Cat04_JobServerTcpSettings), PropertyOrder(22)]
        public int JobClient_TWW_WaitWaitTime
        {
            get
            {
                if (JobClient_TWW_WaitWaitTime_lp <= 0)
                {
                    // Zero or negative values become 60 through the setter. This value fills the
                    // second placeholder of the time-schedule template.
                    JobClient_TWW_WaitWaitTime = 60;
                }

                return JobClient_TWW_WaitWaitTime_lp;
            }

            set
            {
                JobClient_TWW_WaitWaitTime_lp = value;
            }
        }

        private int JobServer_TcpServerFileTrans_1MBTimeOut_lp;
        [Description("JobServer FileTransfer timout transfering 1 MB/[sec](Default=20)"), Category(Cat04_JobServerTcpSettings), PropertyOrder(31)]
        public int JobServer_TcpServerFileTrans_1MBTimeOut
        {
            get
            {
                // Only exactly 0 becomes the default of 20. A negative stored value is returned
                // unchanged.
                if (JobServer_TcpServerFileTrans_1MBTimeOut_lp == 0)
                {
                    JobServer_TcpServerFileTrans_1MBTimeOut_lp = 20;
                }

                return JobServer_TcpServerFileTrans_1MBTimeOut_lp;
            }

            set
            {
                JobServer_TcpServerFileTrans_1MBTimeOut_lp = value;
            }
        }
        private int JobServer_TcpServer_BaseComTimeOut_lp;
        [Description("JobServer TcpServer base comunication timout [sec](Default=2)"), Category(Cat04_JobServerTcpSettings), PropertyOrder(32)]
        public int JobServer_TcpServer_BaseComTimeOut
        {
            get
            {
                // Zero or negative values become 2 seconds. The same pattern applies to the
                // receive timeout (10) and the new-job timeout (120) below.
                if (JobServer_TcpServer_BaseComTimeOut_lp <= 0)
                {
                    JobServer_TcpServer_BaseComTimeOut_lp = 2;
                }

                return JobServer_TcpServer_BaseComTimeOut_lp;
            }

            set
            {
                JobServer_TcpServer_BaseComTimeOut_lp = value;
            }
        }

        private int JobClient_ReceiveCmdTimeOut_lp;
        [Description("JobClient StreambeginMarker receive timout (Default=10)"), Category(Cat04_JobServerTcpSettings), PropertyOrder(33)]
        public int JobClient_ReceiveCmdTimeOut
        {
            get
            {
                if (JobClient_ReceiveCmdTimeOut_lp <= 0)
                {
                    JobClient_ReceiveCmdTimeOut_lp = 10;
                }

                return JobClient_ReceiveCmdTimeOut_lp;
            }

            set
            {
                JobClient_ReceiveCmdTimeOut_lp = value;
            }
        }

        private int JobServer_GenNewJobTimeOut_lp;
        [Description("JobServer gen new job timout [sec/per job] (Default=120)"), Category(Cat04_JobServerTcpSettings), PropertyOrder(34)]
        public int JobServer_GenNewJobTimeOut
        {
            get
            {
                if (JobServer_GenNewJobTimeOut_lp <= 0)
                {
                    JobServer_GenNewJobTimeOut_lp = 120;
                }

                return JobServer_GenNewJobTimeOut_lp;
            }

            set
            {
                JobServer_GenNewJobTimeOut_lp = value;
            }
        }

        private string JobServer_zzTcpInfoNote_lp;
        [Description("JobServer TcpServer (Field for Notes)"), Category(Cat04_JobServerTcpSettings), PropertyOrder(90)]
        public string JobServer_zzTcpInfoNote
        {
            get
            {
                return JobServer_zzTcpInfoNote_lp;
            }

            set
            {
                JobServer_zzTcpInfoNote_lp = value;
            }
        }

        #endregion CT4

        #region CT5 - DIR Mirror
        // --- CT5 Constants ---
        public const string Cat05_DirectorySettings = "05 Directory settings";

        // --- CT5 overall---
        bool Dir_Base_DPsearched;
        /// <summary>
        /// Cache for the resolved application root. Dir_Base_DPsearched, which the constructor sets
        /// to false, tells whether it has been filled.
        /// </summary>
        string Dir_Base_DP_lp;
        [Description("Root 1 dir (Example: S:\\JobManagerV2) (readonly)"), Category(Cat05_DirectorySettings), Browsable(false)]
        public string Dir_RootUsed_DP
        {
            get
            {
                // The root is resolved only on the first read for this object. Later changes to
                // Dir_Root1_DP, Dir_Root2_DP, the short name or the work instance do not change
                // it, so every derived path keeps the first result. The flag is set before the
                // lookup, so a lookup that found no usable root is not retried.
                if (Dir_Base_DPsearched == false)
                {
                    Dir_Base_DPsearched = true;
                    Dir_Base_DP_lp = GetApplRootUsed_DP(Dir_Root1_Evaluated_DP, Dir_Root2_DP, CheckPathExist: true);
                }

                return Dir_Base_DP_lp;
            }
        }

        /// <summary>
        /// Picks between two candidate roots. Dir1 is chosen when
        /// Dir1\90-Data\&lt;MyAppl_WorkInstanceNameFull&gt; exists. Otherwise Dir2 is chosen when
        /// it is non-empty and exists, and Dir1 is the final fallback. With CheckPathExist, the
        /// chosen root must contain 01-BinServer or an error box is shown, but the root is still
        /// returned.
        /// </summary>
        private string GetApplRootUsed_DP(string Dir1_DP, string Dir2_DP, bool CheckPathExist)
        {
            string returnstr = Dir1_DP;
            // Windows compares paths without regard to case, so this "90-Data" test matches the
            // "90-DATA" folder used by the data-root properties. A null Dir2 passes the comparison
            // with "" below but fails Directory.Exists, so Dir1 is kept.
            if (IO.Directory.Exists(IO.Path.Combine(IO.Path.Combine(Dir1_DP, "90-Data"), MyAppl_WorkInstanceNameFull)))
            {
                returnstr = Dir1_DP;
            }
            else if (string.Compare(Dir2_DP, "", false) != 0 && IO.Directory.Exists(Dir2_DP))
            {
                returnstr = Dir2_DP;
            }

            if (CheckPathExist)
            {
                if (!IO.Directory.Exists(IO.Path.Combine(returnstr, "01-BinServer")))
                {
                    JF_ErrHandler_cls.MyAppl_ErrorMsgbox_Show("can not find application root dir:" + ControlChars.CrLf + returnstr + ControlChars.CrLf + ControlChars.CrLf + "cannot create ..\\JobManagerV2\\90-Data\\.. directory strukture" + ControlChars.CrLf + ControlChars.CrLf + "Please check setup -> MyAppl_Root1_DP", JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0102_DirNotFound, "");
                }
            }

            return returnstr;
        }

        /// <summary>
        /// The first candidate root after the markers in Dir_Root1_DP are resolved. It is shown
        /// read-only in the grid next to the raw setting.
        /// </summary>
        [Description("Root 1 dir (Shows the evaluated DIR_Roo1_DP"), Category(Cat05_DirectorySettings), PropertyOrder(11), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dir_Root1_Evaluated_DP
        {
            [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
            get
            {
                // The markers are compared case-sensitively. "." gives ParsePath_DPMinus1 of the
                // settings XML path from the command-line arguments. ".." gives the JobMgr_ROOT_DP
                // environment variable, which is null when unset. "..." gives ParsePath_DPMinus1
                // of the application directory combined with "JobManagerV2". Any other text is
                // used literally.
                if (string.Compare(Dir_Root1_DP, ".", false) == 0)
                {
                    return JF_ToolsFile.ParsePath_DPMinus1(GlobalInststances.MyAppl_CmdArgs.ServerSettingsXML_DPNE);
                }
                else if (string.Compare(Dir_Root1_DP, "..", false) == 0)
                {
                    return Environment.GetEnvironmentVariable("JobMgr_ROOT_DP");
                }
                else if (string.Compare(Dir_Root1_DP, "...", false) == 0)
                {
                    return IO.Path.Combine(JF_ToolsFile.ParsePath_DPMinus1(My.MyProject.Application.Info.DirectoryPath), "JobManagerV2");
                }
                else
                {
                    return Dir_Root1_DP;
                }
            }
        }

        private string Dir_Root1_DP_lp;
        [Description("Root 1 dir (Example: S:\\JobManagerV2)" + ControlChars.CrLf + "['.' RootDir 1 is set by ServerSettingsXML_DPNE]['..' RootDir 1 is set by GetEnvironmentVariable('JobMgr_ROOT_DP')]['...' RootDir 1 is set by My.Application.Info.DirectoryPath (for Developer)]"), Category(Cat05_DirectorySettings), PropertyOrder(10), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dir_Root1_DP
        {
            get
            {
                // An empty or null setting becomes "." and is stored, so by default the root is
                // derived from the location of the settings XML file.
                if (string.IsNullOrEmpty(Dir_Root1_DP_lp) & string.IsNullOrEmpty(Dir_Root1_DP_lp))
                {
                    Dir_Root1_DP_lp = ".";
                }

                return Dir_Root1_DP_lp;
            }

            set
            {
                Dir_Root1_DP_lp = value;
            }
        }

        /// <summary>
        /// Second candidate root. GetApplRootUsed_DP uses it only when the first root has no data
        /// folder for the current work instance and this folder exists.
        /// </summary>
        private string Dir_Root2_DP_lcls;
        [Description("root 2 dir (Example: \\\\ServerName\\ugsshare\\JobManagerV2) (Optional)"), Category(Cat05_DirectorySettings), PropertyOrder(20), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dir_Root2_DP
        {
            get
            {
                return Dir_Root2_DP_lcls;
            }

            set
            {
                Dir_Root2_DP_lcls = value;
            }
        }

        /// <summary>
        /// Mirror roots are only used as a pair. Dir_RootMirrorUsed_DP resolves a mirror root only
        /// when both are filled in.
        /// </summary>
        private string Dir_RootMirror1_DP_lcls;
        [Description("root 1 dir mirror (Example: Q:\\Backup\\JobManagerV2) (Optional)"), Category(Cat05_DirectorySettings), PropertyOrder(30), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dir_RootMirror1_DP
        {
            get
            {
                return Dir_RootMirror1_DP_lcls;
            }

            set
            {
                Dir_RootMirror1_DP_lcls = value;
            }
        }

        private string Dir_RootMirror2_DP_lcls;
        [Description("root 2 dir mirror (Example: \\\\ServerName\\Backup\\JobManagerV2) (Optional)"), Category(Cat05_DirectorySettings), PropertyOrder(40), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dir_RootMirror2_DP
        {
            get
            {
                return Dir_RootMirror2_DP_lcls;
            }

            set
            {
                Dir_RootMirror2_DP_lcls = value;
            }
        }

        bool Dir_RootMirrorUsed_DPsearched;
        string Dir_RootMirrorUsed_DP_lp;
        [Description("Root 2 mirror used dir (Optional)"), Category(Cat05_DirectorySettings), Browsable(false)]
        public string Dir_RootMirrorUsed_DP
        {
            get
            {
                // Resolved once per object, like Dir_RootUsed_DP. When both mirror settings are
                // non-empty, the same selection rule picks one without the 01-BinServer check and
                // without an error box; otherwise the result is "". Both emptiness tests are
                // evaluated because & is used.
                if (Dir_RootMirrorUsed_DPsearched == false)
                {
                    Dir_RootMirrorUsed_DPsearched = true;
                    if (!string.IsNullOrEmpty(Dir_RootMirror1_DP) & !string.IsNullOrEmpty(Dir_RootMirror2_DP))
                    {
                        Dir_RootMirrorUsed_DP_lp = GetApplRootUsed_DP(Dir_RootMirror1_DP, Dir_RootMirror2_DP, false);
                    }
                    else
                    {
                        Dir_RootMirrorUsed_DP_lp = "";
                    }
                }

                return Dir_RootMirrorUsed_DP_lp;
            }
        }

        [Description("root 2 mirror used true=yes in use false=no not in use (readonly) "), Category(Cat05_DirectorySettings), Browsable(false)]
        public bool Dir_RootMirrorUsed
        {
            get
            {
                return false;
            }
        }

        // --- CT5 from PLM-JobManager-DATA-Dir ---
        private string Dir_DataRoot_DP_10JobLogArchivAlternative_lcls;
        /// <summary>
        /// An optional root that moves only the job-log archive. Dir_DataRoot_DP_10JobLogArchiv
        /// rebuilds the usual JobManagerV2\90-DATA\&lt;instance&gt; layout under it.
        /// </summary>
        [Description("root dir alternative for JobLogArchivFiles (Optional)"), Category(Cat05_DirectorySettings), PropertyOrder(50), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dir_Root3_10JobLogArchivAlternative_DP
        {
            get
            {
                return Dir_DataRoot_DP_10JobLogArchivAlternative_lcls;
            }

            set
            {
                Dir_DataRoot_DP_10JobLogArchivAlternative_lcls = value;
            }
        }


        #endregion CT5

        #region CT6 - Default Settings

        public const string Cat06_DefaultSettings = "06 Default settings";

        string JobServer_TCEUserDefault_lcls;
        [Description("TCE default User (Example: refile_user)"), Category(Cat06_DefaultSettings), PropertyOrder(121)]
        public string JobServer_TCEUserDefault
        {
            get
            {
                if (string.IsNullOrEmpty(JobServer_TCEUserDefault_lcls))
                {
                    // An empty user falls back to the example user from the description, and the
                    // fallback is stored.
                    JobServer_TCEUserDefault_lcls = "refile_user";
                }

                return JobServer_TCEUserDefault_lcls;
            }

            set
            {
                JobServer_TCEUserDefault_lcls = value;
            }
        }

        string JobServer_TCEUserPasswordDefault_lcls;
        [Description("TC default User password [Example: CHANGE_ME]"), Category(Cat06_DefaultSettings), PasswordPropertyText(true), PropertyOrder(122)]
        public string JobServer_TCEUserPasswordDefault
        {
            get
            {
                if (string.IsNullOrEmpty(JobServer_TCEUserPasswordDefault_lcls))
                {
                    JobServer_TCEUserPasswordDefault_lcls = "CHANGE_ME";
                }

                return JobServer_TCEUserPasswordDefault_lcls;
            }

            set
            {
                JobServer_TCEUserPasswordDefault_lcls = value;
            }
        }

        string JobServer_JobComputerOsUserDefault_lcls;
        [Description("RefileMgr JobComputer Net connect User [Example: %UserDomain%\\%UserName% or %UserDnsDomain%\\%UserName%]"), Category(Cat06_DefaultSettings), PropertyOrder(123)]
        public string JobServer_JobComputerOsUserDefault
        {
            get
            {
                // The default is stored through the setter. The %UserDomain% and %UserName%
                // markers are kept as text, not expanded here.
                if (string.IsNullOrEmpty(JobServer_JobComputerOsUserDefault_lcls))
                {
                    JobServer_JobComputerOsUserDefault = "%UserDomain%\\%UserName%";
                }

                return JobServer_JobComputerOsUserDefault_lcls;
            }

            set
            {
                JobServer_JobComputerOsUserDefault_lcls = value;
            }
        }

        string JobServer_JobComputerOsPasswordDefault_lcls;
        [Description("JobComputer Net connect User [Example: mypassword]"), Category(Cat06_DefaultSettings), PasswordPropertyText(true), PropertyOrder(124)]
        public string JobServer_JobComputerOsPasswordDefault
        {
            get
            {
                return JobServer_JobComputerOsPasswordDefault_lcls;
            }

            set
            {
                JobServer_JobComputerOsPasswordDefault_lcls = value;
            }
        }

        string JobServer_JobComputerOSDestrib_DP_lcls;
        [Description("JobComputer Net connect User [Example: \\\\%ComputerName%\\C$\\Temp]"), Category(Cat06_DefaultSettings), PropertyOrder(125)]
        public string JobServer_JobComputerOSDestrib_DP
        {
            get
            {
                if (string.IsNullOrEmpty(JobServer_JobComputerOSDestrib_DP_lcls))
                {
                    // The default UNC path keeps %ComputerName% as literal text. It is stored on
                    // first read.
                    JobServer_JobComputerOSDestrib_DP_lcls = "\\\\%ComputerName%\\C$\\Temp";
                }

                return JobServer_JobComputerOSDestrib_DP_lcls;
            }

            set
            {
                JobServer_JobComputerOSDestrib_DP_lcls = value;
            }
        }

        int JobServer_TaskShedulerCheckforNextEventInterval_lcls;
        [Description("TaskSheduler check next event interval time (Default: 45 [sec])"), Category(Cat06_DefaultSettings), PropertyOrder(131)]
        public int JobServer_TaskShedulerCheckforNextEventInterval
        {
            get
            {
                // Zero becomes 45 seconds and is stored. A negative value is returned as is.
                if (JobServer_TaskShedulerCheckforNextEventInterval_lcls == 0)
                {
                    JobServer_TaskShedulerCheckforNextEventInterval_lcls = 45;
                }

                return JobServer_TaskShedulerCheckforNextEventInterval_lcls;
            }

            set
            {
                JobServer_TaskShedulerCheckforNextEventInterval_lcls = value;
            }
        }

        int JobServer_TaskShedulerStartTaskTimeSpannMinutes_lcls;
        [Description("TaskSheduler max timespan to start a Job. This timespan defines the max time a task will bee startet after the normal Starttime [Default: 5 = 5 min]"), Category(Cat06_DefaultSettings), PropertyOrder(132)]
        public int JobServer_TaskShedulerStartTaskTimeSpannMinutes
        {
            get
            {
                // Zero becomes 30 minutes and is stored. This value feeds
                // JobServer_TaskShedulerStartTaskTimeSpann.
                if (JobServer_TaskShedulerStartTaskTimeSpannMinutes_lcls == 0)
                {
                    JobServer_TaskShedulerStartTaskTimeSpannMinutes_lcls = 30;
                }

                return JobServer_TaskShedulerStartTaskTimeSpannMinutes_lcls;
            }

            set
            {
                JobServer_TaskShedulerStartTaskTimeSpannMinutes_lcls = value;
            }
        }

        [Description("TaskSheduler max timespan to start a Job"), Category(Cat06_DefaultSettings), PropertyOrder(133)]
        public System.TimeSpan JobServer_TaskShedulerStartTaskTimeSpann
        {
            get
            {
                // Built from the minutes setting, for example 30 gives 00:30:00.
                System.TimeSpan returnTimeSpanVal = new System.TimeSpan(hours: 00, minutes: JobServer_TaskShedulerStartTaskTimeSpannMinutes, seconds: 00);
                return returnTimeSpanVal;
            }
        }

        System.TimeSpan JobServer_TaskShedulerJobPlanerDefaultStartTime_lp;

        [Description("JobPlaner-Task Default Starttime"), Category(Cat06_DefaultSettings), PropertyOrder(134)]
        public System.TimeSpan JobServer_TaskShedulerJobPlanerDefaultStartTime
        {
            set
            {
                JobServer_TaskShedulerJobPlanerDefaultStartTime_lp = value;
            }
        }

        string JobServer_DocuCustomer_DPNE_lp;

        [Description("JobServer Customer Documentation file (type:'.' to set default document) "), Category(Cat06_DefaultSettings), PropertyOrder(141), Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string JobServer_DocuCustomer_DPNE
        {
            get
            {
                // Only the exact text "." is replaced, and the replacement is stored. The default
                // path is therefore fixed under 11-Documentation.Custom of the root as resolved at
                // that moment. Empty or null values are returned unchanged.
                if (string.Compare(JobServer_DocuCustomer_DPNE_lp, ".", false) == 0)
                {
                    JobServer_DocuCustomer_DPNE_lp = IO.Path.Combine(this.Dir_11_DocumentationCustom_DP, "91-PLMJobManagerV2_Docu_Customer.ppt");
                }

                return JobServer_DocuCustomer_DPNE_lp;
            }

            set
            {
                JobServer_DocuCustomer_DPNE_lp = value;
            }
        }

        string JobPlaner_CustomerDocuFileForAdmin_DPNE_lp;

        [Description("JobPlaner Customer Documentation file for 'Admin' ['..\\93-PLMJobManagerV2_JobPlaner_Docu_Customer.ppt']"), Category(Cat06_DefaultSettings), PropertyOrder(142), Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string JobPlaner_CustomerDocuFileForAdmin_DPNE
        {
            get
            {
                // An empty value is filled once with the .ppt file under 11-Documentation.Custom
                // of the resolved root, and it is stored.
                if (string.IsNullOrEmpty(JobPlaner_CustomerDocuFileForAdmin_DPNE_lp))
                {
                    JobPlaner_CustomerDocuFileForAdmin_DPNE_lp = IO.Path.Combine(this.Dir_11_DocumentationCustom_DP, "93-PLMJobManagerV2_JobPlaner_Docu_Customer.ppt");
                }

                return JobPlaner_CustomerDocuFileForAdmin_DPNE_lp;
            }

            set
            {
                JobPlaner_CustomerDocuFileForAdmin_DPNE_lp = value;
            }
        }

        string JobPlaner_CustomerDocuFileForUser_DPNE_lp;

        [Description("JobPlaner Customer Documentation file for 'User' ['..\\93-PLMJobManagerV2_JobPlaner_Docu_Customer.pdf']"), Category(Cat06_DefaultSettings), PropertyOrder(143), Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string JobPlaner_CustomerDocuFileForUser_DPNE
        {
            get
            {
                if (string.IsNullOrEmpty(JobPlaner_CustomerDocuFileForUser_DPNE_lp))
                {
                    // The user default is derived from the admin file as it is at this first read:
                    // the admin path is passed to ParsePath_E_Replace with "pdf". After that it is
                    // stored and no longer follows the admin setting.
                    JobPlaner_CustomerDocuFileForUser_DPNE_lp = JF_ToolsFile.ParsePath_E_Replace(JobPlaner_CustomerDocuFileForAdmin_DPNE, "pdf");
                }

                return JobPlaner_CustomerDocuFileForUser_DPNE_lp;
            }

            set
            {
                JobPlaner_CustomerDocuFileForUser_DPNE_lp = value;
            }
        }


        #endregion CT6

        #region CT10 - DIR Appl root
        // --- CT10 Constants ---
        public const string Cat10_DirectorySettingsReadOnly = "10 Directory settings (readonly)";

        private string Dir_01_BinServer_DP_lp;
        [Description("Root DIR\\01-BinServer"), Category(Cat10_DirectorySettingsReadOnly), Browsable(true)]
        public string Dir_01_BinServer_DP
        {
            get
            {
                // The JobMgr_01-BinServer_DP environment variable takes precedence over the
                // root-based path. The result is cached once non-empty, so a root-based value
                // keeps the root resolved at the first read.
                if (string.IsNullOrEmpty(Dir_01_BinServer_DP_lp))
                {
                    Dir_01_BinServer_DP_lp = Environment.GetEnvironmentVariable("JobMgr_01-BinServer_DP");
                    if (string.IsNullOrEmpty(Dir_01_BinServer_DP_lp))
                    {
                        Dir_01_BinServer_DP_lp = IO.Path.Combine(Dir_RootUsed_DP, "01-BinServer");
                    }
                }

                return Dir_01_BinServer_DP_lp;
            }
        }
        [Description("Root DIR\\01-BinServer.Custom"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Dir_01_BinServerCustom_DP
        {
            get
            {
                // Appends ".Custom" to the folder name itself, giving a sibling such as
                // "...\01-BinServer.Custom" rather than a subfolder.
                return Dir_01_BinServer_DP + ".Custom";
            }
        }

        bool Dir_01_BinServerCustomWsUser_DP_checked_bol;
        [Description("Root DIR\\01-BinServer.Custom"), Category(Cat10_DirectorySettingsReadOnly), Browsable(true)]
        public string Dir_01_BinServerCustomWsUser_DP
        {
            get
            {
                // The path is rebuilt on every read from the machine name and the user name from
                // JF_Tools_OS.UserNameGet, for example "...\01-BinServer.Custom\HOST_user".
                string returnStr = IO.Path.Combine(Dir_01_BinServerCustom_DP, My.MyProject.Computer.Name + "_" + JF_Tools_OS.UserNameGet());
                // Only the first read tries to create the per-user folder. If that creation fails,
                // that one read returns the shared Custom folder, and later reads return the
                // per-user path without trying again, because the flag is set either way.
                if (Dir_01_BinServerCustomWsUser_DP_checked_bol == false)
                {
                    if (JF_ToolsFile.DirCreate(returnStr).ResultCode != 0)
                    {
                        returnStr = Dir_01_BinServerCustom_DP;
                    }

                    Dir_01_BinServerCustomWsUser_DP_checked_bol = true;
                }

                return returnStr;
            }
        }
        [Description("Root DIR\\02-BinClient"), Category(Cat10_DirectorySettingsReadOnly), Browsable(true)]
        public string Dir_02_BinClient_DP
        {
            get
            {
                // Replaces every "01-BinServer" in the path with "02-BinClient", ignoring case. A
                // server folder taken from the environment variable only maps to a client folder
                // if its text contains "01-BinServer".
                return Strings.Replace(Dir_01_BinServer_DP, "01-BinServer", "02-BinClient", 1, -1, CompareMethod.Text);
            }
        }
        [Description("Root DIR\\02-BinClient.Custom"), Category(Cat10_DirectorySettingsReadOnly), Browsable(true)]
        public string Dir_02_BinClientCustom_DP
        {
            get
            {
                string returnStr = Strings.Replace(Dir_01_BinServerCustom_DP, "01-BinServer", "02-BinClient", 1, -1, CompareMethod.Text);
                return returnStr;
            }
        }
        [Description("Root DIR\\02-BinClient\\OraClient\\32Bit"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Dir_05_OracBin32Bit_DP
        {
            get
            {
                // Built under 03-BinPublic of the resolved root, giving
                // "...\03-BinPublic\OraClient\32Bit".
                return IO.Path.Combine(IO.Path.Combine(Dir_03_BinPublic_DP, "OraClient"), "32Bit");
            }
        }
        [Description("Root DIR\\02-BinClient\\OraClient\\64Bit"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Dir_05_OracBin64Bit_DP
        {
            get
            {
                return Dir_05_OracBin32Bit_DP.Replace("32", "64");
            }
        }
        [Description("Root DIR\\03-BinPublic"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Dir_03_BinPublic_DP
        {
            get
            {
                return IO.Path.Combine(Dir_RootUsed_DP, "03-BinPublic");
            }
        }
        [Description("#Root_DP#\\03-BinPublic.ClientServer"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Dir_03_BinPublic_ClientServer_DP
        {
            get
            {
                return IO.Path.Combine(Dir_RootUsed_DP, "03-BinPublic.ClientServer");
            }
        }

        [Description("Root DIR\\03-BinPublic.Custom"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Dir_03_BinPublic_Custom_DP
        {
            get
            {
                return Dir_03_BinPublic_DP + ".Custom";
            }
        }
        [Description("Root DIR\\04-Templates"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Dir_04_Templates_DP
        {
            get
            {
                return IO.Path.Combine(Dir_RootUsed_DP, "04-Templates");
            }
        }
        [Description("JobManagerV2_Docu_DE.pdf"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Doc_10_DocumentationApplication_DE_NE
        {
            get
            {
                return "JobManagerV2_Docu_DE.pdf";
            }
        }
        [Description("Root DIR\\10-Documentation.Application"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Dir_10_DocumentationApplication_DP
        {
            get
            {
                return IO.Path.Combine(Dir_RootUsed_DP, "10-Documentation.Application");
            }
        }
        [Description("Root DIR\\01-BinServer\\Resources\\Documents\\JobManagerV2_Docu_DE.pdf"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Doc_10_DocumentationApplication_DPNE
        {
            get
            {
                // The application documents are taken from the server's Resources\Documents
                // folder, not from 10-Documentation.Application.
                return IO.Path.Combine(BinServer_Resources_Documents_DP, this.Doc_10_DocumentationApplication_DE_NE);
            }
        }
        [Description("JobManagerV2_Docu_Setup_DE.pdf"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Doc_10_DocumentationSetup_DE_NE
        {
            get
            {
                return "JobManagerV2_Docu_Setup_DE.pdf";
            }
        }
        [Description("Root DIR\\01-BinServer\\Resources\\Documents\\JobManagerV2_Docu_Setup_DE.pdf"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Doc_10_DocumentationSetup_DE_DPNE
        {
            get
            {
                return IO.Path.Combine(BinServer_Resources_Documents_DP, this.Doc_10_DocumentationSetup_DE_NE);
            }
        }
        [Description("Root DIR\\11-Documentation.Custom"), Category(Cat10_DirectorySettingsReadOnly), Browsable(false)]
        public string Dir_11_DocumentationCustom_DP
        {
            get
            {
                return IO.Path.Combine(Dir_RootUsed_DP, "11-Documentation.Custom");
            }
        }

        #endregion CT10

        #region CT11 - DIR MyTemp
        // --- CT11 Constants ---
        public const string Cat11_DataRootDirectorySettings = "11 DataRoot Directory settings";

        [Description("Root DIR ..\\90-DATA"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_DATA
        {
            get
            {
                return IO.Path.Combine(Dir_RootUsed_DP, "90-DATA");
            }
        }
        [Description("Root DIR ..\\91-DATA.TempTransfer"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_DATA_TempTransfer
        {
            get
            {
                return IO.Path.Combine(Dir_RootUsed_DP, "91-DATA.TempTransfer");
            }
        }
        [Description("Root DIR ..\\90-DATA\\#Customer#"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_CustomWorkInst
        {
            get
            {
                // The per-instance data folder, for example "...\90-DATA\ABC_WorkInst_TestSystem".
                // Most instance folders below hang off this path.
                return IO.Path.Combine(Dir_DataRoot_DP_DATA, MyAppl_WorkInstanceNameFull);
            }
        }
        [Description("Root DIR ..\\90-DATA\\#Customer#\\10-JobLogArchiv"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_10JobLogArchiv
        {
            get
            {
                // Without an alternative root, the archive is "<instance folder>\10-JobLogArchiv".
                // With one, the same JobManagerV2\90-DATA\<instance>\10-JobLogArchiv layout is
                // built under it. The import-error folder below always stays under the normal
                // instance folder.
                if (string.IsNullOrEmpty(Dir_Root3_10JobLogArchivAlternative_DP))
                {
                    return IO.Path.Combine(Dir_DataRoot_DP_CustomWorkInst, "10-JobLogArchiv");
                }
                else
                {
                    return IO.Path.Combine(Dir_Root3_10JobLogArchivAlternative_DP, "JobManagerV2" + IO.Path.DirectorySeparatorChar + "90-DATA" + IO.Path.DirectorySeparatorChar + MyAppl_WorkInstanceNameFull + IO.Path.DirectorySeparatorChar + "10-JobLogArchiv");
                }
            }
        }
        [Description("Root DIR ..\\90-DATA\\#Customer#\\10-JobLogArchiv.ImportError"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_10JobLogArchivImportError
        {
            get
            {
                return IO.Path.Combine(Dir_DataRoot_DP_CustomWorkInst, "10-JobLogArchiv.ImportError");
            }
        }

        private string Dir_DataRoot_DP_11ServerSysLog_lp;
        [Description("Root DIR ..\\90-DATA\\#Customer#\\11-ServerSysLog"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_11ServerSysLog
        {
            get
            {
                // The first successful read fixes the folder as
                // ...\11-ServerSysLog\<machine>\<timestamp of that moment>, so one object keeps
                // writing into one timestamped folder. If creation fails (also when the short name
                // is empty, see MyAppl_DirCreate), the field is cleared, "" is returned, and the
                // next read tries again with a new timestamp.
                if (string.IsNullOrEmpty(Dir_DataRoot_DP_11ServerSysLog_lp))
                {
                    Dir_DataRoot_DP_11ServerSysLog_lp = IO.Path.Combine(Dir_DataRoot_DP_CustomWorkInst, "11-ServerSysLog" + IO.Path.DirectorySeparatorChar + My.MyProject.Computer.Name + IO.Path.DirectorySeparatorChar + JF_ToolsFile.DateTimeCompact(DateAndTime.Now, JF_ToolsFile.DateTimeFormat_enum.Format_YYYY_MM_DD_H_M_S));

                    if ((MyAppl_DirCreate(Dir_DataRoot_DP_11ServerSysLog_lp).ResultIsEverythingOk) == false)
                    {
                        Dir_DataRoot_DP_11ServerSysLog_lp = "";
                    }
                }

                return Dir_DataRoot_DP_11ServerSysLog_lp;
            }
        }


        private string Dir_DataRoot_DP_12Data_lp;
        [Description("Root DIR ..\\90-DATA\\#Customer#\\12-Data"), Category(Cat11_DataRootDirectorySettings), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dir_DataRoot_DP_12Data
        {
            get
            {
                // Filled only when the short name is set, because the work instance never reads
                // empty. Otherwise null is returned and the next read tries again. The value is
                // ParsePath_DPMinus1 of the archive path with a trailing separator, combined with
                // "12-Data". A value assigned through the setter is used as is.
                if (string.IsNullOrEmpty(Dir_DataRoot_DP_12Data_lp))
                {
                    if (!string.IsNullOrEmpty(Licence_Customer_NameShort) & !string.IsNullOrEmpty(JobServer_WorkInstanceNameCurr))
                    {
                        Dir_DataRoot_DP_12Data_lp = IO.Path.Combine(JF_ToolsFile.ParsePath_DPMinus1(Dir_DataRoot_DP_10JobLogArchiv + IO.Path.DirectorySeparatorChar), "12-Data");
                    }
                }

                return Dir_DataRoot_DP_12Data_lp;
            }

            set
            {
                Dir_DataRoot_DP_12Data_lp = value;
            }
        }

        private bool Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP_DirExistChecked_lp;
        private string Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP_lp;
        [Description("Root DIR ..\\90-DATA\\#Customer#\\12-Data\\_Rf_MC_ConvertLog"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP
        {
            get
            {
                // A null 12-Data folder gives "" here, and no creation is attempted.
                if (Dir_DataRoot_DP_12Data != null)
                {
                    string path = IO.Path.Combine(Dir_DataRoot_DP_12Data, "_Rf_MC_ConvertLog");
                    // The created flag is reset whenever the computed path differs from the last
                    // one, ignoring case, so a moved 12-Data folder gets its own creation attempt.
                    // A failed creation leaves the flag false, so it is retried on the next read.
                    if (string.Compare(Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP_lp, path, true) != 0)
                    {
                        Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP_DirExistChecked_lp = false;
                    }

                    Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP_lp = path;
                    if (!Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP_DirExistChecked_lp)
                    {
                        Dir_DataRoot_DP_12Data_Rf_MC_ConvertLog_DP_DirExistChecked_lp = MyAppl_DirCreate(path).ResultIsEverythingOk;
                    }

                    return path;
                }
                else
                {
                    return "";
                }
            }
        }



        // CT10 V2-Helper

        public string ServerSysLog_DPNE(string SysLog_N_p)
        {
            // Builds "<syslog folder>\<name>.log". When the syslog folder could not be created and
            // reads as "", Path.Combine returns just "<name>.log", which is relative to the
            // current directory.
            return IO.Path.Combine(Dir_DataRoot_DP_11ServerSysLog, SysLog_N_p + ".log");
        }

        /// <summary>
        /// The values start at 1, so a default (0) value matches neither switch case. The method
        /// then returns the computed path without searching or creating anything.
        /// </summary>
        public enum JobLogArchiv_GetJobLogFile_DPNE_By_JobProcessName_enum : int
        {
            JobLogFileFind = 1,
            JobLogFileGenNew
        }

        /// <summary>
        /// Maps a job process name to its zip path in the log archive. When the name has at least
        /// three '_' parts and the second-to-last part is numeric, the zip goes into a subfolder
        /// named after all parts except the last two. "Refile_Nightly_123_X" gives
        /// "&lt;archive&gt;\Refile_Nightly\Refile_Nightly_123_X.zip", while "Job_X" stays
        /// "&lt;archive&gt;\Job_X.zip".
        /// </summary>
        public string JobLogArchiv_GetJobLogFile_DPNE_By_JobProcessName(string JobProcessName_p, JobLogArchiv_GetJobLogFile_DPNE_By_JobProcessName_enum JobLogArchiv_GetJobLogFile_DPNE_By_JobProcessName_enum_p)
        {
            string jobLogFile_DPNE = "";
            string ArchivDir_tmpstr = Dir_DataRoot_DP_10JobLogArchiv;
            string jobLogArchivFileName;
            string fileDPNE_defAlternative;

            jobLogArchivFileName = JobProcessName_p + ".zip";
            fileDPNE_defAlternative = IO.Path.Combine(ArchivDir_tmpstr, jobLogArchivFileName);
            var JobProcessName_arrStr = JobProcessName_p.Split('_');

            // IsNumeric decides the grouping. "Job_12_X" groups into "Job", but "Job_A_X" does not
            // group and stays at the archive top level.
            if ((JobProcessName_arrStr.Length >= 3) && Information.IsNumeric(JobProcessName_arrStr[JobProcessName_arrStr.Length - 2]))
            {
                string tmp_str = "";
                // The loop stops two parts before the end (Length - 3 as the last index). With
                // four parts it joins parts 0 and 1, and the trailing '_' is trimmed afterwards.
                for (int IndexTmp = 0, loopTo = JobProcessName_arrStr.Length - 1 - 2; IndexTmp <= loopTo; IndexTmp++)
                    tmp_str = tmp_str + JobProcessName_arrStr[IndexTmp] + "_";
                tmp_str = tmp_str.TrimEnd('_');
                ArchivDir_tmpstr = IO.Path.Combine(ArchivDir_tmpstr, tmp_str);
            }

            jobLogFile_DPNE = IO.Path.Combine(ArchivDir_tmpstr, jobLogArchivFileName);


            // FileFind tries, in order, the grouped path, the import-error folder, the ungrouped
            // path, and each top-level subfolder of the archive. The first existing file wins.
            // GenNew only prepares the folder for a new file.
            switch (JobLogArchiv_GetJobLogFile_DPNE_By_JobProcessName_enum_p)
            {
                // ----------> JobLogFileFind
                case JobLogArchiv_GetJobLogFile_DPNE_By_JobProcessName_enum.JobLogFileFind:
                    {
                        // Search in Default
                        if ((IO.File.Exists(jobLogFile_DPNE)))
                            break;

                        // Search in Import-Err
                        if ((IO.File.Exists(IO.Path.Combine(InternalTools.MyAppl_Settings.ServerSettings.Dir_DataRoot_DP_10JobLogArchivImportError, jobLogArchivFileName))))
                        {
                            // The import-error folder is read from the global settings object
                            // InternalTools.MyAppl_Settings.ServerSettings, not from this
                            // instance, so it reflects the global object's root and work instance.
                            jobLogFile_DPNE = IO.Path.Combine(InternalTools.MyAppl_Settings.ServerSettings.Dir_DataRoot_DP_10JobLogArchivImportError, jobLogArchivFileName);
                        }

                        // Search in Default-Alternativ
                        else if ((IO.File.Exists(fileDPNE_defAlternative)))
                        {
                            jobLogFile_DPNE = fileDPNE_defAlternative;
                        }
                        // Search in the archive's sub directories
                        else
                        {
                            // Only direct subfolders of the archive are searched. A match is
                            // returned at once, skipping the break below.
                            var DirArray = My.MyProject.Computer.FileSystem.GetDirectories(Dir_DataRoot_DP_10JobLogArchiv, Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly);
                            foreach (var DirTmp_str in DirArray)
                            {
                                jobLogFile_DPNE = IO.Path.Combine(DirTmp_str, jobLogArchivFileName);
                                if ((IO.File.Exists(jobLogFile_DPNE)))
                                    return jobLogFile_DPNE;
                            }
                        }

                        break;
                    }

                // ----------> JobLogFileGenNew
                case JobLogArchiv_GetJobLogFile_DPNE_By_JobProcessName_enum.JobLogFileGenNew:
                    {
                        // Creates the grouped subfolder, or the archive folder itself, so the
                        // caller can write the zip there. The zip is not created here, and the
                        // creation result is not checked.
                        JF_ToolsFile.DirCreate(ArchivDir_tmpstr);
                        break;
                    }
            }

            return jobLogFile_DPNE;
        }

        [Description("Root DIR ..\\90-DATA\\#Customer#\\20-DataBase"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_20DataBase
        {
            get
            {
                return IO.Path.Combine(Dir_DataRoot_DP_CustomWorkInst, "20-DataBase");
            }
        }
        [Description("Root DIR ..\\90-DATA\\#Customer#\\30-DataBase\\21-ExecutedTSQLScripts"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_30DataBase_21ExecutedTSQLScripts
        {
            get
            {
                return IO.Path.Combine(Dir_DataRoot_DP_20DataBase, "21-ExecutedTSQLScripts");
            }
        }
        [Description("Root DIR ..\\90-DATA\\#Customer#\\30-DataBase\\22-ItemInfoLists"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_30DataBase_22ItemInfoLists
        {
            get
            {
                return IO.Path.Combine(Dir_DataRoot_DP_20DataBase, "22-ItemInfoLists");
            }
        }

        [Description("Root DIR ..\\90-DATA\\#Customer#\\30-DataBase\\23-ImanFsLogFiles"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_30DataBase_23ImanFsLogFiles
        {
            get
            {
                return IO.Path.Combine(Dir_DataRoot_DP_20DataBase, "23-ImanFsLogFiles");
            }
        }
        [Description("Root DIR ..\\90-DATA\\#Customer#\\30-DataBase\\23-ImanFsLogFiles.Imported"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_30DataBase_23ImanFsLogFilesImported
        {
            get
            {
                // A sibling folder named by appending ".Imported" to the ImanFs log folder, not a
                // subfolder of it.
                return Dir_DataRoot_DP_30DataBase_23ImanFsLogFiles + ".Imported";
            }
        }

        [Description("Root DIR ..\\90-DATA\\#Customer#\\30-DataBase\\24-JobServerDbBackup"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_30DataBase_24JobServerDbBackup
        {
            get
            {
                return IO.Path.Combine(Dir_DataRoot_DP_20DataBase, "24-JobServerDbBackup");
            }
        }

        [Description("Root DIR ..\\90-DATA\\#Customer#\\90-JobTemp.Out"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_90JobTempOut
        {
            get
            {
                // Despite its data-root category, this folder is built under the local user temp
                // folder from Dir_DataRoot_DP_90JobTempImportExecuteOnLocalUserTemp, so reading it
                // also triggers that folder's creation.
                return IO.Path.Combine(Dir_DataRoot_DP_90JobTempImportExecuteOnLocalUserTemp, "90-JobTemp.Out");
            }
        }
        private string Dir_DataRoot_DP_90JobTempBackFromClient_lp = "";
        [Description("Root DIR ..\\90-DATA\\#Customer#\\90-JobTemp.BackFromClient"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_90JobTempBackFromClient
        {
            get
            {
                string peerPortDefault_str = "";
                // One folder per server machine and port, for example HOST with port 13000 gives
                // "...\90-JobTemp.BackFromClient\HOST_P13000". The port text comes from
                // CTypeTryDefault with an empty default.
                string returnStr = IO.Path.Combine(IO.Path.Combine(Dir_DataRoot_DP_CustomWorkInst, "90-JobTemp.BackFromClient"), My.MyProject.Computer.Name + "_P" + JF_Tools.CTypeTryDefault<string>(JobServer_TcpPeerPort, ref peerPortDefault_str));
                // The folder is created only when the path differs, ignoring case, from the one
                // returned last time. The field starts as "", so the first read always creates it,
                // and later reads skip creation unless the machine, port or data root changed. The
                // creation result is not checked.
                if (!String.Equals(Dir_DataRoot_DP_90JobTempBackFromClient_lp, returnStr, StringComparison.OrdinalIgnoreCase))
                {
                    JF_ToolsFile.DirCreate(returnStr);
                }

                Dir_DataRoot_DP_90JobTempBackFromClient_lp = returnStr;
                return returnStr;
            }
        }

        [Description("Root DIR ..\\90-DATA\\#Customer#\\90-JobTemp.ImportExceute"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_90JobTempImportExecute
        {
            get
            {
                return IO.Path.Combine(Dir_DataRoot_DP_CustomWorkInst, "90-JobTemp.ImportExecute");
            }
        }

        private string Dir_DataRoot_DP_90JobTempImportExecuteOnLocalUserTemp_lp = "";
        [Description("Root DIR ..\\90-DATA\\#Customer#\\90-JobTemp.ImportExceuteOnLocalUsertemp"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_90JobTempImportExecuteOnLocalUserTemp
        {
            get
            {
                // Uses %temp% when set and Path.GetTempPath otherwise, with a folder named
                // "_<MyAppl_TitleShort>_tmp". It is created with the same create-when-changed
                // pattern as the BackFromClient folder.
                string returnStr = IO.Path.Combine(Environment.GetEnvironmentVariable("temp") ?? IO.Path.GetTempPath(), "_" + GlobalInststances.MyAppl_TitleShort + "_tmp");
                if (!String.Equals(Dir_DataRoot_DP_90JobTempImportExecuteOnLocalUserTemp_lp, returnStr, StringComparison.OrdinalIgnoreCase))
                {
                    JF_ToolsFile.DirCreate(returnStr);
                }

                Dir_DataRoot_DP_90JobTempImportExecuteOnLocalUserTemp_lp = returnStr;
                return returnStr;
            }
        }

        [Description("Root DIR ..\\90-DATA\\#Customer#\\91-JobControl (Info:this directory is the standard dir for Jobs createt via Files and JobScripts)"), Category(Cat11_DataRootDirectorySettings)]
        public string Dir_DataRoot_DP_91JobControl
        {
            get
            {
                return IO.Path.Combine(Dir_DataRoot_DP_CustomWorkInst, "91-JobControl");
            }
        }


        #endregion CT11

        #region CT12 - _SETTINGS

        public const string Cat12_DirectorySettingsCustomerGlobalReadOnly = "12 Directory settings CustomerGlobal (readonly)";

        [Description("Root DIR ..\\90-DATA\\#Customer#_SettingsGlobal\\10-JobScripts"), Category(Cat12_DirectorySettingsCustomerGlobalReadOnly), Browsable(false)]
        public string Dir_DataRoot_DP_Customer_SettingsGlobal_10JobScripts
        {
            get
            {
                return IO.Path.Combine(Dir_Customer_SettingsGlobal_DP, "10-JobScripts");
            }
        }

        [Description("Root DIR ..\\90-DATA\\#Customer#_SettingsGlobal\\10-JobScripts"), Category(Cat12_DirectorySettingsCustomerGlobalReadOnly), Browsable(false)]
        public string Dir_DataRoot_DP_Customer_SettingsGlobal_10JobScripts_Templates
        {
            get
            {
                // The template source inside 04-Templates. The folder name "CustomerNameShort" is
                // literal text, not replaced by the real short name. DataRoot_PathCheckCreate
                // copies it only when the customer's 10-JobScripts folder is missing.
                return IO.Path.Combine(this.Dir_04_Templates_DP, @"90-DATA\CustomerNameShort_SettingsGlobal\10-JobScripts");
            }
        }

        [Description("Root DIR ..\\90-DATA\\#Customer#_SettingsGlobal\\20-JobComputerScripts"), Category(Cat12_DirectorySettingsCustomerGlobalReadOnly), Browsable(false)]
        public string Dir_DataRoot_DP_Customer_SettingsGlobal_20JobComputerScripts
        {
            get
            {
                return IO.Path.Combine(Dir_Customer_SettingsGlobal_DP, "20-JobComputerScripts");
            }
        }
        [Description("Root DIR ..\\90-DATA\\#Customer#_SettingsGlobal\\30-TSQLScripts"), Category(Cat12_DirectorySettingsCustomerGlobalReadOnly), Browsable(false)]
        public string Dir_DataRoot_DP_Customer_SettingsGlobal_30TSQLScripts
        {
            get
            {
                return IO.Path.Combine(Dir_Customer_SettingsGlobal_DP, "30-TSQLScripts");
            }
        }
        [Description("Root DIR ..\\04-Templates\\20-JobComputerScripts"), Category(Cat12_DirectorySettingsCustomerGlobalReadOnly), Browsable(false)]
        public string Dir_DataRoot_DP_Customer_SettingsGlobal_20JobComputerScripts_Template
        {
            get
            {
                return IO.Path.Combine(this.Dir_04_Templates_DP, @"90-DATA\CustomerNameShort_SettingsGlobal\20-JobComputerScripts");
            }
        }
        #endregion CT12

        #region CT90 - Globals

        // --- CT90 Constants ---
        public const string Cat90_ExtendetSettingsReadOnly = "90 Extendet settings (readonly)";

        [Description("Resources Base Directory"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(false)]
        public string BinServer_Resources_DP
        {
            get
            {
                return IO.Path.Combine(Dir_01_BinServer_DP, "Resources");
            }
        }
        [Description("Resources JobMgrSQL Directory"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(false)]
        public string BinServer_Resources_JobMgrSQL_DP
        {
            get
            {
                return IO.Path.Combine(BinServer_Resources_DP, "JobMgrSQL");
            }
        }
        [Description("Resources TcSQL Directory"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(false)]
        public string BinServer_Resources_TcSQL_DP
        {
            get
            {
                return IO.Path.Combine(BinServer_Resources_DP, "TcSQL");
            }
        }
        [Description("Resources ApplicationStandards Directory"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(false)]
        public string ApplicationStandards_DP
        {
            get
            {
                return IO.Path.Combine(BinServer_Resources_DP, "ApplicationStandards");
            }
        }
        [Description("Resources JobServerScripts Application Directory"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(true)]
        public string JobServerScriptsAppl_DP
        {
            get
            {
                return IO.Path.Combine(BinServer_Resources_DP, "JobServerScripts");
            }
        }
        [Description("Resources JobServerScripts Customer Directory"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(false)]
        public string Dir_40_JobServerScriptsCustomer_DP
        {
            get
            {
                return IO.Path.Combine(Dir_Customer_SettingsGlobal_DP, "40-JobServerScripts");
            }
        }

        [Description("Resources MSSql Directory"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(false)]
        public string BinServer_Resources_MsSql_DP
        {
            get
            {
                return IO.Path.Combine(BinServer_Resources_DP, "MsSql");
            }
        }

        [Description("01-BinServer\\Resources\\Documents Directory"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(false)]
        public string BinServer_Resources_Documents_DP
        {
            get
            {
                return IO.Path.Combine(BinServer_Resources_DP, "Documents");
            }
        }

        [Description("Current Working Names (used for data directory and jobs server database name"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(false)]
        public string MyAppl_WorkInstanceNameFull
        {
            get
            {
                // The name that ties data folders, the database name and root selection to one
                // customer and work instance. "ABC" and "TestSystem" give
                // "ABC_WorkInst_TestSystem", and a null short name gives "_WorkInst_TestSystem".
                return Licence_Customer_NameShort + "_WorkInst_" + JobServer_WorkInstanceNameCurr;
            }
        }
        [Description("Cutomer Settings Global Directory"), Category(Cat90_ExtendetSettingsReadOnly), Browsable(false)]
        public string Dir_Customer_SettingsGlobal_DP
        {
            get
            {
                // One settings folder per customer, shared by all that customer's work instances,
                // for example "...\90-DATA\ABC_SettingsGlobal".
                return IO.Path.Combine(Dir_DataRoot_DP_DATA, Licence_Customer_NameShort + "_SettingsGlobal");
            }
        }

        [Category(Cat90_ExtendetSettingsReadOnly), Browsable(false), Description("JobComputerTimeSchedule_Template")]
        public string MyAppl_JobComputerTimeSchedule_Template
        {
            get
            {
                // The template file from ApplicationStandards is read again on every get. The
                // file's text is filtered by the processing class before formatting.
                JF_ToolsFile.JF_FileProcessing_cls JF_FileProcessing_clsVar = new JF_ToolsFile.JF_FileProcessing_cls(IO.Path.Combine(ApplicationStandards_DP, "JobComputerTimeSchedule_Template.TXT"));
                JF_FileProcessing_clsVar.FileReadAllText();
                string returnStr = JF_FileProcessing_clsVar.ListOfString_LinesWithOutEmptyOrCommentOutWithOutExtendetCommentOutText_TextString;
                // {0} receives JobClient_WaitTimeForNextServerConnection and {1} receives
                // JobClient_TWW_WaitWaitTime. Any other brace in the template must be doubled, or
                // string.Format throws a FormatException.
                returnStr = string.Format(returnStr, JobClient_WaitTimeForNextServerConnection, JobClient_TWW_WaitWaitTime);
                return returnStr;
            }
        }

        private string UGII_ROOT_DIR_SEARCH_P_lp;
        /// <summary>
        /// Stored as entered. Environment variables and the ';' separated list are not expanded or
        /// split here.
        /// </summary>
        [Description("search path for UGII_ROOT_DIR (Example: D:\\ugs\\ugnx7\\UGII;C:\\ugs\\ugnx7\\UGII;%UGII_BASE_DIR%\\UGII)" + ControlChars.CrLf + "Tip: Also environ variables can be used"), Category(Cat91_ExtendetSettingsOptional), PropertyOrder(10), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string UGII_ROOT_DIR_SEARCH_P
        {
            get
            {
                return UGII_ROOT_DIR_SEARCH_P_lp;
            }

            set
            {
                UGII_ROOT_DIR_SEARCH_P_lp = value;
            }
        }

        #endregion CT90

        // --- CT91 Constants ---
        public const string Cat91_ExtendetSettingsOptional = "91 Extendet settings (Optional)";
        private string Dir_ObjectsSetStautsListsToProceed_DP_lp;
        [Description("Root path for ObjectsSetStaus Lists (Example: S:\\MyObjectsLists_01_ToProceed)"), Category(Cat91_ExtendetSettingsOptional), PropertyOrder(20), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dir_ObjectsSetStautsLists_01_ToProceed_DP
        {
            get
            {
                return Dir_ObjectsSetStautsListsToProceed_DP_lp;
            }

            set
            {
                Dir_ObjectsSetStautsListsToProceed_DP_lp = value;
            }
        }

        private string Dir_ObjectsSetStautsListsAfterProceed_DP_lp;
        [Description("Root path for ObjectsSetStaus Lists after processing the list (Example: S:\\MyObjectsLists_02_AfterProcessing)"), Category(Cat91_ExtendetSettingsOptional), PropertyOrder(30), Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dir_ObjectsSetStautsLists_02_AfterProcessing_DP
        {
            get
            {
                return Dir_ObjectsSetStautsListsAfterProceed_DP_lp;
            }

            set
            {
                Dir_ObjectsSetStautsListsAfterProceed_DP_lp = value;
            }
        }


        // --- CT92 Constants ---
        public const string Cat92_JobServerSettingsOptional = "92 JobServer settings (Optional)";
        /// <summary>
        /// The constructor sets this to WriteWarnigLogfilesOnly, which is also what a loaded object
        /// keeps when the XML has no value for it.
        /// </summary>
        private GlobalConstants.Refile_MCS_Convert_LogfilesCreateBehaver_enum Refile_MCS_Convert_LogfilesCreateBehaver_lp;
        [Description("Setup witch files will be createt if Refile Jobs's generates MCS-Convertfiles (Default=WriteWarnigLogfilesOnly)"), Category(Cat92_JobServerSettingsOptional), PropertyOrder(40)]
        public GlobalConstants.Refile_MCS_Convert_LogfilesCreateBehaver_enum Refile_MCS_Convert_LogfilesCreateBehaver
        {
            get
            {
                return Refile_MCS_Convert_LogfilesCreateBehaver_lp;
            }

            set
            {
                Refile_MCS_Convert_LogfilesCreateBehaver_lp = value;
            }
        }

        /// <summary>
        /// Created empty by the constructor. The setter accepts any list, including null, and
        /// stores the reference without copying.
        /// </summary>
        private List<JF_Replace_cls.ReplaceRule_cls> _ReplaceRules;
        [Description("Defines Replace List for J.Link (New: 2.1072;03.07.2012;P.Brown)"), Category(Cat92_JobServerSettingsOptional), PropertyOrder(50)]
        public List<JF_Replace_cls.ReplaceRule_cls> ReplaceRules

        {
            get
            {
                return this._ReplaceRules;
            }

            set
            {
                this._ReplaceRules = value;
            }
        }

        private bool ObjectList_MultiSiteObjects_DoColor_Datarows_lp;
        /// <summary>
        /// Defaults to true through the constructor, not through the getter, so it is false only
        /// when explicitly set so.
        /// </summary>
        [Description("Defines if listet Multisite/Replica Objects in Register 'Objects List' will be colored (Default=true /Do Colore them)" + ControlChars.CrLf + "New: 2.1194;18.02.2013;P.Brown"), Category(Cat92_JobServerSettingsOptional), PropertyOrder(40)]
        public bool ObjectList_MultiSiteObjects_DoColor_Datarows
        {
            get
            {
                return ObjectList_MultiSiteObjects_DoColor_Datarows_lp;
            }

            set
            {
                ObjectList_MultiSiteObjects_DoColor_Datarows_lp = value;
            }

        }

        // functions

        public JF_Return_cls DataRoot_PathCheckCreate()
        {
            // Creates the folder tree for the current work instance, copies the script templates
            // when the targets are missing, writes the job-client settings file and shows a
            // summary. Without a root folder or short name, it lists the reasons instead.
            // Exceptions are stored in the returned object with ExUp set, rather than thrown.
            var JF_Return_cls_result = new JF_Return_cls();
            var DirList_ArrayList = new ArrayList();
            var DirListMirror_ArrayList = new ArrayList();
            string DirList_tmpStr = "";

            try
            {
                // All three conditions are evaluated because & is used. This may be the first read
                // of Dir_RootUsed_DP, which resolves and caches the root and can show the
                // missing-01-BinServer error box.
                if ((IO.Directory.Exists(Dir_RootUsed_DP) & (!string.IsNullOrEmpty(Licence_Customer_NameShort) & !string.IsNullOrEmpty(JobServer_WorkInstanceNameCurr))))
                {
                    // Each call adds the folder to the report list only when creation succeeded.
                    // The flag marks which folders would also get a copy under the mirror root.
                    MyAppl_DirCreate(Dir_01_BinServerCustom_DP, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_02_BinClientCustom_DP, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_DataRoot_DP_CustomWorkInst, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: true);
                    MyAppl_DirCreate(Dir_DataRoot_DP_DATA, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: true);
                    MyAppl_DirCreate(Dir_DataRoot_DP_DATA_TempTransfer, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: true);
                    MyAppl_DirCreate(Dir_DataRoot_DP_20DataBase, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_DataRoot_DP_30DataBase_21ExecutedTSQLScripts, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_DataRoot_DP_30DataBase_22ItemInfoLists, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_DataRoot_DP_30DataBase_23ImanFsLogFiles, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_DataRoot_DP_30DataBase_24JobServerDbBackup, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_DataRoot_DP_10JobLogArchiv, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: true);
                    MyAppl_DirCreate(Dir_DataRoot_DP_10JobLogArchivImportError, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: true);
                    MyAppl_DirCreate(Dir_DataRoot_DP_12Data, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: true);
                    MyAppl_DirCreate(Dir_DataRoot_DP_90JobTempImportExecute, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_DataRoot_DP_90JobTempOut, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_DataRoot_DP_91JobControl, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_DataRoot_DP_Customer_SettingsGlobal_30TSQLScripts, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(Dir_40_JobServerScriptsCustomer_DP, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    MyAppl_DirCreate(JobServerScriptsAppl_DP, DirList_ArrayList, DirListMirror_ArrayList, MirrorDirRelevant_bol: false);
                    // The template folders are copied only when the customer folder does not exist
                    // yet, so existing, possibly edited scripts are never overwritten. A missing
                    // template folder makes CopyDirectory throw, which ends in the catch below.
                    if (!IO.Directory.Exists(Dir_DataRoot_DP_Customer_SettingsGlobal_10JobScripts))
                    {
                        My.MyProject.Computer.FileSystem.CopyDirectory(Dir_DataRoot_DP_Customer_SettingsGlobal_10JobScripts_Templates, Dir_DataRoot_DP_Customer_SettingsGlobal_10JobScripts);
                    }
                    if (!IO.Directory.Exists(Dir_DataRoot_DP_Customer_SettingsGlobal_20JobComputerScripts))
                    {
                        My.MyProject.Computer.FileSystem.CopyDirectory(Dir_DataRoot_DP_Customer_SettingsGlobal_20JobComputerScripts_Template, Dir_DataRoot_DP_Customer_SettingsGlobal_20JobComputerScripts);
                    }
                    // Sorted so the report lists folders alphabetically. Mirror folders get their
                    // own section only when at least one was created.
                    DirList_ArrayList.Sort();
                    DirList_tmpStr = "Directorys:" + ControlChars.CrLf;
                    foreach (string DirNameTmp_str in DirList_ArrayList)
                    {
                        DirList_tmpStr = DirList_tmpStr + DirNameTmp_str + ControlChars.CrLf;
                    }

                    DirListMirror_ArrayList.Sort();
                    if (DirListMirror_ArrayList.Count > 0)
                    {
                        DirList_tmpStr = DirList_tmpStr + ControlChars.CrLf + "Mirror directorys:" + ControlChars.CrLf;
                        foreach (string DirNameTmp_str in DirListMirror_ArrayList)
                        {
                            DirList_tmpStr = DirList_tmpStr + DirNameTmp_str + ControlChars.CrLf;
                        }
                    }

                    // The job-client settings file is created through the global settings object.
                    // Its returned text is appended to the success message.
                    string JobClientSettingsFile_tmpStr = InternalTools.MyAppl_Settings.JobClientSettingsXML_Create().ReturnString;
                    // -- result msg
                    GlobalInststances.MyAppl_MsgBox.show("Settings for instance:" + Convert.ToChar(34) + MyAppl_WorkInstanceNameFull + Convert.ToChar(34) + ControlChars.CrLf + "    |-> " + Dir_DataRoot_DP_CustomWorkInst + @"\..." + ControlChars.CrLf + ControlChars.CrLf + "succesfull created/updated" + ControlChars.CrLf + Strings.StrDup(60, "-") + ControlChars.CrLf + DirList_tmpStr + Strings.StrDup(60, "-") + ControlChars.CrLf + "JobClient setting file:" + ControlChars.CrLf + JobClientSettingsFile_tmpStr, MsgBoxStyle.Information);
                    // ExUp is set to false only on this success path. When the preconditions fail,
                    // it keeps whatever value the new result object starts with.
                    JF_Return_cls_result.ExUp = false;
                }
                else // General error about <Licence_Customer_NameShort> or <JobServer_WorkInstance> undefined
                {
                    // Lists each failed precondition separately, so an empty short name and a
                    // missing root both appear when both apply.
                    string DirCreateErrMsg_tmpStr = "--- ERR directory strukture !!-NOT-!! created for instance:" + Convert.ToChar(34) + MyAppl_WorkInstanceNameFull + Convert.ToChar(34) + ControlChars.CrLf + "    |-> " + Dir_DataRoot_DP_CustomWorkInst + @"\..." + ControlChars.CrLf + ControlChars.CrLf + "because:";
                    if (!IO.Directory.Exists(Dir_RootUsed_DP))
                    {
                        DirCreateErrMsg_tmpStr = DirCreateErrMsg_tmpStr + ControlChars.CrLf + " - required RootDir do not exist:" + Dir_RootUsed_DP;
                    }

                    if (string.IsNullOrEmpty(Licence_Customer_NameShort))
                    {
                        DirCreateErrMsg_tmpStr = DirCreateErrMsg_tmpStr + ControlChars.CrLf + " - Licence_Customer_NameShort is not given (empty)";
                    }

                    if (string.IsNullOrEmpty(JobServer_WorkInstanceNameCurr))
                    {
                        DirCreateErrMsg_tmpStr = DirCreateErrMsg_tmpStr + ControlChars.CrLf + " - JobServer_WorkInstance is not given (empty)";
                    }

                    DirCreateErrMsg_tmpStr = DirCreateErrMsg_tmpStr + ControlChars.CrLf + ControlChars.CrLf + "please check your settings and retry saving your settings";

                    GlobalInststances.MyAppl_MsgBox.show(DirCreateErrMsg_tmpStr, MsgBoxStyle.OkOnly);
                }
            }

            // Error Handling
            catch (Exception ex)
            {
                {
                    // The exception is kept in the result with ExUp set, an error box is shown,
                    // and the method returns normally instead of rethrowing.
                    var withBlock = JF_Return_cls_result;
                    withBlock.Ex = ex;
                    withBlock.ExUp = true;
                }

                // Msg
                JF_ErrHandler_cls.MyAppl_ExceptionMsgbox_Show("creating customer directory structure ..\\90-DATA\\.. ", ex, JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0001_NotSpec);
            }

            return JF_Return_cls_result;
        }

        /// <summary>
        /// Adds the folder to MainDir_ArrayList only when creation succeeded. When
        /// Dir_RootMirrorUsed is true and the caller marked the folder as mirror-relevant, it also
        /// creates and records the matching folder under the mirror root.
        /// </summary>
        private void MyAppl_DirCreate(string ApplDir_DP, System.Collections.ArrayList MainDir_ArrayList, System.Collections.ArrayList MirrorDir_ArrayList, bool MirrorDirRelevant_bol)
        {
            if (MyAppl_DirCreate(ApplDir_DP).ResultIsEverythingOk == true)
            {
                MainDir_ArrayList.Add(ApplDir_DP);
            }

            if (Dir_RootMirrorUsed & MirrorDirRelevant_bol)
            {
                string MirrorDirTmp_str = MyAppl_DirMirrorGet(ApplDir_DP);
                if (MyAppl_DirCreate(MirrorDirTmp_str).ResultIsEverythingOk)
                {
                    MirrorDir_ArrayList.Add(MirrorDirTmp_str);
                }
            }
        }

        /// <summary>
        /// The result code starts at 1. It becomes 2 when the short name or work instance is empty
        /// (in practice the short name, since the work instance never reads empty). Otherwise the
        /// code is the result of JF_ToolsFile.DirCreate. Callers in this class only test
        /// ResultIsEverythingOk.
        /// </summary>
        private JF_Return_cls MyAppl_DirCreate(string ApplDir_DP)
        {
            var DirCreateRes_obj = new JF_Return_cls();
            DirCreateRes_obj.ResultCode = 1;
            if (!string.IsNullOrEmpty(Licence_Customer_NameShort) & !string.IsNullOrEmpty(JobServer_WorkInstanceNameCurr))
            {
                DirCreateRes_obj = JF_ToolsFile.DirCreate(ApplDir_DP);
            }
            else
            {
                DirCreateRes_obj.ResultCode = 2;
            }

            return DirCreateRes_obj;
        }

        public string MyAppl_DirMirrorGet(string ApplDir_DP)
        {
            // A plain, case-sensitive text replacement of the resolved root with the mirror root
            // wherever it occurs. A path whose text does not contain the root comes back
            // unchanged.
            return ApplDir_DP.Replace(Dir_RootUsed_DP, Dir_RootMirrorUsed_DP);
        }

        #region FileProcessOptions

        /// <summary>
        /// Copies a file to the same relative place under the mirror root, overwriting any existing
        /// file. Failures are not thrown: the exception is stored in the returned object's Ex, and
        /// File_DPNE holds the target path if it was computed.
        /// </summary>
        public JF_FileDef_cls CopyFileToMirrorDir(JF_FileDef_cls File_df_Obj_p)
        {
            var returnResfooVoid = new JF_FileDef_cls();

            try
            {
                // The target is the source path with the root text replaced by the mirror root, as
                // in MyAppl_DirMirrorGet. A source outside the root therefore yields the same path
                // as the source.
                returnResfooVoid.File_DPNE = File_df_Obj_p.File_DPNE.Replace(Dir_RootUsed_DP, Dir_RootMirrorUsed_DP);
                My.MyProject.Computer.FileSystem.CopyFile(File_df_Obj_p.File_DPNE, returnResfooVoid.File_DPNE, true);
            }
            catch (Exception ex)
            {
                returnResfooVoid.Ex = ex;
            }

            return returnResfooVoid;
        }
        #endregion
    }
}
