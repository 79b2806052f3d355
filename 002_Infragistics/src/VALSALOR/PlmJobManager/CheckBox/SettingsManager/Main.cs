/*
 * Runs the start-up sequence of the check box settings manager window. It parses the command line,
 * resolves the root directory and the settings file, fills the form's two XML path boxes and its
 * combo boxes, and can compare the two XML files. Every step works through the shared object
 * returned by Tools_cls.GetTools_obj(), so each step relies on state left by the one before and
 * the order matters. An exception from any step is shown in a message box and the remaining steps
 * are skipped.
 */
using System;
using System.IO;
using VALSALOR.PlmJobManager.CheckBox.SettingsManager.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
    internal static class Main
    {

        public static void RunApplication()
        {

            try
            {

                CommandLineArguments_cls cla_obj = new CommandLineArguments_cls();

                Tools_cls.GetTools_obj().applMode = cla_obj.ApplMode;

                // Must come before the path checks below, because LoadSettings creates and loads
                // lastShownCBFilesAndResults_obj, whose list is read a few lines later.
                LoadSettings(cla_obj);

                if (cla_obj.CBXmlFile1.Equals("") == false)
                {
                    My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text = cla_obj.CBXmlFile1;
                }

                if (cla_obj.CBXmlFile2.Equals("") == false)
                {
                    My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text = cla_obj.CBXmlFile2;
                }

                // The first entry of the last-shown list is reloaded only when both path boxes are
                // still empty and the list holds at least one entry. A path given on the command
                // line therefore suppresses this reload.
                if (My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text.Equals("") == true
                    & My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text.Equals("") == true
                    && Tools_cls.GetTools_obj().lastShownCBFilesAndResults_obj.lastShownFilesAndResults.Count > 0)
                {

                    Tools_cls.GetTools_obj().LoadFilesAndResults(
                        Tools_cls.GetTools_obj().lastShownCBFilesAndResults_obj.lastShownFilesAndResults[0]);
                }

                Tools_cls.GetTools_obj().GetCheckBoxGroupsAndSetThemToTheComboBox();

                // The comparison uses whatever paths the boxes now hold, whether from the command
                // line or from the reloaded entry. It is skipped when the file named by
                // GetOriginalCBDifTxtFile already exists.
                if ((cla_obj.Compare == true) && (File.Exists(Tools_cls.GetTools_obj().GetOriginalCBDifTxtFile()) == false))
                {
                    Tools_cls.GetTools_obj().Compare2XmlFiles(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text,
                                                My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text);
                }

                // Runs after all files and results have been loaded, so the button state is set
                // from the final state.
                Tools_cls.GetTools_obj().SetToolBarButtonState();





            }

            catch (Exception e)
            {
                Interaction.MsgBox(e.Message);
            }

        }

        /// <summary>
        /// Resolves the root directory through three fallbacks, each tried only while root_DP is
        /// still null or empty: the command-line value, then SetRoot_DP(true, null), then
        /// GetRootDirRelativeToApplicationDir. Example: with no root argument and a second call
        /// that leaves root_DP empty, the third call sets it.
        /// </summary>
        public static void LoadSettings(CommandLineArguments_cls cla_obj)
        {

            if (cla_obj.JobMgr_Root_DP is object && cla_obj.JobMgr_Root_DP.Equals("") == false)
            {
                Tools_cls.GetTools_obj().SetRoot_DP(false, cla_obj.JobMgr_Root_DP);
            }

            // if via the command line arguments the root path is not set
            if (Tools_cls.GetTools_obj().root_DP == null || Tools_cls.GetTools_obj().root_DP.Equals(""))
            {
                Tools_cls.GetTools_obj().SetRoot_DP(true, null);
            }

            // if via the command line arguments and via the ini file the root dir is not specified:
            if (Tools_cls.GetTools_obj().root_DP == null || Tools_cls.GetTools_obj().root_DP.Equals(""))
            {
                Tools_cls.GetTools_obj().SetRoot_DP(false, Tools_cls.GetTools_obj().GetRootDirRelativeToApplicationDir());
            }

            // Both combo boxes are filled only after the steps above have settled a root
            // directory.
            Tools_cls.GetTools_obj().SetCheckBoxXmlFilesToComboBox();

            Tools_cls.GetTools_obj().GetAllCBMgrConfigFilesAddItToComboBox();

            if (cla_obj.CBConfigXml is object && cla_obj.CBConfigXml.Equals("") == false)
            {
                Tools_cls.GetTools_obj().loadSettings(cla_obj.CBConfigXml);
            }

            // A new last-shown object replaces any earlier one and must be loaded before its
            // lastLoadedCBMgrConfigFile is read below.
            Tools_cls.GetTools_obj().lastShownCBFilesAndResults_obj = new LastShownCBFilesAndResults_cls();

            Tools_cls.GetTools_obj().lastShownCBFilesAndResults_obj.LoadLastShownFilesAndResults();

            // Without a settings file on the command line, the one recorded as last loaded is
            // used. When one is given, loadSettings runs only once, in the earlier branch.
            if ((cla_obj.CBConfigXml == null || cla_obj.CBConfigXml.Equals("")))
            {

                Tools_cls.GetTools_obj().loadSettings(Tools_cls.GetTools_obj().lastShownCBFilesAndResults_obj.lastLoadedCBMgrConfigFile);

            }

        }

    }

}
