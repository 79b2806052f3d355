/*
 * Keeps process-wide application values in static properties, each backed by a private field and
 * falling back to a built-in default or a fresh empty object while unset. Setting MyApplBase_TP or
 * MyAppl_CommandLineArgs also registers the value under a fixed name in the Unity container
 * returned by GetUnityContainer, so other components can resolve it there. Setting
 * MyAppl_ProcessGroupSettings refills the shared process-state value list from its process groups,
 * so that list follows the latest settings assignment. The private GetFromUnity and
 * RegisterInUnity helpers wrap container access and turn failures into exceptions that name the
 * entry and the type.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Unity;
using Microsoft.Win32;
using Infragistics.Win;

using VALSALOR.Tools;
using VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig;
using VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract;
using VALSALOR.PlmJobManager.JobServer.SettingsManager;


#endregion

namespace VALSALOR.PlmJobManager.JobServer
{
    public class GlobalInststances
    {


        /// <summary>
        /// Null or empty means unset; the getter then returns "JobManagerV2", which also becomes
        /// part of the registry path used by MyApplSoftwareRegKey.
        /// </summary>
        private static string MyApplBase_TP_lp;
        public static string MyApplBase_TP
        {
            get
            {
                if (!string.IsNullOrEmpty(MyApplBase_TP_lp))
                {
                    return MyApplBase_TP_lp;
                }
                else
                {
                    return "JobManagerV2";
                }
            }
            // Only this setter registers the value in the container under "MyApplBase_TP"; the
            // getter's fallback is never registered, and an empty value is registered as given
            // while the getter reports the default.
            set
            {
                MyApplBase_TP_lp = value;
                GlobalInststances.GetUnityContainer().RegisterInstance<string>("MyApplBase_TP", MyApplBase_TP_lp);
            }
        }



        public static string MyAppl_ProcessID
        {
            get
            {
                // Built on the first read and then kept, so the id stays the same for the rest of
                // the process; it joins the computer name and a compact timestamp of that first
                // read with "_".
                if (GlobalInststances.MyAppl_ProcessID_lp == null)
                {
                    GlobalInststances.MyAppl_ProcessID_lp = VALSALOR.PlmJobManager.JobServer.My.MyProject.Computer.Name + "_" + VALSALOR.Tools.JF_ToolsFile.DateTimeCompact(Microsoft.VisualBasic.DateAndTime.Now, VALSALOR.Tools.JF_ToolsFile.DateTimeFormat_enum.Format_YYMMDDHMS);
                }
                return GlobalInststances.MyAppl_ProcessID_lp;
            }
        }

        public static string MyAppl_Ver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
            get
            {
                // Example for Major 3, Minor 7, Build 1205, Revision 42: the build is split into
                // the two-digit halves "12" and "05", a build of 45 is padded to "0045" and gives
                // "00" and "45", and the last placeholder takes the last digit of Minor ("0007"
                // gives "7"), so the tail reads "(Build:12.05.42:[7])".
                var Buffer = "V{0}.{1} (Build:{2}.{3}.{4}:[{5}])";
                var Buffer_Array = new object[6];
                Buffer_Array[0] = VALSALOR.PlmJobManager.JobServer.My.MyProject.Application.Info.Version.Major.ToString();
                Buffer_Array[1] = VALSALOR.Tools.JF_ToolsString.StringTrimRNChars(VALSALOR.PlmJobManager.JobServer.My.MyProject.Application.Info.Version.Minor.ToString("00"), 1);
                // A build above 9999 is not padded, so only its first four digits appear; 12345
                // gives "12" and "34".
                Buffer_Array[2] = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(VALSALOR.PlmJobManager.JobServer.My.MyProject.Application.Info.Version.Build).PadLeft(4, '0').Substring(0, 2);
                Buffer_Array[3] = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(VALSALOR.PlmJobManager.JobServer.My.MyProject.Application.Info.Version.Build).PadLeft(4, '0').Substring(2, 2);
                Buffer_Array[4] = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(VALSALOR.PlmJobManager.JobServer.My.MyProject.Application.Info.Version.Revision);
                Buffer_Array[5] = Microsoft.VisualBasic.Strings.Right(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(VALSALOR.PlmJobManager.JobServer.My.MyProject.Application.Info.Version.Minor).PadLeft(4, '0').Substring(3), 1);
                string result = string.Format(Buffer, Buffer_Array);
                return result;
            }
        }

        private static string MyAppl_ProcessID_lp;


        private static string MyAppl_TitleShort_lp;
        public static string MyAppl_TitleShort
        {
            get
            {
                if (!string.IsNullOrEmpty(MyAppl_TitleShort_lp))
                {
                    return MyAppl_TitleShort_lp;
                }
                else
                {
                    return "JS";
                }
            }
            set
            {
                MyAppl_TitleShort_lp = value;
            }
        }


        private static string MyAppl_TitleLong_lp;
        public static string MyAppl_TitleLong
        {
            get
            {

                if (!string.IsNullOrEmpty(MyAppl_TitleLong_lp))
                {
                    return MyAppl_TitleLong_lp;
                }
                else
                {
                    return "JobServer";
                }

            }
            set
            {
                MyAppl_TitleLong_lp = value;
            }
        }


        private static string MyAppl_Title_lp;
        public static string MyAppl_Title
        {
            get
            {
                if (!string.IsNullOrEmpty(MyAppl_Title_lp))
                {
                    return MyAppl_Title_lp;
                }
                else
                {
                    // An unset title falls back to MyAppl_TitleLong, which in turn falls back to
                    // "JobServer", so this getter never returns an empty string.
                    return MyAppl_TitleLong;
                }
            }
            set
            {
                MyAppl_Title_lp = value;
            }
        }





        private static string MyAppl_WorkInstanceNameFull_lp;
        public static string MyAppl_WorkInstanceNameFull
        {
            get
            {
                if (!string.IsNullOrEmpty(MyAppl_WorkInstanceNameFull_lp))
                {
                    return MyAppl_WorkInstanceNameFull_lp;
                }
                else
                {
                    return "Development_WorkInst_DesignTime";
                }
            }

            set
            {
                MyAppl_WorkInstanceNameFull_lp = value;
            }
        }


        private static RegistryKey MyApplSoftwareRegKey_lp;
        public static RegistryKey MyApplSoftwareRegKey
        {
            get
            {
                if (MyApplSoftwareRegKey_lp != null)
                {
                    return MyApplSoftwareRegKey_lp;
                }
                else
                {
                    // While no key is set, each read opens or creates
                    // HKCU\Software\<MyApplBase_TP>\JobServer\DevelopmentMode2 and returns a new
                    // RegistryKey object that is not cached, so the path follows later changes to
                    // MyApplBase_TP.
                    return
                     VALSALOR.PlmJobManager.JobServer.My.MyProject.Computer.Registry.CurrentUser.CreateSubKey("Software\\" + MyApplBase_TP + "\\" + "JobServer" + "\\" + "DevelopmentMode2");
                }

            }
            set
            {
                MyApplSoftwareRegKey_lp = value;
            }
        }


        /// <summary>
        /// One instance is kept for the whole process; JobControl_ProcStateCol_ValueList_fill
        /// clears and refills it in place, so anyone holding the object from the getter sees the
        /// new items.
        /// </summary>
        private static Infragistics.Win.ValueList JobControl_ProcStateCol_ValueList_lp = new Infragistics.Win.ValueList();
        public static Infragistics.Win.ValueList JobControl_ProcStateCol_ValueList
        {
            get
            {
                if (JobControl_ProcStateCol_ValueList_lp != null)
                {
                    return JobControl_ProcStateCol_ValueList_lp;
                }
                else
                {
                    return new Infragistics.Win.ValueList();
                }
            }
        }
        /// <summary>
        /// Rebuilds the shared value list from the given groups; only active groups are added, and
        /// items appear in the order the groups are enumerated.
        /// </summary>
        public static void JobControl_ProcStateCol_ValueList_fill(ProcessGroups ProcessGroups_p)
        {
            JobControl_ProcStateCol_ValueList_lp.ValueListItems.Clear();
            string Buffer = "";

            foreach (ProcessGroup aProcessGroup in ProcessGroups_p)
            {
                // Example: ProcStateCol "ProcStateCol3" with name "Export" gives "P.3 [Export]",
                // and "(JP)" is appended when the group is available in the job planner, giving
                // "P.3 [Export](JP)".
                Buffer = aProcessGroup.ProcStateCol.Replace("ProcStateCol", "P.") + " [" + aProcessGroup.Name + "]";
                if (aProcessGroup.Active == true)
                {
                    if (aProcessGroup.AvailableInJobPlaner == true)
                    {
                        Buffer += "(JP)";
                    }
                    // The item's data value stays the full ProcStateCol text; only the display
                    // text is shortened.
                    JobControl_ProcStateCol_ValueList_lp.ValueListItems.Add(aProcessGroup.ProcStateCol, Buffer);
                }
            }
        }

        private static CommandLineArgs_cls MyAppl_CmdArgs_lp;
        public static CommandLineArgs_cls MyAppl_CmdArgs
        {
            get
            {
                // While unset, each read returns a new empty CommandLineArgs_cls, so changes made
                // to that object are not kept; assign the property to keep an instance.
                if (MyAppl_CmdArgs_lp != null)
                    return MyAppl_CmdArgs_lp;
                else
                    return new CommandLineArgs_cls();
            }
            set
            {
                MyAppl_CmdArgs_lp = value;
            }
        }


        private static JF_Msgbox MyAppl_MsgBox_lp;
        public static JF_Msgbox MyAppl_MsgBox
        {
            get
            {
                if (MyAppl_MsgBox_lp != null)
                {
                    return MyAppl_MsgBox_lp;
                }
                else
                {
                    // As with the other fallbacks, a new JF_Msgbox is created on every read until
                    // an instance is assigned.
                    return new JF_Msgbox("DesignTime");
                }
            }
            set
            {
                MyAppl_MsgBox_lp = value;
            }
        }


        private static ReadOnlyCollection<string> MyAppl_CommandLineArgs_lp;
        public static ReadOnlyCollection<string> MyAppl_CommandLineArgs
        {
            get
            {
                if (MyAppl_CommandLineArgs_lp != null)
                {
                    return MyAppl_CommandLineArgs_lp;
                }
                else
                {
                    return new ReadOnlyCollection<string>(new List<string>());
                }
            }
            set
            {
                MyAppl_CommandLineArgs_lp = value;
                // Each assignment registers the collection under "MyAppl_CommandLineArgs", so
                // later resolves by that name return the latest value.
                GlobalInststances.GetUnityContainer().RegisterInstance<ReadOnlyCollection<string>>("MyAppl_CommandLineArgs", MyAppl_CommandLineArgs_lp);
            }
        }




        private static ProcessGroupSettings MyAppl_ProcessGroupSettings_lp;
        public static ProcessGroupSettings MyAppl_ProcessGroupSettings
        {
            get
            {
                if (MyAppl_ProcessGroupSettings_lp != null)
                {
                    return MyAppl_ProcessGroupSettings_lp;
                }
                else
                {
                    // While unset, each read builds new settings around an empty ProcessGroups
                    // collection and stores nothing.
                    var Buffer_ProcessGroup = new ProcessGroups();
                    var Buffer_ProcessGroupSettings = new ProcessGroupSettings(Buffer_ProcessGroup);
                    return Buffer_ProcessGroupSettings;
                }
            }
            set
            {
                MyAppl_ProcessGroupSettings_lp = value;
                // The field is stored first so the getter returns the new value here; assigning
                // null makes the getter supply empty settings, which leaves the value list empty.
                JobControl_ProcStateCol_ValueList_fill(MyAppl_ProcessGroupSettings.ProcessGroups);
            }
        }


        /// <summary>
        /// Every container access in this class goes through this single call.
        /// </summary>
        private static IUnityContainer GetUnityContainer()
        {
            return ralfw.Unity.ContainerProvider.Get();
        }
        [System.Diagnostics.DebuggerStepThrough]
        private static TheirType GetFromUnity<TheirType>()
        {
            // Without a default, a failed resolve of a reference type throws; for a value type
            // DefaultValue == null is false, so a failure returns its default, such as 0.
            return GetFromUnity<TheirType>(null, default(TheirType));
        }
        [System.Diagnostics.DebuggerStepThrough]
        private static TheirType GetFromUnity<TheirType>(TheirType DefaultValue)
        {
            return GetFromUnity<TheirType>(null, DefaultValue);
        }
        [System.Diagnostics.DebuggerStepThrough]
        private static TheirType GetFromUnity<TheirType>(string EntryName)
        {
            return GetFromUnity<TheirType>(EntryName, default(TheirType));
        }
        [System.Diagnostics.DebuggerStepThrough]
        private static TheirType GetFromUnity<TheirType>(string EntryName, TheirType DefaultValue)
        {
            try
            {
                // A null name resolves the unnamed registration of the type; any other name
                // resolves that named entry.
                if (EntryName != null)
                {
                    return GetUnityContainer().Resolve<TheirType>(EntryName);
                }
                else
                {
                    return GetUnityContainer().Resolve<TheirType>();
                }
            }
            catch (Exception ex)
            {
                // Any resolve failure lands here: a null default turns it into an exception naming
                // the entry and type with the original error as inner exception, otherwise the
                // given default is returned.
                if (DefaultValue == null)
                {
                    throw new Exception("Der Unity-Eintrag [" + EntryName + "] des Typs [" + (typeof(TheirType)).Name + "] konnte nicht gefunden werden, wird aber benötigt!!", ex);
                }
                else
                {
                    return DefaultValue;
                }
            }
        }
        [System.Diagnostics.DebuggerStepThrough]
        private static void RegisterInUnity<t>(t Instance)
        {
            RegisterInUnity<t>(null, Instance);
        }
        [System.Diagnostics.DebuggerStepThrough]
        private static void RegisterInUnity<t>(string EntryName, t Instance)
        {
            try
            {
                // As with resolving, a null name registers the unnamed instance of the type.
                if (EntryName != null)
                {
                    GetUnityContainer().RegisterInstance<t>(EntryName, Instance);
                }
                else
                {
                    GetUnityContainer().RegisterInstance<t>(Instance);
                }
            }
            catch (Exception ex)
            {
                // Any registration failure is rethrown with the type and entry name, keeping the
                // original exception as inner exception.
                throw new Exception("Eine Objektinstanz des Typs [" + (typeof(t)).Name + "] konnt nicht unter dem Namen [" + EntryName + "] in Unity registriert werden!", ex);
            }
        }



    }
}
