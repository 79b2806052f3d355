/*
 * Turns the process command line into typed settings. The constructor first gives every property
 * tagged with CLIParam its default value. It then reads '/Name value' tokens from the argument
 * list held in the Unity container and writes them through the same property setters. Several
 * setters derive further state as they run: the settings-file setter fills the short name, the
 * full path and the checkbox path, and the combined IR id setter rebuilds IR_Ids and ObjectNames.
 * AppGlobals supplies the argument list and an environment-variable prefix by named container
 * lookups, and fails hard when a registration is absent.
 */
#pragma warning disable
namespace VALSALOR.PlmJobManager.JobServer
{
    using Unity;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [StandardModule]
    internal sealed class AppGlobals
    {
        /// <summary>
        /// Resolved from the container on every read and not cached, so the parser's repeated
        /// reads, including its look-ahead at the next token, each do a fresh lookup.
        /// </summary>
        internal static ReadOnlyCollection<string> MyAppl_CommandLineArgs
        {
            get
            {
                ReadOnlyCollection<string> str;
                try
                {
                    str = ((Unity.IUnityContainer)ralfw.Unity.ContainerProvider.Get()).Resolve<ReadOnlyCollection<string>>("MyAppl_CommandLineArgs");
                }
                catch (Exception exception1)
                {
                    Exception ex = exception1;
                    // Records the error for the Visual Basic Err object, then throws a new
                    // exception naming the missing registration; the caught exception is not
                    // attached as inner exception.
                    ProjectData.SetProjectError(ex);
                    throw new Exception("Die Konstante MyAppl_CommandLineArgs MUSS UNBEDINGT im Unity-Contrainer registriert sein!!!");
                }
                return str;
            }
        }

        /// <summary>
        /// Prefix of the environment variable '&lt;prefix&gt;_ServerSettings_DP' used by the
        /// settings-file default; it is looked up and fails the same way as the argument list.
        /// </summary>
        internal static string MyApplBase_TP
        {
            get
            {
                string str;
                try
                {
                    str = ((Unity.IUnityContainer)ralfw.Unity.ContainerProvider.Get()).Resolve<string>("MyApplBase_TP");
                }
                catch (Exception exception1)
                {
                    Exception ex = exception1;
                    ProjectData.SetProjectError(ex);
                    throw new Exception("Die Konstante MyApplBase_TP MUSS UNBEDINGT im Unity-Contrainer registriert sein!!!");
                }
                return str;
            }
        }
    }

    namespace SettingsManager
    {
        public class CommandLineArgs_cls
        {
            private string CheckBoxXML_DPNE_lp;
            private bool DevelopCurrShow_lp;
            private static Logger Debug_NLog;
            private bool ItemsRfTabVisible_lp;
            private string ObjectNames_lp;
            private bool ObjectsTabInVisible_lp;
            private string JobClientStartMode_lp;
            private string JobClientWindowMode_lp;
            private string ServerSettings_DPNE_lp;
            private string ServerSettings_NameShort_lp;
            private string SpecIR_Ids_lp;
            private string SpecIRIds_ObjectNames_lp;
            private string SpecSiteID_lp;
            private string SpecTCEGroup_lp;
            private string SpecTCEUser_lp;
            private bool Specm_SetupAktive_lp;
            private string TP_AutoStart_lp;

            static CommandLineArgs_cls()
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                Debug_NLog = logger;
            }

            /// <summary>
            /// Construction runs the whole parse, including creating the settings folder, so each
            /// instance reflects the argument list and environment at that moment.
            /// </summary>
            public CommandLineArgs_cls()
            {
                this.DevelopCurrShow_lp = false;
                this.ItemsRfTabVisible_lp = false;
                this.ObjectsTabInVisible_lp = false;
                this.CommandLineArgsParse();
            }

            public string CheckBoxSettingXML_DPNE
            {
                get
                {
                    return this.CheckBoxXML_DPNE_lp;
                }

                set
                {
                    this.CheckBoxXML_DPNE_lp = value;
                }
            }

            public string ClientSettingsXML_DPNE
            {
                get
                {
                    // Derived on every read by replacing the substring '01-BinServer' in the
                    // server path with '02-BinClient'; a path without that substring comes back
                    // unchanged.
                    return this.ServerSettingsXML_DPNE.Replace("01-BinServer", "02-BinClient");
                }
            }

            public string MyAppllTitelExtend_AutostartInfo
            {
                get
                {
                    // Example: a key extension of '_JobControl_A_TaskScheduler_ON' becomes '
                    // JobControl:A:TaskScheduler:ON' once underscores are turned into colons, the
                    // leading colon is trimmed and a space is prefixed; no flags gives "".
                    if (Operators.CompareString(this.MyApplRegKeyExtend_AutoStartInfo.Trim(), "", true) == 0)
                    {
                        return "";
                    }
                    return (" " + this.MyApplRegKeyExtend_AutoStartInfo.Replace("_", ":").TrimStart(new char[] {':'}));
                }
            }

            public string MyApplRegKeyExtend_AutoStartInfo
            {
                get
                {
                    // Parts are appended in the fixed order M, A, R, TaskScheduler. For example,
                    // AutoStart 'TaskScheduler:On JobControl:N' yields
                    // '_JobControl_A_TaskScheduler_ON'.
                    string str = "";
                    if (this.AutoStart_JobControlMode_Manuell_Aktive)
                    {
                        str = str + "_JobControl_M";
                    }
                    if (this.AutoStart_JobControlMode_Automatic_Aktive)
                    {
                        str = str + "_JobControl_A";
                    }
                    if (this.AutoStart_JobControlMode_Recive_Aktive)
                    {
                        str = str + "_JobControl_R";
                    }
                    if (this.AutoStart_TaskSheduler_Aktive)
                    {
                        str = str + "_TaskScheduler_ON";
                    }
                    return str;
                }
            }

            public string ServerSettings_NameShort
            {
                get
                {
                    return this.ServerSettings_NameShort_lp;
                }

                set
                {
                    this.ServerSettings_NameShort_lp = value;
                }
            }

            /// <summary>
            /// Write-only entry point: the argument or default is normalised into
            /// ServerSettingsXML_DPNE and ServerSettings_NameShort, and readers use those two
            /// properties.
            /// </summary>
            [CLIParam("ServerSettingsXML", null)]
            public string ServerSettingsXML
            {
                [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
                set
                {
                    string environmentVariable;
                    Debug_NLog.Debug("Set ServerSettingsXML to [{0}]", value);
                    if (value != null)
                    {
                        // A value starting with '.' is appended to the application folder with no
                        // separator added. For example, '.Custom\ServerSettings-X.xml' under
                        // 'C:\App' gives 'C:\App.Custom\ServerSettings-X.xml'.
                        if (Operators.CompareString(value.Substring(0, 1), ".", true) == 0)
                        {
                            this.ServerSettings_NameShort = VALSALOR.Tools.JF_ToolsFile.ParsePath_N(value);
                            this.ServerSettingsXML_DPNE = VALSALOR.PlmJobManager.JobServer.My.MyProject.Application.Info.DirectoryPath + value;
                        }
                        else if (Operators.CompareString(VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(value), "", true) == 0)
                        {
                            // A bare name keeps the folder of the current ServerSettingsXML_DPNE
                            // and builds 'ServerSettings-<name>.xml' there. This works because
                            // every default, including this property's null default, is applied
                            // before any argument is read.
                            this.ServerSettings_NameShort = VALSALOR.Tools.JF_ToolsFile.ParsePath_N(value);
                            this.ServerSettingsXML_DPNE = Path.Combine(VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(this.ServerSettingsXML_DPNE), "ServerSettings-" + this.ServerSettings_NameShort + ".xml");
                        }
                        else
                        {
                            // A value with a folder has its extension forced to '.xml'. The short
                            // name is the text that the helper finds between '-' and '.' in the
                            // resulting file name.
                            this.ServerSettingsXML_DPNE = VALSALOR.Tools.JF_ToolsFile.ParsePath_DPN(value) + ".xml";
                            this.ServerSettings_NameShort = VALSALOR.Tools.JF_ToolsString.StringFindNextWordBetweenChar(VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(this.ServerSettingsXML_DPNE), "-", ".", 1, 0);
                        }
                    }
                    else
                    {
                        // The null default looks for a folder in
                        // '<MyApplBase_TP>_ServerSettings_DP'. Failing that, it uses the '.Custom'
                        // sibling of the application folder, with 'ServerSettings-TestSystem.xml'
                        // in both cases; the short name is not set on this path.
                        environmentVariable = Environment.GetEnvironmentVariable(VALSALOR.PlmJobManager.JobServer.AppGlobals.MyApplBase_TP + "_ServerSettings_DP");
                        if (environmentVariable != null)
                        {
                            this.ServerSettingsXML_DPNE = Path.Combine(environmentVariable, "ServerSettings-TestSystem.xml");
                        }
                        else
                        {
                            this.ServerSettingsXML_DPNE = Path.Combine(VALSALOR.PlmJobManager.JobServer.My.MyProject.Application.Info.DirectoryPath + ".Custom", "ServerSettings-TestSystem.xml");
                        }
                    }
                    // Runs for every assignment, so a ServerSettingsXML_DPNE environment variable
                    // overrides any argument or default, while ServerSettings_NameShort keeps what
                    // the branch above set.
                    environmentVariable = Environment.GetEnvironmentVariable("ServerSettingsXML_DPNE");
                    if (environmentVariable != null)
                    {
                        this.ServerSettingsXML_DPNE = environmentVariable;
                    }
                    Debug_NLog.Debug("ServerSettings_NameShort:[{0}] ServerSettingsXML_DPNE:[{1}]", this.ServerSettings_NameShort, this.ServerSettingsXML_DPNE);
                }
            }

            public string ServerSettingsXML_DPNE
            {
                get
                {
                    return this.ServerSettings_DPNE_lp;
                }

                set
                {
                    this.ServerSettings_DPNE_lp = value;
                    // Every assignment recomputes the checkbox path. For example,
                    // 'C:\cfg\ServerSettings-Prod.xml' gives 'C:\cfg\CheckBoxSettings-Prod.xml'.
                    this.CheckBoxSettingXML_DPNE = this.ServerSettingsXML_DPNE.Replace("ServerSettings", "CheckBoxSettings");
                    // If the replace changed nothing, because the path lacks 'ServerSettings' in
                    // that exact case, the checkbox path is instead built by
                    // ParsePath_NExtendAtEnd with '_CheckBoxSettings'.
                    if (Operators.CompareString(this.CheckBoxSettingXML_DPNE.ToLower(), value.ToLower(), true) == 0)
                    {
                        this.CheckBoxSettingXML_DPNE = VALSALOR.Tools.JF_ToolsFile.ParsePath_NExtendAtEnd(this.ServerSettingsXML_DPNE, "_CheckBoxSettings");
                    }
                }
            }

            [CLIParam("AutoStart", "")]
            public string AutoStart
            {
                get
                {
                    return this.TP_AutoStart_lp;
                }

                private set
                {
                    this.TP_AutoStart_lp = value;
                }
            }

            public bool AutoStart_Aktive
            {
                get
                {
                    // The default "" means autostart is off, and any other text turns it on. The
                    // flags below test for their markers as case-sensitive substrings of this same
                    // text.
                    return (Operators.CompareString(this.AutoStart, "", true) != 0);
                }
            }

            public bool AutoStart_JobControlMode_Automatic_Aktive
            {
                get
                {
                    // Both 'JobControl:N' and 'JobControl:A' count as automatic mode.
                    return (this.AutoStart.Contains("JobControl:N") | this.AutoStart.Contains("JobControl:A"));
                }
            }

            public bool AutoStart_JobControlMode_Manuell_Aktive
            {
                get
                {
                    return this.AutoStart.Contains("JobControl:M");
                }
            }

            public bool AutoStart_JobControlMode_Recive_Aktive
            {
                get
                {
                    return this.AutoStart.Contains("JobControl:R");
                }
            }

            public bool AutoStart_TaskSheduler_Aktive
            {
                get
                {
                    return this.AutoStart.Contains("TaskScheduler:On");
                }
            }

            [CLIParam("JobClientStartMode", "Automatic")]
            public string JobClientStartMode
            {
                get
                {
                    return this.JobClientStartMode_lp;
                }

                private set
                {
                    this.JobClientStartMode_lp = value;
                }
            }

            [CLIParam("JobClientWindowMode", "Normal")]
            public string JobClientWindowMode
            {
                get
                {
                    return this.JobClientWindowMode_lp;
                }

                private set
                {
                    this.JobClientWindowMode_lp = value;
                }
            }

            [CLIParam("DevelopCurrShow", false)]
            public bool DevelopCurrShow
            {
                get
                {
                    return true;
                }

                private set
                {
                    this.DevelopCurrShow_lp = value;
                }
            }

            /// <summary>
            /// Boolean switches can only be turned on from the command line: a bare
            /// '/ItemsRfTabVisible' sets true, and nothing resets a flag to false after its
            /// default.
            /// </summary>
            [CLIParam("ItemsRfTabVisible", false)]
            public bool ItemsRfTabVisible
            {
                get
                {
                    return this.ItemsRfTabVisible_lp;
                }

                private set
                {
                    this.ItemsRfTabVisible_lp = value;
                }
            }

            [CLIParam("ObjectsTabInVisible", false)]
            public bool ObjectsTabInVisible
            {
                get
                {
                    return this.ObjectsTabInVisible_lp;
                }

                private set
                {
                    this.ObjectsTabInVisible_lp = value;
                }
            }

            /// <summary>
            /// Can be given directly, but a non-empty IRIds_ObjectNames clears and rebuilds it.
            /// Whichever of the two arguments comes later therefore wins.
            /// </summary>
            [CLIParam("IR_Ids", "")]
            public string IR_Ids
            {
                get
                {
                    return this.SpecIR_Ids_lp;
                }

                private set
                {
                    this.SpecIR_Ids_lp = value;
                }
            }

            [CLIParam("IRIds_ObjectNames", "")]
            public string IRIds_ObjectNames
            {
                get
                {
                    return this.SpecIRIds_ObjectNames_lp;
                }

                private set
                {
                    this.SpecIRIds_ObjectNames_lp = value;
                    // An empty value leaves IR_Ids and ObjectNames untouched. This matters because
                    // the parse assigns the "" default to every property first.
                    if (Operators.CompareString(this.SpecIRIds_ObjectNames_lp, "", true) != 0)
                    {
                        string[] strArray = null, strArray2 = null;
                        this.ObjectNames = "";
                        this.IR_Ids = "";
                        string str3 = "";
                        // Entries are separated by ';' and fields within an entry by '##'. An
                        // entry with fewer than three non-empty fields is skipped, so
                        // 'ABC/B-7##Item##Bolt;' contributes while 'ABC##Item' does not.
                        string[] strArray3 = this.SpecIRIds_ObjectNames_lp.Split(new char[] { ';' });
                        for (int i = 0; i < strArray3.Length; i++)
                        {
                            string str = strArray3[i];
                            string[] separator = new string[] { "##" };
                            strArray = str.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                            if (strArray.Length >= 3)
                            {
                                // Trailing '-' characters are removed first, then trailing '/'
                                // characters.
                                strArray[0] = strArray[0].TrimEnd(new char[] {'-'}).TrimEnd(new char[] {'/'});
                                if (strArray[1].StartsWith("BOMView"))
                                {
                                    // When the second field starts with 'BOMView', the first field
                                    // also goes through StringTrimOnWordR with '-view' before the
                                    // id is built.
                                    strArray[0] = VALSALOR.Tools.JF_ToolsString.StringTrimOnWordR(strArray[0], "-view", "");
                                }
                                if (strArray[0].Contains("/"))
                                {
                                    char[] chArray = new char[] {'/'};
                                    strArray2 = strArray[0].Split(chArray);
                                    if (strArray2.Length > 1)
                                    {
                                        chArray = new char[] {'-'};
                                        // The id keeps the first path segment and the second
                                        // segment up to its first '-', e.g. 'ABC/B-7' becomes
                                        // 'ABC/B'.
                                        str3 = strArray2[0] + "/" + strArray2[1].Split(chArray)[0];
                                    }
                                    else
                                    {
                                        str3 = strArray[0];
                                    }
                                }
                                else
                                {
                                    str3 = strArray[0] + "/*";
                                }
                                // Duplicates are checked by whole entry, so an id is added only
                                // when the same id is not already listed.
                                if (!(";" + this.IR_Ids).Contains(";" + str3 + ";"))
                                {
                                    this.IR_Ids = this.IR_Ids + str3 + ";";
                                }
                                // Object names follow the same ';'-terminated, no-duplicate rule.
                                // Entries 'A/1##X##Bolt;B/2##X##Bolt' therefore leave ObjectNames
                                // as 'Bolt;'.
                                if (!(";" + this.ObjectNames).Contains(";" + strArray[2] + ";"))
                                {
                                    this.ObjectNames = this.ObjectNames + strArray[2] + ";";
                                }
                            }
                        }
                    }
                }
            }

            public string InfoAboutUsedCmdArgs
            {
                get
                {
                    // Rebuilds an argument-like summary such as '/IR_Ids ABC/B; /SiteID 5
                    // /JobControl:A'. Empty or null values are skipped, since CompareString treats
                    // null as "".
                    string str = "";
                    if (Operators.CompareString(this.IR_Ids, "", true) != 0)
                    {
                        str = str + " /IR_Ids " + this.IR_Ids;
                    }
                    if (Operators.CompareString(this.IRIds_ObjectNames, "", true) != 0)
                    {
                        str = str + " /IRIds_ObjectNames " + this.IRIds_ObjectNames;
                    }
                    if (Operators.CompareString(this.SiteID, "", true) != 0)
                    {
                        str = str + " /SiteID " + this.SiteID;
                    }
                    if (Operators.CompareString(this.TCEUser, "", true) != 0)
                    {
                        str = str + " /TCEUser " + this.TCEUser;
                    }
                    if (Operators.CompareString(this.TCEGroup, "", true) != 0)
                    {
                        str = str + " /TCEGroup " + this.TCEGroup;
                    }
                    if (this.AutoStart_TaskSheduler_Aktive)
                    {
                        str = str + " /TaskScheduler:On";
                    }
                    // The summary is built from the derived flags rather than the raw AutoStart
                    // text, so 'JobControl:N' is reported as '/JobControl:A'.
                    if (this.AutoStart_JobControlMode_Automatic_Aktive)
                    {
                        str = str + " /JobControl:A";
                    }
                    if (this.AutoStart_JobControlMode_Manuell_Aktive)
                    {
                        str = str + " /JobControl:M";
                    }
                    if (this.AutoStart_JobControlMode_Recive_Aktive)
                    {
                        str = str + " /JobControl:R";
                    }
                    // TrimStart with an empty character array removes the leading whitespace left
                    // by the first ' /' prefix.
                    return str.TrimStart(new char[0]);
                }
            }

            [CLIParam("ObjectNames", "")]
            public string ObjectNames
            {
                get
                {
                    return this.ObjectNames_lp;
                }

                private set
                {
                    this.ObjectNames_lp = value;
                }
            }

            [CLIParam("SiteID", "")]
            public string SiteID
            {
                get
                {
                    return this.SpecSiteID_lp;
                }

                private set
                {
                    this.SpecSiteID_lp = value;
                }
            }

            [CLIParam("TCEGroup", null)]
            public string TCEGroup
            {
                get
                {
                    return this.SpecTCEGroup_lp;
                }

                private set
                {
                    this.SpecTCEGroup_lp = value;
                }
            }

            [CLIParam("TCEUser", null)]
            public string TCEUser
            {
                get
                {
                    return this.SpecTCEUser_lp;
                }

                private set
                {
                    if (value == null)
                    {
                        // The null default is replaced by the current user's name, so TCEUser is
                        // filled even without an argument; TCEGroup keeps null instead.
                        this.SpecTCEUser_lp = Environment.UserName;
                    }
                    else
                    {
                        this.SpecTCEUser_lp = value;
                    }
                }
            }

            [CLIParam("Setup", false)]
            public bool SetupAktive
            {
                get
                {
                    return this.Specm_SetupAktive_lp;
                }

                private set
                {
                    this.Specm_SetupAktive_lp = value;
                }
            }

            private void CommandLineArgsParse()
            {
                object objectValue;
                // The parse runs in two passes. The first maps each upper-cased parameter name to
                // its property and applies that property's default; the second applies the '/Name'
                // tokens from the argument list.
                var dictionary = new Dictionary<string, CLIParamPropertyInfo>();
                PropertyInfo[] properties = base.GetType().GetProperties();
                int index = 0;
                while (index < properties.Length)
                {
                    PropertyInfo info = properties[index];
                    object[] customAttributes = info.GetCustomAttributes(typeof(CLIParamAttribute), false);
                    int attributeIndex = 0;
                    while (attributeIndex < customAttributes.Length)
                    {
                        var attribute = (CLIParamAttribute)customAttributes[attributeIndex];
                        // Dictionary.Add throws on a repeated name, and names are compared after
                        // ToUpper, so two attributes named 'x' and 'X' would make construction
                        // fail.
                        dictionary.Add(attribute.ParamName.ToUpper(), new CLIParamPropertyInfo(attribute, info));
                        // Defaults go through the property setters, so derived state such as the
                        // settings path and TCEUser is filled even when no arguments are given.
                        info.SetValue(this, RuntimeHelpers.GetObjectValue(attribute.DefaultValue), null);
                        attributeIndex++;
                    }
                    index++;
                }

                // Holds the position of the current token so the following token can be read as
                // its value.
                int argIndex = -1;
                foreach (string arg in VALSALOR.PlmJobManager.JobServer.AppGlobals.MyAppl_CommandLineArgs)
                {
                    argIndex++;
                    // Tokens without a leading '/' are skipped here, including values already
                    // consumed by the look-ahead, and switches with unknown names are ignored.
                    if (arg.StartsWith("/"))
                    {
                        string key = arg.Substring(1).ToUpper();
                        if (dictionary.ContainsKey(key))
                        {
                            PropertyInfo propertyInfo = dictionary[key].PropertyInfo;
                            if (propertyInfo.PropertyType == typeof(bool))
                            {
                                // A boolean switch never consumes the next token, so in '/Setup
                                // false' the flag becomes true and 'false' is ignored.
                                propertyInfo.SetValue(this, true, null);
                            }
                            else if ((argIndex + 1) < VALSALOR.PlmJobManager.JobServer.AppGlobals.MyAppl_CommandLineArgs.Count && !VALSALOR.PlmJobManager.JobServer.AppGlobals.MyAppl_CommandLineArgs[argIndex + 1].StartsWith("/"))
                            {
                                // A non-boolean switch takes the next token only when it exists
                                // and is not itself a switch, so '/SiteID /AutoStart X' leaves
                                // SiteID at its default.
                                objectValue = RuntimeHelpers.GetObjectValue(this.ConvertParamStringToPropertyTypeValue(VALSALOR.PlmJobManager.JobServer.AppGlobals.MyAppl_CommandLineArgs[argIndex + 1], propertyInfo));
                                // Null comes back for an unsupported property type or a failed
                                // number conversion, and the earlier value is then kept.
                                if (objectValue != null)
                                {
                                    propertyInfo.SetValue(this, RuntimeHelpers.GetObjectValue(objectValue), null);
                                }
                            }
                        }
                    }
                }
                // Runs after all arguments and environment overrides have been applied, so the
                // folder created is the one that holds the final settings path.
                VALSALOR.Tools.JF_ToolsFile.DirCreate(VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(this.ServerSettingsXML_DPNE));
            }

            /// <summary>
            /// Matches the property type by its full name: int and long go through CTypeTry, a
            /// string is returned unchanged, and every other type yields null. Boolean properties
            /// never reach this method.
            /// </summary>
            private object ConvertParamStringToPropertyTypeValue(string ParamString, PropertyInfo pInfo)
            {
                object value = null;
                string typeName = pInfo.PropertyType.ToString();
                int intValue = 0;
                long longValue = 0L;
                if (Operators.CompareString(typeName, typeof(int).ToString(), true) == 0)
                {
                    if (VALSALOR.Tools.JF_Tools.CTypeTry<int>(ParamString, ref intValue))
                    {
                        value = intValue;
                    }
                }
                else if (Operators.CompareString(typeName, typeof(long).ToString(), true) == 0)
                {
                    if (VALSALOR.Tools.JF_Tools.CTypeTry<long>(ParamString, ref longValue))
                    {
                        value = longValue;
                    }
                }
                else if (Operators.CompareString(typeName, typeof(string).ToString(), true) == 0)
                {
                    value = ParamString;
                }
                return value;
            }

            [StructLayout(LayoutKind.Sequential)]
            private struct CLIParamPropertyInfo
            {
                /// <summary>
                /// Only PropertyInfo is read by the parse; the attribute is stored alongside it.
                /// </summary>
                public CommandLineArgs_cls.CLIParamAttribute CLIParam;
                public PropertyInfo PropertyInfo;
                public CLIParamPropertyInfo(CommandLineArgs_cls.CLIParamAttribute CLIParam, PropertyInfo PropertyInfo)
                {
                    // Zero-initialises the struct before its fields are assigned.
                    this = new CommandLineArgs_cls.CLIParamPropertyInfo();
                    this.CLIParam = CLIParam;
                    this.PropertyInfo = PropertyInfo;
                }
            }

            /// <summary>
            /// AllowMultiple lets one property answer to several names. Each name is then
            /// registered, and its default applied, in attribute order.
            /// </summary>
            [AttributeUsage(AttributeTargets.Property, AllowMultiple=true)]
            private sealed class CLIParamAttribute : Attribute
            {
                private object _DefaultValue;
                private string _ParamName;

                public CLIParamAttribute(string ParamName, object DefaultValue)
                {
                    this.ParamName = ParamName;
                    this.DefaultValue = DefaultValue;
                }

                public object DefaultValue
                {
                    get
                    {
                        return this._DefaultValue;
                    }

                    set
                    {
                        this._DefaultValue = value;
                    }
                }

                public string ParamName
                {
                    get
                    {
                        return this._ParamName;
                    }

                    set
                    {
                        this._ParamName = value;
                    }
                }
            }
        }
    }
}
