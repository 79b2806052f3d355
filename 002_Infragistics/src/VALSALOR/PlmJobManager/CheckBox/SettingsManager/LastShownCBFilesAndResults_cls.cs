/*
 * Keeps a per-user history of compared file sets, newest first and at most ten, together with the
 * last loaded config file path, and stores both as XML. The constructor works out the settings
 * file path once and creates its folder. add and SetLastLoadedCBConfigFile change the state and
 * then rewrite the whole object to that file. SetLastFilesAndResultsToToolBar reloads the file and
 * rebuilds a popup menu with one button per entry plus an Exit button. File errors are caught and
 * dropped, and the in-memory state is then left as it was.
 */
namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
	using System;
	using System.Collections.Generic;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	using System.Windows;
	using System.IO;
    using VALSALOR.Tools;


    public class LastShownCBFilesAndResults_cls
    {
        /// <summary>
        /// Cap on the history length; add trims the list to this many entries and keeps the newest.
        /// </summary>
        const int numberOfLastFilesAndResultsToSave = 10;
        public string lastLoadedCBMgrConfigFile;
        /// <summary>
        /// Ordered newest first, so index 0 is the entry most recently passed to add.
        /// </summary>
        public List<CBFilesAndResults_cls> lastShownFilesAndResults;
        public LastShownCBFilesAndResults_cls()
        {
            this.lastLoadedCBMgrConfigFile = "";
            this.lastShownFilesAndResults = new List<CBFilesAndResults_cls>();
            // Computed once for each instance, so the path uses the user and work instance that
            // were current when the object was built.
            this.settingsFile_DPNE = this.GetSettingsFile();
        }

        private object _settingsFile_DPNE;
        private object settingsFile_DPNE
        {
            get { return _settingsFile_DPNE; }
            set { _settingsFile_DPNE = value; }
        }


        private string GetSettingsFile()
        {
            string tempOutString = "";
            tempOutString = Path.Combine(Tools_cls.GetTools_obj().cbConfigXmlFileDir_DP, Tools_cls.GetTools_obj().jobMgrSettings_obj.MyAppl_WorkInstanceNameFull);
            tempOutString = Path.Combine(tempOutString, Environment.UserName);
            tempOutString = Path.Combine(tempOutString, "CBConfigSettings_User.xml");
            try
            {
                // If creating the folder fails, the error is ignored and the path is still
                // returned, so later reads and writes fail inside their own catch blocks.
                if (!Directory.Exists(JF_ToolsFile.ParsePath_DP(tempOutString)))
                {
                    Directory.CreateDirectory(JF_ToolsFile.ParsePath_DP(tempOutString));
                }
            }
            catch (System.Exception e)
            {
                ProjectData.SetProjectError(e);
                System.Exception ei = e;
                ProjectData.ClearProjectError();
            }
            return tempOutString;
        }

        public void LoadLastShownFilesAndResults()
        {
            JF_ObjectSerialization_cls objSerialization;
            try
            {
                // If no file exists yet, both fields keep their current values.
                if (File.Exists(Conversions.ToString(this.settingsFile_DPNE)))
                {
                    objSerialization = new JF_ObjectSerialization_cls();
                    LastShownCBFilesAndResults_cls lastShownCBFilesAndResults_obj = objSerialization.ReadFromXML_DPNE<LastShownCBFilesAndResults_cls>(Conversions.ToString(this.settingsFile_DPNE));
                    this.lastShownFilesAndResults = lastShownCBFilesAndResults_obj.lastShownFilesAndResults;
                    this.lastLoadedCBMgrConfigFile = lastShownCBFilesAndResults_obj.lastLoadedCBMgrConfigFile;
                }
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception ei = e;
                ProjectData.ClearProjectError();
            }
        }

        public void add(CBFilesAndResults_cls cbFilesAndResults_obj_p)
        {
            // An entry is recorded only when both XML paths contain the group name as a substring;
            // otherwise add neither changes nor writes anything. An empty group name passes every
            // path, because Contains("") is true.
            if (cbFilesAndResults_obj_p.CBXmlFile1_DPNE.Contains(cbFilesAndResults_obj_p.groupname) && cbFilesAndResults_obj_p.CBXmlFile2_DPNE.Contains(cbFilesAndResults_obj_p.groupname))
            {
                // Reloading first means the merge starts from what is on disk rather than from the
                // in-memory list.
                this.LoadLastShownFilesAndResults();
                List<CBFilesAndResults_cls> filesAndResultsWithoutCurrent = new List<CBFilesAndResults_cls>();
                // Drops every stored entry that Equals the new one (same difference file, group
                // and result), so the new entry appears only once.
                foreach (CBFilesAndResults_cls fnr in this.lastShownFilesAndResults)
                {
                     if (!fnr.Equals(cbFilesAndResults_obj_p))
                     {
                        filesAndResultsWithoutCurrent.Add(fnr);
                     }
                }
                this.lastShownFilesAndResults = filesAndResultsWithoutCurrent;
                // Example: 10 stored entries and a new one that matches none of them make 11 after
                // the insert; GetRange then keeps the first 10, so the oldest entry at the end is
                // lost.
                this.lastShownFilesAndResults.Insert(0, cbFilesAndResults_obj_p);
                if (this.lastShownFilesAndResults.Count > numberOfLastFilesAndResultsToSave)
                {
                    this.lastShownFilesAndResults = this.lastShownFilesAndResults.GetRange(0, numberOfLastFilesAndResultsToSave);
                }
                this.WriteFile();
            }
        }

        public void SetLastLoadedCBConfigFile(string configFile_p)
        {
            // There is no reload here, so the history written out is whatever this instance holds
            // in memory.
            this.lastLoadedCBMgrConfigFile = configFile_p;
            this.WriteFile();
        }

        private void WriteFile()
        {
            JF_ObjectSerialization_cls objSerialization;
            try
            {
                objSerialization = new JF_ObjectSerialization_cls();
                objSerialization.WriteToXML_DPNE(this, Conversions.ToString(this.settingsFile_DPNE));
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception ei = e;
                ProjectData.ClearProjectError();
            }
        }
        public void SetLastFilesAndResultsToToolBar(ref PopupMenuTool popupMenuTool_p)
        {
            // Cleared first so that repeated calls do not stack up buttons.
            popupMenuTool_p.Tools.Clear();
            this.LoadLastShownFilesAndResults();
            int buttonIndex = 0;
            foreach (CBFilesAndResults_cls filesAndResults_obj in this.lastShownFilesAndResults)
            {
                // Keys depend on position (lastLoadedFiles0, lastLoadedFiles1, …), so a tool left
                // in the form's toolbar manager by an earlier call is removed before the new one
                // is added under the same key.
                var tempKey = "lastLoadedFiles" + buttonIndex.ToString();
                ButtonTool buttonTool_obj = new ButtonTool(tempKey);
                buttonTool_obj.SharedProps.Caption = filesAndResults_obj.groupname;
                // The Tag carries the entry itself, so whoever handles the button can read its
                // files and result.
                buttonTool_obj.SharedProps.Tag = filesAndResults_obj;
                buttonTool_obj.SharedProps.Category = "last opend files";
                Appearance appearance_obj = new Appearance();
                appearance_obj.Image = My.Resources.Resources.Text_Document_Move_Left;
                buttonTool_obj.SharedProps.AppearancesSmall.Appearance = appearance_obj;
                if (My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools.Exists(tempKey))
                {
                    My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools.RemoveAt(My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools.IndexOf(tempKey));
                }
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools.Add(buttonTool_obj);
                popupMenuTool_p.Tools.AddTool(tempKey);
                buttonIndex += 1;
            }

            // The Exit button always comes after the history buttons and goes through the same
            // remove-then-add step on its fixed key.
            Appearance appearance_Exit = new Appearance();
            appearance_Exit.Image = My.Resources.Resources.Schliessen;
            var tempKeyExit = "Exit";
            ButtonTool buttonTool_Exit = new ButtonTool(tempKeyExit);
            buttonTool_Exit.SharedProps.AppearancesSmall.Appearance = appearance_Exit;
            buttonTool_Exit.SharedProps.Caption = "Exit";
            buttonTool_Exit.SharedProps.Category = "exit";
            if (My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools.Exists(tempKeyExit))
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools.RemoveAt(My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools.IndexOf(tempKeyExit));
            }
            My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools.Add(buttonTool_Exit);
            popupMenuTool_p.Tools.AddTool(buttonTool_Exit.Key);
        }
    }
}
