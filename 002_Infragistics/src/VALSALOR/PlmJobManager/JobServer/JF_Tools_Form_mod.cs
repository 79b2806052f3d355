/*
 * Saves and restores WinForms and Infragistics control state under the registry key held in
 * GlobalInststances.MyApplSoftwareRegKey. Every public method takes a LoadOrSave_Action.
 * UserDefaultSave writes the control's current size, position, text, checked state or selection
 * under a value name built from the control's Name. UserDefaultLoad reads the same value name back
 * into the control, so nothing can be restored until a save has run. On load, the position methods
 * check the stored value against the current screen layout, and the size methods ignore values of
 * zero or less.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALSALOR.Tools;
using Microsoft.Win32;
using Infragistics.Win.UltraWinEditors;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.CodeDom.Compiler;
using LoadOrSave_Action = VALSALOR.Tools.JF_GUIfrmTools.LoadOrSave_Action;

namespace VALSALOR.PlmJobManager.JobServer
{
    [StandardModule]
    public sealed class JF_Tools_Form_mod
    {
        /// <summary>
        /// Integer codes for a dialog outcome: 1 for OK, 0 for No and -999 for cancel.
        /// </summary>
        public enum ButtonClickedEvent_enum : int
        {
            Ok_Button_Clicked = 1,
            No_Button_Clicked = 0,
            Cancle_Clicked = -999
        }

        /// <summary>
        /// Applies height first and then width, passing the same action and name extension to both
        /// helpers.
        /// </summary>
        public static void ControlOrg_WidthHeight(LoadOrSave_Action LoadOrSave_p, Control Control_p, string Control_NameExtend_p = "")
        {
            ControlOrg_Height(LoadOrSave_p, Control_p, Control_NameExtend_p);
            ControlOrg_Width(LoadOrSave_p, Control_p, Control_NameExtend_p);

        }
        /// <summary>
        /// Does the same as ControlOrg_WidthHeight, then handles left and top position; on load,
        /// those two helpers reset positions that fall outside the screen layout.
        /// </summary>
        public static void ControlOrg_WidthHeight_XYPos(LoadOrSave_Action LoadOrSave_p, Control Control_p, string Control_NameExtend_p = "")
        {
            ControlOrg_Height(LoadOrSave_p, Control_p, Control_NameExtend_p);
            ControlOrg_Width(LoadOrSave_p, Control_p, Control_NameExtend_p);

            ControlOrg_PosLeft(LoadOrSave_p, Control_p, Control_NameExtend_p);
            ControlOrg_PosTop(LoadOrSave_p, Control_p, Control_NameExtend_p);
        }

        public static void ControlOrg_PosLeft(LoadOrSave_Action LoadOrSave_Action_p, Control Control_p, string Control_NameExtend_p = "")
        {
            // Key example: a control named button1 with extension Main gives
            // "Main__button1_Control_PosLeft", and without an extension it gives
            // "button1_Control_PosLeft".
            string RegVar_Name = Control_p.Name.ToString();
            if (!string.IsNullOrEmpty(Control_NameExtend_p))
            {
                RegVar_Name = Control_NameExtend_p + "__" + RegVar_Name;
            }
            RegVar_Name = RegVar_Name + "_Control_PosLeft";
            switch (LoadOrSave_Action_p)
            {
                case LoadOrSave_Action.UserDefaultLoad:
                    // GetValue returns null for a value that was never saved, and
                    // Conversions.ToInteger turns that null into 0, so an unsaved control ends up
                    // at the left edge.
                    int Wert = Conversions.ToInteger(GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name));

                    // Resets to 0 when the stored left edge is within 100 pixels of, or beyond,
                    // the summed width of all screens. For example, screens 1920 and 1280 wide
                    // give 3200, and a stored 3150 gives 3250 >= 3200, so Left becomes 0. The
                    // checked addition throws OverflowException for a stored value within 100 of
                    // int.MaxValue, and nothing here catches it.
                    if (checked(Wert + 100) >= ScreenInfoXMax())
                    {
                        Wert = 0;
                    }
                    else
                    {
                    }
                    // Negative stored values are clamped to 0.
                    Control_p.Left = Math.Max(Wert, 0);
                    break;
                case LoadOrSave_Action.UserDefaultSave:
                    // Left is written as an integer without clamping, so a negative value is
                    // corrected only when it is next loaded.
                    GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Control_p.Left);
                    break;
            }
        }
        public static void ControlOrg_PosTop(LoadOrSave_Action LoadOrSave_Action_p, Control Control_p, string Control_NameExtend_p = "")
        {
            string RegVar_Name = Control_p.Name.ToString();
            if (!string.IsNullOrEmpty(Control_NameExtend_p))
            {
                RegVar_Name = Control_NameExtend_p + "__" + RegVar_Name;
            }
            RegVar_Name = RegVar_Name + "_Control_PosTop";
            switch (LoadOrSave_Action_p)
            {
                case LoadOrSave_Action.UserDefaultLoad:
                    int Wert = Conversions.ToInteger(GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name));

                    // Top is checked against the smallest working-area height of any screen, not a
                    // sum. With heights 1040 and 984 the limit is 984, and a stored 900 gives 1000
                    // >= 984, so Top becomes 0.
                    if (checked(Wert + 100) >= ScreenInfoYminHeightOfallScreens())
                    {
                        Wert = 0;
                    }
                    else
                    {
                    }
                    Control_p.Top = Math.Max(Wert, 0);
                    break;
                case LoadOrSave_Action.UserDefaultSave:
                    // Unlike the left position, top is clamped to 0 before it is written.
                    GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Math.Max(Control_p.Top, 0));
                    break;
            }
        }

        /// <summary>
        /// Adds up the working-area widths of all attached screens as if they stood side by side;
        /// WorkingArea leaves out taskbar space.
        /// </summary>
        private static int ScreenInfoXMax()
        {
            int Result = 0;
            // Screen Übersicht
            var var_the_screen = System.Windows.Forms.Screen.AllScreens;
            var loopTo = var_the_screen.GetUpperBound(0);
            for (int kk = 0; kk <= loopTo; kk++)
            {
                Result = checked(Result + var_the_screen[kk].WorkingArea.Size.Width);
            }

            return Result;
        }

        /// <summary>
        /// Returns the smallest working-area height among all screens. Starting from screen 0's
        /// height, rather than from 0, makes the minimum come from real screen values.
        /// </summary>
        private static int ScreenInfoYminHeightOfallScreens()
        {
            int Result = 0;
            // Screen Übersicht
            var var_the_screen = System.Windows.Forms.Screen.AllScreens;
            Result = var_the_screen[0].WorkingArea.Size.Height;
            var loopTo = var_the_screen.GetUpperBound(0);
            for (int kk = 0; kk <= loopTo; kk++)
            {
                Result = Math.Min(Result, var_the_screen[kk].WorkingArea.Size.Height);
            }

            return Result;
        }

        /// <summary>
        /// Reads or writes a string setting under VarName exactly as given, with no suffix added.
        /// On load, a missing value makes GetValue return null and ToString throw; the catch
        /// swallows that, Result stays empty and ValueDefault is returned. An empty stored string
        /// also yields the default. On save the method returns ValueDefault, because Result is
        /// never set.
        /// </summary>
        public static string VarOrg_SaveRestore_Value(LoadOrSave_Action doLoadOrSave, string VarName, string ValueToSaveInRegestry, string ValueDefault)
        {
            string RegVar_Name = VarName;
            string Result = "";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        Result = GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name).ToString();
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, ValueToSaveInRegestry);
                        break;
                }
            }
            catch
            {
            }
            if (Result == "")
            {
                Result = ValueDefault;
            }
            return Result;

        }
        public static void ControlOrg_SaveRestore_WinControl(LoadOrSave_Action doLoadOrSave, Control Control_in)
        {
            // The key is built before the try block, so a null control throws to the caller
            // instead of being ignored.
            string RegVar_Name = Control_in.Name.ToString() + "_Control_Text";
            try
            {
                switch (doLoadOrSave)
                {
                    // A missing value makes ToString throw; the catch swallows it and the text
                    // stays unchanged.
                    case LoadOrSave_Action.UserDefaultLoad:
                        Control_in.Text = GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name).ToString();
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Control_in.Text);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern as ControlOrg_SaveRestore_WinControl, for a ToolStripComboBox, which is a
        /// ToolStripItem and not a Control and so needs its own overload.
        /// </summary>
        public static void ControlOrg_SaveRestore_WinControl_ToolStripComboBox(LoadOrSave_Action doLoadOrSave, ToolStripComboBox Control_in)
        {
            string RegVar_Name = Control_in.Name.ToString() + "_Control_Text";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        Control_in.Text = GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name).ToString();
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Control_in.Text);
                        break;
                }
            }
            catch
            {
            }
        }

        public static void ControlOrg_SaveRestore_UltraOptionSet(LoadOrSave_Action doLoadOrSave, UltraOptionSet Control_p, int ChecktIndexDefault_if_not_set)
        {
            string RegVar_Name = Control_p.Name.ToString() + "_Control_Text";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        int hilfsVar = 0;
                        // The stored object goes through JF_Tools.CTypeTryDefault with an int
                        // local passed by ref; any exception on the way is swallowed and leaves
                        // CheckedIndex as it was.
                        Control_p.CheckedIndex = JF_Tools.CTypeTryDefault(GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name), ref(hilfsVar));
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        // CheckedIndex is written as an integer.
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Control_p.CheckedIndex);
                        break;
                }
            }
            catch
            {
            }
        }

        public static void ControlOrg_SaveRestore_UltraComboEditor(LoadOrSave_Action doLoadOrSave, UltraComboEditor Control_p)
        {
            string RegVar_Name = Control_p.Name.ToString() + "_Control_Text";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        // Value is written as whatever object the control holds, but read back as
                        // a string.
                        Control_p.Value = GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name).ToString();
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Control_p.Value);
                        break;
                }
            }
            catch
            {
            }
        }

        public static void ControlOrg_SaveRestore_UltraCombo(LoadOrSave_Action doLoadOrSave, object Control_p)
        {
            // The control is typed as object and reached by late binding, so any object with Name
            // and Text properties works. The Name lookup runs outside the try block, so an object
            // without Name throws to the caller.
            string RegVar_Name = NewLateBinding.LateGet(Control_p, null, "Name", new object[] { }, null, null, null).ToString() + "_Control_Text";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        NewLateBinding.LateSet(Control_p, null, "Text", new object[] { GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name).ToString() }, null, null);
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, NewLateBinding.LateGet(Control_p, null, "Text", new object[] { }, null, null, null));
                        break;
                }
            }
            catch
            {
            }
        }

        public static void ControlOrg_SaveRestore_UltraCheckEditor(LoadOrSave_Action doLoadOrSave, UltraCheckEditor Control_in, int ChecktIndexDefault_if_not_set)
        {
            // This key uses the suffix _Control_Check instead of _Control_Text.
            string RegVar_Name = Control_in.Name.ToString() + "_Control_Check";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        bool hilfsvar = false;
                        // The stored object goes through JF_Tools.CTypeTryDefault with a bool
                        // local passed by ref.
                        Control_in.Checked = JF_Tools.CTypeTryDefault(GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name), ref (hilfsvar));
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        // A bool passed to SetValue is stored in its string form, "True" or
                        // "False".
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Control_in.Checked);
                        break;
                }
            }
            catch
            {
            }
        }

        public static void ControlOrg_SaveRestore_DateTimePicker(LoadOrSave_Action doLoadOrSave, DateTimePicker DateTimePicker_In)
        {
            string RegVar_Name_Value = DateTimePicker_In.Name.ToString() + "_Control_Value";
            string RegVar_Name_CheckedValue = DateTimePicker_In.Name.ToString() + "_Control_CheckedValue";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        // The picker is checked only when the stored text equals "True" ignoring
                        // case, which is what bool.ToString produces on save. A missing value
                        // unchecks it.
                        if (GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name_CheckedValue) != null && GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name_CheckedValue).ToString().ToUpper() == true.ToString().ToUpper())
                        {
                            DateTimePicker_In.Checked = true;
                        }
                        else
                        {
                            DateTimePicker_In.Checked = false;
                        }

                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        // The date goes to the _Control_Value key and the check state to the
                        // _Control_CheckedValue key.
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name_Value, DateTimePicker_In.Value);
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name_CheckedValue, DateTimePicker_In.Checked.ToString());

                        break;
                }
            }
            catch
            {
            }
        }

        public static void ControlOrg_SaveRestore_ToolStripMenuItem(LoadOrSave_Action doLoadOrSave, ToolStripMenuItem Control_in)
        {

            string RegVar_Name = Control_in.Name.ToString() + "_Control_Text";
            try
            {
                switch (doLoadOrSave)
                {
                    case LoadOrSave_Action.UserDefaultLoad:
                        bool hilfsvar = false;
                        // The menu item's Checked state is stored under Name + "_Control_Text" and
                        // converted back through JF_Tools.CTypeTryDefault with a bool local.
                        Control_in.Checked = JF_Tools.CTypeTryDefault(GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name), ref(hilfsvar));
                        break;
                    case LoadOrSave_Action.UserDefaultSave:
                        GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Control_in.Checked);
                        break;
                }
            }
            catch
            {
            }
        }

        public static void ControlOrg_Height(LoadOrSave_Action LoadOrSave_Action_p, Control Control_p, string Control_NameExtend_p = "")
        {
            string RegVar_Name = Control_p.Name.ToString();
            if (!string.IsNullOrEmpty(Control_NameExtend_p))
            {
                // The extension comes after the name with a single underscore: button1 with Main
                // gives "button1_Main_Control_Height". This is the reverse order of the position
                // keys.
                RegVar_Name = RegVar_Name + "_" + Control_NameExtend_p;
            }
            RegVar_Name = RegVar_Name + "_Control_Height";
            switch (LoadOrSave_Action_p)
            {
                case LoadOrSave_Action.UserDefaultLoad:
                    int Wert = Conversions.ToInteger(GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name));

                    // Zero or negative values, including the 0 that a missing value converts to,
                    // leave the current height unchanged.
                    if (Wert > 0)
                    {
                        Control_p.Height = Wert;
                    }
                    else
                    {
                    }

                    break;
                case LoadOrSave_Action.UserDefaultSave:
                    GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Control_p.Height);
                    break;
            }
        }

        public static void ControlOrg_Width(LoadOrSave_Action LoadOrSave_Action_p, Control Control_p, string Control_NameExtend_p = "")
        {
            string RegVar_Name = Control_p.Name.ToString();
            // The key is the control name plus "_Control_Width"; Control_NameExtend_p does not
            // enter it.
            RegVar_Name = RegVar_Name + "_Control_Width";
            switch (LoadOrSave_Action_p)
            {
                case LoadOrSave_Action.UserDefaultLoad:
                    int Wert = Conversions.ToInteger(GlobalInststances.MyApplSoftwareRegKey.GetValue(RegVar_Name));

                    // As with height, only positive stored values are applied.
                    if (Wert > 0)
                    {
                        Control_p.Width = Wert;
                    }
                    else
                    {
                    }

                    break;
                case LoadOrSave_Action.UserDefaultSave:
                    GlobalInststances.MyApplSoftwareRegKey.SetValue(RegVar_Name, Control_p.Width);
                    break;
            }
        }

    }
}
