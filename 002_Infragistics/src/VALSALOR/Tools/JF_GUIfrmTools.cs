/*
 * Saves and restores per-user window layout, control text and checked states in a registry key
 * under HKEY_CURRENT_USER. It also holds application identity values: titles, process ID, version
 * string and work-instance name. Each ControlOrg_ and VarOrg_ method takes a LoadOrSave_Action and
 * reads the control's value from MyApplSoftwareRegKey or writes it there; only UserDefaultLoad and
 * UserDefaultSave have any effect. The registry path is built from MyApplBase_PP, MyAppl_TitleLong
 * and MyAppl_WorkInstanceNameFull, so these must be set before any load or save for values to land
 * in the intended key. Setting MyApplBase_PP or MyAppl_CommandLineArgs also registers the value in
 * the shared Unity container.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Unity;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace VALSALOR.Tools
{

    [OptionText()]
    public class JF_GUIfrmTools
    {

        /// <summary>
        /// Fallback base name for the registry path, used by MyApplBase_PP when no explicit base is
        /// set; the constructor sets it to "JobManagerV2".
        /// </summary>
        private string _MySolutionBase_PP;

        private string _MyAppl_TitleLong;

        private string _MyAppl_TitleShort;

        /// <summary>
        /// Explicit registry base; when it is null or empty, MyApplBase_PP falls back to
        /// MySolutionBase_PP.
        /// </summary>
        private string MyApplBase_PP_lp;

        /// <summary>
        /// Computed once in the constructor, so the default process ID stays the same for the
        /// lifetime of the instance.
        /// </summary>
        private string MyAppl_ProcessID_default;

        private string MyAppl_ProcessID_lp;

        private string MyAppl_Title_lp;

        private string MyAppl_WorkInstanceNameFull_lp;

        /// <summary>
        /// Explicitly assigned key; while it is null, the MyApplSoftwareRegKey getter opens a fresh
        /// subkey on every access.
        /// </summary>
        private RegistryKey MyApplSoftwareRegKey_lp;

        private JF_Msgbox MyAppl_MsgBox_lp;

        private ReadOnlyCollection<string> MyAppl_CommandLineArgs_lp;

        public JF_GUIfrmTools(string MyAppl_TitleLong_p, string MyAppl_TitleShort_p, string MyAppl_WorkInstanceNameFull_p)
        {
            // The titles are first blanked and then overwritten from the parameters. The instance
            // name goes through its property, whose getter substitutes a design-time name if the
            // argument is null or empty.
            MySolutionBase_PP = "JobManagerV2";
            MyAppl_TitleLong = "";
            MyAppl_TitleShort = "";
            // Machine name plus a compact timestamp: a machine named PC01 yields "PC01_" followed
            // by the Format_YYMMDDHMS rendering of the current time.
            MyAppl_ProcessID_default = Environment.MachineName + "_" + JF_ToolsFile.DateTimeCompact(DateAndTime.Now, JF_ToolsFile.DateTimeFormat_enum.Format_YYMMDDHMS);
            MyAppl_TitleLong = MyAppl_TitleLong_p;
            MyAppl_TitleShort = MyAppl_TitleShort_p;
            MyAppl_WorkInstanceNameFull = MyAppl_WorkInstanceNameFull_p;
        }

        public string MySolutionBase_PP
        {
            get
            {
                return _MySolutionBase_PP;
            }
            set
            {
                _MySolutionBase_PP = value;
            }
        }

        public string MyAppl_TitleLong
        {
            get
            {
                return _MyAppl_TitleLong;
            }
            set
            {
                _MyAppl_TitleLong = value;
            }
        }

        public string MyAppl_TitleShort
        {
            get
            {
                return _MyAppl_TitleShort;
            }
            set
            {
                _MyAppl_TitleShort = value;
            }
        }

        /// <summary>
        /// Restores or stores height, then width. The order does not matter because each value has
        /// its own registry entry.
        /// </summary>
        public void ControlOrg_WidthHeight(LoadOrSave_Action LoadOrSave_p, Control Control_p, string Control_NameExtend_p = "")
        {
            ControlOrg_Height(LoadOrSave_p, Control_p, Control_NameExtend_p);
            ControlOrg_Width(LoadOrSave_p, Control_p, Control_NameExtend_p);
        }

        /// <summary>
        /// Same as ControlOrg_WidthHeight, plus the left and top positions, each under its own
        /// registry value.
        /// </summary>
        public void ControlOrg_WidthHeight_XYPos(LoadOrSave_Action LoadOrSave_p, Control Control_p, string Control_NameExtend_p = "")
        {
            ControlOrg_Height(LoadOrSave_p, Control_p, Control_NameExtend_p);
            ControlOrg_Width(LoadOrSave_p, Control_p, Control_NameExtend_p);
            ControlOrg_PosLeft(LoadOrSave_p, Control_p, Control_NameExtend_p);
            ControlOrg_PosTop(LoadOrSave_p, Control_p, Control_NameExtend_p);
        }

        public void ControlOrg_PosLeft(LoadOrSave_Action LoadOrSave_Action_p, Control Control_p, string Control_NameExtend_p = "")
        {
            // The key is "<extend>__<name>_Control_PosLeft" when an extension is given, otherwise
            // "<name>_Control_PosLeft". For example, extension "Main" and control "Grid1" give
            // "Main__Grid1_Control_PosLeft". The comparison treats a null extension like an empty
            // one.
            string keyName = Control_p.Name.ToString();
            if (Operators.CompareString(Control_NameExtend_p, "", true) != 0)
            {
                keyName = Control_NameExtend_p + "__" + keyName;
            }
            keyName = keyName + "_Control_PosLeft";

            switch (LoadOrSave_Action_p)
            {
                case LoadOrSave_Action.UserDefaultLoad:
                    // A missing value converts to 0, and a non-numeric stored value throws with
                    // nothing here to catch it. The reset check uses the summed working-area width
                    // of all screens. With two 1920-pixel screens the limit is 3840, so a stored
                    // 3800 becomes 0 (3900 >= 3840), while -50 passes the check and Math.Max
                    // clamps it to 0.
                    int posLeft = Conversions.ToInteger(MyApplSoftwareRegKey.GetValue(keyName));
                    if (checked(posLeft + 100) >= ScreenInfoXMax())
                    {
                        posLeft = 0;
                    }
                    Control_p.Left = Math.Max(posLeft, 0);
                    break;
                case LoadOrSave_Action.UserDefaultSave:
                    // The left position is stored as it is, negatives included; the load path
                    // clamps them.
                    MyApplSoftwareRegKey.SetValue(keyName, Control_p.Left);
                    break;
            }
        }

        public void ControlOrg_PosTop(LoadOrSave_Action LoadOrSave_Action_p, Control Control_p, string Control_NameExtend_p = "")
        {
            // Same key scheme as ControlOrg_PosLeft, with the suffix "_Control_PosTop".
            string keyName = Control_p.Name.ToString();
            if (Operators.CompareString(Control_NameExtend_p, "", true) != 0)
            {
                keyName = Control_NameExtend_p + "__" + keyName;
            }
            keyName = keyName + "_Control_PosTop";

            switch (LoadOrSave_Action_p)
            {
                case LoadOrSave_Action.UserDefaultLoad:
                    // Top is checked against the smallest working-area height among all screens,
                    // not a sum. Heights 1040 and 1400 give 1040, so a stored 1000 resets to 0
                    // (1100 >= 1040).
                    int posTop = Conversions.ToInteger(MyApplSoftwareRegKey.GetValue(keyName));
                    if (checked(posTop + 100) >= ScreenInfoYminHeightOfallScreens())
                    {
                        posTop = 0;
                    }
                    Control_p.Top = Math.Max(posTop, 0);
                    break;
                case LoadOrSave_Action.UserDefaultSave:
                    // A negative top is clamped to 0 before saving, unlike the left position.
                    MyApplSoftwareRegKey.SetValue(keyName, Math.Max(Control_p.Top, 0));
                    break;
            }
        }

        /// <summary>
        /// Sum of the working-area widths of all attached screens; checked arithmetic throws on
        /// overflow.
        /// </summary>
        private int ScreenInfoXMax()
        {
            int widthSum = 0;
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i <= screens.GetUpperBound(0); i = checked(i + 1))
            {
                widthSum = checked(widthSum + screens[i].WorkingArea.Size.Width);
            }
            return widthSum;
        }

        /// <summary>
        /// Starts from the first screen's height, so Screen.AllScreens must hold at least one
        /// entry. Visiting index 0 again in the loop does not change the minimum.
        /// </summary>
        private int ScreenInfoYminHeightOfallScreens()
        {
            Screen[] screens = Screen.AllScreens;
            int minHeight = screens[0].WorkingArea.Size.Height;
            for (int i = 0; i <= screens.GetUpperBound(0); i = checked(i + 1))
            {
                minHeight = Math.Min(minHeight, screens[i].WorkingArea.Size.Height);
            }
            return minHeight;
        }

        /// <summary>
        /// Reads or writes a named string value. On load, a missing entry makes GetValue return
        /// null, ToString then throws, the catch swallows it and result stays empty, so
        /// ValueDefault is returned. On save, result is never filled, so the method returns
        /// ValueDefault. A stored empty string also yields the default; for example, loading an
        /// absent "LastFile" with default "none" returns "none".
        /// </summary>
        public string VarOrg_SaveRestore_Value(LoadOrSave_Action doLoadOrSave, string VarName, string ValueToSaveInRegestry, string ValueDefault)
        {
            string keyName = VarName;
            string result = "";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        result = MyApplSoftwareRegKey.GetValue(keyName).ToString();
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        MyApplSoftwareRegKey.SetValue(keyName, ValueToSaveInRegestry);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Records and at once clears the Visual Basic project error, so any registry or
                // conversion failure is ignored without notice.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            if (Operators.CompareString(result, "", true) == 0)
            {
                result = ValueDefault;
            }
            return result;
        }

        /// <summary>
        /// The key is "&lt;name&gt;_Control_Text". A missing value throws inside the try and leaves
        /// the control's text unchanged.
        /// </summary>
        public void ControlOrg_SaveRestore_WinControl(LoadOrSave_Action doLoadOrSave, Control Control_in)
        {
            string keyName = Control_in.Name.ToString() + "_Control_Text";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        Control_in.Text = MyApplSoftwareRegKey.GetValue(keyName).ToString();
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        MyApplSoftwareRegKey.SetValue(keyName, Control_in.Text);
                        break;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Same as ControlOrg_SaveRestore_WinControl, but for a ToolStripComboBox, which is not a
        /// Control and so needs its own method. Both use the "&lt;name&gt;_Control_Text" key
        /// scheme, so a Control and a combo box with the same name share one entry.
        /// </summary>
        public void ControlOrg_SaveRestore_WinControl_ToolStripComboBox(LoadOrSave_Action doLoadOrSave, ToolStripComboBox Control_in)
        {
            string keyName = Control_in.Name.ToString() + "_Control_Text";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        Control_in.Text = MyApplSoftwareRegKey.GetValue(keyName).ToString();
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        MyApplSoftwareRegKey.SetValue(keyName, Control_in.Text);
                        break;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Save writes both the Value and the Checked flag (as "True" or "False"); load reads only
        /// the checked key.
        /// </summary>
        public void ControlOrg_SaveRestore_DateTimePicker(LoadOrSave_Action doLoadOrSave, DateTimePicker DateTimePicker_In)
        {
            string valueKeyName = DateTimePicker_In.Name.ToString() + "_Control_Value";
            string checkedKeyName = DateTimePicker_In.Name.ToString() + "_Control_CheckedValue";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        // GetValue is called twice, and the null check guards the ToString call. A
                        // missing key, or any string other than "True" (case-insensitive),
                        // unchecks the picker.
                        if (MyApplSoftwareRegKey.GetValue(checkedKeyName) != null && Operators.CompareString(MyApplSoftwareRegKey.GetValue(checkedKeyName).ToString(), "True", true) == 0)
                        {
                            DateTimePicker_In.Checked = true;
                        }
                        else
                        {
                            DateTimePicker_In.Checked = false;
                        }
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        MyApplSoftwareRegKey.SetValue(valueKeyName, DateTimePicker_In.Value);
                        MyApplSoftwareRegKey.SetValue(checkedKeyName, DateTimePicker_In.Checked.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Stores the menu item's Checked state under a key ending in "_Control_Text".
        /// </summary>
        public void ControlOrg_SaveRestore_ToolStripMenuItem(LoadOrSave_Action doLoadOrSave, ToolStripMenuItem Control_in)
        {
            string keyName = Control_in.Name.ToString() + "_Control_Text";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        object storedValue = MyApplSoftwareRegKey.GetValue(keyName);
                        bool defaultChecked = false;
                        // The stored object goes through JF_Tools.CTypeTryDefault, with false
                        // passed by reference as the default.
                        Control_in.Checked = JF_Tools.CTypeTryDefault<bool>(storedValue, ref defaultChecked);
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        MyApplSoftwareRegKey.SetValue(keyName, Control_in.Checked);
                        break;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The height key is "&lt;name&gt;_&lt;extend&gt;_Control_Height": the extension comes
        /// after the name with a single underscore, unlike the position keys. For example, "Grid1"
        /// with "Main" gives "Grid1_Main_Control_Height".
        /// </summary>
        public void ControlOrg_Height(LoadOrSave_Action LoadOrSave_Action_p, Control Control_p, string Control_NameExtend_p = "")
        {
            string keyName = Control_p.Name.ToString();
            if (Operators.CompareString(Control_NameExtend_p, "", true) != 0)
            {
                keyName = keyName + "_" + Control_NameExtend_p;
            }
            keyName = keyName + "_Control_Height";

            switch (LoadOrSave_Action_p)
            {
                case LoadOrSave_Action.UserDefaultLoad:
                    // A missing entry converts to 0. A zero or negative height is ignored, so the
                    // control keeps its current height when nothing was saved.
                    int height = Conversions.ToInteger(MyApplSoftwareRegKey.GetValue(keyName));
                    if (height > 0)
                    {
                        Control_p.Height = height;
                    }
                    break;
                case LoadOrSave_Action.UserDefaultSave:
                    MyApplSoftwareRegKey.SetValue(keyName, Control_p.Height);
                    break;
            }
        }

        public void ControlOrg_Width(LoadOrSave_Action LoadOrSave_Action_p, Control Control_p, string Control_NameExtend_p = "")
        {
            // The width key is built only from the control name and the suffix "_Control_Width".
            string keyName = Control_p.Name.ToString();
            keyName = keyName + "_Control_Width";

            switch (LoadOrSave_Action_p)
            {
                case LoadOrSave_Action.UserDefaultLoad:
                    // As with height, a value of 0 or less leaves the current width untouched.
                    int width = Conversions.ToInteger(MyApplSoftwareRegKey.GetValue(keyName));
                    if (width > 0)
                    {
                        Control_p.Width = width;
                    }
                    break;
                case LoadOrSave_Action.UserDefaultSave:
                    MyApplSoftwareRegKey.SetValue(keyName, Control_p.Width);
                    break;
            }
        }

        /// <summary>
        /// Falls back to MySolutionBase_PP when no explicit base is set; this value feeds the
        /// registry path in MyApplSoftwareRegKey.
        /// </summary>
        public string MyApplBase_PP
        {
            get
            {
                if (Operators.CompareString(MyApplBase_PP_lp, string.Empty, true) != 0)
                {
                    return MyApplBase_PP_lp;
                }
                return MySolutionBase_PP;
            }
            set
            {
                MyApplBase_PP_lp = value;
                // Registered in the shared container under the name "MyApplBase_TP", so it can be
                // resolved by that name.
                ralfw.Unity.ContainerProvider.Get().RegisterInstance<string>("MyApplBase_TP", MyApplBase_PP_lp);
            }
        }

        /// <summary>
        /// Returns the explicitly set ID, or the machine-and-timestamp default built in the
        /// constructor when the set value is null or empty.
        /// </summary>
        public string MyAppl_ProcessID
        {
            get
            {
                if (Operators.CompareString(MyAppl_ProcessID_lp, string.Empty, true) != 0)
                {
                    return MyAppl_ProcessID_lp;
                }
                return MyAppl_ProcessID_default;
            }
            set
            {
                MyAppl_ProcessID_lp = value;
            }
        }

        public string MyAppl_Ver
        {
            get
            {
                Version version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
                return "V" + version.Major.ToString()
                    + "." + version.Minor.ToString("00")
                    + " (Build:" + version.Build.ToString().PadLeft(4, '0').Substring(0, 2)
                    + "." + version.Build.ToString().PadLeft(4, '0').Substring(2, 2)
                    + "." + version.Revision.ToString()
                    + ")";
            }
        }

        /// <summary>
        /// The explicit title if set, otherwise the long title from the constructor.
        /// </summary>
        public string MyAppl_Title
        {
            get
            {
                if (Operators.CompareString(MyAppl_Title_lp, "", true) != 0)
                {
                    return MyAppl_Title_lp;
                }
                return MyAppl_TitleLong;
            }
            set
            {
                MyAppl_Title_lp = value;
            }
        }

        /// <summary>
        /// A null or empty value yields a fixed design-time instance name, which then becomes the
        /// last segment of the registry path.
        /// </summary>
        public string MyAppl_WorkInstanceNameFull
        {
            get
            {
                if (Operators.CompareString(MyAppl_WorkInstanceNameFull_lp, "", true) != 0)
                {
                    return MyAppl_WorkInstanceNameFull_lp;
                }
                return "Development_WorkInst_DesignTime";
            }
            set
            {
                MyAppl_WorkInstanceNameFull_lp = value;
            }
        }

        /// <summary>
        /// Opens or creates HKCU\Software\&lt;base&gt;\&lt;long title&gt;\&lt;instance&gt;. With
        /// the defaults and long title "Planner", that is
        /// Software\JobManagerV2\Planner\Development_WorkInst_DesignTime. Without an assigned key,
        /// each access returns a new RegistryKey, and the load and save methods access it once per
        /// value.
        /// </summary>
        public RegistryKey MyApplSoftwareRegKey
        {
            get
            {
                if (MyApplSoftwareRegKey_lp != null)
                {
                    return MyApplSoftwareRegKey_lp;
                }
                return Registry.CurrentUser.CreateSubKey("Software\\" + MyApplBase_PP + "\\" + MyAppl_TitleLong + "\\" + MyAppl_WorkInstanceNameFull);
            }
            set
            {
                MyApplSoftwareRegKey_lp = value;
            }
        }

        /// <summary>
        /// Without an assigned instance, each read returns a new JF_Msgbox with the prefix
        /// "DesignTime", so state set on it is not kept between reads.
        /// </summary>
        public JF_Msgbox MyAppl_MsgBox
        {
            get
            {
                if (MyAppl_MsgBox_lp != null)
                {
                    return MyAppl_MsgBox_lp;
                }
                return new JF_Msgbox("DesignTime");
            }
            set
            {
                MyAppl_MsgBox_lp = value;
            }
        }

        /// <summary>
        /// Returns an empty read-only list when none was assigned. The setter also registers the
        /// list in the container under "MyAppl_CommandLineArgs".
        /// </summary>
        public ReadOnlyCollection<string> MyAppl_CommandLineArgs
        {
            get
            {
                if (MyAppl_CommandLineArgs_lp != null)
                {
                    return MyAppl_CommandLineArgs_lp;
                }
                return new ReadOnlyCollection<string>(new List<string>());
            }
            set
            {
                MyAppl_CommandLineArgs_lp = value;
                ralfw.Unity.ContainerProvider.Get().RegisterInstance<ReadOnlyCollection<string>>("MyAppl_CommandLineArgs", MyAppl_CommandLineArgs_lp);
            }
        }

        private IUnityContainer GetUnityContainer()
        {
            return ralfw.Unity.ContainerProvider.Get();
        }

        /// <summary>
        /// These overloads forward null for a missing name or default(t) for a missing default, so
        /// a failed lookup of a reference type throws.
        /// </summary>
        [DebuggerStepThrough]
        private t GetFromUnity<t>()
        {
            return GetFromUnity<t>(null, default(t));
        }

        [DebuggerStepThrough]
        private t GetFromUnity<t>(t DefaultValue)
        {
            return GetFromUnity<t>(null, DefaultValue);
        }

        [DebuggerStepThrough]
        private t GetFromUnity<t>(string EntryName)
        {
            return GetFromUnity<t>(EntryName, default(t));
        }

        /// <summary>
        /// Resolves by name when EntryName is non-null, otherwise the unnamed registration. On
        /// failure, a non-null DefaultValue is returned and a null one raises a wrapping exception.
        /// For value types, default(t) boxes to a non-null object, so GetFromUnity&lt;int&gt;("x")
        /// returns 0 on failure while GetFromUnity&lt;string&gt;("x") throws.
        /// </summary>
        [DebuggerStepThrough]
        private t GetFromUnity<t>(string EntryName, t DefaultValue)
        {
            t result;
            try
            {
                if (EntryName != null)
                {
                    result = ralfw.Unity.ContainerProvider.Get().Resolve<t>(EntryName);
                }
                else
                {
                    result = ralfw.Unity.ContainerProvider.Get().Resolve<t>();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                if ((object)DefaultValue == null)
                {
                    throw new Exception("Der Unity-Eintrag [" + EntryName + "] des Typs [" + typeof(t).Name + "] konnte nicht gefunden werden, wird aber benötigt!!", ex);
                }
                result = DefaultValue;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        [DebuggerStepThrough]
        private void RegisterInUnity<t>(t Instance)
        {
            RegisterInUnity<t>(null, Instance);
        }

        /// <summary>
        /// Registers under EntryName when one is given, otherwise as the default registration of t.
        /// Any failure is rethrown, wrapped with the type and the name.
        /// </summary>
        [DebuggerStepThrough]
        private void RegisterInUnity<t>(string EntryName, t Instance)
        {
            try
            {
                if (EntryName != null)
                {
                    ralfw.Unity.ContainerProvider.Get().RegisterInstance<t>(EntryName, Instance);
                }
                else
                {
                    ralfw.Unity.ContainerProvider.Get().RegisterInstance<t>(Instance);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new Exception("Eine Objektinstanz des Typs [" + typeof(t).Name + "] konnt nicht unter dem Namen [" + EntryName + "] in Unity registriert werden!", ex);
            }
        }

        public enum ButtonClickedEvent_enum
        {
            No_Button_Clicked = 0,
            Ok_Button_Clicked = 1,
            Cancle_Clicked = -999,
        }

        /// <summary>
        /// Only UserDefaultLoad and UserDefaultSave are handled by the methods in this class; other
        /// values match no switch case and do nothing. The non-zero values are distinct powers of
        /// two.
        /// </summary>
        public enum LoadOrSave_Action
        {
            UserDefaultLoad = 0,
            UserDefaultSave = 1,
            LoadDefault = 2,
            SaveDefault = 4,
            ApplDefaultLoad = 8,
            ApplDefaultSave = 16,
        }
    }
}
