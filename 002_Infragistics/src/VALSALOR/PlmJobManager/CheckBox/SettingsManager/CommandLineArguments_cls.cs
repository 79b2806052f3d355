/*
 * Holds the program's command-line options as typed properties, each marked with a ParamAttribute
 * that carries two values and a help text. The constructor passes the instance and the
 * application's command-line arguments to ApplCLAs_Parse. It stores the result in the inherited
 * hasAnyValideArguments flag. Main reads these properties once at start-up to choose the root
 * directory, the settings file, the two XML files, the compare switch and the application mode.
 */
using VALSALOR.Tools.CLA;

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
    public class CommandLineArguments_cls : CLA_Base_cls
    {

        [VALSALOR.Tools.CLA.Tools.ParamAttribute("", @"V:\JobManager\ProgEntw\Ver02\JobManagerV2", "Root directory of PLM JobManager")]
        public string JobMgr_Root_DP
        {

            get
            {
                return _JobMgr_Root_DP;
            }

            set
            {
                _JobMgr_Root_DP = value;
            }
        }

        [VALSALOR.Tools.CLA.Tools.ParamAttribute("", "CBSettingsManager_Settings.xml", "CB Settings Manager XML Settings File")]
        public string CBConfigXml
        {

            get
            {
                return _CBConfigXml;
            }

            set
            {
                _CBConfigXml = value;
            }
        }

        [VALSALOR.Tools.CLA.Tools.ParamAttribute("", @"V:\Testdaten\32A0004SK05.2DZ01.B7755_----_master_32A0004SK05_----__CB8F.xml", "CB Xml File 1 to Compare")]
        public string CBXmlFile1
        {

            get
            {
                return _CBXmlFile1;
            }

            set
            {
                _CBXmlFile1 = value;
            }
        }

        [VALSALOR.Tools.CLA.Tools.ParamAttribute("", @"V:\Testdaten\32A0004SK05.2DZ01.B7755_----_master_32A0004SK05_----_#CB6R.xml", "CB Xml File 2 to Compare")]
        public string CBXmlFile2
        {

            get
            {
                return _CBXmlFile2;
            }

            set
            {
                _CBXmlFile2 = value;
            }
        }

        /// <summary>
        /// Unlike the string options, this attribute's first value is the bool false. Main starts a
        /// comparison only when this is true and the original difference text file does not exist.
        /// </summary>
        [VALSALOR.Tools.CLA.Tools.ParamAttribute(false, "True", "Starts the Compare of 2 xml files")]
        public bool Compare
        {

            get
            {
                return _Compare;
            }

            set
            {
                _Compare = value;
            }
        }

        [VALSALOR.Tools.CLA.Tools.ParamAttribute("", @"V:\Testdaten\addPLM\2013-04-05\063.217.994_-_specification_063.217.994_drw_#NX80_#NX40_CBDif.txt", "CB Dif txt file")]
        public string CBDifTxtFileOriginal
        {

            get
            {
                return _CBDifTxtFileOriginal;
            }

            set
            {
                _CBDifTxtFileOriginal = value;
            }
        }

        /// <summary>
        /// Main copies this value into Tools_cls.GetTools_obj().applMode before any settings are
        /// loaded.
        /// </summary>
        [VALSALOR.Tools.CLA.Tools.ParamAttribute("Setup", "Setup / View", "defines the mode in which the program will be started (Setup/View)")]
        public string ApplMode
        {

            get
            {
                return _ApplMode;
            }

            set
            {
                _ApplMode = value;
            }
        }

        /// <summary>
        /// The string fields stay null until a setter assigns them. That is why LoadSettings checks
        /// JobMgr_Root_DP and CBConfigXml for null before comparing them with an empty string.
        /// </summary>
        private string _JobMgr_Root_DP;
        private string _CBConfigXml;
        private string _CBXmlFile1;
        private string _CBXmlFile2;
        private bool _Compare;
        private string _CBDifTxtFileOriginal;
        private string _ApplMode;

        public CommandLineArguments_cls()
        {
            // A ref argument must be a variable of the parameter's exact type, and this cannot be
            // passed by ref, so the instance is first copied into an object local.
            object cla_obj = this;
            // Parsing happens inside the constructor, so callers need no separate parse step after
            // new CommandLineArguments_cls().
            hasAnyValideArguments = VALSALOR.Tools.CLA.Tools.ApplCLAs_Parse(
                My.MyProject.Application.CommandLineArgs, ref cla_obj);
        }

    }

}
