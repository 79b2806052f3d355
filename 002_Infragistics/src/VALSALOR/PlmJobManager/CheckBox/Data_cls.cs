/*
 * Holds the data of one check run and moves it to and from XML. The data covers program, run, Nx
 * and check-box sections, and the check-box section carries the part header, model, assembly,
 * drawing and entity data. Data_cls owns one PLMJobManager_CheckBoxData tree. Each nested class
 * creates its child objects in its constructor and then calls ResetToDefaultValue, which cascades
 * down and fills fixed reset values. ReadFromXMLFile and WriteToXMLFile go through one
 * JF_ObjectSerialization_cls and copy its status into ExecutingReturn; a failed read gets one
 * retry from a copy with control bytes replaced. Point2D and Point3D compare with a tolerance kept
 * in static DeviationMax fields. Matrix, View and Refset set those fields, and parameterless point
 * construction resets them, so the tolerance in force is whatever the last of these calls left.
 */
using VALSALOR.Tools;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.PlmJobManager.CheckBox{
    /// <summary>
    /// Wraps the root data object (Data) together with the path of the last XML file read or
    /// written and the status of the last serializer call. Every nested class below is one node of
    /// that tree.
    /// </summary>
    public class Data_cls {

        /// <summary>
        /// One serializer helper per instance, used by ReadFromXMLFile and WriteToXMLFile. After
        /// each of its calls, its ReturnValues object is copied into ExecutingReturn, so
        /// ExecutingReturn describes the most recent call.
        /// </summary>
        [XmlIgnore()]
        JF_ObjectSerialization_cls JF_ObjectSerialization_Obj= new JF_ObjectSerialization_cls();
        /// <summary>
        /// Status of the last read or write. The serializer's ReturnValues object replaces it, and
        /// ReadFromXMLFile adds warning and exception details to it.
        /// </summary>
        [XmlIgnore()]
        private JF_Return_cls _ExecutingReturn = new JF_Return_cls();
        /// <summary>
        /// A fresh Guid for each instance. The private setter is not called anywhere in this class,
        /// so == and != on two Data_cls objects are true only for one and the same instance.
        /// </summary>
        [XmlIgnore()]
        private Guid _MyUniqGuid = Guid.NewGuid();  
        [XmlIgnore()]
        private PLMJobManager_CheckBoxData _Data = new PLMJobManager_CheckBoxData();
        [XmlIgnore()]
        private string _XmlFile_DPNE=null;

        public JF_Return_cls ExecutingReturn {
            get { return _ExecutingReturn; }
            set { _ExecutingReturn = value; }
        }

        private Guid MyUniqGuid {
            get { return _MyUniqGuid; }
            set { _MyUniqGuid = value; }
        }

        /// <summary>
        /// Compares through the per-instance Guid. Both operands must be non-null because
        /// MyUniqGuid is read from each, so a test such as x == null dereferences the null side.
        /// </summary>
        public static bool operator ==(Data_cls CbData1_Obj, Data_cls CbData2_Obj) {
            return (OperatorCompareIsEqual(CbData1_Obj,CbData2_Obj));
        }

        public static bool operator !=(Data_cls CbData1, Data_cls CbData2) {
            return !(OperatorCompareIsEqual(CbData1,CbData2));
        }

        public static bool OperatorCompareIsEqual(Data_cls CbData1_Obj, Data_cls CbData2_Obj) {
            return (CbData1_Obj.MyUniqGuid == CbData2_Obj.MyUniqGuid);
        }

        /// <summary>
        /// Parses a run timestamp by fixed character positions: year at 0–3, month at 5–6, day at
        /// 8–9, hour at 11–12, minute at 14–15 and second at 17–18. Any single-character separators
        /// therefore work, as in the pattern 'YYYY-MM-DD hh:mm:ss'. Text that is too short, not
        /// numeric or out of range throws. The catch then lets CTypeTryDefault convert the whole
        /// string, with a fixed DateTime as its default. DebuggerStepThrough makes the debugger
        /// step over this method.
        /// </summary>
        [DebuggerStepThrough()]
        private static DateTime RunDateTimeConvertToDateTime(string StartDateTimeIn) {
            DateTime StartLoadPartDateTimeOut;
            try {
                StartLoadPartDateTimeOut = new DateTime(Conversions.ToInteger(StartDateTimeIn.Substring(0, 4)), Conversions.ToInteger(StartDateTimeIn.Substring(5, 2)), Conversions.ToInteger(StartDateTimeIn.Substring(8, 2)), Conversions.ToInteger(StartDateTimeIn.Substring(11, 2)), Conversions.ToInteger(StartDateTimeIn.Substring(14, 2)), Conversions.ToInteger(StartDateTimeIn.Substring(17, 2)));
            }
            catch (Exception ex){
                // Fixed fallback handed to CTypeTryDefault. PartHistoryItem_cls uses the same tick
                // count as its default date.
                DateTime DefaultDateTime = new DateTime(599266080000000000);
                StartLoadPartDateTimeOut = JF_Tools.CTypeTryDefault<DateTime>(StartDateTimeIn, ref DefaultDateTime);
            }
            return StartLoadPartDateTimeOut;
        }

        public PLMJobManager_CheckBoxData Data {
            get { return _Data; }
            set { _Data = value; }
        }

         /// <summary>
         /// Builds a plain-text report of the whole tree, section by section, with one 'label....:
         /// value' line per field and CRLF line ends. Every label goes through StringPadRight with
         /// width 25 and '.' fill; the empty label with '-' fill makes the divider lines. Every
         /// section object walked must be non-null: ProgramData, RunData, NxData, CheckBoxData,
         /// PartHeader, ModelData, ModelDataBase, AssemblyData and each element's points. An empty
         /// list leaves only its heading.
         /// </summary>
         public string DataAsString() {
             string RetStr = "";

             ProgramData_cls ProgramData_Obj = Data.ProgramData;
             RetStr += "ProgramData:" + "\r\n";
             RetStr += JF_ToolsString.StringPadRight("BuildDate",25,'.',":",'~') + ProgramData_Obj.BuildDate + "\r\n";
             RetStr += JF_ToolsString.StringPadRight("CustomLicense",25,'.',":",'~') + ProgramData_Obj.CustomLicense + "\r\n";
             RetStr += JF_ToolsString.StringPadRight("ProgramName",25,'.',":",'~') + ProgramData_Obj.ProgramName + "\r\n";
             RetStr += JF_ToolsString.StringPadRight("ProgramRelease",25,'.',":",'~') + ProgramData_Obj.ProgramRelease + "\r\n";
             ProgramData_Obj = null;

             RunData_cls RunData_Obj = Data.RunData;
             RetStr += "RunData:" + "\r\n";
             RetStr += JF_ToolsString.StringPadRight("Action",25,'.',":",'~') + RunData_Obj.Action + "\r\n";
             RunData_Obj = null;

             NxData_cls NxData_Obj = Data.NxData;
             RetStr += JF_ToolsString.StringPadRight("",25,'-',"-",'~')  + "\r\n";
             RetStr += "NxData:" + "\r\n";
             RetStr += JF_ToolsString.StringPadRight("NXVersion",25,'.',":",'~') + NxData_Obj.NXVersion + "\r\n";
             RetStr += JF_ToolsString.StringPadRight("NXRelease",25,'.',":",'~') + NxData_Obj.NXRelease + "\r\n";

             RetStr += "AssemblyLoadOptions:" + "\r\n";
             NxData_cls.AssemblyLoadOptions_cls AssemblyLoadOptions_Obj = NxData_Obj.AssemblyLoadOptions;
             RetStr += JF_ToolsString.StringPadRight(" |-> .apply_to_all_levels",25,'.',":",'~') + AssemblyLoadOptions_Obj.apply_to_all_levels + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .emphasize",25,'.',":",'~') + AssemblyLoadOptions_Obj.emphasize + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .emphasize_color",25,'.',":",'~') + AssemblyLoadOptions_Obj.emphasize_color + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .failure_action",25,'.',":",'~') + AssemblyLoadOptions_Obj.failure_action + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .load_components",25,'.',":",'~') + AssemblyLoadOptions_Obj.load_components + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .load_fully",25,'.',":",'~') + AssemblyLoadOptions_Obj.load_fully + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .load_latest",25,'.',":",'~') + AssemblyLoadOptions_Obj.load_latest + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .load_options",25,'.',":",'~') + AssemblyLoadOptions_Obj.load_options + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .load_substitution",25,'.',":",'~') + AssemblyLoadOptions_Obj.load_substitution + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .load_wave_data",25,'.',":",'~') + AssemblyLoadOptions_Obj.load_wave_data + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .load_wave_parents",25,'.',":",'~') + AssemblyLoadOptions_Obj.load_wave_parents + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .parts_list",25,'.',":",'~') + AssemblyLoadOptions_Obj.parts_list + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> .update",25,'.',":",'~') + AssemblyLoadOptions_Obj.update + "\r\n";

             AssemblyLoadOptions_Obj = null;
             NxData_Obj = null;

             CheckBoxData_cls CheckBoxData_Obj = Data.CheckBoxData;
             RetStr += JF_ToolsString.StringPadRight("",25,'-',"-",'~')  + "\r\n";
             RetStr += "CheckBoxData:" + "\r\n";

             PartHeader_cls PartHeader_Obj = CheckBoxData_Obj.PartHeader;
             RetStr += JF_ToolsString.StringPadRight("CliName",25,'.',":",'~') + PartHeader_Obj.CliName + "\r\n";
             RetStr += JF_ToolsString.StringPadRight("PartDescription",25,'.',":",'~') + PartHeader_Obj.PartDescription + "\r\n";
             RetStr += JF_ToolsString.StringPadRight("Units",25,'.',":",'~') + PartHeader_Obj.Units + "\r\n";
             RetStr += "PartHistory:" + "\r\n";
             // Only history slots 1 to 4 are reported, labelled current, last, second last and
             // third last. The slots up to 20 that PartHeader_cls keeps are left out.
             RetStr += JF_ToolsString.StringPadRight(" |-> PartHis1 (current)",25,'.',":",'~') + PartHeader_Obj.PartHistory_1 + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> PartHis2 (last)",25,'.',":",'~') + PartHeader_Obj.PartHistory_2 + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> PartHis3 (second last)",25,'.',":",'~') + PartHeader_Obj.PartHistory_3 + "\r\n";
             RetStr += JF_ToolsString.StringPadRight(" |-> PartHis4 (third last)",25,'.',":",'~') + PartHeader_Obj.PartHistory_4 + "\r\n";

             RetStr += "Attributes:" + "\r\n";
             foreach (Attribute curAttribute in PartHeader_Obj.Attributes){
                 Attribute Attribute_Obj = curAttribute;
                 RetStr += JF_ToolsString.StringPadRight(" |-> Attribute",25,'.',":",'~') + Attribute_Obj.Titel + "=" + Attribute_Obj.Value + "\r\n";
                 Attribute_Obj = null;
             }
             
             RetStr += "Expressions:" + "\r\n";
             foreach (Expression curExpression in PartHeader_Obj.Expressions){
                 Expression Expression_Obj= curExpression;
                 // Each expression line shows Value and RealValue with their tags and ends with a
                 // '/'.
                 RetStr += JF_ToolsString.StringPadRight(" |-> Expression",25,'.',":",'~') + Expression_Obj.Name + "=" + Expression_Obj.Value  + "(Value)/"+ Expression_Obj.RealValue  +"(RealValue)/"+"\r\n";
                 Expression_Obj = null;
             }
             PartHeader_Obj = null;

             ModelData_cls ModelData_Obj = CheckBoxData_Obj.ModelData;
             RetStr += JF_ToolsString.StringPadRight("",25,'-',"-",'~')  + "\r\n";
             RetStr += "Layers:" + "\r\n";
             foreach (Layer Layer_curObj in ModelData_Obj.Layers) {
                 Layer Layer_Obj = Layer_curObj;
                 // NamePrint adds the 'Layer:' prefix, so a line reads 'Layer:<name> has <n>
                 // Objects'.
                 RetStr += JF_ToolsString.StringPadRight(" |-> Layer",25,'.',":",'~') + Layer_Obj.NamePrint + " has " + Layer_Obj.Objects_n.ToString() + " Objects" + "\r\n";
                 Layer_Obj = null;
             }
             RetStr += "Refsets:" + "\r\n";
             foreach (Refset Refset_curObj in ModelData_Obj.Refsets){
                 Refset Refset_Obj= Refset_curObj;
                 RetStr += JF_ToolsString.StringPadRight(" Refset",25,'.',":",'~') + Refset_Obj.Name + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> Volume",25,'.',":",'~') + Refset_Obj.Volume + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> VolumeBodys_n",25,'.',":",'~') + Refset_Obj.VolumeBodies_n + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> Feature3D_n",25,'.',":",'~') + Refset_Obj.Feature3D_n + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> ObjectsComps_n",25,'.',":",'~') + Refset_Obj.ObjectsComps_n + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> ObjectsWire_n",25,'.',":",'~') + Refset_Obj.ObjectsWire_n + "\r\n";
                 Point3D CentreOfGravity_Obj = Refset_Obj.CentreOfGravity;
                 // FormatXYZasString prints 'Null' for any coordinate equal to the Point3D default
                 // marker (the literal -79228162514264337593543950335). Any other value is printed
                 // as a number.
                 RetStr += JF_ToolsString.StringPadRight(" |-> CentreOfGravity",25,'.',":",'~') + CentreOfGravity_Obj.FormatXYZasString() + "\r\n";
                 CentreOfGravity_Obj = null;
                 Point3D MomentOfInertia_Obj = Refset_Obj.MomentOfInertia;
                 RetStr += JF_ToolsString.StringPadRight(" |-> MomentOfInertia",25,'.',":",'~') + MomentOfInertia_Obj.FormatXYZasString() + "\r\n";
                 MomentOfInertia_Obj = null;
                 Refset_Obj = null;
            }

             ModelDataBase_cls ModelDataBase_Obj = ModelData_Obj.ModelDataBase;
             RetStr += JF_ToolsString.StringPadRight("",25,'-',"-",'~')  + "\r\n";
             RetStr += "ModelDataBase:" + "\r\n";
             // One block of five lines per body. The raw Handle is printed, not the compare form.
             foreach (Body curBodie in ModelDataBase_Obj.Bodies){
                 Body Bodie_Obj= curBodie;
                 RetStr += JF_ToolsString.StringPadRight("Handle",25,'.',":",'~') + Bodie_Obj.Handle + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight("Color",25,'.',":",'~') + Bodie_Obj.Color + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight("Density",25,'.',":",'~') + Bodie_Obj.Density + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight("Font",25,'.',":",'~') + Bodie_Obj.Font + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight("Material",25,'.',":",'~') + Bodie_Obj.Material + "\r\n";
                 Bodie_Obj = null;
             }
             ModelDataBase_Obj = null;
             ModelData_Obj = null;

             Assembly_cls AssemblyData_Obj = CheckBoxData_Obj.AssemblyData;
             RetStr += JF_ToolsString.StringPadRight("",25,'-',"-",'~')  + "\r\n";
             RetStr += "AssemblyData:" + "\r\n";
             foreach (Component curComponent in AssemblyData_Obj.Components){
                 Component Component_Obj=curComponent;
                 RetStr += JF_ToolsString.StringPadRight("InstanceName",25,'.',":",'~') + Component_Obj.InstanceName + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> Instance",25,'.',":",'~') + Component_Obj.InstanceHandle + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> File",25,'.',":",'~') + Component_Obj.File + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> Callout",25,'.',":",'~') + Component_Obj.Callout + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> MemberCount",25,'.',":",'~') + Component_Obj.MemberCount + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> RefsetName",25,'.',":",'~') + Component_Obj.RefsetCurr + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> SuppressByExpression",25,'.',":",'~') + Component_Obj.SuppressByExpression + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> SuppressState",25,'.',":",'~') + Component_Obj.SuppressState + "\r\n";
                 
                 // Matrix.ToString also copies Matrix.DeviationMax into the shared
                 // Point3D.DeviationMax, so printing a component changes the tolerance of later
                 // Point3D comparisons.
                 RetStr += JF_ToolsString.StringPadRight(" |-> Matrix",25,'.',":",'~') + Component_Obj.Matrix.ToString() + "\r\n";
                 // Mating.ToString gives the 'is mated' text only when IsMated is 1, and
                 // 'Component not mated' for any other value.
                 RetStr += JF_ToolsString.StringPadRight(" |-> Maiting",25,'.',":",'~') + Component_Obj.Mating.ToString() + "\r\n";
                 Component_Obj = null;
             }
             AssemblyData_Obj = null;

             RetStr += JF_ToolsString.StringPadRight("",25,'-',"-",'~')  + "\r\n";
             RetStr += "Drawings:" + "\r\n";
             foreach (Drawing curDrawing in CheckBoxData_Obj.Drawings){
                 Drawing Drawing_Obj=curDrawing;
                 RetStr += JF_ToolsString.StringPadRight("Drawing",25,'.',":",'~') + Drawing_Obj.Name + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> Drawing_Views_n",25,'.',":",'~') + Drawing_Obj.Drawing_Views_n + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> RetainedObjects_n",25,'.',":",'~') + Drawing_Obj.RetainedObjects_n + "\r\n";
                 RetStr += JF_ToolsString.StringPadRight(" |-> ViewDependentObjects_n",25,'.',":",'~') + Drawing_Obj.ViewDependentObjects_n + "\r\n";
                 // Views are listed under their drawing, one line each with name and
                 // OutOfDateStatus.
                 foreach (View curView in Drawing_Obj.Views){
                     View View_Obj=curView;
                     RetStr += JF_ToolsString.StringPadRight(" |-> View",25,'.',":",'~') + View_Obj.Name + " OutOfDateStatus:" + View_Obj.OutOfDateStatus + "\r\n";
                     View_Obj = null; 
                 }
                 Drawing_Obj = null;
             }
             CheckBoxData_Obj = null;
             return RetStr;
        }

        
        public string XmlFile_DPNE {
            get { return _XmlFile_DPNE; }
            set { _XmlFile_DPNE = value; }
        }

        /// <summary>
        /// A byte is allowed when it is 32 or above, or is CR (13) or LF (10). A byte never exceeds
        /// 255, so the upper bound always holds. The rejected set is therefore exactly 0–31 without
        /// 10 and 13, and it includes tab (9).
        /// </summary>
        private bool XMLFileAllowedByte(byte Byte_p) {
            if (Byte_p >= 32 && (Byte_p <= 255) || Byte_p == 13 || Byte_p == 10) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads Data from the file using code page 28591 and returns the status object. If
        /// deserialization yields null and the stored exception came from System.Xml as an
        /// InvalidOperationException, the file is copied to a temp file with disallowed bytes
        /// replaced and read once more, with ResultHasWarning set. Data is null afterwards whenever
        /// the attempts failed, so callers must check Data or the status before use. Exceptions
        /// thrown here are caught and stored in ExecutingReturn with ExMsg naming this method.
        /// </summary>
        public JF_Return_cls ReadFromXMLFile(string XMLFile_DPNE_p) {
            try{
                // The path is recorded before reading, so XmlFile_DPNE names the file even when
                // the read fails.
                XmlFile_DPNE = XMLFile_DPNE_p;
                // Resets the current tree before it is replaced. If the read fails, Data becomes
                // null rather than the reset tree.
                Data.ResetToDefaultValue();

                Data = JF_ObjectSerialization_Obj.ReadFromXML_DPNE<PLMJobManager_CheckBoxData>(XmlFile_DPNE, System.Text.Encoding.GetEncoding(28591), null);
                ExecutingReturn = JF_ObjectSerialization_Obj.ReturnValues;
                
                if (Data == null) {
                    // Source and exception type name are compared as strings, ignoring case. Only
                    // this combination starts the cleaning retry; any other failure returns with
                    // Data null and the first status.
                    if (String.Compare(ExecutingReturn.Ex.Source, "System.Xml", true) == 0 && String.Compare(ExecutingReturn.Ex.GetType().ToString(), "System.InvalidOperationException", true) == 0){
                        // GetTempFileName creates a new empty temp file. WriteAllBytes with append
                        // false then overwrites it with the cleaned bytes.
                        string CleanedXml_DPNE = My.MyProject.Computer.FileSystem.GetTempFileName();
                        var AllBytes = My.MyProject.Computer.FileSystem.ReadAllBytes(XMLFile_DPNE_p);
                        for (int Pos = 0; Pos <= AllBytes.Length - 1; Pos++){
                            if (!XMLFileAllowedByte(AllBytes[Pos])){
                                // Each disallowed byte is replaced in place by byte 126, so the
                                // bytes 'A', 0x01, 'B' are written as 'A', 126, 'B'. ResultMsg
                                // gets the same text on each replacement, so it is set once at
                                // least one byte was replaced.
                                AllBytes[Pos] = 126;
                                ExecutingReturn.ResultMsg = "Containt.Invalid.Char";
                           }
                        }
                        My.MyProject.Computer.FileSystem.WriteAllBytes(CleanedXml_DPNE,AllBytes,false);
                        // Second attempt on the cleaned copy. Its ReturnValues replace the first
                        // status, and ResultHasWarning marks the result as read from altered
                        // input.
                        Data = JF_ObjectSerialization_Obj.ReadFromXML_DPNE<PLMJobManager_CheckBoxData>(CleanedXml_DPNE, System.Text.Encoding.GetEncoding(28591), null);
                        ExecutingReturn = JF_ObjectSerialization_Obj.ReturnValues;
                        ExecutingReturn.ResultHasWarning = true;
                        My.MyProject.Computer.FileSystem.DeleteFile(CleanedXml_DPNE);
                    }
                }
            }catch(Exception ex){
                // Any exception from the reads or the file calls is stored together with this
                // method's name. The method then returns the status instead of throwing.
                ExecutingReturn.ExMsg = "Data_cls.ReadFromXMLFile";ExecutingReturn.Ex = ex;
            }
            return ExecutingReturn;
        }

        /// <summary>
        /// Records the path, serializes Data with the same code page the reader uses, and copies
        /// the serializer's status to ExecutingReturn. Unlike ReadFromXMLFile, this method has no
        /// try/catch of its own.
        /// </summary>
        public void WriteToXMLFile(string XMLFile_DPNE) {
            XmlFile_DPNE = XMLFile_DPNE;
            JF_ObjectSerialization_Obj.WriteToXML_DPNE(Data, XMLFile_DPNE, System.Text.Encoding.GetEncoding(28591), null);
            ExecutingReturn = JF_ObjectSerialization_Obj.ReturnValues;
        }


        /// <summary>
        /// Writes a sample file that shows the layout of every section. Data is reset, filled with
        /// placeholder text and two numbered items per list, and saved through WriteToXMLFile. The
        /// current contents of Data are overwritten on the way. Counters use the '00' format, so 1
        /// prints as '01'.
        /// </summary>
        public void WriteToTemplateXMLFile(string XMLFile_DPNE) {
            Data.ResetToDefaultValue();
            NxData_cls NxData_Obj = Data.NxData;
            NxData_cls.AssemblyLoadOptions_cls AssemblyLoadOptions_Obj = NxData_Obj.AssemblyLoadOptions;
            // These values contain characters such as '<', '>', '&' and quotes. The XML writer has
            // to escape '<' and '&' in element text, so they appear escaped in the written file.
            AssemblyLoadOptions_Obj.apply_to_all_levels = "!`\"$%&/()=?`´*'#-+:;<>|";
            AssemblyLoadOptions_Obj.emphasize = "/";
            AssemblyLoadOptions_Obj.emphasize_color = "<";
            AssemblyLoadOptions_Obj.failure_action = ">";
            AssemblyLoadOptions_Obj.load_components = "&";
            AssemblyLoadOptions_Obj.load_fully = "..TemplateValue..";
            AssemblyLoadOptions_Obj.load_latest = "..TemplateValue..";
            AssemblyLoadOptions_Obj.load_options = "..TemplateValue..";
            AssemblyLoadOptions_Obj.load_substitution = "..TemplateValue..";
            AssemblyLoadOptions_Obj.load_wave_data = "..TemplateValue..";
            AssemblyLoadOptions_Obj.load_wave_parents = "..TemplateValue..";
            AssemblyLoadOptions_Obj.parts_list = "..TemplateValue..";
            AssemblyLoadOptions_Obj.update = "..TemplateValue..";
            AssemblyLoadOptions_Obj = null;
            NxData_Obj.NXRelease = "..TemplateValue..";
            NxData_Obj.NXVersion = "..TemplateValue..";
            NxData_Obj = null;
            ProgramData_cls ProgramData_Obj = Data.ProgramData;
            ProgramData_Obj.BuildDate = "..TemplateValue..";
            ProgramData_Obj.CustomLicense = "..TemplateValue..";
            ProgramData_Obj.ProgramName = "..TemplateValue..";
            ProgramData_Obj.ProgramRelease = "..TemplateValue..";
            ProgramData_Obj = null;
            RunData_cls RunData_Obj = Data.RunData;
            RunData_Obj.Action = "..TemplateValue..";
            // Uses the current time in the local culture's default format.
            // RunDateTimeConvertToDateTime reads fixed positions, so when those positions do not
            // hold numbers it falls back to CTypeTryDefault.
            RunData_Obj.StartDateTime = DateTime.Now.ToString();
            RunData_Obj = null;

            PartHeader_cls PartHeader_Obj = Data.CheckBoxData.PartHeader;
            // The text does not start with '[', so the setter only trims the final ']'. It also
            // does not start with '@DB', so CliNameForCompare goes through ParsePath_NE and
            // PartManagedBy becomes Native.
            PartHeader_Obj.CliName = "##ExampleData_of_CliName:[@DB/Item/Rev/master/Name]";
            PartHeader_Obj.Attributes.Add(new Attribute());
            PartHeader_Obj.Attributes.Add(new Attribute());
            // Counter numbers the two items of each list. It is reset to 0 before every list loop
            // except the one for drawings.
            int Counter = 0;
            foreach (Attribute curAttribute in PartHeader_Obj.Attributes){
                Attribute Attribute_Obj = curAttribute;
                Counter += 1;
                Attribute_Obj.Titel = "##ExampleData_of_AttributeTitle" + (Counter).ToString("00");
                Attribute_Obj.Value = "AttributeValue" + (Counter).ToString("00");
                Attribute_Obj = null;
            }
            PartHeader_Obj.Expressions.Add(new Expression());
            PartHeader_Obj.Expressions.Add(new Expression());
            Counter = 0;
            foreach(Expression curExpression in PartHeader_Obj.Expressions){
                Expression Expression_Obj=curExpression;
                Counter += 1;
                Expression_Obj.Name = "##ExampleData_of_ExpressionName" + (Counter).ToString("00");
                Expression_Obj.Value = "ExpressionValue" + (Counter).ToString("00");
                Expression_Obj = null;
            }
            PartHeader_Obj = null;
            
            ModelData_cls ModelData_Obj = Data.CheckBoxData.ModelData;
            ModelData_Obj.Layers.Add(new Layer());
            ModelData_Obj.Layers.Add(new Layer());
            Counter = 0;
            foreach (Layer curLayer in ModelData_Obj.Layers){
                Layer Layer_Obj=curLayer;
                Counter += 1;
                Layer_Obj.Name = "##ExampleData_of_LayerName" + (Counter ).ToString("00");
                // Objects_n becomes 10 for the first layer and 20 for the second.
                Layer_Obj.Objects_n = Counter * 10;
                Layer_Obj = null;
            }
            ModelData_Obj.Refsets.Add(new Refset());
            ModelData_Obj.Refsets.Add(new Refset());
            Counter = 0;
            foreach (Refset curRefset in ModelData_Obj.Refsets){
                Refset Refset_Obj=curRefset;
                Counter += 1;
                Refset_Obj.Name = "##ExampleData_of_RefsetName" + (Counter).ToString("00");
                // The first refset gets 10, 100, 1000 and 10000; the second gets 20, 200, 2000 and
                // 20000.
                Refset_Obj.Feature3D_n = Counter * 10;
                Refset_Obj.ObjectsWire_n = Counter * 100;
                Refset_Obj.ObjectsComps_n = Counter * 1000;
                Refset_Obj.VolumeBodies_n = Counter * 10000;
                Refset_Obj = null;
            }
            ModelData_Obj = null;
            
            Assembly_cls AssemblyData_Obj = Data.CheckBoxData.AssemblyData;
            AssemblyData_Obj.Components.Add(new Component());
            AssemblyData_Obj.Components.Add(new Component());
            Counter = 0;
            foreach (Component curComponent in AssemblyData_Obj.Components){
                Component Component_Obj=curComponent;
                Counter += 1;
                Component_Obj.File = "##ExampleData_of_ComponentFile" + Counter.ToString("00");
                Component_Obj.InstanceHandle = "##ExampleData_of_InstanceHandle" + Counter.ToString("00");
                Component_Obj.RefsetCurr = "##ExampleData_of_RefsetName" + Counter.ToString("00");
                Component_Obj.SuppressByExpression = "##ExampleData_of_SuppressByExpression" + Counter.ToString("00");
                Component_Obj.SuppressState = "##ExampleData_of_SuppressState" + Counter.ToString("00");
                // MemberCount and ComponentLevel become 1 and 2 for the two components.
                Component_Obj.MemberCount = Counter;
                Mating_cls Mating_Obj = Component_Obj.Mating;
                // IsMated 1 makes Mating.ToString report the component as mated with this name and
                // status.
                Mating_Obj.IsMated = 1;
                Mating_Obj.MatingName = "MatingName";
                Mating_Obj.MatingStatus = "MatingStatus";
                Mating_Obj = null;
                Component_Obj.Callout = "##ExampleData_of_Callout" + Counter.ToString("00");
                ComponentArrangement_cls ComponentArrangement_Obj = Component_Obj.ComponentArrangement;
                ComponentArrangement_Obj.UsedArrangement = "UsedArrangement " + Counter.ToString("00");
                ComponentArrangement_Obj= null;
                Component_Obj.ComponentLevel = Counter;
                Component_Obj = null;
            }
            AssemblyData_Obj = null;
            
            List<Drawing> Drawings_Obj = Data.CheckBoxData.Drawings;
            Drawings_Obj.Add(new Drawing());
            Drawings_Obj.Add(new Drawing());
            // Counter carries on from the component loop, so the two drawings get 3 and 4. Their
            // names are 'shd03' and 'shd04', and all their counts, view names and statuses use
            // that same number.
            foreach (Drawing curDrawing in Data.CheckBoxData.Drawings){
                Drawing Drawing_Obj=curDrawing;
                Counter += 1;
                Drawing_Obj.Drawing_Views_n = Counter;
                Drawing_Obj.Name = ("shd" + Counter.ToString("00"));
                Drawing_Obj.Drawing_Views_n = Counter;
                Drawing_Obj.RetainedObjects_n = Counter;
                Drawing_Obj.ViewDependentObjects_n = Counter;
                Drawing_Obj.Views.Add(new View());
                Drawing_Obj.Views.Add(new View());
                foreach (View curView in Drawing_Obj.Views){
                    View View_Obj=curView;
                    // Both views of one drawing get the same name, for example 'View-03' twice.
                    View_Obj.Name = "View-" + Counter.ToString("00");
                    View_Obj.OutOfDateStatus = Counter;
                    View_Obj = null;
                }
                Drawing_Obj = null;
            }
            Drawings_Obj = null;
            
            RunDataPerformance_cls RunDataPerformance_Obj = Data.RunDataPerformance;
            // Reading RunDataPerformance through the container first copies RunData's parsed start
            // time into it. The end time is then stamped here.
            RunDataPerformance_Obj.EndDateTime = DateTime.Now.ToString();
            RunDataPerformance_Obj = null;

             List<Entity> Entitis = Data.CheckBoxData.Entities;
             Counter = 0;
             Entity_Type26_SubType1 TempEntity_Type_26_SubType_1Obj =null;
             Entity_Type26_SubType2 TempEntity_Type_26_SubType_2Obj=null;

             // Four entities in alternating order, SubType1, SubType2, SubType1, SubType2. The
             // loop below gives them counters 1 to 4.
             Data.CheckBoxData.Entities.Add(new Entity_Type26_SubType1());
             Data.CheckBoxData.Entities.Add(new Entity_Type26_SubType2());
             Data.CheckBoxData.Entities.Add(new Entity_Type26_SubType1());
             Data.CheckBoxData.Entities.Add(new Entity_Type26_SubType2());


             foreach  ( Entity curEntity in Data.CheckBoxData.Entities ){
                 Counter += 1;
                 // GetType() is compared for an exact match, so only these two classes are filled.
                 // An object of a class derived from them would match neither branch.
                 if (curEntity.GetType() == typeof(Entity_Type26_SubType1)) {
                     TempEntity_Type_26_SubType_1Obj = (Entity_Type26_SubType1) curEntity;
                     
                     Entity_Type26_SubType1 Entity_Type_26_SubType_1_Obj=TempEntity_Type_26_SubType_1Obj;
                     // A fixed handle literal with the counter appended. Setting Handle also
                     // computes HandleForCompair.
                     Entity_Type_26_SubType_1_Obj.Handle = "## RM%UL=V1.0 PH=wjBdUZwmVe1piD R000005d400000010-" + Counter.ToString("00");
                     Entity_Type_26_SubType_1_Obj.Name = "##ExampleData_of_##Name" + (Counter.ToString("00"));
                     Entity_Type_26_SubType_1_Obj.Status = "##Status";
                     Entity_Type_26_SubType_1_Obj.Type = "26";
                     Entity_Type_26_SubType_1_Obj.Subtype = "1";
                     Entity_Type_26_SubType_1_Obj.Tansferable = 99;
                     Entity_Type_26_SubType_1_Obj.ViewDependent = "#ViewDependent";
                     Entity_Type_26_SubType_1_Obj.Displayable = 1;
                     Entity_Type_26_SubType_1_Obj.AssocEnt1 = "##AssocEnt1";
                     Entity_Type_26_SubType_1_Obj.AssocEnt2 = "##AssocEnt2";
                     Entity_Type_26_SubType_1_Obj.AssociativesNum = "##AssociativesNum";
                     Entity_Type_26_SubType_1_Obj.TextBlocksN = 1;

                     Point3D Origin_Obj = Entity_Type_26_SubType_1_Obj.Origin;
                     Origin_Obj.X = 1;
                     Origin_Obj.Y = 1;
                     Origin_Obj.Z = 1;
                     Origin_Obj = null;

                     Point3D TextboxOrigin_Obj = Entity_Type_26_SubType_1_Obj.TextboxOrigin;
                     TextboxOrigin_Obj.X = 1;
                     TextboxOrigin_Obj.Y = 1;
                     TextboxOrigin_Obj.Z = 1;
                     TextboxOrigin_Obj = null;
                     
                     Texts_cls TempTexts_cls = new Texts_cls();
                     // The Texts_cls constructor already creates a list. It is replaced here by a
                     // new empty one before the two lines are added.
                     TempTexts_cls.TextValues_OrigXml = new List<string>();

                     Texts_cls Texts_cls_Obj=TempTexts_cls;
                     // Each line embeds DateTime.Now, so the written text changes from one run to
                     // the next. The two lines of a block are numbered Counter and Counter+1.
                     Texts_cls_Obj.TextValues_OrigXml.Add("##TextÎnfo-1-Line-" + (Counter).ToString("00") + " " + DateTime.Now );
                     Texts_cls_Obj.TextValues_OrigXml.Add("##TextÎnfo-1-Line-" + (Counter + 1).ToString("00") + " " + DateTime.Now );

                     // Each entity gets two TextInfo blocks. Each block has two lines, and
                     // TextNumLines is 2 to match.
                     Entity_Type_26_SubType_1_Obj.TextInfoBlocks.Add(new TextInfo_cls{
                                                               TextAngle="1",
                                                               TextFont="##TextFont",
                                                               TextNumLines=2,
                                                               TextType="##TextType",
                                                               Texts= Texts_cls_Obj
                                                              });
                     TempTexts_cls = new Texts_cls();
                     TempTexts_cls.TextValues_OrigXml = new List<string>();
                     Texts_cls_Obj=TempTexts_cls;
                     Texts_cls_Obj.TextValues_OrigXml.Add("##TextÎnfo-2-Line-" + (Counter ).ToString("00") + " " + DateTime.Now );
                     Texts_cls_Obj.TextValues_OrigXml.Add("##TextÎnfo-2-Line-" + (Counter+1).ToString("00") + " " + DateTime.Now );
                     
                     Entity_Type_26_SubType_1_Obj.TextInfoBlocks.Add(new TextInfo_cls{
                                                               TextAngle="1",
                                                               TextFont="##TextFont",
                                                               TextNumLines=2,
                                                               TextType="##TextType",
                                                               Texts = Texts_cls_Obj
                                                              });
                     Entity_Type_26_SubType_1_Obj = null;
                 }
               
                // Same fill as for SubType1, except Subtype '2', an 'XX' before the number in the
                // handle, and no ViewDependent value.
                if (curEntity.GetType() == typeof(Entity_Type26_SubType2)){
                     TempEntity_Type_26_SubType_2Obj=(Entity_Type26_SubType2) curEntity;

                     Entity_Type26_SubType2 Entity_Type_26_SubType_2_Obj=TempEntity_Type_26_SubType_2Obj;
                     Entity_Type_26_SubType_2_Obj.Handle = "## RM%UL=V1.0 PH=wjBdUZwmVe1piD R000005d400000010-XX" + Counter.ToString("00");
                     Entity_Type_26_SubType_2_Obj.Name = "##ExampleData_of_##Name" + (Counter.ToString("00"));
                     Entity_Type_26_SubType_2_Obj.Status = "##Status";
                     Entity_Type_26_SubType_2_Obj.Type = "26";
                     Entity_Type_26_SubType_2_Obj.Subtype = "2";
                     Entity_Type_26_SubType_2_Obj.Tansferable = 99;
                     Entity_Type_26_SubType_2_Obj.Displayable = 1;
                     Entity_Type_26_SubType_2_Obj.AssocEnt1 = "##AssocEnt1";
                     Entity_Type_26_SubType_2_Obj.AssocEnt2 = "##AssocEnt2";
                     Entity_Type_26_SubType_2_Obj.AssociativesNum = "##AssociativesNum";
                     Entity_Type_26_SubType_2_Obj.TextBlocksN = 1;

                     Point3D Origin_Obj = Entity_Type_26_SubType_2_Obj.Origin;
                     Origin_Obj.X = 1;
                     Origin_Obj.Y = 1;
                     Origin_Obj.Z = 1;
                     Origin_Obj = null;

                     Point3D TextboxOrigin_Obj = Entity_Type_26_SubType_2_Obj.TextboxOrigin;
                     TextboxOrigin_Obj.X = 1;
                     TextboxOrigin_Obj.Y = 1;
                     TextboxOrigin_Obj.Z = 1;
                     TextboxOrigin_Obj = null;
                     
                     Texts_cls TempTexts_cls = new Texts_cls();
                     TempTexts_cls.TextValues_OrigXml = new List<string>();
                     Texts_cls Texts_cls_Obj = TempTexts_cls;

                     Texts_cls_Obj.TextValues_OrigXml.Add("##TextÎnfo-1-Line-" + (Counter ).ToString("00") + " " + DateTime.Now );
                     Texts_cls_Obj.TextValues_OrigXml.Add("##TextÎnfo-1-Line-" + (Counter+1).ToString("00") + " " + DateTime.Now );

                     Entity_Type_26_SubType_2_Obj.TextInfoBlocks.Add(new TextInfo_cls {
                                                               TextAngle="1",
                                                               TextFont="##TextFont",
                                                               TextNumLines=2,
                                                               TextType="##TextType",
                                                               Texts= Texts_cls_Obj
                                                              });
                     TempTexts_cls = new Texts_cls();
                     TempTexts_cls.TextValues_OrigXml = new List<string>();
                     Texts_cls_Obj=TempTexts_cls;
                     Texts_cls_Obj.TextValues_OrigXml.Add("##TextÎnfo-2-Line-" + (Counter).ToString("00") + " " + DateTime.Now );
                     Texts_cls_Obj.TextValues_OrigXml.Add("##TextÎnfo-2-Line-" + (Counter+1).ToString("00") + " " + DateTime.Now );
                     
                     Entity_Type_26_SubType_2_Obj.TextInfoBlocks.Add(new TextInfo_cls{
                                                               TextAngle="1",
                                                               TextFont="##TextFont",
                                                               TextNumLines=2,
                                                               TextType="##TextType",
                                                               Texts = Texts_cls_Obj
                                                              });
                     Entity_Type_26_SubType_2_Obj = null;
                }
            }
            Entitis = null;

            // Saved only after every section is filled. This call also sets XmlFile_DPNE to the
            // template path.
            WriteToXMLFile(XMLFile_DPNE);
        }

        /// <summary>
        /// Combines the short part history with the file path. NotSetText is passed as the default
        /// value to CTypeTryDefault.
        /// </summary>
        public override string ToString() {
            string NotSetText = "#I:[XmlFile_DPNE] not set";
            return Data.CheckBoxData.PartHeader.NXPartHistoryShort + " " + JF_Tools.CTypeTryDefault<string>(XmlFile_DPNE, ref NotSetText);
        }

        /// <summary>
        /// Holds the arrangement name used by a component. The constructor and reset both leave it
        /// empty.
        /// </summary>
        public class ComponentArrangement_cls {
            private string UsedArrangement_lp;

            public ComponentArrangement_cls() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                UsedArrangement = "";
            }

            public string UsedArrangement {
                get { return UsedArrangement_lp; }
                set { UsedArrangement_lp = value; }
            }
        }


        /// <summary>
        /// Mating state of a component. IsMated 0 and empty texts after reset.
        /// </summary>
        public class Mating_cls {
            private short _IsMated;
            private string _MatingName;
            private string _MatingStatus;

            public Mating_cls() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                IsMated = 0;
                MatingName = "";
                MatingStatus = "";
            }

            public short IsMated {
                get { return _IsMated; }
                set { _IsMated = value; }
            }

            public string MatingName {
                get { return _MatingName; }
                set { _MatingName = value; }
            }

            public string MatingStatus {
                get { return _MatingStatus; }
                set { _MatingStatus = value; }
            }

            /// <summary>
            /// Equal when IsMated matches and name and status match after ToUpper, which means
            /// ignoring case. Both operands and their strings must be non-null.
            /// </summary>
            public static bool operator ==(Mating_cls Mating1, Mating_cls Mating2) {
                return (Mating1.IsMated == Mating2.IsMated) && (Mating1.MatingName.ToUpper() == Mating2.MatingName.ToUpper()) && (Mating1.MatingStatus.ToUpper() == Mating2.MatingStatus.ToUpper());
            }

            public static bool operator !=(Mating_cls Mating1, Mating_cls Mating2) {
                return !((Mating1.IsMated == Mating2.IsMated) && (Mating1.MatingName.ToUpper() == Mating2.MatingName.ToUpper()) && (Mating1.MatingStatus.ToUpper() == Mating2.MatingStatus.ToUpper()));
            }

            public override string ToString() {
                if (IsMated == 1) {
                    return "Component Is mated: Name:" + this.MatingName + " Status:[" + this.MatingStatus + "]";
                } else {
                    return "Component not mated";
                }
            }
        }


        /// <summary>
        /// A name/value pair of a part attribute. Titel holds the name, as printed by DataAsString
        /// and filled by the template writer.
        /// </summary>
        public class Attribute {
            private string _Titel;
            private string _Value;

            public Attribute() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Titel = "";
                Value = "";
            }

            public string Titel {
                get { return _Titel; }
                set { _Titel = value; }
            }

            public string Value {
                get { return _Value; }
                set { _Value = value; }
            }
        }


        /// <summary>
        /// A part expression with its text value and real value, all kept as strings that start
        /// empty.
        /// </summary>
        public class Expression {
            private string _Name;
            private string _Value;
            private string _RealValue;

            public Expression() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Name = "";
                Value = "";
                RealValue = "";
            }

            public string Name {
                get { return _Name; }
                set { _Name = value; }
            }

            public string Value {
                get { return _Value; }
                set { _Value = value; }
            }

            public string RealValue {
                get { return _RealValue; }
                set { _RealValue = value; }
            }
        }


        /// <summary>
        /// Stores a component's three axis rows and origin twice: as twelve decimal properties and
        /// as four Point3D fields used for printing and comparing. Each property setter writes both
        /// places. Writing through the Point3D fields directly leaves the decimal backing values
        /// unchanged.
        /// </summary>
        public class Matrix {
            public Point3D X_Axis;
            public Point3D Y_Axis;
            public Point3D Z_Axis;
            public Point3D Origin;
            /// <summary>
            /// Tolerance for matrix comparisons, shared by all Matrix objects. Every
            /// ResetToDefaultValue, and so every new Matrix or Component, sets it back to 0.0001.
            /// </summary>
            public static double DeviationMax;

            private decimal X1_lp;
            private decimal Y1_lp;
            private decimal Z1_lp;
            private decimal X2_lp;
            private decimal Y2_lp;
            private decimal Z2_lp;
            private decimal X3_lp;
            private decimal Y3_lp;
            private decimal Z3_lp;
            private decimal originX_lp;
            private decimal originY_lp;
            private decimal originZ_lp;

            public Matrix() {
               // The points get the property names as labels, so printed output reads 'X1:[..]
               // Y1:[..] Z1:[..]'. The named Point3D constructor does not reset, so creating these
               // points does not touch the shared Point3D.DeviationMax.
               X_Axis = new Point3D("X1","Y1","Z1");
               Y_Axis = new Point3D("X2","Y2","Z2");
               Z_Axis = new Point3D("X3","Y3","Z3");
               Origin = new Point3D("originX","originY","originZ");

               ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                // Every entry gets the same fixed negative reset value. The setters copy it into
                // the axis points as well.
                X1 = new decimal(-1, int.MaxValue, 0, true, 0);
                Y1 = new decimal(-1, int.MaxValue, 0, true, 0);
                Z1 = new decimal(-1, int.MaxValue, 0, true, 0);
                X2 = new decimal(-1, int.MaxValue, 0, true, 0);
                Y2 = new decimal(-1, int.MaxValue, 0, true, 0);
                Z2 = new decimal(-1, int.MaxValue, 0, true, 0);
                X3 = new decimal(-1, int.MaxValue, 0, true, 0);
                Y3 = new decimal(-1, int.MaxValue, 0, true, 0);
                Z3 = new decimal(-1, int.MaxValue, 0, true, 0);
                originX = new decimal(-1, int.MaxValue, 0, true, 0);
                originY = new decimal(-1, int.MaxValue, 0, true, 0);
                originZ = new decimal(-1, int.MaxValue, 0, true, 0);

                DeviationMax = 0.0001;
            }

            public decimal  X1 {
                get {return X1_lp;}
                set{X1_lp = value; X_Axis.X=value;}
            }

            public decimal Y1 { 
                get {return Y1_lp;}
                set{Y1_lp = value;X_Axis.Y = value;}
            }

            public decimal Z1 {
                get {return Z1_lp;}
                set{Z1_lp = value;X_Axis.Z = value;}
            }

            public decimal X2 { 
                get {return X2_lp;}
                set{X2_lp = value;Y_Axis.X = value;}
            }

            public decimal Y2 { 
                get {return Y2_lp;}
                set{Y2_lp = value;Y_Axis.Y = value;}
            }

            public decimal Z2 { 
                get {return Z2_lp;}
                set{Z2_lp = value;Y_Axis.Z = value;}
            }

            public decimal X3 { 
                get {return X3_lp;}
                set{X3_lp = value;Z_Axis.X = value;}
            }

            public decimal Y3 {
                get {return Y3_lp;}
                set{Y3_lp = value;Z_Axis.Y = value;}
            }

            public decimal Z3 {
                get {return Z3_lp;}
                set{Z3_lp = value;Z_Axis.Z = value;}
            }

            public decimal originX { 
                get {return originX_lp;}
                set{originX_lp = value;Origin.X = value;}

            }

            public decimal originY { 
                get {return originY_lp;}
                set{originY_lp = value;Origin.Y = value;}
            }
            
            public decimal originZ { 
                get {return originZ_lp;}
                set{originZ_lp = value;Origin.Z = value;}
            }


            /// <summary>
            /// Copies this class's tolerance into Point3D.DeviationMax before printing. The printed
            /// text itself does not depend on the tolerance.
            /// </summary>
            public override string ToString() {
                Point3D.DeviationMax = DeviationMax;
                return this.X_Axis.ToString() + " " + this.Y_Axis.ToString() + " " + this.Z_Axis.ToString() + " " + this.Origin.ToString();
            }

            /// <summary>
            /// Pads each coordinate to the width of the matching coordinate in the other matrix, so
            /// two matrices printed this way line up column by column.
            /// </summary>
            public string ToString( Matrix MatrixSyncCompairFormatWith_p) {
                Point3D.DeviationMax = DeviationMax;
                return this.X_Axis.ToString(MatrixSyncCompairFormatWith_p.X_Axis)
                     + " " +
                       this.Y_Axis.ToString(MatrixSyncCompairFormatWith_p.Y_Axis)
                     + " " +
                       this.Z_Axis.ToString(MatrixSyncCompairFormatWith_p.Z_Axis)
                     + " " +
                       this.Origin.ToString(MatrixSyncCompairFormatWith_p.Origin);
            }

            /// <summary>
            /// Produces one 'Name.Dif:[difference]' entry for each coordinate whose difference from
            /// the other matrix exceeds the tolerance, such as 'X1.Dif:[0.5]'. The result is empty
            /// when all twelve values are within the tolerance.
            /// </summary>
            public string DifXYZReasonText_toString(Matrix MatrixSyncCompairFormatWith_p) {
                Point3D.DeviationMax = DeviationMax;
                return (
                Point3D.DifReasonText_toString(this.X_Axis,MatrixSyncCompairFormatWith_p.X_Axis) 
                             + " " +Point3D.DifReasonText_toString(this.Y_Axis,MatrixSyncCompairFormatWith_p.Y_Axis)
                     + " " +  Point3D.DifReasonText_toString(this.Z_Axis,MatrixSyncCompairFormatWith_p.Z_Axis)
                     + " " + Point3D.DifReasonText_toString(this.Origin,MatrixSyncCompairFormatWith_p.Origin)).Trim();
            }

            public static bool operator ==(Matrix Matrix1, Matrix Matrix2) {
                return ( OperatorCompareIsEqual (Matrix1, Matrix2));
            }

            public static bool operator !=(Matrix Matrix1, Matrix Matrix2) {
                return !(OperatorCompareIsEqual (Matrix1, Matrix2));
            }

            /// <summary>
            /// Copies Matrix.DeviationMax into the shared Point3D tolerance, then requires all four
            /// points to match. With 0.0001, origins 10.00005 and 10 count as equal, while 10.0002
            /// and 10 do not. Both matrices must be non-null.
            /// </summary>
            public static bool OperatorCompareIsEqual(Matrix Matrix1, Matrix Matrix2) {
                Point3D.DeviationMax = DeviationMax;
                return (Matrix1.X_Axis == Matrix2.X_Axis && Matrix1.Y_Axis == Matrix2.Y_Axis && Matrix1.Z_Axis == Matrix2.Z_Axis && Matrix1.Origin == Matrix2.Origin);
            }
 
        }


        /// <summary>
        /// Per-sheet drawing data: its name, object counts and the list of its views.
        /// </summary>
        public class Drawing {
            private string _Name;
            private int _ViewDependentObjects_n;
            private int _RetainedObjects_n;
            private int _Drawing_Views_n;
            private List<View> _Views ;

            /// <summary>
            /// Views must exist before ResetToDefaultValue, which clears it.
            /// </summary>
            public Drawing() {
                Views = new List<View>();
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Name = "";
                // int.MinValue / 10 is -214748364, because integer division truncates toward zero.
                // It serves as the reset value for the counts.
                ViewDependentObjects_n = int.MinValue / 10;
                RetainedObjects_n = int.MinValue / 10;
                ViewDependentObjects_n = int.MinValue / 10;
                Views.Clear();
            }

            public string NamePrint {
                get { return Name; }
            }

            public string Name {
                get { return _Name; }
                set { _Name = value; }
            }

            public int ViewDependentObjects_n {
                get { return _ViewDependentObjects_n; }
                set { _ViewDependentObjects_n = value; }
            }

            public int RetainedObjects_n {
                get { return _RetainedObjects_n; }
                set { _RetainedObjects_n = value; }
            }

            public int Drawing_Views_n {
                get { return _Drawing_Views_n; }
                set { _Drawing_Views_n = value; }
            }

            public List<View> Views {
                get { return _Views; }
                set { _Views = value; }
            }
        }


        /// <summary>
        /// Geometry of one drawing view. Anchor, border corners and reference point are each held
        /// as decimal properties and mirrored by the setters into Point2D/Point3D fields, as in
        /// Matrix.
        /// </summary>
        public class View {
            public Point3D ViewAnchor;
            public Point2D ViewBorderMin;
            public Point2D ViewBorderMax;
            public Point2D ViewReferencePoint;

            private string _Name;
            private string _ViewInDrawingSheet;
            private int _OutOfDateStatus;
            private decimal ViewReferencePointX_lp;
            private decimal ViewReferencePointY_lp;
            private decimal ViewAnchorX_lp;
            private decimal ViewAnchorY_lp;
            private decimal ViewAnchorZ_lp;
            private double _ViewScale;
            private double _ViewAngle;
            private decimal ViewBorderXmin_lp;
            private decimal ViewBorderYmin_lp;
            private decimal _ViewBorderXmax;
            private decimal ViewBorderYmax_lp;
            private int _ViewType;
            private int _ViewSubType;
            private int _ViewNotes_n;
            private int _Displayed_Objs_n;
            /// <summary>
            /// Tolerance for view comparisons, shared by all View objects. It is copied into both
            /// point tolerances before each comparison or print.
            /// </summary>
            public static double DeviationMax;

            public View(){
                // Named point constructors do not reset, so building a View leaves the shared
                // point tolerances as they were.
                ViewAnchor = new Point3D("ViewAnchorX","ViewAnchorY","ViewAnchorZ");
                ViewBorderMin = new Point2D("ViewBorderXmin","ViewBorderYmin");
                ViewBorderMax = new Point2D("ViewBorderXmax","ViewBorderYmax");
                ViewReferencePoint = new Point2D("ViewReferencePointX","ViewReferencePointY");

                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Name = "";
                OutOfDateStatus = int.MinValue / 10;
                ViewAnchorX = int.MinValue / 10;
                ViewAnchorY = int.MinValue / 10;
                ViewAnchorZ = int.MinValue / 10;
                // ViewAngle and ViewScale are double, so after reset they hold -214748364.0.
                ViewAngle = int.MinValue / 10;
                ViewBorderXmin = int.MinValue/10;
                ViewBorderYmin = int.MinValue / 10;
                ViewBorderXmax = int.MinValue / 10;
                ViewBorderYmax = int.MinValue / 10;
                ViewNotes_n = int.MinValue / 10;
                ViewReferencePointX = int.MinValue / 10;
                ViewReferencePointY = int.MinValue / 10;
                ViewScale = int.MinValue / 10;
                ViewSubType = int.MinValue / 10;
                ViewType = int.MinValue / 10;
                ViewInDrawingSheet = "";

                // Every reset, and so every new View, sets the shared view tolerance back to 0.5.
                DeviationMax = 0.5;
            }

            public string Name {
                get { return _Name; }
                set { _Name = value; }
            }

            /// <summary>
            /// Adds the sheet name when ViewInDrawingSheet is not empty, for example 'Front(in
            /// Sheet:S1)'. A null sheet also counts as set and prints '(in Sheet:)'.
            /// </summary>
            public string NamePrint {
                get {
                    if (this.ViewInDrawingSheet!="") {
                        return this.Name +"(in Sheet:"+ this.ViewInDrawingSheet+")";
                    } else { return this.Name;} }
                }

            public string ViewInDrawingSheet {
                get { return _ViewInDrawingSheet; }
                set { _ViewInDrawingSheet = value; }
            }

            public int OutOfDateStatus {
                get { return _OutOfDateStatus; }
                set { _OutOfDateStatus = value; }
            }

            public decimal ViewReferencePointX {
                get { return ViewReferencePointX_lp; }
                set { ViewReferencePointX_lp = value; this.ViewReferencePoint.X=value;}
            }

            public decimal ViewReferencePointY {
                get { return ViewReferencePointY_lp; }
                set { ViewReferencePointY_lp = value; this.ViewReferencePoint.Y=value;}
            }

            public decimal ViewAnchorX {
                get { return ViewAnchorX_lp; }
                set { ViewAnchorX_lp = value; this.ViewAnchor.X=value;}
            }

            public decimal ViewAnchorY {
                get { return ViewAnchorY_lp; }
                set { ViewAnchorY_lp = value; this.ViewAnchor.Y=value;}
            }

            public decimal ViewAnchorZ {
                get { return ViewAnchorZ_lp; }
                set { ViewAnchorZ_lp = value; this.ViewAnchor.Z=value;}
            }

            /// <summary>
            /// True when any of the three anchor coordinates differs from the reset value
            /// int.MinValue / 10, that is, when at least one of them was assigned another value.
            /// </summary>
            public bool ViewAnchorDataExist {
                get { return ((this.ViewAnchorX != Int32.MinValue/10) || (this.ViewAnchorY != Int32.MinValue/10) ||(this.ViewAnchorZ != Int32.MinValue/10)); }

            }

            public double ViewScale {
                get { return _ViewScale; }
                set { _ViewScale = value; }
            }

            public double ViewAngle {
                get { return _ViewAngle; }
                set { _ViewAngle = value; }
            }

            public decimal ViewBorderXmin {
                get { return ViewBorderXmin_lp; }
                set { ViewBorderXmin_lp = value; this.ViewBorderMin.X=value;}
            }

            public decimal ViewBorderYmin {
                get { return ViewBorderYmin_lp; }
                set { ViewBorderYmin_lp = value; this.ViewBorderMin.Y=value;}
            }

            public decimal ViewBorderXmax {
                get { return _ViewBorderXmax; }
                set { _ViewBorderXmax = value; this.ViewBorderMax.X=value;}
            }

            public decimal ViewBorderYmax {
                get { return ViewBorderYmax_lp; }
                set { ViewBorderYmax_lp = value; this.ViewBorderMax.Y=value;}
            }

            public int ViewType {
                get { return _ViewType; }
                set { _ViewType = value; }
            }

            public int ViewSubType {
                get { return _ViewSubType; }
                set { _ViewSubType = value; }
            }

            public int ViewNotes_n {
                get { return _ViewNotes_n; }
                set { _ViewNotes_n = value; }
            }

            public int Displayed_Objs_n {
                get { return _Displayed_Objs_n; }
                set { _Displayed_Objs_n = value; }
            }

            /// <summary>
            /// Sets both shared point tolerances to View.DeviationMax, then prints anchor, border
            /// minimum, border maximum and reference point in that order.
            /// </summary>
            public override string ToString() {
                View That = this;
                
                Data_cls.Point3D.DeviationMax = DeviationMax;
                Data_cls.Point2D.DeviationMax = DeviationMax;

                return ViewAnchor.ToString() + " " +ViewBorderMin.ToString()  + " " + ViewBorderMax.ToString()+ " " + ViewReferencePoint.ToString();
            }

            public static bool operator ==(View View1, View View2) {
                return (OperatorCompareIsEqual(View1,View2));
            }

            public static bool operator !=(View View1, View View2) {
                return !(OperatorCompareIsEqual(View1,View2));
            }

            /// <summary>
            /// All four points must match on every axis within the view tolerance. With 0.5,
            /// anchors that differ by 0.3 in X still count as equal. Both views must be non-null.
            /// </summary>
            public static bool OperatorCompareIsEqual(View View1, View View2) {
                Data_cls.Point3D.DeviationMax = DeviationMax;
                Data_cls.Point2D.DeviationMax = DeviationMax;
                return ((View1.ViewAnchor == View2.ViewAnchor) && (View1.ViewBorderMin == View2.ViewBorderMin) && (View1.ViewBorderMax == View2.ViewBorderMax) && (View1.ViewReferencePoint == View2.ViewReferencePoint));
            }

         } //View :class



        /// <summary>
        /// One assembly component: file, handles, suppression, reference set, level, callout,
        /// member count, placement matrix, mating and arrangement.
        /// </summary>
        public class Component {
            private ComponentArrangement_cls ComponentArrangement_lp;
            private string File_lp;
            private string FilePrint_lp;
            /// <summary>
            /// Keys searched for literally in the File text. Each key found is appended to
            /// FilePrint together with its parsed value.
            /// </summary>
            private string[] FilePrint_Keys_lp = {"AN=","RT=","xxAT=","xxAUID=","xx%UGMGR=","xxPH=","xxPRH="};
            private Mating_cls _Mating;
            private string _Handle;
            private string _InstanceHandle;
            private string _SuppressState;
            private string _SuppressByExpression;
            private string RefsetCurr_lp;
            private string _UG_Geometry;
            private string _ReferenceComponent;
            private string _InstanceName;
            private int _ComponentLevel;
            private string _Callout;
            private Int64 _MemberCount;

            private Matrix _Matrix;

            /// <summary>
            /// Caches for HandleForCompair and InstanceHandleForCompair, each holding the last raw
            /// handle converted and its converted form.
            /// </summary>
            private string HandleForCompair_ToolsBuf;
            private string InstanceHandleForCompair_ToolsBuf;
            private string Handle_ToolsBuf;
            private string InstanceHandle_ToolsBuf;

            /// <summary>
            /// The three child objects must exist before ResetToDefaultValue, which resets each of
            /// them.
            /// </summary>
            public Component() {
                ComponentArrangement_lp = new ComponentArrangement_cls();
                Mating = new Mating_cls();
                Matrix = new Matrix();
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                File = "";
                InstanceHandle = "";
                InstanceName = "";
                // long.MinValue + 1 is the reset value of the count.
                MemberCount = long.MinValue + 1;
                RefsetCurr = "";
                UG_Geometry = "";
                ReferenceComponent = "";
                SuppressByExpression = "";
                SuppressState = "";

                ComponentArrangement.ResetToDefaultValue();
                Matrix.ResetToDefaultValue();
                Mating.ResetToDefaultValue();
            }


            public ComponentArrangement_cls ComponentArrangement {
                get { return ComponentArrangement_lp; }
                set { ComponentArrangement_lp = value; }
            }

            /// <summary>
            /// IndexerName exposes this indexer as NamePrint to other .NET languages; in C# it is
            /// read as component[PrintLevel.L2_MiddelInfo]. A PrintLevel value not listed below
            /// returns empty text.
            /// </summary>
            [System.Runtime.CompilerServices.IndexerName("NamePrint")]
            public string this[PrintLevel PrintLevel_p] {
                get {
                    string RetStr = "";
                    switch (PrintLevel_p){
                        case PrintLevel.L1_ShortInfo:
                            RetStr="C.Handle(full):["+this.Handle+"]";
                            break;
                        case PrintLevel.L2_MiddelInfo:
                            RetStr="AS.Comp:/Lev:"+this.ComponentLevel+"/Callout:"+this.Callout+"/"+this.FilePrint+"/C.Handle:"+this.HandleForCompair;
                            break;
                        case PrintLevel.L3_FullInfo:
                            // The full level uses the bracketed compare handle and the short
                            // FilePrint form, not the raw file text.
                            RetStr="AS.Comp:"+this.HandleForCompairPrint+" C.Level:["+this.ComponentLevel + "] Callout:["+this.Callout+"] RefsetCurr:["+this.RefsetCurr+"] File:["+this.FilePrint+"]";
                            break;
                    }
                    return RetStr;
                }
            }

            /// <summary>
            /// Also assigns FilePrint, so every new File value recomputes its printable form.
            /// </summary>
            public string File {
                get { return File_lp; }
                set {
                    File_lp = value;
                    FilePrint = value;
                }
            }


            /// <summary>
            /// A name ending in '.prt' (any case) is kept as it is. Any other non-empty text is
            /// replaced by 'PN=&lt;a&gt; PRN=&lt;b&gt;', built with StringFindNextWordBetweenWord,
            /// followed by ' &lt;key&gt;&lt;value&gt;' for every key in FilePrint_Keys_lp that the
            /// text contains. Empty text stays empty, and null throws at ToLower.
            /// </summary>
            public string FilePrint {
                get {return FilePrint_lp;}
                set {
                    FilePrint_lp = value;
                    if (FilePrint_lp.ToLower().EndsWith(".prt")) {
                        return;
                    }

                    if(value != ""){
                        FilePrint_lp = String.Format("PN={0} PRN={1}", JF_ToolsString.StringFindNextWordBetweenWord(value,"PN="," ",1,0,"~"),JF_ToolsString.StringFindNextWordBetweenWord(value,"PRN="," ",1,0,"~"));
                        foreach (string Key in FilePrint_Keys_lp) {
                            if (value.Contains(Key)) {	
                                FilePrint_lp += " " + Key + JF_ToolsString.StringParamParseValue(value,Key,"~");
                            }
                        }
                    }
                }
            }

            public Mating_cls Mating {
                get { return _Mating; }
                set { _Mating = value; }
            }

            public string Handle {
                get { return _Handle; }
                set { _Handle = value; }
            }

            /// <summary>
            /// Converts Handle with ToolsForData_cls.HandleForCompair(…, 3) and caches the result.
            /// It recomputes only when Handle differs from the cached raw handle ignoring case,
            /// with null read as empty. While Handle is empty and nothing was cached yet, the
            /// result is null.
            /// </summary>
            [XmlIgnore()]
            public string HandleForCompair { 
                get{ 
                    if (String.Compare(Handle_ToolsBuf ?? "", Handle ?? "", true) != 0) {
                        Handle_ToolsBuf = Handle;
                        HandleForCompair_ToolsBuf = ToolsForData_cls.HandleForCompair(Handle_ToolsBuf, 3);
                    }
                    return HandleForCompair_ToolsBuf;
                }
            }

            [XmlIgnore()]
            public string HandleForCompairPrint {
                get { return this.get_HandleForCompairPrint('[',']'); }
            }

            /// <summary>
            /// CharL and CharR bracket the value, so the default property gives
            /// 'C.Handle:[&lt;handle&gt;]'.
            /// </summary>
            public string get_HandleForCompairPrint(Char CharL,Char CharR){
                return "C.Handle:" + CharL + this.HandleForCompair + CharR;
            }

            public override string ToString() {
                return  this[PrintLevel.L3_FullInfo];
            }

            public string InstanceHandle {
                get { return _InstanceHandle; }
                set { _InstanceHandle = value; }
            }

            /// <summary>
            /// Same caching as HandleForCompair, applied to InstanceHandle with its own buffers.
            /// </summary>
            [XmlIgnore()]
            public string InstanceHandleForCompair {
                get{
                    if (String.Compare(InstanceHandle_ToolsBuf ?? "", InstanceHandle ?? "", true) != 0) {
                        InstanceHandle_ToolsBuf = InstanceHandle;
                        InstanceHandleForCompair_ToolsBuf = ToolsForData_cls.HandleForCompair(InstanceHandle_ToolsBuf, 3);
                    }
                    return InstanceHandleForCompair_ToolsBuf;
                }
            }

            [XmlIgnore()]
            public string InstanceHandleForCompairPrint {
                get { return this.get_InstanceHandleForCompairPrint('[',']'); }
            }

            public string get_InstanceHandleForCompairPrint(Char CharL,Char CharR){
                return "I.Handle:" + CharL + this.InstanceHandleForCompair + CharR;
            }

            public string SuppressState {
                get { return _SuppressState; }
                set { _SuppressState = value; }
            }

            public string SuppressByExpression {
                get { return _SuppressByExpression; }
                set { _SuppressByExpression = value; }
            }

            /// <summary>
            /// 'NONE' in any case is stored as 'Entire Part', so 'none' becomes 'Entire Part'.
            /// Other values are stored unchanged, and null throws at ToUpper.
            /// </summary>
            public string RefsetCurr {
                get {return RefsetCurr_lp;}
                set {
                    if (value.ToUpper() == "NONE") {
                        RefsetCurr_lp = "Entire Part";
                    } else {
                        RefsetCurr_lp = value;
                    }
                }
            }

            public string UG_Geometry {
                get { return _UG_Geometry; }
                set { _UG_Geometry = value; }
            }

            public string ReferenceComponent {
                get { return _ReferenceComponent; }
                set { _ReferenceComponent = value; }
            }

            public string InstanceName {
                get { return _InstanceName; }
                set { _InstanceName = value; }
            }

            public int ComponentLevel {
                get { return _ComponentLevel; }
                set { _ComponentLevel = value; }
            }


            public string Callout {
                get { return _Callout; }
                set { _Callout = value; }
            }

            public Int64 MemberCount {
                get { return _MemberCount; }
                set { _MemberCount = value; }
            }

            public Matrix Matrix {
                get { return _Matrix; }
                set { _Matrix = value; }
            }

        }//Component : class




        /// <summary>
        /// Model-level data: bodies and features, reference sets, layers and prototype analysis.
        /// </summary>
        public class ModelData_cls {
            private ModelDataBase_cls _ModelDataBase;
            private List<Refset> _Refsets;
            private List<Layer> _Layers;
            private PrototypeAnalysisData_cls _PrototypeAnalysis;

            /// <summary>
            /// All four members are created before ResetToDefaultValues, because the reset clears
            /// or resets each of them.
            /// </summary>
            public ModelData_cls() {
                ModelDataBase = new ModelDataBase_cls();
                Refsets = new List<Refset>();
                Layers = new List<Layer>();
                PrototypeAnalysis = new PrototypeAnalysisData_cls();
                ResetToDefaultValues();
            }

            public void ResetToDefaultValues() {
                Layers.Clear();
                ModelDataBase.ResetToDefaultValue();
                Refsets.Clear();
                PrototypeAnalysis.ResetToDefaultValue();
            }

            public ModelDataBase_cls ModelDataBase {
                get { return _ModelDataBase; }
                set { _ModelDataBase = value; }
            }

            public List<Refset> Refsets {
                get { return _Refsets; }
                set { _Refsets = value; }
            }

            public List<Layer> Layers {
                get { return _Layers; }
                set { _Layers = value; }
            }

            public PrototypeAnalysisData_cls PrototypeAnalysis {
                get { return _PrototypeAnalysis; }
                set { _PrototypeAnalysis = value; }
            }
        }


        /// <summary>
        /// One reference set with its volume, counts, centre of gravity and moment of inertia.
        /// </summary>
        public class Refset {
            private string _Name;
            private double _Volume;
            private Int64 _VolumeBodies_n;
            private Int64 _Feature3D_n;
            private double _ObjectsComps_n;
            private Int64 _ObjectsWire_n;
            private Point3D _CentreOfGravity;
            private Point3D _MomentOfInertia;

            private double DeviationMax_lp;

            public Refset() {
                // The parameterless Point3D constructor resets the shared Point3D.DeviationMax, so
                // creating a Refset sets that tolerance back to 0.00001.
                CentreOfGravity = new Data_cls.Point3D();
                MomentOfInertia = new Data_cls.Point3D();
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Name = "";
                // Volume is double, so the long reset value is stored as its double conversion.
                // hasVolume compares against the same conversion.
                Volume = long.MinValue + 1;
                ObjectsComps_n = long.MinValue + 1;
                VolumeBodies_n = long.MinValue + 1;
                MomentOfInertia.X = new decimal(-1, int.MaxValue, 0, true, 0);
                MomentOfInertia.Y = new decimal(-1, int.MaxValue, 0, true, 0);
                MomentOfInertia.Z = new decimal(-1, int.MaxValue, 0, true, 0);
                ObjectsWire_n = long.MinValue + 1;
                CentreOfGravity.X = new decimal(-1, int.MaxValue, 0, true, 0);
                CentreOfGravity.Y = new decimal(-1, int.MaxValue, 0, true, 0);
                CentreOfGravity.Z = new decimal(-1, int.MaxValue, 0, true, 0);
                Feature3D_n = long.MinValue + 1;
            }

            [XmlIgnore]
            public bool hasVolume {
                // False only while Volume still holds the reset value (double)(long.MinValue + 1).
                // Any assigned value, including 0, counts as a volume.
                get { return !(Volume == (double)(long.MinValue + 1)); }
            }

            public string Name {
                get {return _Name;}
                set{_Name = value;} }
            
            public string NamePrint{
                get{return String.Format("Refset:{0}", this.Name);}
                }
            
            /// <summary>
            /// Gives text such as 'Refset:Body Volume:[12.5] VolBodyn:[1] CentOfGr:[X:[..] Y:[..]
            /// Z:[..] ]'. ToString returns this same text.
            /// </summary>
            public string NamePrintFullInfo{
                get{
                    return String.Format("{0} Volume:[{1}] VolBodyn:[{2}] CentOfGr:[{3}]",this.NamePrint,this.Volume , this.VolumeBodies_n ,this.CentreOfGravity.FormatXYZasString());
                }
            }

            public override string ToString() {
                return NamePrintFullInfo;
            }

            public double Volume {
                get { return _Volume; }
                set { _Volume = value; }
            }

            public Int64 VolumeBodies_n {
                get { return _VolumeBodies_n; }
                set { _VolumeBodies_n = value; }
            }

            public Int64 Feature3D_n {
                get { return _Feature3D_n; }
                set { _Feature3D_n = value; }
            }

            public double ObjectsComps_n {
                get { return _ObjectsComps_n; }
                set { _ObjectsComps_n = value; }
            }

            public Int64 ObjectsWire_n {
                get { return _ObjectsWire_n; }
                set { _ObjectsWire_n = value; }
            }

            public Point3D CentreOfGravity {
                get { return _CentreOfGravity; }
                set { _CentreOfGravity = value; }
            }

            public Point3D MomentOfInertia {
                get { return _MomentOfInertia; }
                set { _MomentOfInertia = value; }
            }

            /// <summary>
            /// Setting this also changes the shared Point3D.DeviationMax, which then applies to
            /// every Point3D comparison until something else sets it.
            /// </summary>
            public double DeviationMax {
                get { return DeviationMax_lp; }
                set{
                    DeviationMax_lp = value;
                    Point3D.DeviationMax = value;
                }
            }


        } //Refset:class




        /// <summary>
        /// Prototype analysis of the part: volume, body count, and two centre-of-gravity and
        /// moment-of-inertia pairs.
        /// </summary>
        public class PrototypeAnalysisData_cls {

            private double _Volume;
            private Int64 _VolumeBodies_n;
            private Point3D _CentreOfGravity;
            private Point3D _MomentOfInertia;
            private Point3D _CentreOfGravityN1;
            private Point3D _MomentOfInertiaN1;

            public PrototypeAnalysisData_cls() {
                CentreOfGravity = new Data_cls.Point3D();
                MomentOfInertia = new Data_cls.Point3D();
                CentreOfGravityN1 = new Data_cls.Point3D();
                MomentOfInertiaN1 = new Data_cls.Point3D();
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {   //INIT
                Volume = 0;
                VolumeBodies_n = 0;
                // The four points are reset to the decimal passed here. Volume and VolumeBodies_n
                // go to 0, which hasVolume treats as no volume.
                MomentOfInertia.ResetToDefaultValue(new decimal(-1, -1, -1, true, 0));
                CentreOfGravity.ResetToDefaultValue(new decimal(-1, -1, -1, true, 0));
                MomentOfInertiaN1.ResetToDefaultValue(new decimal(-1, -1, -1, true, 0));
                CentreOfGravityN1.ResetToDefaultValue(new decimal(-1, -1, -1, true, 0));   
            }


            public double Volume {
                get { return _Volume; }
                set { _Volume = value; }
            }

            public Int64 VolumeBodies_n {
                get { return _VolumeBodies_n; }
                set { _VolumeBodies_n = value; }
            }

            public Point3D CentreOfGravity {
                get { return _CentreOfGravity; }
                set { _CentreOfGravity = value; }
            }

            public Point3D MomentOfInertia {
                get { return _MomentOfInertia; }
                set { _MomentOfInertia = value; }
            }

            public Point3D CentreOfGravityN1 {
                get { return _CentreOfGravityN1; }
                set { _CentreOfGravityN1 = value; }
            }

            public Point3D MomentOfInertiaN1 {
                get { return _MomentOfInertiaN1; }
                set { _MomentOfInertiaN1 = value; }
            }

            [XmlIgnore()]
            public bool hasVolume {
                get { return (this.Volume != 0); }
            }

            public override string ToString() {
                // {0} is the newline, so each of the six values goes on its own line, with labels
                // left-aligned to 17 characters, as in '- Volume           : 12.5'.
                return string.Format("Part ProtoType Data:{0}- {1,-17}: {2}{0}- {3,-17}: {4}{0}- {5,-17}: {6}{0}- {7,-17}: {8}{0}- {9,-17}: {10}{0}- {11,-17}: {12}",Environment.NewLine,"Volume",this.Volume,"VolumeBodys_n",this.VolumeBodies_n,"CentreOfGravity",this.CentreOfGravity.ToString(),"CentreOfGravitN1",this.CentreOfGravityN1.ToString(),"MomentOfInertia",this.MomentOfInertia.ToString(),"MomentOfInertiaN1",this.MomentOfInertiaN1.ToString());
            }
        }




        /// <summary>
        /// A layer name and its object count; the count resets to 0.
        /// </summary>
        public class Layer {
            private string _Name;
            private Int64 _Objects_n;

            public Layer() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Name = "";
                Objects_n = 0;
            }

            public string Name {
                get { return _Name; }
                set { _Name = value; }
            }

            public Int64 Objects_n {
                get { return _Objects_n; }
                set { _Objects_n = value; }
            }
            
            public string NamePrint 
            {
                get {return "Layer:" + this.Name;}
            }

        }


        /// <summary>
        /// Two-coordinate point with print labels and a tolerance-based ==. The tolerance is the
        /// static DeviationMax shared by every Point2D.
        /// </summary>
        public class Point2D {
            public decimal X;
            public decimal Y;

            private string X_Name, Y_Name;

            public static double DeviationMax;

            public Point2D() {
                X_Name = "X";
                Y_Name = "Y";
                ResetToDefaultValue();
            }

            /// <summary>
            /// Does not call ResetToDefaultValue, so X and Y start at 0 and the shared tolerance is
            /// left as it was.
            /// </summary>
            public Point2D(string X_Name,string Y_Name) {
                this.X_Name = "X";
                this.Y_Name = "Y";
                this.X_Name = X_Name;
                this.Y_Name = Y_Name;
            }

            public void ResetToDefaultValue() {
                X = 0;
                Y = 0;
                // Every parameterless construction or reset sets the shared Point2D tolerance back
                // to 0.00001.
                DeviationMax = 0.00001;
            }

            public string FormatXYZasString() {
                Point2D That=this;
                 // The empty format gives the general form, for example 'ViewBorderXmin:[1.5]
                 // ViewBorderYmin:[2]'.
                 return (X_Name +":[" + X.ToString("")
                         +"] "+ Y_Name +":[" + Y.ToString("")+ "]");
            }

            public override string ToString() {
                return FormatXYZasString();
            }

            /// <summary>
            /// Equal when both coordinate differences are at most DeviationMax. With 0.5, (1,1) and
            /// (1.4,0.7) are equal, while (1,1) and (1.6,1) are not. The parameter hides the static
            /// field, and the operators pass the static value.
            /// </summary>
            public static bool OperatorCompareIsEqual(Point2D Point3D_1,Point2D Point3D_2,double DeviationMax) {
                if (Convert.ToDouble(Math.Abs(decimal.Subtract(Point3D_1.X, Point3D_2.X))) > DeviationMax || Convert.ToDouble(Math.Abs(decimal.Subtract(Point3D_1.Y, Point3D_2.Y))) > DeviationMax) {
                    return false;
                }
                return true;
            }

            public static bool operator ==(Point2D Point2D_1, Point2D Point2D_2) {
                return OperatorCompareIsEqual(Point2D_1,Point2D_2,DeviationMax);
            }

            public static bool operator !=(Point2D Point2D_1, Point2D Point2D_2) {
                return ! OperatorCompareIsEqual(Point2D_1,Point2D_2,DeviationMax);
            }
        }


        /// <summary>
        /// Three-coordinate point with print labels, a 'no value' marker per axis, tolerance
        /// comparison and distance helpers. Its static DeviationMax is shared by all points and is
        /// changed by Matrix, View, Refset and every parameterless construction.
        /// </summary>
        public class Point3D {
            public decimal X;
            public decimal Y;
            public decimal Z;

            private string X_Name,Y_Name,Z_Name;

            public static double DeviationMax;

            /// <summary>
            /// Labels the coordinates X, Y and Z and resets them to the default marker, which also
            /// resets the shared tolerance.
            /// </summary>
            public Point3D() {
                X_Name = "X";
                Y_Name = "Y";
                Z_Name = "Z";
                ResetToDefaultValue();
            }

            public Point3D(string X_Name,string Y_Name,string Z_Name) {
                this.X_Name = "X";
                this.Y_Name = "Y";
                this.Z_Name = "Z";

                this.X_Name = X_Name;
                this.Y_Name = Y_Name;
                this.Z_Name = Z_Name;
            }

            /// <summary>
            /// The default argument equals decimal.MinValue, the value XHasValue, YHasValue and
            /// ZHasValue treat as no value; callers may pass another value instead. The reset also
            /// sets the shared DeviationMax back to 0.00001.
            /// </summary>
            public void ResetToDefaultValue(decimal Value = -79228162514264337593543950335m) {
                X = Value;
                Y = Value;
                Z = Value;

                DeviationMax = 0.00001;
            }

            /// <summary>
            /// Pads each coordinate to the longer of its own and the reference's string length. X
            /// 1.5 against a reference X 12.25 prints 'X:[  1.5]'.
            /// </summary>
            public string FormatXYZasString(Point3D Point3D_FormatRef) {
                Point3D That = this;
                int px = Math.Max(X.ToString().Length,Point3D_FormatRef.X.ToString().Length);
                int py = Math.Max(Y.ToString().Length,Point3D_FormatRef.Y.ToString().Length);
                int pz = Math.Max(Z.ToString().Length,Point3D_FormatRef.Z.ToString().Length);

                return (X_Name +":[" + X.ToString().PadLeft(px)
                 +"] "+ Y_Name +":[" + Y.ToString().PadLeft(py) + "] "
                 + Z_Name + ":[" + Z.ToString().PadLeft(pz)+ "]");
            }

            /// <summary>
            /// Static form with the same padding as the instance overload, used when formatting two
            /// points against each other.
            /// </summary>
            public static string FormatXYZasString(Point3D Point3D_p,Point3D Point3D_FormatRef) {
                Point3D This=Point3D_p;

                int px = Math.Max(This.X.ToString().Length,Point3D_FormatRef.X.ToString().Length);
                int py = Math.Max(This.Y.ToString().Length,Point3D_FormatRef.Y.ToString().Length);
                int pz = Math.Max(This.Z.ToString().Length,Point3D_FormatRef.Z.ToString().Length);
                return (This.X_Name +":[" + This.X.ToString().PadLeft(px)
                             +"] "+ This.Y_Name +":[" + This.Y.ToString().PadLeft(py) + "] "
                             + This.Z_Name + ":[" + This.Z.ToString().PadLeft(pz)+ "]");
            }

            /// <summary>
            /// Coordinates equal to decimal.MinValue print as 'Null'. The text ends with a trailing
            /// space.
            /// </summary>
            public string FormatXYZasString() {
                Point3D That=this;
                 return (X_Name +":[" + (XHasValue ? X.ToString() :"Null")
                             +"] "+ Y_Name +":[" + (YHasValue ? Y.ToString() : "Null") + "] "
                             + Z_Name + ":[" + (ZHasValue ? Z.ToString() : "Null")+ "] ");
            }

            public bool XHasValue{
                get {return (X != -79228162514264337593543950335m);}
            }

            public bool YHasValue{
                get {return (Y != -79228162514264337593543950335m);}
            }
            
            public bool ZHasValue{
                get {return (Z != -79228162514264337593543950335m);}
            }

            /// <summary>
            /// True only when none of the three coordinates holds the marker.
            /// </summary>
            public bool XYZHasValue{
                get {return	(XHasValue && YHasValue && ZHasValue);}
            }



            public override string ToString() {
                return this.FormatXYZasString();
            }

            public string ToString(Point3D Point3D_FormatRef) {
                return this.FormatXYZasString(Point3D_FormatRef);
            }

            /// <summary>
            /// Joins one 'Name.Dif:[difference]' entry for each coordinate whose difference exceeds
            /// the shared DeviationMax, labelled with the first point's names, and trims the
            /// result. The result is empty when all three are within the tolerance.
            /// </summary>
            public static string DifReasonText_toString(Point3D Point3D_1,Point3D Point3D_2) {
                string RetStr = "";
                RetStr = RetStr + JF_ToolsString.StringAddIfNotEmpty("",toString_GetDifReason_string(Point3D_1.X_Name,Point3D_1.X,Point3D_2.X_Name,Point3D_2.X)," ");
                RetStr = RetStr + JF_ToolsString.StringAddIfNotEmpty("",toString_GetDifReason_string(Point3D_1.Y_Name,Point3D_1.Y,Point3D_2.Y_Name,Point3D_2.Y)," ");
                RetStr = RetStr + JF_ToolsString.StringAddIfNotEmpty("",toString_GetDifReason_string(Point3D_1.Z_Name,Point3D_1.Z,Point3D_2.Z_Name,Point3D_2.Z)," ");
                return RetStr.Trim();
            }

            /// <summary>
            /// For (0,0,0) and (3,4,0) this gives '3D Dist:5.000000 of P1:[X:[0] Y:[0] Z:[0]]
            /// &lt;-&gt; P2:[X:[3] Y:[4] Z:[0]]', with each point padded against the other. The
            /// decimal separator follows the current culture.
            /// </summary>
            public static string DifReasonVektor_toString(Point3D Point3D_1,Point3D Point3D_2) {
                string RetStr = "";
                double Dist = Point3D.VectorDistance(Point3D_1,Point3D_2);
                RetStr = RetStr + String.Format("3D Dist:{0,6:F6}",Dist);
                RetStr = RetStr + " of P1:[";
                RetStr = RetStr + Point3D.FormatXYZasString(Point3D_1,Point3D_2);
                RetStr = RetStr + "] <-> P2:[";
                RetStr = RetStr + Point3D.FormatXYZasString(Point3D_2,Point3D_1);
                RetStr = RetStr + "]";
                return RetStr.Trim();
            }

            private static string toString_GetDifReason_string(string Point3D_1_X_Name,decimal Point1_Val,string Point3D_2_X_Name,decimal Point2_Val) {

                // Values 2.5 and 2.0 with tolerance 0.0001 give 'X1.Dif:[0.5]'. The difference is
                // converted to double only for the test; the printed difference stays decimal.
                if (Convert.ToDouble(Math.Abs(decimal.Subtract(Point1_Val, Point2_Val))) > DeviationMax) {
                    return String.Format("{0}.Dif:[{4}]",Point3D_1_X_Name,Point1_Val,Point3D_2_X_Name,Point2_Val,decimal.Subtract(Point1_Val,Point2_Val),DeviationMax) ;
                }
                return "";
            }

            /// <summary>
            /// Any one axis differing by more than the given tolerance makes the points unequal.
            /// The differences are taken in decimal and tested as double.
            /// </summary>
            public static bool OperatorCompareIsEqual(Point3D Point3D_1,Point3D Point3D_2,double DeviationMax) {
                if (Convert.ToDouble(Math.Abs(decimal.Subtract(Point3D_1.X, Point3D_2.X))) > DeviationMax || Convert.ToDouble(Math.Abs(decimal.Subtract(Point3D_1.Y, Point3D_2.Y))) > DeviationMax || Convert.ToDouble(Math.Abs(decimal.Subtract(Point3D_1.Z, Point3D_2.Z))) > DeviationMax) {
                    return false;
                } else {
                    return true;
                }
            }

            /// <summary>
            /// Euclidean distance computed in double, so (0,0,0) and (3,4,0) give 5.
            /// </summary>
            public static double VectorDistance(Point3D Point3D_1,Point3D Point3D_2) {
                return Math.Sqrt(Math.Pow(Convert.ToDouble(decimal.Subtract(Point3D_1.X, Point3D_2.X)), 2.0) +Math.Pow(Convert.ToDouble(decimal.Subtract(Point3D_1.Y, Point3D_2.Y)), 2.0) +Math.Pow(Convert.ToDouble(decimal.Subtract(Point3D_1.Z, Point3D_2.Z)), 2.0));
            }

            public static bool operator ==(Point3D Point3D_1, Point3D Point3D_2) {
                return (OperatorCompareIsEqual(Point3D_1,Point3D_2,DeviationMax));
            }

            public static bool operator !=(Point3D Point3D_1, Point3D Point3D_2) {
                return !(OperatorCompareIsEqual(Point3D_1,Point3D_2,DeviationMax));
            }

         }


        /// <summary>
        /// Feature counts of the model. The total and alive counts are integers reset to
        /// int.MinValue / 10; the other counts are kept as text.
        /// </summary>
        public class Features_cls {
            private Int32 TotalFeatures_n_lp;
            private int _AliveFeatures_n;
            private string _SuppressedFeatures_n;
            private string _CondemnedFeatures_n;
            private string _DeletedFeatures_n;
            private string _TemporaryFeatures_n;

            public Features_cls() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                CondemnedFeatures_n = "";
                DeletedFeatures_n = "";
                SuppressedFeatures_n = "";
                TemporaryFeatures_n = "";

                AliveFeatures_n = int.MinValue / 10;
                TotalFeatures_n = int.MinValue / 10;
            }

            public Int32 TotalFeatures_n {
                get { return TotalFeatures_n_lp; }
                set {
                    int DefaultValue = int.MinValue / 10;
                    // The value passes through CTypeTryDefault with int.MinValue / 10 as its
                    // default.
                    TotalFeatures_n_lp = JF_Tools.CTypeTryDefault<int>(value, ref DefaultValue);
                }
            }

            public int AliveFeatures_n {
                get { return _AliveFeatures_n; }
                set { _AliveFeatures_n = value; }
            }

            public string SuppressedFeatures_n {
                get { return _SuppressedFeatures_n; }
                set { _SuppressedFeatures_n = value; }
            }

            public string CondemnedFeatures_n {
                get { return _CondemnedFeatures_n; }
                set { _CondemnedFeatures_n = value; }
            }

            public string DeletedFeatures_n {
                get { return _DeletedFeatures_n; }
                set { _DeletedFeatures_n = value; }
            }

            public string TemporaryFeatures_n {
                get { return _TemporaryFeatures_n; }
                set { _TemporaryFeatures_n = value; }
            }


        }//Features_cls :class



        /// <summary>
        /// One solid body with handle, density, material, colour and font, all kept as strings.
        /// </summary>
        public class Body {

            private string Handle_lp;
            private string HandleForCompair_lp;
            private string _Density;
            private string _Material;
            private string _Color;
            private string _Font;
     
            public Body() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Color = "";
                Density = "";
                Font = "";
                Handle = "";
                Material = "";
            }

            public bool IsEqualTo(Body obj) {
                // Compares all five fields exactly and case-sensitively with string.Equals. This
                // object's fields must be non-null.
                if (Color.Equals(obj.Color) && Density.Equals(obj.Density) && Font.Equals(obj.Font) && Handle.Equals(obj.Handle) && Material.Equals(obj.Material)) {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// A non-empty handle is converted with ToolsForData_cls.HandleForCompair(value, 3). An
            /// empty handle makes HandleForCompair empty too.
            /// </summary>
            public string Handle {
                get { return Handle_lp; }
                set{
                    Handle_lp = value;
                    if (value != "") {
                        HandleForCompair=ToolsForData_cls.HandleForCompair(value, 3);
                    } else {
                        HandleForCompair = value;
                    }
                }
            }

            [XmlIgnore()]
            public string HandleForCompair { 
                get {return HandleForCompair_lp;}
                set { HandleForCompair_lp = value; }
            }

            [XmlIgnore()]
            public string HandlePrint {
                get{return HandleForCompair;}
            }

            public string Density {
                get { return _Density; }
                set { _Density = value; }
            }

            public string Material {
                get { return _Material; }
                set { _Material = value; }
            }

            public string Color {
                get { return _Color; }
                set { _Color = value; }
            }

            public string Font {
                get { return _Font; }
                set { _Font = value; }
            }

            /// <summary>
            /// Copies through the setters, so the copy's HandleForCompair is recomputed from the
            /// copied handle.
            /// </summary>
            public void Copy(Body body_p) {
                Color = body_p.Color;
                Density = body_p.Density;
                Font = body_p.Font;
                Handle = body_p.Handle;
                Material = body_p.Material;
            }

        }//Body :class


        /// <summary>
        /// Bodies and feature counts of the model.
        /// </summary>
        public class ModelDataBase_cls {
            private List<Body> _Bodies;
            private Features_cls _Features;

            public ModelDataBase_cls() {
                Bodies = new List<Body>();
                Features = new Features_cls();
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Bodies.Clear();
                Features.ResetToDefaultValue();
            }

            public List<Body> Bodies {
                get { return _Bodies; }
                set { _Bodies = value; }
            }

            public Features_cls Features {
                get { return _Features; }
                set { _Features = value; }
            }

            /// <summary>
            /// Returns new Body objects copied from Bodies, so changes to the returned list or its
            /// items do not reach this object.
            /// </summary>
            public List<Body> ReturnBodyList() {
                List<Body> Bodie_List = new List<Body>();
                foreach (Body curItem in this.Bodies) {
                    Body NewBody = new Body();
                    NewBody.Copy(curItem);
                    Bodie_List.Add(NewBody);
                }
                return Bodie_List;
            }
        }


        /// <summary>
        /// Component list of an assembly; the reset empties it.
        /// </summary>
        public class Assembly_cls {
            private List<Component> _Components;

            public Assembly_cls() {
                Components = new List<Component>();
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Components.Clear();
            }

            public List<Component> Components {
                get { return _Components; }
                set { _Components = value; }
            }
        } //Assembly_cls : class



        /// <summary>
        /// End time and duration of a run. The start time is fed in by PLMJobManager_CheckBoxData,
        /// not read from XML here.
        /// </summary>
        public class RunDataPerformance_cls {
            private string _EndDateTime;
            private DateTime _StartDateTime_AsDateTime;

            public RunDataPerformance_cls() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                EndDateTime = "";
            }

            public string EndDateTime {
                get { return _EndDateTime; }
                set { _EndDateTime = value; }
            }
          

            /// <summary>
            /// Parsed by RunDateTimeConvertToDateTime from EndDateTime on every read.
            /// </summary>
            public DateTime EndDateTime_AsDateTime {
                get { return Data_cls.RunDateTimeConvertToDateTime(EndDateTime); }
            }

            /// <summary>
            /// PLMJobManager_CheckBoxData.RunDataPerformance copies
            /// RunData.StartDateTime_AsDateTime into this on every read of that property.
            /// </summary>
            public DateTime StartDateTime_AsDateTime {
                get { return _StartDateTime_AsDateTime; }
                set { _StartDateTime_AsDateTime = value; }
            }

            /// <summary>
            /// End minus start. A zero result is replaced by one tick, so the span is never zero;
            /// it is negative when the end lies before the start.
            /// </summary>
            public TimeSpan DurationTimeSpan {
                get {
                    TimeSpan TimeSpanBuf = (EndDateTime_AsDateTime).Subtract(StartDateTime_AsDateTime);
                    if (TimeSpanBuf.Ticks==0) {TimeSpanBuf = new TimeSpan(1);}
                    return TimeSpanBuf;
                }
                }





        }//RunDataPerformance_cls :class

        /// <summary>
        /// Name, release, build date and license text of the program that wrote the data.
        /// </summary>
        public class ProgramData_cls {
            private string _ProgramName;
            private string _ProgramRelease;
            private string _BuildDate;
            private string _CustomLicense;

            public ProgramData_cls() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                BuildDate = "";
                CustomLicense = "";
                ProgramName = "";
                ProgramRelease = "";
            }

            public string ProgramName {
                get { return _ProgramName; }
                set { _ProgramName = value; }
            }

            public string ProgramRelease {
                get { return _ProgramRelease; }
                set { _ProgramRelease = value; }
            }

            public string BuildDate {
                get { return _BuildDate; }
                set { _BuildDate = value; }
            }

            public string CustomLicense {
                get { return _CustomLicense; }
                set { _CustomLicense = value; }
            }

            /// <summary>
            /// The format has only {0}, so only the trimmed ProgramRelease reaches the output. All
            /// spaces are then removed, so ' R 7 ' becomes 'R7'.
            /// </summary>
            public string NxCheckBoxVer {
                get { return String.Format("{0}", (ProgramRelease.Trim()), (BuildDate.TrimStart('('))).Replace(" ",""); }
            }

        }//ProgramData_cls :class


        /// <summary>
        /// Action and step timestamps of a run, stored as strings and parsed on demand by the
        /// *_AsDateTime properties.
        /// </summary>
        public class RunData_cls {
            private string _Action;
            private string _StructureSyncReturnValue;
            private string _UpdateAllViewsReturnValue;
            private string _StartDateTime;
            private string _StartLoadPartDateTime;
            private string _EndLoadPartDateTime;
            private string _StartUpdateDateTime;
            private string _EndUpdateDateTime;
            private string _DetailOption;

            public RunData_cls() {
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Action = "";
                StartDateTime = "";
            }


            public string Action {
                get { return _Action; }
                set { _Action = value; }
            }

            public string StructureSyncReturnValue {
                get { return _StructureSyncReturnValue; }
                set { _StructureSyncReturnValue = value; }
            }

            public string UpdateAllViewsReturnValue {
                get { return _UpdateAllViewsReturnValue; }
                set { _UpdateAllViewsReturnValue = value; }
            }

            public string StartDateTime {
                get { return _StartDateTime; }
                set { _StartDateTime = value; }
            }

            [XmlIgnore]
            public DateTime StartDateTime_AsDateTime {
                // XmlIgnore keeps this parsed form out of the XML; only the string form is written
                // and read.
                get { return RunDateTimeConvertToDateTime(StartDateTime); }
            }

            public string StartLoadPartDateTime {
                get { return _StartLoadPartDateTime; }
                set { _StartLoadPartDateTime = value; }
            }

            [XmlIgnore]
            public DateTime StartLoadPartDateTime_AsDateTime {
                get { return RunDateTimeConvertToDateTime(StartLoadPartDateTime); }
            }

            public string EndLoadPartDateTime {
                get { return _EndLoadPartDateTime; }
                set { _EndLoadPartDateTime = value; }
            }

            [XmlIgnore]
            public DateTime EndLoadPartDateTime_AsDateTime {
                get { return RunDateTimeConvertToDateTime(EndLoadPartDateTime); }
            }

  

            /// <summary>
            /// Load end minus load start, with a zero result replaced by one tick, as in
            /// RunDataPerformance_cls.
            /// </summary>
            public TimeSpan LoadPartDurationTimeSpan {
                get {
                    TimeSpan TimeSpanBuf = (EndLoadPartDateTime_AsDateTime).Subtract(StartLoadPartDateTime_AsDateTime);
                    if (TimeSpanBuf.Ticks==0) {TimeSpanBuf = new TimeSpan(1);}
                    return TimeSpanBuf;
                }
                 }

            public string StartUpdateDateTime {
                get { return _StartUpdateDateTime; }
                set { _StartUpdateDateTime = value; }
            }

            [XmlIgnore]
            public DateTime StartUpdateDateTime_AsDateTime {
                get{ return RunDateTimeConvertToDateTime(StartUpdateDateTime); }}

            public string EndUpdateDateTime {
                get { return _EndUpdateDateTime; }
                set { _EndUpdateDateTime = value; }
            }

            [XmlIgnore]
            public DateTime EndUpdateDateTime_AsDateTime {
                get {return RunDateTimeConvertToDateTime(EndUpdateDateTime); }}


            public string DetailOption {
                get { return _DetailOption; }
                set { _DetailOption = value; }
            }
        }



        /// <summary>
        /// Release, version, syslog file name and assembly load options of the run.
        /// </summary>
        public class NxData_cls {
            private string NXRelease_lp;
            private double _NXReleaseAsDouble;
            private string _NXVersion;
            private AssemblyLoadOptions_cls _AssemblyLoadOptions;
            private string _NXSyslogfilename;

            /// <summary>
            /// Assembly load option settings, each kept as a string under the names given and
            /// emptied by the reset.
            /// </summary>
            public class AssemblyLoadOptions_cls {
                private string _load_options;
                private string _parts_list;
                private string _update;
                private string _emphasize;
                private string _emphasize_color;
                private string _failure_action;
                private string _load_latest;
                private string _load_components;
                private string _load_fully;
                private string _load_substitution;
                private string _apply_to_all_levels;
                private string _load_wave_data;
                private string _load_wave_parents;

                public AssemblyLoadOptions_cls() {
                    ResetToDefaultValue();
                }

                public void ResetToDefaultValue() {
                    apply_to_all_levels = "";
                    emphasize = "";
                    emphasize_color = "";
                    failure_action = "";
                    load_components = "";
                    load_fully = "";
                    load_latest = "";
                    load_options = "";
                    load_substitution = "";
                    load_wave_data = "";
                    load_wave_parents = "";
                    parts_list = "";
                    update = "";
                }

                public string load_options {
                    get { return _load_options; }
                    set { _load_options = value; }
                }

                public string parts_list {
                    get { return _parts_list; }
                    set { _parts_list = value; }
                }

                public string update {
                    get { return _update; }
                    set { _update = value; }
                }

                public string emphasize {
                    get { return _emphasize; }
                    set { _emphasize = value; }
                }

                public string emphasize_color {
                    get { return _emphasize_color; }
                    set { _emphasize_color = value; }
                }

                public string failure_action {
                    get { return _failure_action; }
                    set { _failure_action = value; }
                }

                public string load_latest {
                    get { return _load_latest; }
                    set { _load_latest = value; }
                }

                public string load_components {
                    get { return _load_components; }
                    set { _load_components = value; }
                }

                public string load_fully {
                    get { return _load_fully; }
                    set { _load_fully = value; }
                }

                public string load_substitution {
                    get { return _load_substitution; }
                    set { _load_substitution = value; }
                }

                public string apply_to_all_levels {
                    get { return _apply_to_all_levels; }
                    set { _apply_to_all_levels = value; }
                }

                public string load_wave_data {
                    get { return _load_wave_data; }
                    set { _load_wave_data = value; }
                }

                public string load_wave_parents {
                    get { return _load_wave_parents; }
                    set { _load_wave_parents = value; }
                }

            } //NxData_cls.AssemblyLoadOptions_cls :class


            /// <summary>
            /// AssemblyLoadOptions must exist before ResetToDefaultValue, which resets it.
            /// </summary>
            public NxData_cls() {
                AssemblyLoadOptions = new AssemblyLoadOptions_cls();
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                AssemblyLoadOptions.ResetToDefaultValue();
                NXRelease = "";
                NXVersion = "";
                NXReleaseAsDouble = 0.0;
                NXSyslogfilename = "";
            }

            /// <summary>
            /// When the text starts with 'N', NXReleaseAsDouble is derived through
            /// StringFilterNumBeginnL and JF_Convert.JF_Val with 0.0 as fallback. Any other text
            /// leaves NXReleaseAsDouble at its previous value, and null throws at StartsWith.
            /// </summary>
            public string NXRelease {
                get { return NXRelease_lp; }
                set{
                    NXRelease_lp = value;
                    if (value.StartsWith("N")) {
                        NXReleaseAsDouble = JF_Convert.JF_Val(JF_ToolsString.StringFilterNumBeginnL(value, ""), ' ', ',', 0.0);
                    }
                }
            }

            public double NXReleaseAsDouble {
                get { return _NXReleaseAsDouble; }
                set { _NXReleaseAsDouble = value; }
            }

            public string NXVerPrint {
                get{ return NXRelease + "[" + NXVersion + "]"; }
                }

            /// <summary>
            /// Formats with the current culture and then turns a comma into '.', so 12.5 prints as
            /// 'Nx12.5' whether the culture uses comma or dot.
            /// </summary>
            public string NXVerPrintShort {
                get{
                    return "Nx" +NXReleaseAsDouble.ToString().Replace(",",".");
                }
            }

            public string NXVersion {
                get { return _NXVersion; }
                set { _NXVersion = value; }
            }

            public AssemblyLoadOptions_cls AssemblyLoadOptions {
                get { return _AssemblyLoadOptions; }
                set { _AssemblyLoadOptions = value; }
            }

            public string NXSyslogfilename {
                get { return _NXSyslogfilename; }
                set { _NXSyslogfilename = value; }
            }
        }


        /// <summary>
        /// Part-level check data: header, model, assembly, drawings and entities.
        /// </summary>
        public class CheckBoxData_cls {
            private PartHeader_cls _PartHeader;
            private ModelData_cls _ModelData;
            private Assembly_cls _AssemblyData;
            private List<Drawing> _Drawings;
            private List<Entity> _Entities;

            /// <summary>
            /// All members are created before ResetToDefaultValue, because the reset resets or
            /// clears each of them.
            /// </summary>
            public CheckBoxData_cls() {
                PartHeader = new PartHeader_cls();
                ModelData = new ModelData_cls();
                AssemblyData = new Assembly_cls();
                Drawings = new List<Drawing>();
                Entities = new List<Entity>();
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                PartHeader.ResetToDefaultValue();
                ModelData.ResetToDefaultValues();
                AssemblyData.ResetToDefaultValue();
                Drawings.Clear();
                Entities.Clear();
            }

            public PartHeader_cls PartHeader {
                get { return _PartHeader; }
                set { _PartHeader = value; }
            }

            public ModelData_cls ModelData {
                get { return _ModelData; }
                set { _ModelData = value; }
            }

            public Assembly_cls AssemblyData {
                get { return _AssemblyData; }
                set { _AssemblyData = value; }
            }

            public List<Drawing> Drawings {
                get { return _Drawings; }
                set { _Drawings = value; }
            }

            public List<Entity> Entities {
                get { return _Entities; }
                set { _Entities = value; }
            }
        }


        /// <summary>
        /// Root object that the XML file maps to. Its five sections are created in the constructor
        /// and reset together by ResetToDefaultValue.
        /// </summary>
        public class PLMJobManager_CheckBoxData {
            private ProgramData_cls _ProgramData;
            private RunData_cls _RunData;
            private NxData_cls _NxData;
            private CheckBoxData_cls _CheckBoxData;
            private RunDataPerformance_cls RunDataPerformance_lp;

            public PLMJobManager_CheckBoxData() {
                ProgramData = new ProgramData_cls();
                RunData = new RunData_cls();
                NxData = new NxData_cls();
                CheckBoxData = new CheckBoxData_cls();
                RunDataPerformance = new RunDataPerformance_cls();
                ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                ProgramData.ResetToDefaultValue();
                RunData.ResetToDefaultValue();
                NxData.ResetToDefaultValue();
                CheckBoxData.ResetToDefaultValue();
                RunDataPerformance.ResetToDefaultValue();
            }

            public ProgramData_cls ProgramData {
                get { return _ProgramData; }
                set { _ProgramData = value; }
            }

            public RunData_cls RunData {
                get { return _RunData; }
                set { _RunData = value; }
            }

            public NxData_cls NxData {
                get { return _NxData; }
                set { _NxData = value; }
            }

            public CheckBoxData_cls CheckBoxData {
                get { return _CheckBoxData; }
                set { _CheckBoxData = value; }
            }

            /// <summary>
            /// Every read parses RunData.StartDateTime and copies it into the performance object,
            /// so RunData must be set before this is read. An unparsable start gives
            /// RunDateTimeConvertToDateTime's fallback.
            /// </summary>
            public RunDataPerformance_cls RunDataPerformance {
                get {
                    RunDataPerformance_lp.StartDateTime_AsDateTime = this.RunData.StartDateTime_AsDateTime;
                    return RunDataPerformance_lp;
                }
                set { RunDataPerformance_lp = value; }
            }
        }//:class


        /// <summary>
        /// Part identity and history: client name and its compare form, up to twenty history lines
        /// with their parsed list, units, description, attributes and expressions.
        /// </summary>
        public class PartHeader_cls {
            private PartHistoryDataList_cls _PartHistory_Data;
            private PartManagedBy_enum _PartManagedBy;
            private string CliName_lp;
            private string CliNameForCompare_lp;
            /// <summary>
            /// Raw history lines. Each setter also appends its text to PartHistory_Data, which
            /// ignores empty text.
            /// </summary>
            private string PartHistory_1_lp, PartHistory_2_lp, PartHistory_3_lp, PartHistory_4_lp, PartHistory_5_lp;
            private string PartHistory_6_lp, PartHistory_7_lp, PartHistory_8_lp, PartHistory_9_lp, PartHistory_10_lp;
            private string PartHistory_11_lp, PartHistory_12_lp, PartHistory_13_lp, PartHistory_14_lp;
            private string PartHistory_15_lp, PartHistory_16_lp, PartHistory_17_lp, PartHistory_18_lp;
            private string PartHistory_19_lp, PartHistory_20_lp;
            private string _Units;
            private string _PartDescription;
            private List<Attribute> _Attributes;
            private List<Expression> _Expressions;
            private PartHisoryData_cls NXPartHistoryOfCurProc_lp;
            private PartHisoryData_cls NXPartHistoryOfLastSave_lp;
            private string NXPartHistoryShort_lp = "";

            public enum PartManagedBy_enum {
                UnNown = 1,
                Native = 2,
                TC = 4
            }
            
            public PartHeader_cls() {
                PartHistory_Data = new PartHistoryDataList_cls();
                Attributes = new List<Attribute>();
                Expressions = new List<Expression>();
                ResetToDefaultValue();
            }

            public PartHistoryDataList_cls PartHistory_Data {
                get { return _PartHistory_Data; }
                set { _PartHistory_Data = value; }
            }

            /// <summary>
            /// The CliName resets leave PartManagedBy unchanged for empty text, so PartManagedBy is
            /// set to UnNown explicitly. The empty history assignments add nothing, and
            /// PartHistory_Data is cleared at the end.
            /// </summary>
            public void ResetToDefaultValue() {
                CliName = "";
                CliNameForCompare = "";
                PartHistory_1 = "";
                PartHistory_2 = "";
                PartHistory_3 = "";
                PartHistory_4 = "";
                PartHistory_5 = "";
                PartHistory_6 = "";
                PartHistory_7 = "";
                PartHistory_8 = "";
                PartHistory_9 = "";
                PartHistory_10 = "";
                PartHistory_11 = "";
                PartHistory_12 = "";
                PartHistory_13 = "";
                PartHistory_14 = "";
                PartHistory_15 = "";

                Units = "";

                PartManagedBy = PartManagedBy_enum.UnNown;
                PartDescription = "";

                Attributes.Clear();
                Expressions.Clear();

                PartHistory_Data.ResetToDefaultValue();
            }

            /// <summary>
            /// Skips the first list entry and returns the first later entry whose text contains 'NX
            /// ' plus NXVer, or 'Unigraphics V'. Returns null when none does. In the condition '|'
            /// binds tighter than '&amp;&amp;', so the skip flag gates both text tests together.
            /// </summary>
            public PartHistoryItem_cls PartHistoryNum_PartWasLastSaved_inNxVer(string NXVer) {
                //GetThesaveEntryFromCurRunNxVer 
                bool SkipFirstEntry = false;
                string ProcessVer = "NX" + " " + NXVer;
                PartHistoryItem_cls cur = new PartHistoryItem_cls();
                foreach (PartHistoryItem_cls curObj in this.PartHistory_Data.PartHistoryList) {
                    cur = curObj;

                    if (SkipFirstEntry && cur.PartHistoryText.Contains(ProcessVer) | cur.PartHistoryText.Contains("Unigraphics V")) {
                        return cur;
                    }
                    SkipFirstEntry = true;
                }
                return null;
            }


            [XmlIgnore()]
            public PartManagedBy_enum PartManagedBy {
                get {return _PartManagedBy;}
                set { _PartManagedBy = value;}
            }


            /// <summary>
            /// Parsed from PartHistory_1 on first read and then kept, so later changes to
            /// PartHistory_1 do not refresh it.
            /// </summary>
            public PartHisoryData_cls NXPartHistoryOfCurProc {
                get {
                    if (NXPartHistoryOfCurProc_lp == null) {
                        NXPartHistoryOfCurProc_lp = new PartHisoryData_cls((PartHistory_1));
                    }
                    return NXPartHistoryOfCurProc_lp;
                }
            }

            /// <summary>
            /// Same lazy parse as above, built from PartHistory_2.
            /// </summary>
            public PartHisoryData_cls NXPartHistoryOfLastSave {
                get {
                    if (NXPartHistoryOfLastSave_lp == null) {
                        NXPartHistoryOfLastSave_lp = new PartHisoryData_cls((PartHistory_2));
                    }
                    return NXPartHistoryOfLastSave_lp;
                }
            }

            public string NXPartHistoryShort {
                get{
                    if (NXPartHistoryShort_lp == "" ) {
                        PartHisoryData_cls TempData3_save_2 = new PartHisoryData_cls((PartHistory_3));
                        PartHisoryData_cls TempData4_save_3 = new PartHisoryData_cls((PartHistory_4));

                        NXPartHistoryShort_lp = String.Format("{0}(used) <-## {1}(save last) <-## {2}(save sec.Last) <-## {3}(save third.Last)",(NXPartHistoryOfCurProc.NxVersionInfo),(NXPartHistoryOfLastSave.NxVersionInfo),(TempData3_save_2.NxVersionInfo),(TempData4_save_3.NxVersionInfo));
                    }
                    return NXPartHistoryShort_lp;
                }
            }





            public string PartHistory_1 {
                get { return PartHistory_1_lp; }
                set{ PartHistory_1_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_2 {
                get { return PartHistory_2_lp; }
                set { PartHistory_2_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_3 {
                get { return PartHistory_3_lp; }
                set { PartHistory_3_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_4 {
                get { return PartHistory_4_lp; }
                set { PartHistory_4_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_5 {
                get { return PartHistory_5_lp; }
                set { PartHistory_5_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_6 {
                get { return PartHistory_6_lp; }
                set { PartHistory_6_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_7 {
                get { return PartHistory_7_lp; }
                set { PartHistory_7_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_8 {
                get { return PartHistory_8_lp; }
                set { PartHistory_8_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_9 {
                get { return PartHistory_9_lp; }
                set { PartHistory_9_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_10 {
                get { return PartHistory_10_lp; }
                set { PartHistory_10_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_11 {
                get { return PartHistory_11_lp; }
                set { PartHistory_11_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_12 {
                get { return PartHistory_12_lp; }
                set { PartHistory_12_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_13 {
                get { return PartHistory_13_lp; }
                set { PartHistory_13_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_14 {
                get { return PartHistory_14_lp; }
                set { PartHistory_14_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_15 {
                get { return PartHistory_15_lp; }
                set { PartHistory_15_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_16 {
                get { return PartHistory_16_lp; }
                set { PartHistory_16_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_17 {
                get { return PartHistory_17_lp; }
                set { PartHistory_17_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_18 {
                get { return PartHistory_18_lp; }
                set { PartHistory_18_lp = value; PartHistory_Data.Add(value); }
            }

            public string PartHistory_19 {
                get { return PartHistory_19_lp; }
                set { PartHistory_19_lp = value; PartHistory_Data.Add(value); }
            }
            
            public string PartHistory_20 {
                get { return PartHistory_20_lp; }
                set { PartHistory_20_lp = value; PartHistory_Data.Add(value); }
            }

            public string Units {
                get { return _Units; }
                set { _Units = value; }
            }

            public string PartDescription {
                get { return _PartDescription; }
                set { _PartDescription = value; }
            }

            public List<Attribute> Attributes {
                get { return _Attributes; }
                set { _Attributes = value; }
            }

            public List<Expression> Expressions {
                get { return _Expressions; }
                set { _Expressions = value; }
            }

            public string CliName{
                get { return CliName_lp; }
                set{
                    // Removes every leading '[' and trailing ']', so '[[a]]' becomes 'a', then
                    // sets the compare form too. Null throws.
                    value = value.TrimStart('[').TrimEnd(']');
                    CliName_lp = value;
                    CliNameForCompare = value;
                    }
                }

            /// <summary>
            /// header[true] gives the compare form and header[false] the raw name. IndexerName
            /// exposes this indexer as CliNamePrint to other .NET languages.
            /// </summary>
            [System.Runtime.CompilerServices.IndexerName("CliNamePrint")]
            public string this[bool PrintNameForCompare] {
                get{
                    if (PrintNameForCompare) {
                        return this.CliNameForCompare;
                    } else {
                        return this.CliName;
                    }
                }
            }

            [XmlIgnore()]
            public string CliNameForCompare {
                get { return CliNameForCompare_lp; }
                set {
                    CliNameForCompare_lp = value;
                    if (value != "") {
                        if (value.StartsWith("@DB")) {
                            CliNameForCompare_lp = value;
                            PartManagedBy=PartManagedBy_enum.TC;
                        } else {
                            CliNameForCompare_lp =JF_ToolsFile.ParsePath_NE(value);
                            PartManagedBy=PartManagedBy_enum.Native;
                        }
                    }
                }
            }



            /// <summary>
            /// One parsed history line: number, date text and parsed date, and the text after the
            /// date. Setting PartHistoryText parses it again.
            /// </summary>
            public class PartHistoryItem_cls {
                private string PartHistoryText_lp;

                private string _PartHistoryDate_str;
                private string _PartHistoryTextAfterDate;
                private DateTime _PartHistoryDate;
                private bool? PartHistoryDate_Info_isRefiled;
                private Int32 _Num;

                public PartHistoryItem_cls() {
                    PartHistoryText_lp = "";
                    ResetToDefaultValue();
                }

                /// <summary>
                /// Chains to the parameterless constructor first, so the fields have their defaults
                /// before the parse runs.
                /// </summary>
                public PartHistoryItem_cls(string PartHistoryText_p)
                    : this() {
                    PartHistoryText = PartHistoryText_p;
                }

                public void ResetToDefaultValue() {
                    PartHistoryDate_str = "";
                    PartHistoryDate = new DateTime(599266080000000000);
                    Num = -1;
                }

                public string PartHistoryText {
                    get { return PartHistoryText_lp; }
                    set {
                        PartHistoryText_lp = value;
                        PartHistoryParse();
                    }
                }

                /// <summary>
                /// Splits on single spaces, so double spaces create empty tokens and shift
                /// positions. With at least five tokens, token 0 gives Num through
                /// StringFilterNumBeginnL and CTypeTryDefault (default 0), tokens 1–4 form the date
                /// text, and the rest becomes PartHistoryTextAfterDate. '7 a b c d saved by x'
                /// gives date text 'a b c d' and after-date text 'saved by x'. With fewer tokens,
                /// Num stays -1 and the date stays at the fixed default.
                /// </summary>
                private void PartHistoryParse() {
                    ResetToDefaultValue();
                    string[] TempArray = PartHistoryText.Split(' ');
                    if (TempArray.Length >= 5) {
                        int DefaultNum = 0;
                        this.Num = JF_Tools.CTypeTryDefault<int>(JF_ToolsString.StringFilterNumBeginnL(TempArray[0], ""), ref DefaultNum);
                        
                        for ( int InX = 1; InX <= 4; InX ++){
                            this.PartHistoryDate_str += TempArray[InX] + " ";
                        }
                        this.PartHistoryDate_str = this.PartHistoryDate_str.TrimEnd();
                        // Any exception leaves PartHistoryDate at the default set by the reset at
                        // the start of the parse.
                        try {
                            DateTime DefaultDate = new DateTime(599266080000000000);
                            PartHistoryDate = JF_Tools.CTypeTryDefault<DateTime>(PartHistoryDate_str, ref DefaultDate);
                        } catch (Exception ex) {
                        }
                       

                        for ( int InX = 5; InX <= TempArray.Length - 1; InX ++ ) {
                            this.PartHistoryTextAfterDate += TempArray[InX] + " ";
                        }
                        this.PartHistoryTextAfterDate = this.PartHistoryTextAfterDate.TrimEnd();

                    }
                }


                public string PartHistoryDate_str {
                    get { return _PartHistoryDate_str; }
                    set { _PartHistoryDate_str = value; }
                }
                
                public string PartHistoryTextAfterDate {
                    get { return _PartHistoryTextAfterDate; }
                    set { _PartHistoryTextAfterDate = value; }
                }

                public DateTime PartHistoryDate {
                    get { return _PartHistoryDate; }
                    set { _PartHistoryDate = value; }
                }


                /// <summary>
                /// Computed once, on the first read with non-empty text: true when the text
                /// contains 'REFILE' in any case. While the text is empty it stays null.
                /// </summary>
                public bool? isRefiled {
                    get {
                        
                        if (this.PartHistoryDate_Info_isRefiled==null && this.PartHistoryText != "") {
                            this.PartHistoryDate_Info_isRefiled = PartHistoryText.ToUpper().Contains("REFILE");
                        }

                        return PartHistoryDate_Info_isRefiled;
                    }
                }

                public Int32 Num {
                    get { return _Num; }
                    set { _Num = value; }
                }

                /// <summary>
                /// Requires equal Num. When both dates differ from the fixed default, the dates
                /// must be identical or exactly 60 minutes apart and the after-date texts equal
                /// ignoring case; otherwise the whole texts must match ignoring case. Items
                /// numbered 5, dated one hour apart, with the same text, count as equal.
                /// </summary>
                private static bool OperatorCompareIsEqual(PartHistoryItem_cls PartHistory1, PartHistoryItem_cls PartHistory2) {
                    bool TmpRetVal = (PartHistory1.Num == PartHistory2.Num);
                    if (!(PartHistory1.PartHistoryDate.CompareTo(new DateTime(599266080000000000)) == 0) && !(PartHistory2.PartHistoryDate.CompareTo(new DateTime(599266080000000000)) == 0)) {
                        TimeSpan TimeSpBufAbleit;
                        TimeSpBufAbleit = (PartHistory1.PartHistoryDate.Subtract(PartHistory2.PartHistoryDate)).Duration();
                        TmpRetVal = TmpRetVal && (TimeSpBufAbleit == new TimeSpan(0, 0, 0) || (TimeSpBufAbleit == new TimeSpan(0, 60, 0))) && (PartHistory1.PartHistoryTextAfterDate.ToUpper() == PartHistory2.PartHistoryTextAfterDate.ToUpper());
                    } else {
                        TmpRetVal = TmpRetVal && (PartHistory1.PartHistoryText.ToUpper() == PartHistory2.PartHistoryText.ToUpper());
                    }
                    return TmpRetVal;
                }

                public static bool operator ==(PartHistoryItem_cls PartHistory1, PartHistoryItem_cls PartHistory2) {
                    return (OperatorCompareIsEqual(PartHistory1,PartHistory2));
                }

                public static bool operator !=(PartHistoryItem_cls PartHistory1, PartHistoryItem_cls PartHistory2) {
                    return !(OperatorCompareIsEqual(PartHistory1,PartHistory2));
                }

                public override string ToString() {
                    return String.Format("{0} {1}",Num,PartHistoryText);
                }
                
            } //PartHistoryItem_cls: class



            /// <summary>
            /// Parsed history items with the lowest and highest item number seen. -1 in NumMin and
            /// NumMax means nothing has been added since the reset.
            /// </summary>
            public class PartHistoryDataList_cls {
                private Int32 _NumMin;
                private Int32 _NumMax;
                private List<PartHistoryItem_cls> _PartHistoryList;
                private PartHistoryItem_cls _LastInteractivSavePartHistoryItem_lp;


                public PartHistoryDataList_cls() {
                    PartHistoryList = new List<PartHistoryItem_cls>();
                    LastInteractivSavePartHistoryItem_lp = new PartHistoryItem_cls();

                    ResetToDefaultValue();
                }

                public void ResetToDefaultValue() {
                    PartHistoryList.Clear();
                    NumMin = -1;
                    NumMax = -1;
                }

                public Int32 NumMin {
                    get { return _NumMin; }
                    set { _NumMin = value; }
                }

                public Int32 NumMax {
                    get { return _NumMax; }
                    set { _NumMax = value; }
                }

                public List<PartHistoryItem_cls> PartHistoryList {
                    get { return _PartHistoryList; }
                    set { _PartHistoryList = value; }
                }

                [XmlIgnore()]
                private Int32 LastInteractivSavePartHistory_CountBuf;
                /// <summary>
                /// Recomputed only when the list count has changed since the last read. Skipping
                /// index 0, it goes through items whose isRefiled is false and keeps one whose Num
                /// is higher than the current pick. Items with null isRefiled, which have empty
                /// text, are skipped too. The pick starts from the previous result, first an empty
                /// item with Num -1, so it only moves to higher numbers.
                /// </summary>
                public PartHistoryItem_cls LastInteractivSavePartHistoryItem {
                    get {
                        if ((LastInteractivSavePartHistory_CountBuf != this.PartHistoryList.Count)) {
                            Int32 InX = 0;
                            foreach ( PartHistoryItem_cls curPartHistoryItem in this.PartHistoryList) {
                                PartHistoryItem_cls curPartHistoryItem_obj = curPartHistoryItem;


                                if (((InX > 0) && (!curPartHistoryItem_obj.isRefiled == true))) {
                                    if (LastInteractivSavePartHistoryItem_lp.Num < curPartHistoryItem.Num) {
                                        LastInteractivSavePartHistoryItem = curPartHistoryItem_obj;
                                    }
                                }
                                InX += 1;
                            }
                            LastInteractivSavePartHistory_CountBuf = this.PartHistoryList.Count;
                        }
                        
                        return LastInteractivSavePartHistoryItem_lp;
                    }
                    set { LastInteractivSavePartHistoryItem_lp = value; }
                }

                public PartHistoryItem_cls LastInteractivSavePartHistoryItem_lp {
                    get { return _LastInteractivSavePartHistoryItem_lp; }
                    set { _LastInteractivSavePartHistoryItem_lp = value; }
                }


                /// <summary>
                /// Empty text is ignored. Each added item updates NumMin and NumMax: adding items
                /// numbered 5, 3 and 8 leaves NumMin 3 and NumMax 8.
                /// </summary>
                public void Add(string PartHistoryText) {
                    if (PartHistoryText == "") { return; }
                    PartHistoryItem_cls partHistoryItem = new PartHistoryItem_cls(PartHistoryText);
                    if (!PartHistoryList.Contains(partHistoryItem)) {
                        PartHistoryList.Add(partHistoryItem);
                        if (NumMin == -1 || NumMin > partHistoryItem.Num) {
                            NumMin = partHistoryItem.Num;
                        }
                        if (NumMax < partHistoryItem.Num) {
                            NumMax = partHistoryItem.Num;
                        }
                    }
                }

            } //PartHistoryDataList_cls: class 


            /// <summary>
            /// Extracts the program version text and a refile flag from one history line.
            /// </summary>
            public class PartHisoryData_cls {
                private Int32 _PartHistoryNum;
                private string _DateAsString;
                private string _OperatingSystemInfo;
                private string _UserName;
                private string _NxVersionInfo;
                private string _ProcessInfo;
                private bool _isRefile;
                private string PartHistory_lp;

                public PartHisoryData_cls() {
                    ResetToDefaultValue();
                }

                public PartHisoryData_cls(string PartHistory_p) : this() {
                    PartHistory = PartHistory_p;
                }

                public void ResetToDefaultValue() {
                    PartHistoryNum = 0;
                    DateAsString = "";
                    OperatingSystemInfo = "";
                    UserName = "";
                    NxVersionInfo = "";
                    ProcessInfo = "";
                    isRefile = false;
                }

                public Int32 PartHistoryNum {
                    get { return _PartHistoryNum; }
                    set { _PartHistoryNum = value; }
                }

                public string DateAsString {
                    get { return _DateAsString; }
                    set { _DateAsString = value; }
                }

                public string OperatingSystemInfo {
                    get { return _OperatingSystemInfo; }
                    set { _OperatingSystemInfo = value; }
                }
                public string UserName {
                    get { return _UserName; }
                    set { _UserName = value; }
                }

                public string NxVersionInfo {
                    get { return _NxVersionInfo; }
                    set { _NxVersionInfo = value; }
                }

                public string ProcessInfo {
                    get { return _ProcessInfo; }
                    set { _ProcessInfo = value; }
                }

                public bool isRefile {
                    get { return _isRefile; }
                    set { _isRefile = value; }
                }

                /// <summary>
                /// Parses again only when the text differs from the previous text ignoring case.
                /// PartHistory_old starts empty, so an empty first value is not parsed and the
                /// fields keep their reset values.
                /// </summary>
                public string PartHistory {
                    get { return PartHistory_lp; }
                    set {
                        PartHistory_lp = value;
                        if (String.Compare(PartHistory_old, PartHistory_lp ?? "", true) != 0) {
                            PartHistoryParse();
                        }
                        PartHistory_old = PartHistory_lp;
                    }
                }


                private string PartHistory_old = "";
                /// <summary>
                /// The first regex group is one of the listed keywords; the second is three digit
                /// runs and a final digit. Each '.' in the pattern is unescaped and matches any
                /// character. A match sets NxVersionInfo to the trimmed keyword, with 'Unigraphics
                /// V' shortened to 'UG', then ' V' and the numbers. Text containing 'refile' in any
                /// case gets '(refile)' appended and isRefile set.
                /// </summary>
                public void PartHistoryParse(){
                    string NxProcessiDtectRegex = @"( NX |Unigraphics V|UG/Mgr Import V|UG/Mgr Export V)([0-9]+.[0-9]+.[0-9]+.[0-9])";

                    DateAsString = "";
                    OperatingSystemInfo = "";
                    UserName = "";
                    NxVersionInfo = "";
                    ProcessInfo = "";

                    string InputText = PartHistory;
                    Regex R1 = new Regex(NxProcessiDtectRegex);
                    Match MatchBuf = R1.Match(InputText);

                    if (MatchBuf.Success && MatchBuf.Groups.Count > 2) {
                        NxVersionInfo = MatchBuf.Groups[1].Value.ToString().Trim().Replace("Unigraphics V", "UG") + " V" + MatchBuf.Groups[2].Value.ToString().Trim();
                    }

                    if (InputText.ToLower().Contains("refile")) {
                        NxVersionInfo += "(refile)";
                        isRefile = true;
                    }
                }//PartHistoryParse

            }  //PartHisoryData_cls : class

        }//PartHeader_cls :class







        /// <summary>
        /// XmlInclude registers every subtype that may appear in List&lt;Entity&gt;, so
        /// XmlSerializer can write and read them with an xsi:type attribute. A new subtype has to
        /// be listed here before it can be serialized in that list.
        /// </summary>
        [XmlInclude(typeof(Entity_Type26_SubType1))]
        [XmlInclude(typeof(Entity_Type26_SubType2))]
        [XmlInclude(typeof(Entity_Type26_SubType3))]
        [XmlInclude(typeof(Entity_Type26_SubType4))]
        [XmlInclude(typeof(Entity_Type26_SubType5))]
        [XmlInclude(typeof(Entity_Type26_SubType6))]
        [XmlInclude(typeof(Entity_Type26_SubType7))]
        [XmlInclude(typeof(Entity_Type26_SubType8))]
        [XmlInclude(typeof(Entity_Type26_SubType9))]
        [XmlInclude(typeof(Entity_Type26_SubType10))]
        [XmlInclude(typeof(Entity_Type26_SubType11))]
        [XmlInclude(typeof(Entity_Type26_SubType12))]
        [XmlInclude(typeof(Entity_Type26_SubType13))]
        [XmlInclude(typeof(Entity_Type26_SubType14))]
        [XmlInclude(typeof(Entity_Type26_SubType15))]
        [XmlInclude(typeof(Entity_Type26_SubType16))]
        [XmlInclude(typeof(Entity_Type26_SubType17))]
        [XmlInclude(typeof(Entity_Type26_SubType18))]
        [XmlInclude(typeof(Entity_Type26_SubType19))]
        [XmlInclude(typeof(Entity_Type26_SubType20))]
        [XmlInclude(typeof(Entity_Type25_SubType1))]
        [XmlInclude(typeof(Entity_Type25_SubType2))]
        [XmlInclude(typeof(Entity_Type25_SubType3))]
        [XmlInclude(typeof(Entity_Type25_SubType4))]
        [XmlInclude(typeof(Entity_Type25_SubType5))]
        [XmlInclude(typeof(Entity_Type25_SubType6))]
        [XmlInclude(typeof(Entity_Type25_SubType7))]
        [XmlInclude(typeof(Entity_Type25_SubType8))]
        [XmlInclude(typeof(Entity_Type25_SubType9))]
        [XmlInclude(typeof(Entity_Type25_SubType10))]
        [XmlInclude(typeof(Entity_Type25_SubType11))]
        [XmlInclude(typeof(Entity_Type25_SubType12))]
        [XmlInclude(typeof(Entity_Type25_SubType13))]
        [XmlInclude(typeof(Entity_Type25_SubType14))]
        [XmlInclude(typeof(Entity_Type25_SubType15))]
        [XmlInclude(typeof(Entity_Type25_SubType16))]
        [XmlInclude(typeof(Entity_Type25_SubType17))]
        [XmlInclude(typeof(Entity_Type25_SubType18))]
        [XmlInclude(typeof(Entity_Type25_SubType19))]
        [XmlInclude(typeof(Entity_Type25_SubType20))]
        [XmlInclude(typeof(Entity_Type25_SubType21))]
        [XmlInclude(typeof(Entity_Type25_SubType22))]
        [XmlInclude(typeof(Entity_Type25_SubType37))]
        [XmlInclude(typeof(Entity_Type25_SubType41))]
        public class Entity{
            private string Description_lp;
            private string Handle_lp;
            private string HandleForCompair_lp;
            private string _Name;
            private string _Subtype;
            private string _Type;

            public Entity(){
                // Description is XmlIgnore, so after reading it comes only from the constructor of
                // the concrete type.
                Description = "Unknown!!";
                ResetToDefaultValue();
            }

            public Entity(string Description_p){
                Description = "Unknown!!";
                ResetToDefaultValue();
                Description = Description_p;
            }

            public void ResetToDefaultValue() {
                Handle = "";
                Name = "";
                Type = "";
                Subtype = "";    
            }

            [XmlIgnore]
            public string Description{
                get { return Description_lp; }
                          set{ Description_lp = value; }
            }

            public string Handle {
                get { return Handle_lp; }
                // Every assignment, including empty text, recomputes HandleForCompair with
                // ToolsForData_cls.HandleForCompair(value, 3).
                set { Handle_lp = value; HandleForCompair = ToolsForData_cls.HandleForCompair(value, 3); }
            }

            [XmlIgnore()]
            public string HandleForCompair {
                get{ return HandleForCompair_lp; }
                set { HandleForCompair_lp = value; }
                }

            [XmlIgnore()]
            public string HandlePrint {
                get{ return HandleForCompair; }
            }

            public string Name {
                get { return _Name; }
                set { _Name = value; }
            }

            public string Subtype {
                get { return _Subtype; }
                set { _Subtype = value; }
            }

            public string Type {
                get { return _Type; }
                set { _Type = value; }
            }

            [XmlIgnore()]
            public string NamePrint{
                get{ 
                    // Gives text such as 'Type:[26] Subtype:[1] Desc:[UF_dim_horizontal] Name:[n]
                    // Handle:[h]', using the raw handle.
                    return "Type:["+this.Type+"] Subtype:["+this.Subtype+"] Desc:["+this.Description+"] Name:["+this.Name+"] Handle:["+this.Handle+"]";
                    }
                }

            public override string ToString() {
                return this.NamePrint;
            }


        } //Entity: class

        /// <summary>
        /// Derives from Entity_Type26, so it carries all of that class's fields, and adds one flag.
        /// </summary>
        public class Entity_Type25 : Entity_Type26{
            private bool _Entity_Type25_ImplementChecked;

            public Entity_Type25(string Description_p) : base(Description_p){
                Entity_Type25_ImplementChecked = false;
                ResetToDefaultValue();
            }

            /// <summary>
            /// None of these reset methods is virtual. This one hides the base method, so the reset
            /// that runs depends on the static type of the reference; this one calls
            /// Entity_Type26's reset.
            /// </summary>
            public void ResetToDefaultValue() {
                base.ResetToDefaultValue();
            }

            public bool Entity_Type25_ImplementChecked {
                get { return _Entity_Type25_ImplementChecked; }
                set { _Entity_Type25_ImplementChecked = value; }
            }
}//Entity_Type25: class


        /// <summary>
        /// The Type 25 subclasses differ only in the description text passed to the base. Each one
        /// sets Entity_Type25_ImplementChecked to true after its resets.
        /// </summary>
        public class Entity_Type25_SubType1 : Entity_Type25 {
            public Entity_Type25_SubType1() : base("UF_draft_note_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }


        public class Entity_Type25_SubType2 : Entity_Type25 {
            public Entity_Type25_SubType2() : base("UF_draft_label_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType3 : Entity_Type25 {
            public Entity_Type25_SubType3() : base("UF_draft_id_symbol_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType4 : Entity_Type25 {
            public Entity_Type25_SubType4() : base("UF_draft_fpt_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType5 : Entity_Type25 {
            public Entity_Type25_SubType5() : base("UF_draft_centrline_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType6 : Entity_Type25 {
            public Entity_Type25_SubType6() : base("UF_draft_crosshatch_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType7 : Entity_Type25 {
            public Entity_Type25_SubType7() : base("UF_draft_assorted_parts_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType8 : Entity_Type25 {
            public Entity_Type25_SubType8() : base("UF_draft_intersection_subtype") {
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType9 : Entity_Type25 {
            public Entity_Type25_SubType9() : base("UF_draft_target_point_subtype"){ 
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType10 : Entity_Type25 {
            public Entity_Type25_SubType10() : base("UF_draft_user_defined_subtype") {
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType11 : Entity_Type25 {
            public Entity_Type25_SubType11() : base("UF_draft_area_fill_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType12 : Entity_Type25 {
            public Entity_Type25_SubType12() : base("UF_draft_solid_fill_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType13 : Entity_Type25 {
            public Entity_Type25_SubType13() : base("UF_draft_linear_cntrln_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType14 : Entity_Type25 {
            public Entity_Type25_SubType14() : base("UF_draft_full_cir_cntrln_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        /// <summary>
        /// '?' is the description text passed for this subtype.
        /// </summary>
        public class Entity_Type25_SubType15 : Entity_Type25 {
            public Entity_Type25_SubType15() : base("?"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType16 : Entity_Type25 {
            public Entity_Type25_SubType16() : base("UF_draft_full_blt_circle_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType17 : Entity_Type25 {
            public Entity_Type25_SubType17() : base("UF_draft_part_blt_circle_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType18 : Entity_Type25 {
            public Entity_Type25_SubType18() : base("UF_draft_offset_cntrpt_subtype") {
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType19 : Entity_Type25 {
            public Entity_Type25_SubType19() : base("UF_draft_cyl_cntrln_subtype"){
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType20 : Entity_Type25 {
            public Entity_Type25_SubType20() : base("UF_draft_sym_cntrln_subtype") {
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType21 : Entity_Type25 {
            public Entity_Type25_SubType21() : base("UF_draft_block_cntrln_subtype") {
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType22 : Entity_Type25 {
            public Entity_Type25_SubType22() : base("UF_draft_label_on_parent_subtype") {
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }



        public class Entity_Type25_SubType37 : Entity_Type25{
            public Entity_Type25_SubType37() : base ("UF_draft_point_subtype") {
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
                Entity_Type25_ImplementChecked = true;
            }
        }

        public class Entity_Type25_SubType41 : Entity_Type25{
            public Entity_Type25_SubType41() : base("UF_draft_facet_subtype") {
                ResetToDefaultValue();
                ResetToDefaultValue();
                Entity_Type25_ImplementChecked = true;
            }
        }

        /// <summary>
        /// The Type 26 subclasses pass their description text to the base and reset; they add no
        /// members of their own.
        /// </summary>
        public class Entity_Type26_SubType1 : Entity_Type26 {
            public Entity_Type26_SubType1() : base("UF_dim_horizontal") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }
        }



        public class Entity_Type26_SubType2 : Entity_Type26 {
            public Entity_Type26_SubType2() : base("UF_dim_vertical") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }
        }



        public class Entity_Type26_SubType3 : Entity_Type26 {
            public Entity_Type26_SubType3() : base("UF_dim_parallel") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType4 : Entity_Type26 {
            public Entity_Type26_SubType4() : base("UF_dim_cylindrical") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType5 : Entity_Type26 {
            public Entity_Type26_SubType5() : base("UF_dim_perpendicular") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType6 : Entity_Type26 {
            public Entity_Type26_SubType6() : base("UF_dim_angular_minor") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType7 : Entity_Type26 {
            public Entity_Type26_SubType7() : base("UF_dim_angular_major") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType8 : Entity_Type26 {
            public Entity_Type26_SubType8() : base("UF_dim_arc_length") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType9 : Entity_Type26 {
            public Entity_Type26_SubType9()  : base("UF_dim_radius") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        /// <summary>
        /// Same pattern as the other Type 26 subclasses, with its own description text.
        /// </summary>
        public class Entity_Type26_SubType10 : Entity_Type26 {
            public Entity_Type26_SubType10() : base("UF_dim_diameter") {
                ResetToDefaultValue();
                ResetToDefaultValue();
           }
        }



        public class Entity_Type26_SubType11 : Entity_Type26 {
            public Entity_Type26_SubType11() : base("UF_dim_hole") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType12 : Entity_Type26 {
            public Entity_Type26_SubType12() : base("UF_dim_conc_circle"){
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType13 : Entity_Type26 {
            public Entity_Type26_SubType13() : base("UF_dim_ordinate_horiz") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType14 : Entity_Type26 {
            public Entity_Type26_SubType14() : base("UF_dim_ordinate_vert") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }
        }



        public class Entity_Type26_SubType15 : Entity_Type26 {
            public Entity_Type26_SubType15() : base("UF_dim_assorted_parts") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }
        }



        public class Entity_Type26_SubType16 : Entity_Type26 {
            public Entity_Type26_SubType16() : base("UF_dim_folded_radius") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType17 : Entity_Type26 {
            public Entity_Type26_SubType17() : base("UF_dim_chain_dimensions") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType18 : Entity_Type26 {
            public Entity_Type26_SubType18() : base("UF_dim_ordinate_origin") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }

        }



        public class Entity_Type26_SubType19 : Entity_Type26 {
            public Entity_Type26_SubType19() : base("UF_dim_perimeter") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }
        }



        public class Entity_Type26_SubType20 : Entity_Type26 {
            public Entity_Type26_SubType20() : base("UF_dim_chamfer") {
                ResetToDefaultValue();
                ResetToDefaultValue();
            }
        }




        /// <summary>
        /// Dimension-style entity: status flags, origin and text box origin, text box size, two
        /// association values and a list of TextInfo blocks.
        /// </summary>
        public class Entity_Type26 : Entity{
            private string _Status;
            private Int32 _Displayable;
            private Int32 _Tansferable;
            private string _ViewDependent;
            private Point3D _TextboxOrigin;
            private Point3D _Origin;
            private double _TextboxLength;
            private double _TextboxHeight;
            private string _AssociativesNum;
            private int _TextBlocksN;
            private List<TextInfo_cls> _TextInfoBlocks;

            /// <summary>
            /// Creates the points and the list before its own reset, which uses them. It then runs
            /// Entity's reset as well, because the hiding reset here does not call it.
            /// </summary>
            public Entity_Type26(string Description_p) : base(Description_p){
                TextboxOrigin = new Point3D();
                Origin = new Point3D();
                TextInfoBlocks = new List<TextInfo_cls>();

                AssocEnt1_ForCompair_lp = false;
                AssocEnt2_ForCompair_lp = false;

                ResetToDefaultValue();
                base.ResetToDefaultValue();
            }

            public void ResetToDefaultValue() {
                Status = "";
                // The points are reset to the decimal given here rather than the Point3D default
                // argument. Each Point3D reset also sets the shared tolerance back to 0.00001.
                TextboxOrigin.ResetToDefaultValue(new decimal(-1, -1, -1, true, 0));
                Origin.ResetToDefaultValue(new decimal(-1, -1, -1, true, 0));
                TextInfoBlocks.Clear();
            }

            public string Status {
                get { return _Status; }
                set { _Status = value; }
            }

            public int Displayable {
                get { return _Displayable; }
                set { _Displayable = value; }
            }

            public int Tansferable {
                get { return _Tansferable; }
                set { _Tansferable = value; }
            }

            public string ViewDependent {
                get { return _ViewDependent; }
                set { _ViewDependent = value; }
            }

            public Point3D TextboxOrigin {
                get { return _TextboxOrigin; }
                set { _TextboxOrigin = value; }
            }

            public Point3D Origin {
                get { return _Origin; }
                set { _Origin = value; }
            }

            public double TextboxLength {
                get { return _TextboxLength; }
                set { _TextboxLength = value; }
            }

            public double TextboxHeight {
                get { return _TextboxHeight; }
                set { _TextboxHeight = value; }
            }

            public string AssociativesNum {
                get { return _AssociativesNum; }
                set { _AssociativesNum = value; }
            }

            public int TextBlocksN {
                get { return _TextBlocksN; }
                set { _TextBlocksN = value; }
            }

            /// <summary>
            /// XmlElement writes each block as its own &lt;TextInfo&gt; element directly inside the
            /// entity, with no wrapping list element.
            /// </summary>
            [XmlElement(ElementName="TextInfo")]
            public List<TextInfo_cls> TextInfoBlocks {
                get { return _TextInfoBlocks; }
                set { _TextInfoBlocks = value; }
            }

            /// <summary>
            /// Two blocks give 'TextInfo-1:(…)/TextInfo-2:(…)/' before StringTrimRNChars(…, 1) is
            /// applied.
            /// </summary>
            public string TextInfoBlocks_as_string() {
                string Buf = "";
                int I = 0;
                foreach (TextInfo_cls curItem in this.TextInfoBlocks) {
                    TextInfo_cls curItem_obj = curItem;
                    I += 1;
                    Buf += String.Format("TextInfo-{0}:({1})/", I, curItem_obj.TextsInfo_as_string());
                }
                Buf = JF_ToolsString.StringTrimRNChars(Buf, 1);
                return Buf;
            }

            private string AssocEnt1_lp;
            private bool AssocEnt1_ForCompair_lp;
          
            /// <summary>
            /// The literal text '(null)' marks no association; any other value, even empty text,
            /// sets AssocEnt1_HasAssoc to true. XML reading goes through this setter, so the
            /// XmlIgnore flag is rebuilt on load.
            /// </summary>
            public string AssocEnt1 {
                get { return AssocEnt1_lp; }
                set {
                    if (value == "(null)") {
                        AssocEnt1_HasAssoc = false;
                    } else {
                        AssocEnt1_HasAssoc = true;
                    }
                    AssocEnt1_lp = value;
                }
            }

            [XmlIgnore]
            public bool AssocEnt1_HasAssoc {
                get { return AssocEnt1_ForCompair_lp; }
                set { AssocEnt1_ForCompair_lp = value; }
            }

            private string AssocEnt2_lp;
            private bool AssocEnt2_ForCompair_lp;

            /// <summary>
            /// Same rule as AssocEnt1, kept in AssocEnt2_HasAssoc.
            /// </summary>
            public string AssocEnt2 {
                get { return AssocEnt2_lp; }
                set {
                    if (value == "(null)") {
                        AssocEnt2_HasAssoc = false;
                    } else {
                        AssocEnt2_HasAssoc = true;
                    }
                    AssocEnt2_lp = value;
                }
            }

            [XmlIgnore]
            public bool AssocEnt2_HasAssoc {
                get { return AssocEnt2_ForCompair_lp; }
                set { AssocEnt2_ForCompair_lp = value; }
            }


            [XmlIgnore()]
            public string NamePrint_Origin{
                get{
                    return this.NamePrint + "\r\n |                   Origin....:[" + this.Origin.ToString() + "]";}
                }

            [XmlIgnore()]
            public string NamePrint_OriginAndAllTextBlkInfos{
                get{
                    return this.NamePrint + "\r\n |                   Origin....:[" + this.Origin.ToString() + "]" + "\r\n |                   Text.Value:[" + this.TextInfoBlocks_as_string() + "]";
                }
            }

            /// <summary>
            /// entity[drawings] adds the location that ToolsForData_cls.ViewDependentData finds in
            /// the given drawings, followed by the text blocks.
            /// </summary>
            public string this[List<Drawing> Drawings_p] {
                get{
                    return this.NamePrint_Origin + "\r\n |                   Location..:[" + ToolsForData_cls.ViewDependentData(Drawings_p,this) + "]" + "\r\n |                   Text.Value:[" + this.TextInfoBlocks_as_string() + "]";
                }
            }

            public override string ToString() {
                return base.ToString();
            }

        }//Entity_Type26 :class


            /// <summary>
            /// One text block of an entity: type, font, size, angle, line count and its lines, with
            /// a static compare method used by ==.
            /// </summary>
            public class TextInfo_cls {
                private string _TextType;
                private string _TextFont;
                private double _TextSize;
                private string _TextAngle;
                private int _TextNumLines;
                private Texts_cls _Texts;

                private bool _Res_Processed;
                private bool _Res_Ok;
                private static Settings_cls.TextCompairMethod_enum TextCompairMethode_lp = Settings_cls.TextCompairMethod_enum.RemoveLeadingTrailingZeros;

                public TextInfo_cls(){
                    Texts = new Texts_cls();
                    Res_Processed = false;
                    Res_Ok = false;
                    ResetToDefaultValue();
                }

                public enum TextTypes_Enum {
                    DIM = 1,
                    TOL = 3,
                    Text = 6
                }


                public void ResetToDefaultValue() {
                    TextType = "";
                    TextSize = 0.0;
                    TextNumLines = 0;
                    TextAngle = "";
                    Texts.TextValues_OrigXml.Clear();
                }


                public string TextType {
                    get { return _TextType; }
                    set { _TextType = value; }
                }

                /// <summary>
                /// Maps the codes '1', '3', '5' and '6' to labels such as '3.DIM.Tolerance'; any
                /// other value is returned as it is.
                /// </summary>
                public string TextTypeTranslated {
                    get{
                        switch(this.TextType){
                            case "1":
                                return this.TextType + ".DIM.Value";
                            case "3":
                                return this.TextType + ".DIM.Tolerance";
                            case "5":
                                return this.TextType + ".DIM.PreText";
                            case "6":
                                return this.TextType + ".DIM.ExtText";
                            default:
                                return this.TextType;
                        }
                    }
                }

                public string TextFont {
                    get { return _TextFont; }
                    set { _TextFont = value; }
                }

                public double TextSize {
                    get { return _TextSize; }
                    set { _TextSize = value; }
                }

                public string TextAngle {
                    get { return _TextAngle; }
                    set { _TextAngle = value; }
                }

                public int TextNumLines {
                    get { return _TextNumLines; }
                    set { _TextNumLines = value; }
                }

                public Texts_cls Texts {
                    get { return _Texts; }
                    set { _Texts = value; }
                }

                [XmlIgnore]
                public bool Res_Processed {
                    get { return _Res_Processed; }
                    set { _Res_Processed = value; }
                }

                [XmlIgnore]
                public bool Res_Ok {
                    get { return _Res_Ok; }
                    set { _Res_Ok = value; }
                }

                public string TextAngleInDegres_as_String {
                    get{
                        double TempCTyp;
                        string TempStr;
                        try{
                            // The angle is read as radians with a dot as decimal separator, and
                            // conversion errors give an "Err:" text.
                            TempCTyp = double.Parse(this.TextAngle, System.Globalization.CultureInfo.InvariantCulture) / Math.PI * 180.0;
                            // The custom format '.00' puts no digit before the point, so 0.5
                            // degrees prints '.50 degree' and 90 prints '90.00 degree'. The
                            // separator follows the current culture.
                            TempStr = TempCTyp.ToString(".00") + " degree";
                        }catch(Exception ex){
                            TempStr = string.Format("Err:Convert:{0} to Degrese",this.TextAngle);
                        }
                        return TempStr;
                    }
                }

                public string TextsInfo_as_string() {
                    // Gives text such as "Texts:['a'//'b']/Type:[1]/Font:[f]/Size:[0]/Angle:[90.00
                    // degree]".
                    return string.Format("Texts:[{0}]/{1}",this.Texts.TextValues_OrigXml_as_String_forPrint(),this.TextsInfoPropertys_as_string());
                }

                public string TextsInfoPropertys_as_string() {
                    return String.Format("Type:[{0}]/Font:[{1}]/Size:[{2}]/Angle:[{3}]",this.TextType ,this.TextFont,this.TextSize,this.TextAngleInDegres_as_String);
                }

                public override string ToString() {
                    return this.TextsInfo_as_string();
                }

                public static Settings_cls.TextCompairMethod_enum TextCompairMethode {
                    get { return TextCompairMethode_lp; }
                    set { TextCompairMethode_lp = value; }
                }

                private string TextAsTexthBuf;
                /// <summary>
                /// Caches the printed lines on first call, so later changes to Texts are not
                /// reflected.
                /// </summary>
                public string Texts_AsText() {
                    if ( TextAsTexthBuf==null)  {
                        TextAsTexthBuf = this.Texts.TextValues_OrigXml_as_String_forPrint();
                    }
                    return TextAsTexthBuf;
                }

                public static bool operator ==(TextInfo_cls TextInfo1_Obj, TextInfo_cls TextInfo2_Obj) {
                    return (OperatorCompareIsEqual(TextInfo1_Obj,TextInfo2_Obj,TextCompairMethode));
                }

                public static bool operator !=(TextInfo_cls TextInfo1_Obj, TextInfo_cls TextInfo2_Obj) {
                    return !(OperatorCompareIsEqual(TextInfo1_Obj,TextInfo2_Obj,TextCompairMethode));
                }

                /// <summary>
                /// Equal when TextType matches ignoring case and both Texts give the same compare
                /// string ignoring case. It also stores TextCompairMethode_p in the static
                /// Texts_cls.TextCompairMethode, which only affects compare lists not yet built.
                /// </summary>
                public static bool OperatorCompareIsEqual(TextInfo_cls TextInfo1_Obj_p, TextInfo_cls TextInfo2_Obj_p, Settings_cls.TextCompairMethod_enum TextCompairMethode_p) {
                    bool TmpRetVal = false;
                    string TexttoCheckForChanges = TextInfo1_Obj_p.Texts.TextValues_forCompair_as_String + TextInfo2_Obj_p.Texts.TextValues_forCompair_as_String;
                    Texts_cls.TextCompairMethode = TextCompairMethode_p;
                    if (((TextInfo1_Obj_p.TextType.ToUpper() == TextInfo2_Obj_p.TextType.ToUpper()) && (TextInfo1_Obj_p.Texts.TextValues_forCompair_as_String.ToUpper() == TextInfo2_Obj_p.Texts.TextValues_forCompair_as_String.ToUpper()))) {
                        TmpRetVal = true;
                    }

                    return TmpRetVal;
                }

            }//TextInfo_cls :class


            /// <summary>
            /// Holds a block's text lines as read from XML and derives normalized compare lines
            /// from them, logging each conversion in TextParsingProcessInfos.
            /// </summary>
            public class Texts_cls {
                private bool _Res_Processed;
                private bool _Res_Ok;
                private List<string> _TextValues_OrigXml;
                private bool _TextChangedByReplaceRefId;
                private List<string> TextParsingProcessInfos_lp;

                private List<double> TextValueAsDouble_lp;
                private static Settings_cls.TextCompairMethod_enum TextCompairMethode_lp = Settings_cls.TextCompairMethod_enum.RemoveLeadingTrailingZeros;

                public Texts_cls() {
                    Res_Processed = false;
                    Res_Ok = false;
                    TextValues_OrigXml = new System.Collections.Generic.List<string>();
                    TextChangedByReplaceRefId = false;
                    TextParsingProcessInfos_lp = new List<string>();
                    TextValueAsDouble_lp = new List<double>();
            }

                /// <summary>
                /// Same setup as the parameterless constructor, with one initial line.
                /// </summary>
                public Texts_cls(string TextValue) {
                    Res_Processed = false;
                    Res_Ok = false;
                    TextValues_OrigXml = new System.Collections.Generic.List<string>();
                    TextChangedByReplaceRefId = false;
                    TextParsingProcessInfos_lp = new List<string>();
                    TextValueAsDouble_lp = new List<double>();
                    this.TextValues_OrigXml.Add(TextValue);
                }
        

                [XmlIgnore]
                public bool Res_Processed {
                    get { return _Res_Processed; }
                    set { _Res_Processed = value; }
                }

                [XmlIgnore]
                public bool Res_Ok {
                    get { return _Res_Ok; }
                    set { _Res_Ok = value; }
                }

                /// <summary>
                /// XmlElement writes each line as its own &lt;Text&gt; element with no wrapping
                /// list element.
                /// </summary>
                [XmlElement(ElementName="Text")]
                public List<string> TextValues_OrigXml {
                    get { return _TextValues_OrigXml; }
                    set { _TextValues_OrigXml = value; }
                }

                /// <summary>
                /// Returns empty text for a null list; otherwise the quoted lines joined by
                /// ListOfStringAsString.
                /// </summary>
                public string TextValuesOrig_Xml_as_String() {
                    if (TextValues_OrigXml == null) { return ""; }
                    return "'" + JF_ToolsList.ListOfStringAsString(TextValues_OrigXml,"'//'") + "'";
                }

                [XmlIgnore]
                public string TextValues_forCompair_as_String {
                    get {
                        return "'" + JF_ToolsList.ListOfStringAsString(TextValues_forCompair,"'//'") + "'";
                    }
                }

                private string TextValues_forCompair_as_String_forPrintBuf;
                /// <summary>
                /// Built on the first call and cached; later changes to the lines are not
                /// reflected.
                /// </summary>
                public string TextValues_forCompair_as_String_forPrint() {
                    if (TextValues_forCompair_as_String_forPrintBuf == null) {
                        int I = 0;
                        foreach (string curItem in this.TextValues_forCompair) {
                            I += 1;
                            this.TextValues_forCompair_as_String_forPrintBuf += String.Format("'{1}'//",I,curItem);
                        }
                        this.TextValues_forCompair_as_String_forPrintBuf = JF_ToolsString.StringTrimRNChars(this.TextValues_forCompair_as_String_forPrintBuf, 2);

                    }
                    return this.TextValues_forCompair_as_String_forPrintBuf;
                }

                private String TextValues_OrigXml_as_String_forPrintBuf;
                public string TextValues_OrigXml_as_String_forPrint() {
                    if (TextValues_OrigXml_as_String_forPrintBuf==null) {
                        int I = 0;
                        foreach ( string curItem in this.TextValues_OrigXml) {
                            I += 1;
                            TextValues_OrigXml_as_String_forPrintBuf += String.Format("'{1}'//",I,curItem);
                        }
                        TextValues_OrigXml_as_String_forPrintBuf = JF_ToolsString.StringTrimRNChars(TextValues_OrigXml_as_String_forPrintBuf, 2);

                    }
                    return this.TextValues_OrigXml_as_String_forPrintBuf;
                }



                [XmlIgnore]
                private List<string> TextValues_forCompairBuf;
                /// <summary>
                /// Built on first read and cached; later changes to TextValues_OrigXml or
                /// TextCompairMethode do not rebuild it. For each line: '&lt;W…@…&gt;' references
                /// are rewritten to the '&lt;W@…' form, a leading '&lt;W@?' becomes '&lt;W@', '$'
                /// symbols are wrapped in '&lt;…&gt;', and with RemoveLeadingTrailingZeros numbers
                /// are normalized. Each rewrite sets TextChangedByReplaceRefId and adds a log line.
                /// </summary>
                [XmlIgnore]
                public List<string> TextValues_forCompair {
                    get{
                        if ((this.TextValues_forCompairBuf==null)) {
                            this.TextValues_forCompairBuf = new System.Collections.Generic.List<string>();
                            string TextCur = "";
                            foreach ( string curItem in this.TextValues_OrigXml ) {

                                TextCur = "";
                                // Applies to lines containing '<W', '@' and '>' but not already
                                // '<W@'. The line is split on '<W'. Pieces with '@' are rebuilt as
                                // '<W@' plus StringTrimOnWordL(piece, '@', ''); other pieces are
                                // kept without the '<W' that preceded them.
                                if ((curItem.Contains("<W") && curItem.Contains("@") && curItem.Contains(">") && !curItem.Contains("<W@"))) {

                                    String[] RetArray = curItem.Split(new [] {"<W"},StringSplitOptions.RemoveEmptyEntries);
                                    foreach ( string curWord in RetArray) {

                                        if ((curWord.Contains("@"))) {
                                            string curWordBuf = "<W@" + JF_ToolsString.StringTrimOnWordL(curWord, "@", "");
                                            TextCur += curWordBuf;
                                            this.TextChangedByReplaceRefId = true;
                                            this.TextParsingProcessInfos.Add(String.Format("I: Text with relationships converted from:[{0}] to:[{1}]","<W" + curWord,curWordBuf));

                                        } else {
                                            TextCur += curWord;
                                        }
                                    }
                                } else {
                                    TextCur = curItem;
                                }

                                if (TextCur.StartsWith("<W@?")) {
                                    string TextCurBuf = TextCur;

                                    // StringTrimLNChars(TextCur, 4) is applied to text starting
                                    // with '<W@?', and '<W@' is put back in front.
                                    TextCur = "<W@" + JF_ToolsString.StringTrimLNChars(TextCur, 4);
                                    this.TextChangedByReplaceRefId = true;
                                    this.TextParsingProcessInfos.Add(String.Format("I: Text with relationships converted via '<W@?' '<W@' from:[{0}] to:[{1}]","<W" + TextCurBuf,TextCur));
                                }



                                if (TextCur.Length > 1 && TextCur.Contains("$")) {
                                    //This needs 2 Chars at the End
                                    string TextCur_Buf = TextCur + "  ";
                                    string TextCur_Buf2 = "";
                                    // Each '$' not followed two places later by '>' is wrapped
                                    // together with the next character, so 'A$sB' becomes
                                    // 'A<$s>B'. '<$s>' is left alone because '>' follows the 's'.
                                    // The index then skips the wrapped character.
                                    for ( int InX = 0; InX <= TextCur.Length - 1; InX ++){
                                        string Char_cur = TextCur_Buf.Substring(InX,1);
                                        string Char_nex1 = TextCur_Buf.Substring(InX + 1,1);
                                        string Char_nex2 = TextCur_Buf.Substring(InX + 2,1);
                                        if ((Char_cur == "$" && !(Char_nex2 == ">"))) {
                                            TextCur_Buf2 += "<" + TextCur_Buf.Substring(InX,2) + ">";
                                            InX += 1;
                                        } else {
                                            TextCur_Buf2 += Char_cur;
                                        }
                                    }
                                    TextCur = TextCur_Buf2;
                                    // The log compares with the original line, not with the text
                                    // before this step.
                                    if (TextCur.ToUpper() != curItem.ToUpper()) {
                                        this.TextChangedByReplaceRefId = true;
                                        this.TextParsingProcessInfos.Add(String.Format("I: Text containing old symbol '$*' syntax converted to new syntax from:[{0}] to:[{1}]",curItem,TextCur));
                                    }
                                }

                                // AsText leaves the line as it is; only RemoveLeadingTrailingZeros
                                // changes it here.
                                switch(TextCompairMethode){
                                    case Settings_cls.TextCompairMethod_enum.RemoveLeadingTrailingZeros:
                                        TextCur = this.TextValues_forCompair_LTZerosRemove(TextCur);
                                        break;
                                    case Settings_cls.TextCompairMethod_enum.AsText:
                                        break;
                                }
                                this.TextValues_forCompairBuf.Add(TextCur);
                            }
                        }
                        return this.TextValues_forCompairBuf;
                    }
                }

                /// <summary>
                /// Normalizes every run of digits and dots with LTZCleanUp and keeps all other
                /// characters, so '1.500mm' becomes '1.5mm', 'M08' becomes 'M8' and '+2.0' becomes
                /// '+2'. Null gives empty text; empty or one-character text is returned unchanged.
                /// </summary>
                public string TextValues_forCompair_LTZerosRemove(string TextCur_p) {

                    string TextCur = TextCur_p;
           
                    if (TextCur == null) { return ""; }
                    if ((TextCur == "" || TextCur.Length == 1)) {
                        return TextCur;
                    }

                    List<TextCharType> TextCharBuf = new System.Collections.Generic.List<TextCharType>();
                    string RetStrBuf_lp = "";
                    System.Collections.Generic.List<char> ListOfValidNumChars = new System.Collections.Generic.List<char>();
                    ListOfValidNumChars.AddRange(new [] {'0','1','2','3','4','5','6','7','8','9'});
                    System.Collections.Generic.List<char> ListOfValidSignChars = new System.Collections.Generic.List<char>();
                    ListOfValidSignChars.AddRange(new [] {'.'});

                    // When the text between '<T' and '>', as found by
                    // StringFindNextWordBetweenWord, has two '!'-separated parts, each part is
                    // cleaned on its own. '+1.50' and '-0.200' become '1.5' and '-0.2', because
                    // the invariant round trip drops a leading '+'. Text after that span in the
                    // original is appended back.
                    if (TextCur.StartsWith("<T") && TextCur.EndsWith(">")) {
                        string RetVal = JF_ToolsString.StringFindNextWordBetweenWord(TextCur, "<T", ">", 1, 0, "");
                        //Split '+1.6452528554210!+1.6452528554210'
                        String[] SplitedRetVal = RetVal.Split('!');
                        if (SplitedRetVal.Length == 2) {
                            //Is Tolerance
                            TextCur = "<T" + LTZCleanUp(SplitedRetVal[0].TrimStart()) + "!" + LTZCleanUp(SplitedRetVal[1].TrimStart()) + ">";
                            TextCur = TextCur + TextCur_p.Substring(Math.Min(("<T" + RetVal + ">").Length,TextCur_p.Length));
                        }
                    }

                    foreach (char CurChar in TextCur) {

                        TextCharType TextCharBuf_add = new TextCharType();
                        TextCharBuf_add.CharVal = CurChar;
                        TextCharBuf_add.isCharType = TextCharType.CharType_enum.NonNum;

                        if (ListOfValidNumChars.Contains(CurChar)) {
                            TextCharBuf_add.isCharType = TextCharType.CharType_enum.Num;
                        }

                        if (ListOfValidSignChars.Contains(CurChar)) {
                            TextCharBuf_add.isCharType = TextCharType.CharType_enum.Sign;
                        }

                        TextCharBuf_add.isLast = false;
                        TextCharBuf.Add(TextCharBuf_add);
                    }




                    // Marks the last character, so a number run at the very end is flushed in the
                    // loop below. TextCur has at least one character here.
                    TextCharBuf[TextCharBuf.Count - 1].isLast = true;

                    string RetStrBuf = "";

                    for ( int I = 0; I <= TextCharBuf.Count - 1; I ++){
                        TextCharType TextCharBuf_sigel = TextCharBuf[I];

                        bool AddedToRetStrBuf;
                        // isCharType above 0 means Num or Sign: the character joins the current
                        // run instead of being emitted on its own.
                        if (TextCharBuf_sigel.isCharType > 0) {
                            RetStrBuf += TextCharBuf_sigel.CharVal;
                            AddedToRetStrBuf = false;
                        } else {
                            AddedToRetStrBuf = true;
                        }

                        // A non-number character or the end of the text closes the run, which is
                        // cleaned and emitted before the non-number character itself.
                        if ((AddedToRetStrBuf || TextCharBuf_sigel.isLast)) {
                            if (RetStrBuf.Length > 0) {
                                RetStrBuf_lp += LTZCleanUp(RetStrBuf);
                                RetStrBuf = "";
                            }

                            if (AddedToRetStrBuf ) {
                                RetStrBuf_lp += TextCharBuf_sigel.CharVal;
                            }
                        }
                    }

                    if (String.Compare(TextCur_p, RetStrBuf_lp, true) != 0) {
                        this.TextParsingProcessInfos.Add(String.Format("LTZeros processed form:[{0}] to:[{1}]",TextCur_p,RetStrBuf_lp));
                    }

                    return RetStrBuf_lp;
                }


                public string LTZCleanUp(string ConVertMeToDblTostr_p) {
                    string TempCTyp;
                    try {
                        // Read and written with a dot as decimal separator, whatever the culture.
                        if (double.TryParse(ConVertMeToDblTostr_p, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double Buf1)) {
                            // '007.50' becomes '7.5', '1e3' becomes '1000' because
                            // NumberStyles.Float allows exponents, and '1.2.3' fails to parse and
                            // is kept as given.
                            TempCTyp = Buf1.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        } else {
                            TempCTyp = ConVertMeToDblTostr_p;
                        }
                    } catch (Exception ex) {
                        TempCTyp = ConVertMeToDblTostr_p;
                    }
                    return TempCTyp;
            }

                /// <summary>
                /// Holds one character with its class (non-number, digit, or '.') and whether it is
                /// the last in the text.
                /// </summary>
                public class TextCharType {
                    private char _CharVal;
                    public enum CharType_enum {
                        NonNum = 0,
                        Num = 1,
                        Sign = 2
                    }
                    private CharType_enum _isCharType;
                    private bool _isLast;

                    public TextCharType() {
                        
                    }

                    public char CharVal {
                        get { return _CharVal; }
                        set { _CharVal = value; }
                    }

                    public CharType_enum isCharType {
                        get { return _isCharType; }
                        set { _isCharType = value; }
                    }

                    public bool isLast {
                        get { return _isLast; }
                        set { _isLast = value; }
                    }

                    public override string ToString() {
                        return String.Format("Chr:[{0}] Type:[{1}] isLast:[{2}]", this.CharVal, this.isCharType.ToString(),this.isLast);
                    }

                } //TextCharType : class

             /// <summary>
             /// Set true while the compare lines are built whenever a line was rewritten. Only the
             /// constructors set it to false.
             /// </summary>
             public bool TextChangedByReplaceRefId {
                 get { return _TextChangedByReplaceRefId; }
                 set { _TextChangedByReplaceRefId = value; }
             }

             /// <summary>
             /// Log lines joined with '#;#', or empty text when the list is null.
             /// </summary>
             public string TextParsingProcessInfos_as_String {
                 get{
                     if (this.TextParsingProcessInfos == null) { return ""; }
                     return JF_ToolsList.ListOfStringAsString(TextParsingProcessInfos,"#;#");
                 }
             }
           
             public List<string> TextParsingProcessInfos {
                 get { return TextParsingProcessInfos_lp; }
                 set { TextParsingProcessInfos_lp = value; }
             }


             /// <summary>
             /// Printed lines followed by the Res_Processed flag.
             /// </summary>
             public override string ToString() {
                 return String.Format("{0} // Res_Processed:{1}",this.TextValues_OrigXml_as_String_forPrint(),this.Res_Processed);
             }

            [XmlIgnore()]
            public List<double> TextValuesAsDouble {
                get { return TextValueAsDouble_lp; }
            }

            /// <summary>
            /// Compares the normalized compare strings ignoring case under the current static
            /// TextCompairMethode. Both operands must be non-null.
            /// </summary>
            public static bool operator ==(Texts_cls Texts1_Obj_p, Texts_cls Texts2_Obj_p) {
                return (OperatorCompareIsEqual(Texts1_Obj_p,Texts2_Obj_p,TextCompairMethode));
            }

            public static bool operator !=(Texts_cls Texts1_Obj_p, Texts_cls Texts2_Obj_p) {
                return !(OperatorCompareIsEqual(Texts1_Obj_p,Texts2_Obj_p,TextCompairMethode));
            }

            public static bool OperatorCompareIsEqual(Texts_cls Texts1_Obj_p, Texts_cls Texts2_Obj_p, Settings_cls.TextCompairMethod_enum TextCompairMethode) {
                       
                switch(TextCompairMethode){
                    case Settings_cls.TextCompairMethod_enum.RemoveLeadingTrailingZeros:
                        break;
                    case Settings_cls.TextCompairMethod_enum.AsText:
                        break;
                    default:
                        break;
                }

                // The lines for compare are built on first use, with the method set here.
                Texts_cls.TextCompairMethode = TextCompairMethode;
                return String.Compare(Texts1_Obj_p.TextValues_forCompair_as_String, Texts2_Obj_p.TextValues_forCompair_as_String, true) == 0;
                
            }

            public static Settings_cls.TextCompairMethod_enum TextCompairMethode {
                get { return TextCompairMethode_lp; }
                set { TextCompairMethode_lp = value; }
            }

        } //Texts_cls :class

        /// <summary>
        /// Detail levels for Component's NamePrint indexer, with the values 1, 2 and 4.
        /// </summary>
        public enum PrintLevel {
            L1_ShortInfo = 1,
            L2_MiddelInfo = 2,
            L3_FullInfo = 4
        }

    }//Data_cls :class
}
