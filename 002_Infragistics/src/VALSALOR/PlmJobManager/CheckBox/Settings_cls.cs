/*
 * Holds the CheckBox compare settings that a property grid edits and that are stored as XML:
 * tolerances, on/off switches and error-or-warning choices for part header, model, assembly,
 * drawing, entity and text comparisons. Most settings pair a public property with a private
 * default field. The constructor first gives those default fields their values and then calls
 * ResetToDefaultValue, which copies them into the public properties, so that order has to stay.
 * AllValuesIsDefault compares most current values with the defaults, and CheckStandards fills any
 * empty result-rule list for moment of inertia, volume or centre of gravity from the matching
 * builder at the end of the class. Category captions and PropertyOrder numbers place each property
 * in the grid, and XmlEnum texts fix how enum values are written to the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using VALSALOR.Tools;
using VALSALOR.Tools.OrderedPropertyGrid;
using JobManager.CmdTools.ResultClassification;

namespace VALSALOR.PlmJobManager.CheckBox
{
    /// <summary>
    /// PropertySorter, from the OrderedPropertyGrid namespace, is attached as the type converter;
    /// together with the PropertyOrder attribute from the same namespace it arranges the properties
    /// shown in the grid. Only public read/write properties take part in XML serialization, so the
    /// private *_lp default fields are never written to or read from a file. After loading, every
    /// default still comes from the constructor, because the serializer builds the object through
    /// the parameterless constructor before it sets any property.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class Settings_cls
    {

        /// <summary>
        /// Category captions for the grid. Each starts with a two-digit number because a
        /// categorized PropertyGrid lists its categories alphabetically, so the prefix alone
        /// decides the on-screen order from 01 to 95. Every property refers to these constants, so
        /// editing one caption moves all properties of that group together. Giving two constants
        /// the same text would merge their groups into one.
        /// </summary>
        public const string
        Cat01_PartHeaderSection = "01 PartHeader Data [PH]",
            Cat02_ModelData = "02 Model Data [MD]",
            Cat03_AssemblyData = "03 Assembly Data [AS]",
            Cat04_DrawingData = "04 Drawing Data [DR]",
            Cat05_EntitisType25 = "05 EntitiesType25 (Drafting) [EN25]",
            Cat06_EntitisType26 = "06 EntitiesType26 (Dimension) [EN26]",
            Cat07_DrawingCompare = "07 Drawing Compare [DC]",
            Cat08_PartInformation = "08 Part Information [PI]",
            Cat90_Globals_TextSizeValues = "90 Global TextSize",
            Cat91_Globals = "91 Global Settings",
            Cat95_DisabledByDefault = "95 DisabledByDefault";

        private const short ResetToDefault = -1;

        /// <summary>
        /// Builds the object in two phases. First the private default fields get their values, and
        /// the three result-rule lists get empty instances so that CheckStandards can read their
        /// Count. Then ResetToDefaultValue copies the defaults into the public properties. If the
        /// reset ran before these assignments, the public values would take the CLR zero values
        /// instead: false, 0, null, or the enum value 0.
        /// </summary>
        public Settings_cls()
        {
            Attribute_DoCompareDefault_lp = true;
            // An empty array rather than null, so the default attribute ignore list has zero
            // entries. ResetToDefaultValue later passes this same array instance to
            // Attribute_IgnorList, and AllValuesIsDefault depends on that when it compares the two
            // with ==.
            Attribut_IgnoreListDefault_lp = new string[0];
            // By default, blank attributes that have no reference counterpart are reported as
            // errors. The setter of Attr_WithNoRef_AndBlankValue_etimate_as also falls back to
            // this value in its catch block.
            Attr_WithNoRef_AndBlankValue_etimate_as_Default_lp = DiffEsimated_As_enum.DiffReport_as_ERR;
            PartHistoryCheck_AsErrDefault_lp = true;
            CliNameDif_AsWarning_lp = true;
            // M1 makes part solid bodies the default basis for the 3D body check. The same field
            // is the fallback in the catch block of the SolidBodiesCheck_Methode setter.
            ModelBodysCheck_MethodeDefault_lp = SolidBodiesCheck_Methode_enum.M1_PartSolidBodies;

            // The three rule lists have no separate default field. They start empty here,
            // ResetToDefaultValue leaves them untouched, and CheckStandards later replaces any
            // list that is still empty with the output of
            // MomentOfInertia_ResultClassiRulesDefault, VolumeDeviation_ResultClassiRulesDefault
            // or CentreOfGrafity_ResultClassiRulesDefault.
            MomentOfInertia_ResultClassiRules_Obj_lp = new List<ResultClassiRule_cls>();
            VolumeDeviation_ResultClassiRules_Obj_lp = new List<ResultClassiRule_cls>();
            CentreOfGravity_ResultClassiRules_Obj_lp = new List<ResultClassiRule_cls>();

            RefsetNames_IgnorListDefault_lp = new string[0];
            // The Feature3D count tolerance per refset defaults to 5, so a count of 120 against
            // 124 differs by 4 and stays under it. The alive and total feature tolerances default
            // to 0, so with the defaults any difference at all in those counts exceeds the limit.
            Refset_Feature3D_n_DeviationMax_DeviationMaxDefault_lp = 5;
            AliveFeatures_n_DeviationMaxDefault_lp = 0;
            TotalFeatures_n_DeviationMaxDefault_lp = 0;

            Assembly_DoCompareDefault_lp = true;
            // A depth of 1 compares components down to the first assembly level. According to the
            // property's own description, 0 means no levels and -1 means all levels.
            AssemblyLevelsN_DoCompareDefault_lp = 1;
            Arrangement_DoCompareDefault_lp = true;
            Callout_DoCompareDefault_lp = true;
            Callout_RemoveLeading0_lp = false;
            Mating_DoCompareDefault_lp = true;
            // The tolerance for translation-matrix entries. For example, two entries 0.000004
            // apart lie below 0.00001.
            Matrix_DeviationMaxDefault_lp = 0.00001;
            MemberCount_DoCompareDefault_lp = true;
            // The member-count tolerance assigned here is 1. The flag set two lines below decides
            // whether a member-count difference beyond it is reported as an error (true) or a
            // warning.
            MemberCountDeviationMax_DoCompareDefault_lp = 1;
            MemberCount_Dif_AsErrDefault_lp = true;
            ReferenceComponent_DoCompareDefault_lp = true;
            RefsetCurr_DoCompareDefault_lp = true;
            SuppressState_DoCompareDefault_lp = true;
            SuppressByExpression_DoCompareDefault_lp = true;
            TranslMatrix_DoCompare_lp = true;
            UG_GeometryNO_DoCompareDefault_lp = true;

            // Defaults for the drawing view: view-dependent differences are warnings, out-of-date
            // status and view-note differences are errors, the anchor point is compared, and
            // anchor values that are missing are reported as errors.
            ViewDependentObj_Dif_AsErrDefault_lp = false;
            ViewOutOfDateStatus_Dif_AsErrDefault_lp = true;
            // View point coordinates get a tolerance of 0.5. The text origin, text box and text
            // size tolerances set further down use the same 0.5.
            ViewPoints_DeviationMaxDefault_lp = 0.5;
            ViewAnchorPoint_DoCompairDefault_lp = true;
            ViewAnchorPointValuesNotListed__AsErrDefault_lp = true;
            ViewNotes_n_Dif_AsErrDefault_lp = true;

            // By default, a part density of 0 is reported as an error.
            Density_is_0_AsErrDefault_lp = true;

            Entity_Type25_TextValueDif_AsErrDefault_lp = true;
            // Both the working field and the default field are assigned here. ResetToDefaultValue
            // then overwrites the working value by assigning Entity_Type25_TextCompairMethod from
            // the *_AssErrDefault_lp field, so the default field decides the starting value. The
            // Type 26 block below follows the same pattern.
            Entity_Type25_TextCompairMethod_lp = TextCompairMethod_enum.RemoveLeadingTrailingZeros;
            Entity_Type25_TextCompairMethod_AssErrDefault_lp = TextCompairMethod_enum.RemoveLeadingTrailingZeros;
            // Differences found under the zero-trimming method are reported as warnings by
            // default. As with the method itself, ResetToDefaultValue replaces this working value
            // from the *_Default_lp field.
            Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_lp = DiffEsimated_As_enum.DiffReport_as_WRN;
            Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_Default_lp = DiffEsimated_As_enum.DiffReport_as_WRN;

            // An empty array, so no Entity Type25 subtype is skipped by default.
            EntitisType25_SubTypes_IgnorListDefault_lp = new string[0];

            Entity_Type26_TextValueDif_AsErrDefault_lp = true;
            Entity_Type26_TextCompairMethod_lp = TextCompairMethod_enum.RemoveLeadingTrailingZeros;
            Entity_Type26_TextCompairMethod_AssErrDefault_lp = TextCompairMethod_enum.RemoveLeadingTrailingZeros;
            Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZeros_lp = DiffEsimated_As_enum.DiffReport_as_WRN;
            Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZerosDefault_lp = DiffEsimated_As_enum.DiffReport_as_WRN;

            // By default, associated-entity differences on dimensions count as errors.
            Entity_Type26_AssocEnt_Dif_AssErrDefault_lp = true;

            // Sets the drawing-compare threshold to 100. The field has no "Default" in its name,
            // but ResetToDefaultValue and AllValuesIsDefault still read it as the default.
            PPM_Deviation_AsWarning_lp = 100;
            TextOrigin_DeviationMaxDefault_lp = 0.5;
            TextBoxOrigin_DeviationMaxDefault_lp = 0.5;
            // Text box sizes are compared by default. The 0.5 tolerance in this block applies to
            // text origin, box origin, box size, text size and text angle alike.
            TextBoxSize_DoCompareDefault_lp = true;
            TextBoxSize_DeviationMaxDefault_lp = 0.5;
            TextTextSize_DeviationMaxDefault_lp = 0.5;
            TextTextAngle_DeviationMaxDefault_lp = 0.5;

            // Debug details in the compare report and evaluation of performance data both start
            // switched off.
            DebugDetailsToCheckBoxCompairReportDefault_lp = false;
            PerfDataEvaluate_Default_lp = false;
            // Holds the path of the settings file, initialized here to an empty string. The
            // property is XmlIgnore, so the serializer never fills it; only an explicit assignment
            // gives it a value. ToString returns it.
            _zzCBSettingsFile_DPNE = "";

            //===================================
            LayerObjects_n_DeviationMaxDefault_lp = 50;
            // By default, layer object counts may differ by 50 and refset wire object counts by
            // 10. For both, the matching flag is false, so a larger difference is reported as a
            // warning, not as an error.
            LayerObjects_n_dif_AsErrDefault_lp = false;

            //===================================
            ObjectsWire_n_DeviationMaxDefault_lp = 10;
            ObjectsWire_n_dif_AsErrDefault_lp = false;

            //===================================
            CBCmdProgDefs = new List<CBCmdProgDef_cls>();

            // Source of the version stamp that ResetToDefaultValue copies. CbVersionStamp is
            // XmlIgnore, so a loaded object keeps this copied value until other code assigns one.
            CbVersionStamp_lp = "";
            // Must stay the last step, because it reads the default fields assigned above. It also
            // replaces CBCmdProgDefs with a new empty list, so the list created just before is
            // discarded.
            ResetToDefaultValue();
        }

        /// <summary>
        /// Copies each stored default into its public property. The enum settings are written
        /// through their property setters, so the same fallback rules apply. The three result-rule
        /// lists and zzCBSettingsFile_DPNE are left out, so a reset keeps custom classification
        /// rules and the file path. CBCmdProgDefs, however, is cleared to a new empty list. Array
        /// settings receive the default array instance itself, not a copy, which is why
        /// AllValuesIsDefault sees them as equal right after a reset.
        /// </summary>
        public void ResetToDefaultValue()
        {
            CliNameDif_AsWarning = CliNameDif_AsWarning_lp;


            PartHistoryCheck_AsErr = PartHistoryCheck_AsErrDefault_lp;

            LayerObjects_n_dif_AsErr = LayerObjects_n_dif_AsErrDefault_lp;
            ObjectsWire_n_dif_AsErr = ObjectsWire_n_dif_AsErrDefault_lp;

            Attribute_IgnorList = Attribut_IgnoreListDefault_lp;
            Attribute_Dif_AsErr = Attribute_DoCompareDefault_lp;
            // The constructor never assigns the default fields of these two attribute lists, so
            // they hold null. A reset therefore sets both public lists to null rather than to
            // empty arrays, and readers of these two properties see null afterwards.
            Attr_value_compare_as_number_list = Attr_value_compare_as_number_list_lp;
            Attr_value_null_ok_when_compValue_is_0_list = Attr_value_null_ok_when_compValue_is_0_lp_list;
            Attr_WithNoRef_AndBlankValue_etimate_as = Attr_WithNoRef_AndBlankValue_etimate_as_Default_lp;
            Matrix_DeviationMax = Matrix_DeviationMaxDefault_lp;

            SolidBodiesCheck_Methode = ModelBodysCheck_MethodeDefault_lp;

            RefsetNames_IgnorList = RefsetNames_IgnorListDefault_lp;

            // Each count tolerance here comes from an int default field: Feature3D 5, alive and
            // total features 0, wire objects 10, layer objects 50.
            Refset_Feature3D_n_DeviationMax = Refset_Feature3D_n_DeviationMax_DeviationMaxDefault_lp;
            AliveFeatures_n_DeviationMax = AliveFeatures_n_DeviationMaxDefault_lp;
            TotalFeatures_n_DeviationMax = TotalFeatures_n_DeviationMaxDefault_lp;


            ObjectsWire_n_DeviationMax = ObjectsWire_n_DeviationMaxDefault_lp;
            LayerObjects_n_DeviationMax = LayerObjects_n_DeviationMaxDefault_lp;

            Assembly_DoCompare = Assembly_DoCompareDefault_lp;
            Mating_DoCompare = Mating_DoCompareDefault_lp;
            AssemblyComponentLevel_DoCompareUntilLevel = AssemblyLevelsN_DoCompareDefault_lp;
            UG_GeometryNO_DoCompare = UG_GeometryNO_DoCompareDefault_lp;
            Arrangement_DoCompare = Arrangement_DoCompareDefault_lp;
            // MemberCountDeviationMax and MemberCount_Dif_AsErr are reset here, but
            // AllValuesIsDefault does not compare them. Changing only these two leaves that
            // property true.
            MemberCountDeviationMax = MemberCountDeviationMax_DoCompareDefault_lp;
            MemberCount_Dif_AsErr = MemberCount_Dif_AsErrDefault_lp;
            SuppressState_DoCompare = SuppressState_DoCompareDefault_lp;
            SuppressByExpression_DoCompare = SuppressByExpression_DoCompareDefault_lp;
            ReferenceComponent_DoCompare = ReferenceComponent_DoCompareDefault_lp;
            TranslMatrix_DoCompare = TranslMatrix_DoCompare_lp;
            RefsetCurr_DoCompare = RefsetCurr_DoCompareDefault_lp;
            MemberCount_DoCompare = MemberCount_DoCompareDefault_lp;

            Callout_DoCompare = Callout_DoCompareDefault_lp;
            Callout_RemoveLeading0 = Callout_RemoveLeading0_lp;

            ViewDependentObj_Dif_AsErr = ViewDependentObj_Dif_AsErrDefault_lp;
            ViewOutOfDateStatus_Dif_AsErr = ViewOutOfDateStatus_Dif_AsErrDefault_lp;
            ViewPoints_DeviationMax = ViewPoints_DeviationMaxDefault_lp;
            // The anchor point switch and the missing-value rule are reset as a pair, both to
            // true.
            ViewAnchorPoint_DoCompair = ViewAnchorPoint_DoCompairDefault_lp;
            ViewAnchorPointValuesNotListed_AsErr = ViewAnchorPointValuesNotListed__AsErrDefault_lp;
            ViewNotes_n_Dif_AsErr = ViewNotes_n_Dif_AsErrDefault_lp;
            TextOrigin_DeviationMax = TextOrigin_DeviationMaxDefault_lp;
            TextBoxOrigin_DeviationMax = TextBoxOrigin_DeviationMaxDefault_lp;
            TextBoxSize_DeviationMax = TextBoxSize_DeviationMaxDefault_lp;
            TextBoxSize_DoCompare = TextBoxSize_DoCompareDefault_lp;
            TextTextAngle_DeviationMax = TextTextAngle_DeviationMaxDefault_lp;
            TextTextSize_DeviationMax = TextTextSize_DeviationMaxDefault_lp;

            Entity_Type25_TextValueDif_AsErr = Entity_Type25_TextValueDif_AsErrDefault_lp;
            // The Type 25 and Type 26 text methods are taken from the *_AssErrDefault_lp fields,
            // not from the *_lp working fields the constructor also filled. Both hold
            // RemoveLeadingTrailingZeros, but only the default fields count here.
            Entity_Type25_TextCompairMethod = Entity_Type25_TextCompairMethod_AssErrDefault_lp;
            Entity_Type25_TextCompairMethod_RemoveLeadingTrailingZeros = Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_Default_lp;
            // EntitisType25_SubTypes_IgnorList gets the shared empty default array.
            // AllValuesIsDefault does not compare it.
            EntitisType25_SubTypes_IgnorList = EntitisType25_SubTypes_IgnorListDefault_lp;

            Entity_Type26_TextValueDif_AsErr = Entity_Type26_TextValueDif_AsErrDefault_lp;
            Entity_Type26_TextCompairMethod = Entity_Type26_TextCompairMethod_AssErrDefault_lp;
            Entity_Type26_TextCompairMethod_RemoveLeadingTrailingZeros = Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZerosDefault_lp;
            Entity_Type26_AssocEnt_Dif_AsErr = Entity_Type26_AssocEnt_Dif_AssErrDefault_lp;

            PPM_Deviation_AsWarning = PPM_Deviation_AsWarning_lp;

            PerfDataEvaluate = PerfDataEvaluate_Default_lp;
            DebugDetailsToCheckBoxCompairReport = DebugDetailsToCheckBoxCompairReportDefault_lp;

            Density_is_0_AsErr = Density_is_0_AsErrDefault_lp;

            // A reset discards any configured command-program definitions by giving CBCmdProgDefs
            // a fresh empty list.
            CBCmdProgDefs = new List<CBCmdProgDef_cls>();
            CbVersionStamp = CbVersionStamp_lp;

        }

        /// <summary>
        /// True only when every setting in the condition below equals its stored default. Booleans
        /// and enums compare by value, and doubles compare exactly, so a tolerance of 0.50000001
        /// counts as changed. The string[] settings compare by reference: an ignore list equals its
        /// default only while it is the very array that ResetToDefaultValue handed over, so newly
        /// assigning another empty array counts as a change. The two attribute lists that start
        /// null compare equal while both are still null.
        /// </summary>
        public bool AllValuesIsDefault
        {
            get
            {
                // These settings are not part of the condition and can differ without turning the
                // result false: Attr_WithNoRef_AndBlankValue_etimate_as, MemberCountDeviationMax,
                // MemberCount_Dif_AsErr, TextTextSize_DeviationMax, TextTextAngle_DeviationMax,
                // EntitisType25_SubTypes_IgnorList, the three result-rule lists, CBCmdProgDefs,
                // CbVersionStamp and zzCBSettingsFile_DPNE.
                if (
                 (CliNameDif_AsWarning == CliNameDif_AsWarning_lp) &&
                 (Matrix_DeviationMax == Matrix_DeviationMaxDefault_lp) &&
                 (Refset_Feature3D_n_DeviationMax == Refset_Feature3D_n_DeviationMax_DeviationMaxDefault_lp) &&
                 (SolidBodiesCheck_Methode == ModelBodysCheck_MethodeDefault_lp) &&
                 (RefsetNames_IgnorList == RefsetNames_IgnorListDefault_lp) &&
                 (AliveFeatures_n_DeviationMax == AliveFeatures_n_DeviationMaxDefault_lp) &&
                 (TotalFeatures_n_DeviationMax == TotalFeatures_n_DeviationMaxDefault_lp) &&
                 (ObjectsWire_n_DeviationMax == ObjectsWire_n_DeviationMaxDefault_lp) &&
                 (LayerObjects_n_DeviationMax == LayerObjects_n_DeviationMaxDefault_lp) &&
                 (Attr_value_compare_as_number_list == Attr_value_compare_as_number_list_lp) &&
                 (Attr_value_null_ok_when_compValue_is_0_list == Attr_value_null_ok_when_compValue_is_0_lp_list) &&
                 (TextOrigin_DeviationMax == TextOrigin_DeviationMaxDefault_lp) &&
                 (TextBoxOrigin_DeviationMax == TextBoxOrigin_DeviationMaxDefault_lp) &&
                 (TextBoxSize_DeviationMax == TextBoxSize_DeviationMaxDefault_lp) &&
                 (TextBoxSize_DoCompare == TextBoxSize_DoCompareDefault_lp) &&
                 (Attribute_Dif_AsErr == Attribute_DoCompareDefault_lp) &&
                 (Attribute_IgnorList == Attribut_IgnoreListDefault_lp) &&
                 (PartHistoryCheck_AsErr == PartHistoryCheck_AsErrDefault_lp) &&
                 (LayerObjects_n_dif_AsErr == LayerObjects_n_dif_AsErrDefault_lp) &&
                 (ObjectsWire_n_dif_AsErr == ObjectsWire_n_dif_AsErrDefault_lp) &&
                 (Mating_DoCompare == Mating_DoCompareDefault_lp) &&
                 (Assembly_DoCompare == Assembly_DoCompareDefault_lp) &&
                 (SuppressState_DoCompare == SuppressState_DoCompareDefault_lp) &&
                 (SuppressByExpression_DoCompare == SuppressByExpression_DoCompareDefault_lp) &&
                 (ReferenceComponent_DoCompare == ReferenceComponent_DoCompareDefault_lp) &&
                 (TranslMatrix_DoCompare == TranslMatrix_DoCompare_lp) &&
                 (Arrangement_DoCompare == Arrangement_DoCompareDefault_lp) &&
                 (AssemblyComponentLevel_DoCompareUntilLevel == AssemblyLevelsN_DoCompareDefault_lp) &&
                 (UG_GeometryNO_DoCompare == UG_GeometryNO_DoCompareDefault_lp) &&
                 (RefsetCurr_DoCompare == RefsetCurr_DoCompareDefault_lp) &&
                 (MemberCount_DoCompare == MemberCount_DoCompareDefault_lp) &&
                 (Callout_DoCompare == Callout_DoCompareDefault_lp) &&
                 (Callout_RemoveLeading0 == Callout_RemoveLeading0_lp) &&
                 (ViewDependentObj_Dif_AsErr == ViewDependentObj_Dif_AsErrDefault_lp) &&
                 (ViewOutOfDateStatus_Dif_AsErr == ViewOutOfDateStatus_Dif_AsErrDefault_lp) &&
                 (ViewPoints_DeviationMax == ViewPoints_DeviationMaxDefault_lp) &&
                 (ViewAnchorPoint_DoCompair == ViewAnchorPoint_DoCompairDefault_lp) &&
                 (ViewAnchorPointValuesNotListed_AsErr == ViewAnchorPointValuesNotListed__AsErrDefault_lp) &&
                 (ViewNotes_n_Dif_AsErr == ViewNotes_n_Dif_AsErrDefault_lp) &&
                 (Entity_Type25_TextValueDif_AsErr == Entity_Type25_TextValueDif_AsErrDefault_lp) &&
                 (Entity_Type25_TextCompairMethod == Entity_Type25_TextCompairMethod_AssErrDefault_lp) &&
                 (Entity_Type25_TextCompairMethod_RemoveLeadingTrailingZeros == Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_Default_lp) &&
                 (Entity_Type26_TextValueDif_AsErr == Entity_Type26_TextValueDif_AsErrDefault_lp) &&
                 (Entity_Type26_AssocEnt_Dif_AsErr == Entity_Type26_AssocEnt_Dif_AssErrDefault_lp) &&
                 (Entity_Type26_TextCompairMethod == Entity_Type26_TextCompairMethod_AssErrDefault_lp) &&
                 (Entity_Type26_TextCompairMethod_RemoveLeadingTrailingZeros == Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZerosDefault_lp) &&
                 (PPM_Deviation_AsWarning == PPM_Deviation_AsWarning_lp) &&
                 (PerfDataEvaluate == PerfDataEvaluate_Default_lp) &&
                 (DebugDetailsToCheckBoxCompairReport == DebugDetailsToCheckBoxCompairReportDefault_lp) &&
                 (Density_is_0_AsErr == Density_is_0_AsErrDefault_lp) &&
                 (DebugDetailsToCheckBoxCompairReport == DebugDetailsToCheckBoxCompairReportDefault_lp)
                 )
                                 return true;
                // Reached as soon as any single comparison is false, because && stops at the first
                // mismatch.
                return false;
            }
        }


        /// <summary>
        /// Fills in built-in classification rules for any of the three model-data rule lists that
        /// has no entries. A list that already holds rules is kept as it is, even if it has only
        /// one rule. The returned JF_Return_cls is a newly constructed object; this method sets
        /// nothing on it. Each list must be non-null, because its Count is read directly. The
        /// constructor supplies empty lists, so a fresh object receives all three default sets.
        /// </summary>
        public VALSALOR.Tools.JF_Return_cls CheckStandards()
        {
            VALSALOR.Tools.JF_Return_cls Ret_Ojb = new VALSALOR.Tools.JF_Return_cls();

            // Each check replaces the list object itself with the one the builder returns. Any
            // other reference to the old empty list does not see the new rules.
            if (this.MomentOfInertia_ResultClassiRules.Count == 0) { this.MomentOfInertia_ResultClassiRules = this.MomentOfInertia_ResultClassiRulesDefault(); }
            if (this.VolumeDeviation_ResultClassiRules.Count == 0) { this.VolumeDeviation_ResultClassiRules = this.VolumeDeviation_ResultClassiRulesDefault(); }
            // The centre-of-gravity builder is the one named
            // CentreOfGrafity_ResultClassiRulesDefault, and its rules use the key COfGrav.
            if (this.CentreOfGravity_ResultClassiRules.Count == 0) { this.CentreOfGravity_ResultClassiRules = this.CentreOfGrafity_ResultClassiRulesDefault(); }

            return Ret_Ojb;

        }

        // =====================================
        public enum DiffEsimated_As_enum
        {
            /// <summary>
            /// XmlEnum fixes the text the serializer writes and expects for each member: "0", "1"
            /// and "4". DiffReport_NO still has the underlying value 2, so its number and its XML
            /// text differ. If these strings changed, files that contain the old text could no
            /// longer be read.
            /// </summary>
            [System.Xml.Serialization.XmlEnum("0")]
            DiffReport_as_ERR,
            [System.Xml.Serialization.XmlEnum("1")]
            DiffReport_as_WRN,
            [System.Xml.Serialization.XmlEnum("4")]
            DiffReport_NO
        }
        /// <summary>
        /// ResetToDefaultValue and AllValuesIsDefault take this setting's default from
        /// Attribute_DoCompareDefault_lp, despite that field's DoCompare wording. The constructor
        /// sets it to true, so attribute differences are errors unless switched off.
        /// </summary>
        [PropertyOrder(11), Category(Cat01_PartHeaderSection)]
        [Description("defines if attribute values diffs are estimated as error [Default=True] [True:List as Error] [False:List as Warning]")]
        public bool Attribute_Dif_AsErr
        {
            get { return this._Attribute_Dif_AsErr; }
            set { this._Attribute_Dif_AsErr = value; }
        }
        private bool _Attribute_Dif_AsErr;

        // --------------------------------------
        [PropertyOrder(12), Category(Cat01_PartHeaderSection)]
        [Description("defines AttributeName ignor compare List. All listed Attributes will --!!NOT!!-- be compared [Default=List is empty]")]
        public string[] Attribute_IgnorList
        {
            get { return this._Attribute_IgnorList; }
            set { this._Attribute_IgnorList = value; }
        }
        private string[] _Attribute_IgnorList;
        /// <summary>
        /// Default fields for the two settings above: true and a shared empty array, both set in
        /// the constructor.
        /// </summary>
        private bool Attribute_DoCompareDefault_lp;
        private string[] Attribut_IgnoreListDefault_lp;

        // ------------------------------------------------
        [PropertyOrder(13), Category(Cat01_PartHeaderSection)]
        [Description("defines which attribute will be compared as number, if the values can be parsed as number (otherwise thy will be compared as strings) \r\n [* for all attributes] (New: 2.1194;10.02.2013;M.Kohl)")]
        public string[] Attr_value_compare_as_number_list
        {
            // Holds attribute names, or "*" for all attributes, as plain strings. This class only
            // stores them and does no matching.
            get { return this._Attr_value_compare_as_number_list; }
            set { this._Attr_value_compare_as_number_list = value; }
        }
        private string[] _Attr_value_compare_as_number_list;
        /// <summary>
        /// Declared without an assignment in the constructor, so it holds null and the reset copies
        /// null into the public list.
        /// </summary>
        private string[] Attr_value_compare_as_number_list_lp;
        // --------------------------------------
        [PropertyOrder(14), Category(Cat01_PartHeaderSection)]
        [Description("defines attribute name(s) that will be interpretet as 0,\r\nwhen its value is NULL or EMPTY and the value of Referenc Attribut is 0 (check Attr_value_compare_as_number_list in CB settings)\r\n[* for all attributes] (New: 2.1194;10.02.2013;M.Kohl)")]
        public string[] Attr_value_null_ok_when_compValue_is_0_list
        {
            get { return this._Attr_value_null_ok_when_compValue_is_0_list; }
            set { this._Attr_value_null_ok_when_compValue_is_0_list = value; }
        }
        private string[] _Attr_value_null_ok_when_compValue_is_0_list;
        /// <summary>
        /// Like the compare-as-number default above, it holds null, so a reset leaves this list
        /// null as well.
        /// </summary>
        private string[] Attr_value_null_ok_when_compValue_is_0_lp_list;
        // --------------------------------------
        // #2.1200
        [PropertyOrder(15), Category(Cat01_PartHeaderSection)]
        [Description("defines how to estimate: Attributes that did not find a referenced Attribut (with same Name) and value is Blank (#Example MyAttr='' but no Ref found). (New: 2.1200;23.09.2013;A.Berg)\r\n - DiffReport_as_WRN: Differences will be reported as Waring.\r\n - DiffReport_as_ERR: Differences will be reported as Error (default).\r\n - DiffReport_NO....: Differences will NOT be reported. Nothing will be written to the report file.")]
        public DiffEsimated_As_enum Attr_WithNoRef_AndBlankValue_etimate_as
        {
            get
            {
                return this.Attr_WithNoRef_AndBlankValue_etimate_as_lp;
            }

            set
            {
                // If storing the value throws, the catch stores
                // Attr_WithNoRef_AndBlankValue_etimate_as_Default_lp instead. The same try/catch
                // guards SolidBodiesCheck_Methode and the four Entity Type25/Type26 text settings.
                try { this.Attr_WithNoRef_AndBlankValue_etimate_as_lp = value; }
                catch (Exception ex)
                {
                    this.Attr_WithNoRef_AndBlankValue_etimate_as_lp = this.Attr_WithNoRef_AndBlankValue_etimate_as_Default_lp;
                }
            }
        }
        private DiffEsimated_As_enum Attr_WithNoRef_AndBlankValue_etimate_as_lp;
        private DiffEsimated_As_enum Attr_WithNoRef_AndBlankValue_etimate_as_Default_lp;

        // --------------------------------------
        [PropertyOrder(21), Category(Cat01_PartHeaderSection),
        Description("defines if Parthistory Check result is Error the CheckBox Result is estimated as Error or as Warning" + "\r\n[Default=True] [True:List as Error] [False:List as Warning]")]
        public bool PartHistoryCheck_AsErr
        {
            // Defaults to true. A failed part history check then counts as an error in the
            // CheckBox result, and false lowers it to a warning.
            get { return this._PartHistoryCheck_AsErr; }
            set { this._PartHistoryCheck_AsErr = value; }
        }
        private bool _PartHistoryCheck_AsErr;
        private bool PartHistoryCheck_AsErrDefault_lp;
        // --------------------------------------
        [PropertyOrder(31), Category(Cat01_PartHeaderSection)]
        [Description("defines if a CliName differenc is listed as Warning or as Info\r\n[Default=True] [True:List as Warning] [False:List as Info] New: 2.1194;30.01.2013;M.Kohl")]
        public bool CliNameDif_AsWarning
        {
            // Defaults to true. Unlike most flags here, true means warning and false means info,
            // not error versus warning.
            get { return this._CliNameDif_AsWarning; }
            set { this._CliNameDif_AsWarning = value; }
        }
        private bool _CliNameDif_AsWarning;
        private bool CliNameDif_AsWarning_lp;

        // -------------------------------------------------
        public enum SolidBodiesCheck_Methode_enum
        {
            /// <summary>
            /// The XML texts "1" to "3" are one higher than the underlying values 0 to 2, so a file
            /// stores M1 as "1". M1 is member 0, which an unset field would also hold.
            /// </summary>
            [System.Xml.Serialization.XmlEnum("1")]
            M1_PartSolidBodies,
            [System.Xml.Serialization.XmlEnum("2")]
            M2_PartAndAssemblySolidBodies,
            [System.Xml.Serialization.XmlEnum("3")]
            M3_PartSolidBodies_AutoSwitchTo_PartAndAssemblySolidBodies
        }


        /// <summary>
        /// The chosen method lives in SolidBodiesCheck_Methode_lp.
        /// ModelBodysCheck_MethodeDefault_lp, set to M1 in the constructor, serves both as the
        /// reset value and as the setter's fallback.
        /// </summary>
        [PropertyOrder(10), Category(Cat02_ModelData), Description(
      "Defines validation methode for analysing '3D Geometrical Massproperties' consitensy" +
       "\r\n#Doc: if using Methode: 'M1_PartSolidBodies' then Part SolidBodys is used for analysing 3D Body consistensy (see: CB.XML:CheckBoxData.ModelData.PrototypeAnalysis). [Default]" +
        "\r\n#Doc: if using Methode: 'M2_PartAndAssemblySolidBodies' then Part SolidBodys and Assemblys SolidBodys is used for analysing 3D Body consistensy. (see: CB.XML:CheckBoxData.ModelData.Refsets)" +
        "\r\n#Doc: if using Methode: 'M3_PartSolidBodies_AutoSwitchTo_PartAndAssemblySolidBodies' first use 'M1_PartSolidBodies' Methode. If no 'PrototypeAnalysis' Data found then use 'M2_PartAndAssemblySolidBodies' Methode (#Hint: this Option is desinged to analyse Data extraced bevor:25.03.2013)" +
         "\r\n(New: 2.1195;08.03.2013;A.Berg)")]
        public SolidBodiesCheck_Methode_enum SolidBodiesCheck_Methode
        {
            get
            {
                return this.SolidBodiesCheck_Methode_lp;
            }
            set
            {
                try { this.SolidBodiesCheck_Methode_lp = value; }
                catch (Exception ex)
                {
                    this.SolidBodiesCheck_Methode_lp = this.ModelBodysCheck_MethodeDefault_lp;
                }
            }
        }
        private SolidBodiesCheck_Methode_enum SolidBodiesCheck_Methode_lp;
        private SolidBodiesCheck_Methode_enum ModelBodysCheck_MethodeDefault_lp;
        /// <summary>
        /// Shared text appended to the moment-of-inertia description below. Because it is a const,
        /// the concatenation is a compile-time constant, which attribute arguments require.
        /// </summary>
        private const string SolidBodyDescript_txt = "Setting is used to define for validate '3D Geometrical validation Massproperties'\r\nbased on 'SolidBodys of Part' or 'Solids of Part and Assembly Refset Bodys'  Data";

        // --------------------------------------
        [PropertyOrder(14), Category(Cat02_ModelData), DisplayName("MD.Moment Of Inertia Result Rules"), Description(
        "defines result classification rules for moment of inertia (New: 2.1200;31.10.2013;M.Kohl)" +
        "\r\n#Doc: Values of volume data are extracted in [cm3] Units." +
        "\r\n#Doc: If using for MaxDeviation=0.0001 then we checking if SolidBody has more then 1/10[mm3] deviation." +
        "\r\n#Doc: 2.1200;10.11.2013;A.Berg Default Values changed from: from: 0.00001 to: 0.00010." +
        "\r\n" + SolidBodyDescript_txt)]
        public List<ResultClassiRule_cls> MomentOfInertia_ResultClassiRules
        {
            // No default field exists for this list. It stays empty until CheckStandards swaps in
            // the three MOfIn rules from MomentOfInertia_ResultClassiRulesDefault.
            get { return this.MomentOfInertia_ResultClassiRules_Obj_lp; }
            set { this.MomentOfInertia_ResultClassiRules_Obj_lp = value; }
        }
        private List<ResultClassiRule_cls> MomentOfInertia_ResultClassiRules_Obj_lp;




        /// <summary>
        /// Volume deviation rules. The built-in set, keyed VolDev, places its band edges at 0.00005
        /// and 0.0001.
        /// </summary>
        [PropertyOrder(15), Category(Cat02_ModelData), DisplayName("MD.Volume Deviation Result Rules"), Description(
        "defines result classification rules for volume deviation (New: 2.1200;14.11.2013;M.Kohl)")]
        public List<ResultClassiRule_cls> VolumeDeviation_ResultClassiRules
        {
            get { return this.VolumeDeviation_ResultClassiRules_Obj_lp; }
            set { this.VolumeDeviation_ResultClassiRules_Obj_lp = value; }
        }
        private List<ResultClassiRule_cls> VolumeDeviation_ResultClassiRules_Obj_lp;


        /// <summary>
        /// Centre-of-gravity rules. The built-in set, keyed COfGrav, places its band edges at
        /// 0.0005 and 0.001.
        /// </summary>
        [PropertyOrder(16), Category(Cat02_ModelData), DisplayName("MD.Centre of Gravity Result Rules"), Description(
        "defines result classification rules for centre of gravity (New: 2.1200;14.11.2013;M.Kohl)")]
        public List<ResultClassiRule_cls> CentreOfGravity_ResultClassiRules
        {
            get { return this.CentreOfGravity_ResultClassiRules_Obj_lp; }
            set { this.CentreOfGravity_ResultClassiRules_Obj_lp = value; }
        }
        private List<ResultClassiRule_cls> CentreOfGravity_ResultClassiRules_Obj_lp;


        // --------------------------------------
        [PropertyOrder(20), Category(Cat02_ModelData), DisplayName("MD.Refset Names Ignor- Exclude List"),
        Description("defines RefsetName ignor list." + "\r\n" +
        "All listed Refsets with Name 'ModelData.Refsets.Refset(#RefsetName#).' will -!!NOT!!- be compared " + "[Default=List is empty] [Example:FACETED,FACET*]")]
        public string[] RefsetNames_IgnorList
        {
            // Defaults to the shared empty array from RefsetNames_IgnorListDefault_lp. Assigning
            // any other array, even an empty one, makes AllValuesIsDefault false.
            get { return this._RefsetNames_IgnorList; }
            set { this._RefsetNames_IgnorList = value; }
        }
        private string[] _RefsetNames_IgnorList;
        private string[] RefsetNames_IgnorListDefault_lp;

        // --------------------------------------
        [PropertyOrder(21), Category(Cat02_ModelData), Description("defines max deviation until compairing 'ModelData.Refsets.Refset.#Name#.Feature3D_n' is estimated as a Ok.\r\n[Default Value=5] (New: 2.1111;27.08.2012;A.Berg)")]
        public int Refset_Feature3D_n_DeviationMax
        {
            // Its default is Refset_Feature3D_n_DeviationMax_DeviationMaxDefault_lp, which is 5.
            // Grid order 21 places it right after the refset ignore list at 20.
            get { return this._Refset_Feature3D_n_DeviationMax; }
            set { this._Refset_Feature3D_n_DeviationMax = value; }
        }
        private int _Refset_Feature3D_n_DeviationMax;
        private int Refset_Feature3D_n_DeviationMax_DeviationMaxDefault_lp;

        // --------------------------------------
        [PropertyOrder(71), Category(Cat02_ModelData), Description("defines max deviation until compairing 'ModelData.ModelDataBase.Features.AliveFeatures_n' is estimated as a Ok.\r\n[Default Value=0] (New: 2.1116;13.09.2012;A.Berg)")]
        public int AliveFeatures_n_DeviationMax
        {
            // Defaults to 0, as does TotalFeatures_n_DeviationMax, so with the defaults no
            // difference in feature counts is tolerated. Orders 71 and 72 put both at the end of
            // the model data group.
            get { return this._AliveFeatures_n_DeviationMax; }
            set { this._AliveFeatures_n_DeviationMax = value; }
        }
        private int _AliveFeatures_n_DeviationMax;
        private int AliveFeatures_n_DeviationMaxDefault_lp;

        // --------------------------------------
        [PropertyOrder(72), Category(Cat02_ModelData), Description("defines max deviation until compairing 'ModelData.ModelDataBase.Features.TotalFeatures_n' is estimated as a Ok.\r\n[Default Value=0] (New: 2.1116;13.09.2012;A.Berg)")]
        public int TotalFeatures_n_DeviationMax
        {
            get { return this._TotalFeatures_n_DeviationMax; }
            set { this._TotalFeatures_n_DeviationMax = value; }
        }
        private int _TotalFeatures_n_DeviationMax;
        private int TotalFeatures_n_DeviationMaxDefault_lp;

        // --------------------------------------
        [PropertyOrder(11), Category(Cat03_AssemblyData), DisplayName("AS.DoCompair [Cond:YES/NO]"),
        Description("defines if Assembly Data is to be compared [Default=True]" + "\r\n" + "If false assembly data will !! NOT !! be compared. (New: 2.1082;16.07.2012;A.Berg)")]
        public bool Assembly_DoCompare
        {
            // The switch for the whole assembly group, default true. The finer assembly switches
            // below keep their own values when it is off, because nothing in this class links
            // them.
            get { return this._Assembly_DoCompare; }
            set { this._Assembly_DoCompare = value; }
        }
        private bool _Assembly_DoCompare;
        private bool Assembly_DoCompareDefault_lp;

        // --------------------------------------------
        [PropertyOrder(12), Category(Cat03_AssemblyData), DisplayName("AS.Check.Until.As.Level [Cond:N]"),
        Description("defines assembly level depth until assembly components will be compared" + "\r\n" + "[Default=1 (Until Level 1)] [No Levels=0] [AllLevels=-1]")]
        public int AssemblyComponentLevel_DoCompareUntilLevel
        {
            // A plain int that stores any value, including values below -1. Only 0, -1 and
            // positive depths are given a meaning in the description. The default is 1.
            get { return this._AssemblyComponentLevel_DoCompareUntilLevel; }
            set { this._AssemblyComponentLevel_DoCompareUntilLevel = value; }
        }

        private int _AssemblyComponentLevel_DoCompareUntilLevel;
        private int AssemblyLevelsN_DoCompareDefault_lp;
        // --------------------------------------
        [PropertyOrder(21), Category(Cat03_AssemblyData),
        DisplayName("AS.Arrangement DoComp. [Cond:YES/NO]"),
        Description("defines if Assembly Arrangement is to be compared" + "\r\n" + "[Default=True] (New: 2.1082;16.07.2012;A.Berg)")]
        public bool Arrangement_DoCompare
        {
            // Default true, reset from Arrangement_DoCompareDefault_lp and compared in
            // AllValuesIsDefault.
            get { return this._Arrangement_DoCompare; }
            set { this._Arrangement_DoCompare = value; }
        }
        private bool _Arrangement_DoCompare;
        private bool Arrangement_DoCompareDefault_lp;
        // --------------------------------------------
        [PropertyOrder(31), Category(Cat03_AssemblyData), DisplayName("AS.Attr.Callout DoCompair [Cond:YES/NO]"),
        Description("defines if Assembly Component 'Callout' attribute  is to be compared [Default=True]")]
        public bool Callout_DoCompare
        {
            // Default true. The callout value itself is prepared according to
            // Callout_RemoveLeading0 below.
            get { return this._Callout_DoCompare; }
            set { this._Callout_DoCompare = value; }
        }
        private bool _Callout_DoCompare;
        private bool Callout_DoCompareDefault_lp;
        // --------------------------------------------
        [PropertyOrder(32), Category(Cat03_AssemblyData), DisplayName("AS.Attr.Callout.Remove leading zeros [Cond:YES/NO]"),
        Description("defines if Assembly Component Callout attribut removes leading zeros" +
        "\r\n#Rule...: if leading zeros values are finaly equal then compair result status is with WARING (WRN) [Default=False]" +
        "\r\n#Example: If set to true then CB converts Callout Value '01' -> '1'")]
        public bool Callout_RemoveLeading0
        {
            // Default false, so callout values keep their leading zeros unless this is switched
            // on. Its default field, Callout_RemoveLeading0_lp, has no "Default" in its name but
            // is used as the default.
            get { return this._Callout_RemoveLeading0; }
            set { this._Callout_RemoveLeading0 = value; }
        }
        private bool _Callout_RemoveLeading0;
        private bool Callout_RemoveLeading0_lp;
        // -----------------------------------------------------------------

        [PropertyOrder(41), Category(Cat03_AssemblyData), DisplayName("AS.Matings DoCompair [Cond:YES/NO]"),
        Description("defines if Assembly Matings is to be compared [Default=True]" +
        "\r\n" +
        "Hint:If the old assemblydata contains matings conditions and the new assemblydata assemblyconstrains (mcs) set [value=False]")]
        public bool Mating_DoCompare
        {
            // Default true, reset from Mating_DoCompareDefault_lp and compared in
            // AllValuesIsDefault.
            get { return this._Mating_DoCompare; }
            set { this._Mating_DoCompare = value; }
        }
        private bool _Mating_DoCompare;
        private bool Mating_DoCompareDefault_lp;

        // -------------------------------------------
        [PropertyOrder(42), Category(Cat03_AssemblyData), DisplayName("AS.Comp.Translation.Matrix [Comp:Diff.Max]"),
        Description("defines max deviation until compairing 'Component.TranslationMatrix' values is estimated as OK.[Default=0.00001]")]
        public double Matrix_DeviationMax
        {
            // A double tolerance with default 0.00001. AllValuesIsDefault compares it with ==, so
            // only that exact value counts as the default.
            get { return this._Matrix_DeviationMax; }
            set { this._Matrix_DeviationMax = value; }
        }
        private double _Matrix_DeviationMax;
        private double Matrix_DeviationMaxDefault_lp;

        /// <summary>
        /// Turns the member-count comparison on or off. The tolerance and severity settings that
        /// follow, at orders 44 and 45, are not part of AllValuesIsDefault.
        /// </summary>
        [PropertyOrder(43), Category(Cat03_AssemblyData), DisplayName("AS.Comp.MemberCount [Cond:YES/NO]"),
        Description("defines if Assembly Component MemberCount is to be compared." + "\r\n" + "[Default=True]")]
        public bool MemberCount_DoCompare
        {
            get { return this._MemberCount_DoCompare; }
            set { this._MemberCount_DoCompare = value; }
        }
        private bool _MemberCount_DoCompare;
        private bool MemberCount_DoCompareDefault_lp;

        [PropertyOrder(44), Category(Cat03_AssemblyData), DisplayName("AS.Comp.MemberCount MaxDiff(n) [Cond:Max.N]"),
        Description("defines max deviation (N) until 'Assembly.Componente.MemberCount' is viod as OK." + "\r\n" + "[Default=0] (new 25.02.2011)")]
        public int MemberCountDeviationMax
        {
            get { return this._MemberCountDeviationMax; }
            set { this._MemberCountDeviationMax = value; }
        }
        private int _MemberCountDeviationMax;
        private int MemberCountDeviationMax_DoCompareDefault_lp;

        /// <summary>
        /// True reports a member-count difference beyond MemberCountDeviationMax as an error, false
        /// as a warning. The default is true.
        /// </summary>
        [PropertyOrder(45), Category(Cat03_AssemblyData), DisplayName("AS.Comp.MemberCount>'MemberCount MaxDiff(n)' report as:ERR/WRN [Cond:YES/NO]"),
        Description("defines if AS.Comp.MemberCount>'MemberCount MaxDiff(n)' are viod as ERR or WARING" + "\r\n" +
        "[Default=True] [if value:'true' List as Error] " +
        "[if value 'false' List as Warning] ")]
        public bool MemberCount_Dif_AsErr
        {
            get { return this._MemberCount_Dif_AsErr; }
            set { this._MemberCount_Dif_AsErr = value; }
        }
        private bool _MemberCount_Dif_AsErr;
        private bool MemberCount_Dif_AsErrDefault_lp;
        // -------------------------------------------
        [PropertyOrder(51), Category(Cat03_AssemblyData), DisplayName("AS.Comp.ReferenceComponent DoComp. [Cond:YES/NO]"),
Description("defines if Assembly Component that are' ReferenceComponent Only'" + "\r\n" + "is to be compared [Default=True] (New: 2.1082;16.07.2012;A.Berg)")]
        public bool ReferenceComponent_DoCompare
        {
            // Default true, so components marked as reference-only are included in the comparison
            // unless this is switched off.
            get { return this._ReferenceComponent_DoCompare; }
            set { this._ReferenceComponent_DoCompare = value; }
        }
        private bool _ReferenceComponent_DoCompare;
        private bool ReferenceComponent_DoCompareDefault_lp;

        // -------------------------------------------
        [PropertyOrder(52), Category(Cat03_AssemblyData), DisplayName("AS.Comp.Refset.Current DoComp. [Cond:YES/NO]"),
        Description("defines if Assembly RefsetCurr is to be compared [Default=True]")]
        public bool RefsetCurr_DoCompare
        {
            // Default true. The reset and the default check both use
            // RefsetCurr_DoCompareDefault_lp.
            get { return this._RefsetCurr_DoCompare; }
            set { this._RefsetCurr_DoCompare = value; }
        }
        private bool _RefsetCurr_DoCompare;
        private bool RefsetCurr_DoCompareDefault_lp;

        [PropertyOrder(61), Category(Cat03_AssemblyData), DisplayName("AS.Comp.SuppressState DoComp. [Cond:YES/NO]"),
Description("defines if Assembly SuppressState is to be compared [Default=True] (New: 2.1082;16.07.2012;A.Berg)")]
        public bool SuppressState_DoCompare
        {
            // Both suppression switches, this one and SuppressByExpression_DoCompare below,
            // default to true and sit at orders 61 and 62.
            get { return this._SuppressState_DoCompare; }
            set { this._SuppressState_DoCompare = value; }
        }
        private bool _SuppressState_DoCompare;
        private bool SuppressState_DoCompareDefault_lp;

        // -------------------------------------------
        [PropertyOrder(62), Category(Cat03_AssemblyData),
        DisplayName("AS.Comp.SuppressByExpression DoComp. [Cond:YES/NO]"),
Description("defines if Assembly SuppressByExpression is to be compared [Default=True] (New: 2.1082;16.07.2012;A.Berg)")]
        public bool SuppressByExpression_DoCompare
        {
            get { return this._SuppressByExpression_DoCompare; }
            set { this._SuppressByExpression_DoCompare = value; }
        }
        private bool _SuppressByExpression_DoCompare;
        private bool SuppressByExpression_DoCompareDefault_lp;

        // -------------------------------------------
        [PropertyOrder(71), Category(Cat03_AssemblyData),
        DisplayName("AS.Comp.TranslationMatrix DoComp. [Cond:YES/NO]"),
        Description("defines if Assembly Component Translation Matrix is to be compared [Default=True] (New: 2.1082;16.07.2012;A.Berg)")]
        public bool TranslMatrix_DoCompare
        {
            // Switches the translation-matrix comparison itself, while Matrix_DeviationMax sets
            // the tolerance it uses. The default is true, from TranslMatrix_DoCompare_lp.
            get { return this._TranslMatrix_DoCompare; }
            set { this._TranslMatrix_DoCompare = value; }
        }
        private bool _TranslMatrix_DoCompare;
        private bool TranslMatrix_DoCompare_lp;

        // -------------------------------------------
        [PropertyOrder(81), Category(Cat03_AssemblyData),
        DisplayName("AS.Comp.Attr.UG_Geometry.Value='NO' DoComp. [Cond:YES/NO]"),
        Description("defines if Assembly Components with AttrValue UG_Geometry=NO is to be compared." +
        "\r\n" + "[Default=True]" +
        " #Doc:[If Value:False and UG_Geometry=NO component will NOT be commared]" +
        ". #Hint:" +
        "If the old assemblydata do not contain component with UG_Geometry=NO use:False")]
        public bool UG_GeometryNO_DoCompare
        {
            // Default true. False excludes components whose UG_Geometry attribute value is NO.
            get { return this._UG_GeometryNO_DoCompare; }
            set { this._UG_GeometryNO_DoCompare = value; }
        }
        private bool _UG_GeometryNO_DoCompare;
        private bool UG_GeometryNO_DoCompareDefault_lp;

        // ------------------------------------------------------------

        [PropertyOrder(10), Category(Cat95_DisabledByDefault), Description("defines if ViewDependen diffs are estimated as Error." + "\r\n" +
        "[Default=false] [if Value True:List as Error] [if Value False:List as Warning]")]
        public bool ViewDependentObj_Dif_AsErr
        {
            // Filed under the 95 DisabledByDefault group rather than the drawing group. Its
            // default is false, so view-dependent differences start out as warnings.
            get { return this._ViewDependentObj_Dif_AsErr; }
            set { this._ViewDependentObj_Dif_AsErr = value; }
        }
        private bool _ViewDependentObj_Dif_AsErr;
        private bool ViewDependentObj_Dif_AsErrDefault_lp;


        // --------------------------------------
        [PropertyOrder(20), Category(Cat04_DrawingData),
        Description("defines if ViewOutOfDateStatus diffs are estimated as Error." + "\r\n" +
        "[Default=True] [if Value True:List as Error] " +
        "[if Value  False:List as Warning] " +
        "[New:11.04.2011]")]
        public bool ViewOutOfDateStatus_Dif_AsErr
        {
            // Has order 20, while ViewPoints_DeviationMax, declared after it, has order 10. The
            // PropertyOrder values, not the declaration order, set their sequence.
            get { return this._ViewOutOfDateStatus_Dif_AsErr; }
            set { this._ViewOutOfDateStatus_Dif_AsErr = value; }
        }
        private bool _ViewOutOfDateStatus_Dif_AsErr;
        private bool ViewOutOfDateStatus_Dif_AsErrDefault_lp;

        // -------------------------------------------
        [PropertyOrder(10), Category(Cat04_DrawingData), Description("defines max deviation until compairing 'ViewPoints (X,Y,Z)' values is estimated as OK." + "\r\n" +
        "[Default=0.5] New: 2.1112;27.08.2012;A.Berg")]
        public double ViewPoints_DeviationMax
        {
            // A 0.5 tolerance for the X, Y and Z values of view points. AllValuesIsDefault
            // compares it exactly.
            get { return this._ViewPoints_DeviationMax; }
            set { this._ViewPoints_DeviationMax = value; }
        }
        private double _ViewPoints_DeviationMax;
        private double ViewPoints_DeviationMaxDefault_lp;

        /// <summary>
        /// Default true. ViewAnchorPointValuesNotListed_AsErr below decides how anchor values that
        /// are missing from the data are judged.
        /// </summary>
        [PropertyOrder(31), Category(Cat04_DrawingData), Description("defines if ViewAnchor Point is to be compared." + "\r\n" +
        "[Default=True] [if Value='True' Compare is executed] [if Value='False' Compare is --!! NOT !!-- executed]" + "  New: 2.1162;15.11.2012;A.Berg")]
        public bool ViewAnchorPoint_DoCompair
        {
            get { return this._ViewAnchorPoint_DoCompair; }
            set { this._ViewAnchorPoint_DoCompair = value; }
        }
        private bool _ViewAnchorPoint_DoCompair;
        private bool ViewAnchorPoint_DoCompairDefault_lp;
        // --------------
        [PropertyOrder(32), Category(Cat04_DrawingData),
        Description("defines if ViewAnchorX.Y.Z values not listed in 'NX8CBData.xml' are estimated as Error." + "\r\n" +
        "[Default=True] [if Value True:List always as Error] " +
        "[if Value False:use following conditions .... please look next lines:]" +
        "\r\n" +
        "   #Doc: if: " + "'CB1 and CB2 ViewAnchorPoint not exist'" + " --> Result:OK' " +
        "\r\n" +
        "   #Doc: if: " + "'CB1 or CB2 ViewAnchorPoint not exist'" + " AND " +
        "'CB1 or CB2).ViewAnchorPoint=(0,0,0)'" + " --> Result:OK]" +
        "\r\n" + "#Hint: This settings is needed because NX8 do not reports ViewAnchor-Points " +
        "[New: 2.1111;27.08.2012;A.Berg]")]
        public bool ViewAnchorPointValuesNotListed_AsErr
        {
            // The default true reports missing anchor values as errors in every case. Only false
            // brings in the OK rules given in the description.
            get { return this._ViewAnchorPointValuesNotListed_AsErr; }
            set { this._ViewAnchorPointValuesNotListed_AsErr = value; }
        }
        private bool _ViewAnchorPointValuesNotListed_AsErr;
        private bool ViewAnchorPointValuesNotListed__AsErrDefault_lp;

        // -----------------------------------------------
        [PropertyOrder(40), Category(Cat04_DrawingData), Description("defines if ViewNotes diffs are estimated as Error." + "\r\n" +
        "[Default=True] [if Value True:List as Error] " +
        "[if Value False:List as OK] " +
        "[New: 2.1111;27.08.2012;A.Berg]")]
        public bool ViewNotes_n_Dif_AsErr
        {
            // Default true. False lists differences as OK, not as a warning, unlike most *_AsErr
            // flags here.
            get { return this._ViewNotes_n_Dif_AsErr; }
            set { this._ViewNotes_n_Dif_AsErr = value; }
        }
        private bool _ViewNotes_n_Dif_AsErr;
        private bool ViewNotes_n_Dif_AsErrDefault_lp;

        // -----------------------------------------------

        // --------------------------------------
        [PropertyOrder(50), Category(Cat08_PartInformation),
        Description("defines if density = 0 is estimated as Error." + "\r\n" +
        "[Default=True] [if Value True:List as Error] " +
        "[if Value  False:List as Warning] " +
        "[New:21.01.2013]")]
        public bool Density_is_0_AsErr
        {
            // The only setting in the 08 Part Information group. Its default is true.
            get { return this._Density_is_0_AsErr; }
            set { this._Density_is_0_AsErr = value; }
        }
        private bool _Density_is_0_AsErr;
        private bool Density_is_0_AsErrDefault_lp;

        // ----------------------------------------
        [PropertyOrder(10), Category(Cat05_EntitisType25), Description("defines if 'Drafting.Text[s].Values' differences are estimated as Error." + "\r\n" +
        "[Default=True] [if True:List as Error] [if False:List as Warning] (" + "Info Updatet:[10.11.2011;A.Berg]" + ")")]
        public bool Entity_Type25_TextValueDif_AsErr
        {
            // Default true, the same as the Type 26 text flag further down.
            get { return this._Entity_Type25_TextValueDif_AsErr; }
            set { this._Entity_Type25_TextValueDif_AsErr = value; }
        }
        private bool _Entity_Type25_TextValueDif_AsErr;
        private bool Entity_Type25_TextValueDif_AsErrDefault_lp;

        /// <summary>
        /// The members carry explicit values 1 and 2 that match their XML texts, so no member has
        /// the value 0. The constructor assigns RemoveLeadingTrailingZeros before anything reads
        /// the setting.
        /// </summary>
        public enum TextCompairMethod_enum
        {
            [System.Xml.Serialization.XmlEnum("1")]
            AsText = 1,
            [System.Xml.Serialization.XmlEnum("2")]
            RemoveLeadingTrailingZeros = 2
        }

        // -----------------------------------------------
        [PropertyOrder(11), Category(Cat05_EntitisType25), Description("defines rule how to compare textvalues " +
        "of Entity_Type25 textdata. (New: 2.1194;28.02.2013;A.Berg)" +
        "\r\n" +
        @"- AsText....................: Compair Original Texts CheckBox Texts" +
        "\r\n" +
        @"- RemoveLeadingTrailingZeros: Removes all leading and Traling Zeros from Text. " +
        @"#Example Text:'Tolerance: +-01.0200' -> is converted to:'Tolerance: +-1.02'" +
        "\r\n")]
        public TextCompairMethod_enum Entity_Type25_TextCompairMethod
        {
            get
            {
                return this.Entity_Type25_TextCompairMethod_lp;
            }
            set
            {
                try { this.Entity_Type25_TextCompairMethod_lp = value; }
                catch (Exception ex)
                {
                    this.Entity_Type25_TextCompairMethod_lp = this.Entity_Type25_TextCompairMethod_AssErrDefault_lp;
                }
            }
        }
        /// <summary>
        /// The working and default fields both start as RemoveLeadingTrailingZeros. After a reset,
        /// the working value equals the default field.
        /// </summary>
        private TextCompairMethod_enum Entity_Type25_TextCompairMethod_lp;
        private TextCompairMethod_enum Entity_Type25_TextCompairMethod_AssErrDefault_lp;

        // --------------------------------------
        [PropertyOrder(12), Category(Cat05_EntitisType25),
        Description("defines how to estimate: 'Diff Results' for Entity_Type25_TextCompairMethode. (New: 2.1194;28.02.2013;A.Berg)" +
        "\r\n - DiffReport_as_WRN: Differences will be reported as Waring (default)." +
        "\r\n - DiffReport_as_ERR: Differences will be reported as Error." +
        "\r\n - DiffReport_NO....: Differences will NOT be reported. Nothing will be written to the report file.")]
        public DiffEsimated_As_enum Entity_Type25_TextCompairMethod_RemoveLeadingTrailingZeros
        {
            // Sets the reporting level for differences under the zero-trimming method. The
            // default, DiffReport_as_WRN, is stored in the XML as "1".
            get
            {
                return this.Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_lp;
            }

            set
            {
                try { this.Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_lp = value; }
                catch (Exception ex)
                {
                    this.Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_lp = this.Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_Default_lp;
                }
            }
        }
        private DiffEsimated_As_enum Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_lp;
        private DiffEsimated_As_enum Entity_Type25_TextCompairMetode_RemoveLeadingTrailingZeros_Default_lp;

        // -----------------------------------------------
        [PropertyOrder(21), Category(Cat05_EntitisType25), Description("defines EntitisType25 SubTypes ignor list. (#New: 2.1195;10.03.2013;A.Berg)\r\n" +
        "All listed EntitisType25 SubTypes  'Ent25.Subtype(#Number#)' will -!!NOT!!- be compared " +
        "[Default=List is empty] [Example:6 = UF_draft_crosshatch_subtype]")]
        public string[] EntitisType25_SubTypes_IgnorList
        {
            // The entries are strings, so subtype numbers are listed as text such as "6". The
            // default is the shared empty array.
            get { return this._EntitisType25_SubTypes_IgnorList; }
            set { this._EntitisType25_SubTypes_IgnorList = value; }
        }
        private string[] _EntitisType25_SubTypes_IgnorList;
        private string[] EntitisType25_SubTypes_IgnorListDefault_lp;

        // ----------------------------------------
        [PropertyOrder(10), Category(Cat06_EntitisType26), Description("defines if 'Dimension.Text[s].Values' differences are estimated as Error." + "\r\n" +
        "[Default=True] [if True:List as Error] [if False:List as Warning] (" +
        "Info Updatet:[10.11.2011;A.Berg]" + ")")]
        public bool Entity_Type26_TextValueDif_AsErr
        {
            // Default true, the same as the Type 25 text flag.
            get { return this._Entity_Type26_TextValueDif_AsErr; }
            set { this._Entity_Type26_TextValueDif_AsErr = value; }
        }
        private bool _Entity_Type26_TextValueDif_AsErr;
        private bool Entity_Type26_TextValueDif_AsErrDefault_lp;

        // -----------------------------------------------
        [PropertyOrder(11), Category(Cat06_EntitisType26), Description("defines rule how to compare textvalues " +
        "of Entity_Type26 textdata. (New: 2.1194;28.02.2013;A.Berg)" +
        "\r\n" +
        @"- AsText....................: Compair Original Texts CheckBox Texts" +
        "\r\n" +
        @"- RemoveLeadingTrailingZeros: Removes all leading and Traling Zeros from Text. " +
        @"#Example Text:'Tolerance: +-01.0200' -> is converted to:'Tolerance: +-1.02'" +
        "\r\n")]
        public TextCompairMethod_enum Entity_Type26_TextCompairMethod
        {
            get
            {
                return this.Entity_Type26_TextCompairMethod_lp;
            }
            set
            {
                try { this.Entity_Type26_TextCompairMethod_lp = value; }
                catch (Exception ex)
                {
                    this.Entity_Type26_TextCompairMethod_lp = this.Entity_Type26_TextCompairMethod_AssErrDefault_lp;
                }
            }
        }
        private TextCompairMethod_enum Entity_Type26_TextCompairMethod_lp;
        private TextCompairMethod_enum Entity_Type26_TextCompairMethod_AssErrDefault_lp;

        // --------------------------------------
        [PropertyOrder(12), Category(Cat06_EntitisType26),
        Description("defines how to estimated: 'Diff Results' for Entity_Type26_TextCompairMethode. (New: 2.1194;28.02.2013;A.Berg)" +
        "\r\n - DiffReport_as_WRN: Differences will be reported as Waring (default)." +
        "\r\n - DiffReport_as_ERR: Differences will be reported as Error." +
        "\r\n - DiffReport_NO....: Differences will NOT be reported. Nothing will be written to the report file.")]
        public DiffEsimated_As_enum Entity_Type26_TextCompairMethod_RemoveLeadingTrailingZeros
        {
            // Default DiffReport_as_WRN, stored as "1"; choosing DiffReport_NO would store "4".
            get
            {
                return this.Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZeros_lp;
            }

            set
            {
                try { this.Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZeros_lp = value; }
                catch (Exception ex)
                {
                    this.Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZeros_lp = this.Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZerosDefault_lp;
                }
            }
        }
        private DiffEsimated_As_enum Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZeros_lp;
        private DiffEsimated_As_enum Entity_Type26_TextCompairMetode_RemoveLeadingTrailingZerosDefault_lp;

        /// <summary>
        /// Default true, from Entity_Type26_AssocEnt_Dif_AssErrDefault_lp.
        /// </summary>
        [PropertyOrder(13), Category(Cat06_EntitisType26), Description("defines if 'Dimentions.AssocEnt' differences are estimated as Error." + "\r\n" +
        "[Default=True] [if True:List as Error] [if False:List as Warning] (" +
        "Info Updatet:[10.11.2011;A.Berg]" + ")")]
        public bool Entity_Type26_AssocEnt_Dif_AsErr
        {
            get { return this._Entity_Type26_AssocEnt_Dif_AsErr; }
            set { this._Entity_Type26_AssocEnt_Dif_AsErr = value; }
        }
        private bool _Entity_Type26_AssocEnt_Dif_AsErr;
        private bool Entity_Type26_AssocEnt_Dif_AssErrDefault_lp;

        // ----------------------------------------
        [PropertyOrder(60), Category(Cat07_DrawingCompare), DisplayName("Drawing Compare PPM value"), Description("defines the max deviation, until the drawing compare is estimated as a warning, default is 100 [New: 2.1196;22.05.2013;M.Kohl]")]
        public int PPM_Deviation_AsWarning
        {
            // An integer threshold, default 100. It is the only setting in the 07 Drawing Compare
            // group.
            get { return this._PPM_Deviation_AsWarning; }
            set { this._PPM_Deviation_AsWarning = value; }
        }
        private int _PPM_Deviation_AsWarning;
        private int PPM_Deviation_AsWarning_lp;
        // ---------------------------------
        [PropertyOrder(11), Category(Cat90_Globals_TextSizeValues),
        Description("defines max deviation until compairing 'Text.Origin' values is estimated as: 'OK'. [Default=0.5]")]
        public double TextOrigin_DeviationMax
        {
            // The six settings of the 90 text group are ordered 11 to 16. All five deviation
            // limits default to 0.5, but AllValuesIsDefault compares only the text origin, box
            // origin and box size limits.
            get { return this._TextOrigin_DeviationMax; }
            set { this._TextOrigin_DeviationMax = value; }
        }
        private double _TextOrigin_DeviationMax;
        private double TextOrigin_DeviationMaxDefault_lp;
        // ---------------------------------
        [PropertyOrder(12), Category(Cat90_Globals_TextSizeValues),
        Description("defines max deviation until compairing 'Textbox.Origin' values is estimated as: 'OK'. [Default=0.5]" + "\r\n" +
        "New: 2.1169;24.11.2012;A.Berg")]
        public double TextBoxOrigin_DeviationMax
        {
            get { return this._TextBoxOrigin_DeviationMax; }
            set { this._TextBoxOrigin_DeviationMax = value; }
        }
        private double _TextBoxOrigin_DeviationMax;
        private double TextBoxOrigin_DeviationMaxDefault_lp;

        // ---------------------------------
        [PropertyOrder(13), Category(Cat90_Globals_TextSizeValues),
        Description("defines if 'Text.SizeValue' (TextboxHeight,TextboxWidth) will be compared [Default=True]" + "\r\n" +
        "if set to false Text.SizeValue will not be compared.")]
        public bool TextBoxSize_DoCompare
        {
            // Default true. It switches the comparison for which TextBoxSize_DeviationMax gives
            // the tolerance.
            get { return this._TextBoxSize_DoCompare; }
            set { this._TextBoxSize_DoCompare = value; }
        }
        private bool _TextBoxSize_DoCompare;
        private bool TextBoxSize_DoCompareDefault_lp;
        // ---------------------------------
        [PropertyOrder(14), Category(Cat90_Globals_TextSizeValues),
        Description("defines max deviation until compairing 'TextBox.Size' (TextboxHeight,TextboxWidth) values is estimated as: 'OK'. [Default=0.5]")]
        public double TextBoxSize_DeviationMax
        {
            get { return this._TextBoxSize_DeviationMax; }
            set { this._TextBoxSize_DeviationMax = value; }
        }
        private double _TextBoxSize_DeviationMax;
        private double TextBoxSize_DeviationMaxDefault_lp;

        // ---------------------------------
        [PropertyOrder(15), Category(Cat90_Globals_TextSizeValues),
        Description("defines max deviation until compairing 'Text.Size' values is estimated as: 'OK'. [Default=0.5]" + "\r\n" +
        "New: 2.1169;24.11.2012;A.Berg")]
        public double TextTextSize_DeviationMax
        {
            get { return this._TextTextSize_DeviationMax; }
            set { this._TextTextSize_DeviationMax = value; }
        }
        private double _TextTextSize_DeviationMax;
        private double TextTextSize_DeviationMaxDefault_lp;

        // ---------------------------------
        [PropertyOrder(16), Category(Cat90_Globals_TextSizeValues),
        Description("defines max deviation until compairing 'Text.Angle' values is estimated as: 'OK'. [Default=0.5]" + "\r\n" +
        "New: 2.1169;24.11.2012;A.Berg")]
        public double TextTextAngle_DeviationMax
        {
            get { return this._TextTextAngle_DeviationMax; }
            set { this._TextTextAngle_DeviationMax = value; }
        }
        private double _TextTextAngle_DeviationMax;
        private double TextTextAngle_DeviationMaxDefault_lp;

        // ---------------------------------

        // --------------------------------------
        [PropertyOrder(21), Category(Cat91_Globals),
        Description("defines if 'Debug Infos' is to add to CheckBox Compair-Report. (New:[2.1194;03.03.2013;A.Berg])" + "\r\n" +
        "[if True:add Debugs to CheckBox Compair-Report] [if False:NO Debugs in CheckBox Compair-Report] [Default=False]")]
        public bool DebugDetailsToCheckBoxCompairReport
        {
            // Default false. It shares the 91 Global Settings group with PerfDataEvaluate, which
            // also defaults to false.
            get { return this._DebugDetailsToCheckBoxCompairReport; }
            set { this._DebugDetailsToCheckBoxCompairReport = value; }
        }
        private bool _DebugDetailsToCheckBoxCompairReport;
        private bool DebugDetailsToCheckBoxCompairReportDefault_lp;

        // ----------------------------------------
        [PropertyOrder(31), Category(Cat91_Globals),
        Description("defines if Perf Values are evalueted. (New:[2.1128;09.10.2012;A.Berg])" + "\r\n" +
        "[Default=False] [if value True:Do evaluate Perf.Data] [if value False:Do Not evaluate Perf.Data]")]
        public bool PerfDataEvaluate
        {
            get { return this._PerfDataEvaluate; }
            set { this._PerfDataEvaluate = value; }
        }
        private bool _PerfDataEvaluate;
        private bool PerfDataEvaluate_Default_lp;

        /// <summary>
        /// XmlIgnore keeps the path out of the saved file. With no Category, the property falls
        /// into the grid's default Misc group. ToString returns it, so the object appears under its
        /// file path wherever it is shown as text.
        /// </summary>
        [XmlIgnore(), DisplayName("CB Settings Files"), Description("XML File of CheckBox settings (readonly)")]
        public string zzCBSettingsFile_DPNE
        {
            get { return this._zzCBSettingsFile_DPNE; }
            set { this._zzCBSettingsFile_DPNE = value; }
        }
        private string _zzCBSettingsFile_DPNE;

        // ==========================================================================
        // == From 3DCompare ========================================================
        // ==========================================================================

        [PropertyOrder(51), Category(Cat95_DisabledByDefault), Description("defines max deviation until compairing 'ModelData.Layers.Layer.Objects_n' is estimated as a Ok." + "\r\n" +
        "[Default Value=50] (New: 2.1128;09.10.2012;A.Berg)")]
        public int LayerObjects_n_DeviationMax
        {
            // This setting and the three after it sit in the 95 group. The integer limits default
            // to 50 and 10, and the two severity flags default to false, meaning warning.
            get { return this._LayerObjects_n_DeviationMax; }
            set { this._LayerObjects_n_DeviationMax = value; }
        }
        private int _LayerObjects_n_DeviationMax;
        private int LayerObjects_n_DeviationMaxDefault_lp;


        [PropertyOrder(52), Category(Cat95_DisabledByDefault), Description("defines if 'ModelData.Layers.Layer.Objects_n' diffs are estimated as Error or as Warning" + "\r\n" +
        "[Default=False] [True:List as Error] [False:List as Warning] (New:12.Dez.2010/V2.709)")]
        public bool LayerObjects_n_dif_AsErr
        {
            get { return this._LayerObjects_n_dif_AsErr; }
            set { this._LayerObjects_n_dif_AsErr = value; }
        }
        private bool _LayerObjects_n_dif_AsErr;
        private bool LayerObjects_n_dif_AsErrDefault_lp;
        // -------------------------------------------

        // -------------------------------------------
        [PropertyOrder(61), Category(Cat95_DisabledByDefault), Description("defines max deviation until compairing 'ModelData.Refsets.Refset.ObjectsWire_n' is estimated as a Ok." + "\r\n" +
        "[Default Value=10] (New: 2.1128;09.10.2012;A.Berg)")]
        public int ObjectsWire_n_DeviationMax
        {
            get { return this._ObjectsWire_n_DeviationMax; }
            set { this._ObjectsWire_n_DeviationMax = value; }
        }
        private int _ObjectsWire_n_DeviationMax;
        private int ObjectsWire_n_DeviationMaxDefault_lp;


        [PropertyOrder(62), Category(Cat95_DisabledByDefault), Description("defines if 'ObjectsWire_n' diffs are estimated as Error" + " " +
        "[Default=False] [True:List as Error] [False:List as Warning]")]
        public bool ObjectsWire_n_dif_AsErr
        {
            get { return this._ObjectsWire_n_dif_AsErr; }
            set { this._ObjectsWire_n_dif_AsErr = value; }
        }
        private bool _ObjectsWire_n_dif_AsErr;
        private bool ObjectsWire_n_dif_AsErrDefault_lp;


        // --------------------
        public override string ToString()
        {
            // Returns the settings file path. It stays empty for an object that never received
            // one, since the constructor sets it to "".
            string xx;
            xx = this.zzCBSettingsFile_DPNE;
            return xx;
        }





        /// <summary>
        /// Builds a new list on each call, with three MOfIn rules forming consecutive bands: OK up
        /// to 0.05, WRN from 0.05 to 0.1, and ERR from 0.1 with no upper number. A difference of
        /// 0.07, for example, lies in the WRN band. These numbers alone do not settle whether 0.05
        /// itself counts as OK or WRN, since both rules name it.
        /// </summary>
        public List<ResultClassiRule_cls> MomentOfInertia_ResultClassiRulesDefault()
        {
            List<ResultClassiRule_cls> outResultClassiRules = new List<ResultClassiRule_cls>();

            outResultClassiRules.Clear();

            // MOI_OK
            ResultClassiRule_cls MomentOfInertia_OK = new ResultClassiRule_cls();
            MomentOfInertia_OK.Name = "OK";
            MomentOfInertia_OK.Key = "MOfIn";
            MomentOfInertia_OK.Description = @"OK because Diff.Low:<=#Num.Max#";
            // Set to null here, while the WRN and ERR rules set a number. This matches the
            // description text, which names only a maximum.
            MomentOfInertia_OK.ConditionNumber_Min = null;
            MomentOfInertia_OK.ConditionNumber_MaxDoub = 0.05;
            // ResultCode is "0" for the OK and WRN rules and "" for ERR. ResultHasWaring is true
            // only on the WRN rule, and ResultStatus carries OK, WRN or ERR.
            MomentOfInertia_OK.ResultCode = "0";
            MomentOfInertia_OK.ResultHasWaring = false;
            MomentOfInertia_OK.ResultMsg = "OK";
            // The message templates keep #Value#, #Num.Min# and #Num.Max# as literal placeholders;
            // nothing in this class replaces them.
            MomentOfInertia_OK.ResultMsgExtData = "OK because Diff.Low:[#Value#<=#Num.Max#]";
            MomentOfInertia_OK.ResultStatus = ResultStatus_enum.OK;
            outResultClassiRules.Add(MomentOfInertia_OK);

            // MOI_WARN
            ResultClassiRule_cls MomentOfInertia_WARNING = new ResultClassiRule_cls();
            MomentOfInertia_WARNING.Name = "WRN";
            MomentOfInertia_WARNING.Key = "MOfIn";
            MomentOfInertia_WARNING.Description = @"WARNING because Diff.between:#Num.Min#-#Num.Max#";
            MomentOfInertia_WARNING.ConditionNumber_Min = 0.05;
            MomentOfInertia_WARNING.ConditionNumber_MaxDoub = 0.1;
            MomentOfInertia_WARNING.ResultCode = "0";
            MomentOfInertia_WARNING.ResultHasWaring = true;
            MomentOfInertia_WARNING.ResultMsg = "Diff:>#Num.Min#<#Num.Max#";
            MomentOfInertia_WARNING.ResultMsgExtData = "WARNING because Diff.between:[#Value#>#Num.Min# - #Num.Max#]";
            MomentOfInertia_WARNING.ResultStatus = ResultStatus_enum.WRN;
            outResultClassiRules.Add(MomentOfInertia_WARNING);

            // MOI_ERR
            ResultClassiRule_cls MomentOfInertia_ERROR = new ResultClassiRule_cls();
            MomentOfInertia_ERROR.Name = "ERR";
            MomentOfInertia_ERROR.Key = "MOfIn";
            MomentOfInertia_ERROR.Description = @"ERROR because Diff.hight:>#Num.Min#";
            MomentOfInertia_ERROR.ConditionNumber_Min = 0.1;
            // The ERR rule leaves its upper number null, mirroring the open lower side of the OK
            // rule.
            MomentOfInertia_ERROR.ConditionNumber_MaxDoub = null;
            MomentOfInertia_ERROR.ResultCode = "";
            MomentOfInertia_ERROR.ResultHasWaring = false;
            MomentOfInertia_ERROR.ResultMsg = "Diff:>#Num.Min#";
            MomentOfInertia_ERROR.ResultMsgExtData = "ERROR because Diff.high:[#Value#>#Num.Min#]";
            MomentOfInertia_ERROR.ResultStatus = ResultStatus_enum.ERR;
            outResultClassiRules.Add(MomentOfInertia_ERROR);

            return outResultClassiRules;
        }

        /// <summary>
        /// The same three-band layout as the moment-of-inertia rules, keyed COfGrav, with tighter
        /// limits: OK up to 0.0005, WRN from 0.0005 to 0.001, ERR from 0.001. A difference of
        /// 0.0008 falls in the WRN band.
        /// </summary>
        public List<ResultClassiRule_cls> CentreOfGrafity_ResultClassiRulesDefault()
        {
            List<ResultClassiRule_cls> outResultClassiRules = new List<ResultClassiRule_cls>();

            outResultClassiRules.Clear();

            // COfGrav_OK
            ResultClassiRule_cls COfGrav_OK = new ResultClassiRule_cls();
            COfGrav_OK.Name = "OK";
            COfGrav_OK.Key = "COfGrav";
            COfGrav_OK.Description = @"OK because Diff.Low:<=#Num.Max#";
            COfGrav_OK.ConditionNumber_Min = null;
            COfGrav_OK.ConditionNumber_MaxDoub = 0.0005;
            COfGrav_OK.ResultCode = "0";
            COfGrav_OK.ResultHasWaring = false;
            COfGrav_OK.ResultMsg = "OK";
            COfGrav_OK.ResultMsgExtData = "OK because Diff.Low:[#Value#<=#Num.Max#]";
            COfGrav_OK.ResultStatus = ResultStatus_enum.OK;
            outResultClassiRules.Add(COfGrav_OK);

            // COfGrav_WARN
            ResultClassiRule_cls COfGrav_WARNING = new ResultClassiRule_cls();
            COfGrav_WARNING.Name = "WRN";
            COfGrav_WARNING.Key = "COfGrav";
            COfGrav_WARNING.Description = @"WARNING because Diff.between:#Num.Min#-#Num.Max#";
            COfGrav_WARNING.ConditionNumber_Min = 0.0005;
            COfGrav_WARNING.ConditionNumber_MaxDoub = 0.001;
            COfGrav_WARNING.ResultCode = "0";
            COfGrav_WARNING.ResultHasWaring = true;
            COfGrav_WARNING.ResultMsg = "Diff:>#Num.Min#<#Num.Max#";
            COfGrav_WARNING.ResultMsgExtData = "WARNING because Diff.between:[#Value#>#Num.Min# - #Num.Max#]";
            COfGrav_WARNING.ResultStatus = ResultStatus_enum.WRN;
            outResultClassiRules.Add(COfGrav_WARNING);

            // COfGrav_ERR
            ResultClassiRule_cls COfGrav_ERROR = new ResultClassiRule_cls();
            COfGrav_ERROR.Name = "ERR";
            COfGrav_ERROR.Key = "COfGrav";
            COfGrav_ERROR.Description = @"ERROR because Diff.hight:>#Num.Min#";
            COfGrav_ERROR.ConditionNumber_Min = 0.001;
            COfGrav_ERROR.ConditionNumber_MaxDoub = null;
            COfGrav_ERROR.ResultCode = "";
            COfGrav_ERROR.ResultHasWaring = false;
            COfGrav_ERROR.ResultMsg = "Diff:>#Num.Min#";
            COfGrav_ERROR.ResultMsgExtData = "ERROR because Diff.high:[#Value#>#Num.Min#]";
            COfGrav_ERROR.ResultStatus = ResultStatus_enum.ERR;
            outResultClassiRules.Add(COfGrav_ERROR);

            return outResultClassiRules;
        }

        /// <summary>
        /// Volume rules keyed VolDev. Unlike the other two builders, the OK rule has a lower number
        /// of 0.0 instead of null, and its description names both limits. The bands are 0.0 to
        /// 0.00005 for OK, 0.00005 to 0.0001 for WRN, and from 0.0001 for ERR. For example, 0.00002
        /// lies in OK and 0.00015 in ERR.
        /// </summary>
        public List<ResultClassiRule_cls> VolumeDeviation_ResultClassiRulesDefault()
        {
            List<ResultClassiRule_cls> outResultClassiRules = new List<ResultClassiRule_cls>();

            outResultClassiRules.Clear();

            // VolDev_OK
            ResultClassiRule_cls VolDev_OK = new ResultClassiRule_cls();
            VolDev_OK.Name = "OK";
            VolDev_OK.Key = "VolDev";
            VolDev_OK.Description = @"OK because Diff.between:#Num.Min#-#Num.Max#";
            VolDev_OK.ConditionNumber_Min = 0.0;
            VolDev_OK.ConditionNumber_MaxDoub = 0.00005;
            VolDev_OK.ResultCode = "0";
            VolDev_OK.ResultHasWaring = false;
            VolDev_OK.ResultMsg = "OK";
            VolDev_OK.ResultMsgExtData = "OK because Diff.between:[#Value#>#Num.Min# - #Num.Max#]";
            VolDev_OK.ResultStatus = ResultStatus_enum.OK;
            outResultClassiRules.Add(VolDev_OK);

            // VolDev_WARN
            ResultClassiRule_cls VolDev_WARNING = new ResultClassiRule_cls();
            VolDev_WARNING.Name = "WRN";
            VolDev_WARNING.Key = "VolDev";
            VolDev_WARNING.Description = @"WARNING because Diff.between:#Num.Min#-#Num.Max#";
            VolDev_WARNING.ConditionNumber_Min = 0.00005;
            VolDev_WARNING.ConditionNumber_MaxDoub = 0.0001;
            VolDev_WARNING.ResultCode = "0";
            VolDev_WARNING.ResultHasWaring = true;
            VolDev_WARNING.ResultMsg = "Diff:>#Num.Min#<#Num.Max#";
            VolDev_WARNING.ResultMsgExtData = "WARNING because Diff.between:[#Value#>#Num.Min# - #Num.Max#]";
            VolDev_WARNING.ResultStatus = ResultStatus_enum.WRN;
            outResultClassiRules.Add(VolDev_WARNING);

            // VolDev_ERR
            ResultClassiRule_cls VolDev_ERROR = new ResultClassiRule_cls();
            VolDev_ERROR.Name = "ERR";
            VolDev_ERROR.Key = "VolDev";
            VolDev_ERROR.Description = @"ERROR because Diff.hight:>#Num.Min#";
            VolDev_ERROR.ConditionNumber_Min = 0.0001;
            VolDev_ERROR.ConditionNumber_MaxDoub = null;
            VolDev_ERROR.ResultCode = "";
            VolDev_ERROR.ResultHasWaring = false;
            VolDev_ERROR.ResultMsg = "Diff:>#Num.Min#";
            VolDev_ERROR.ResultMsgExtData = "ERROR because Diff.high:[#Value#>#Num.Min#]";
            VolDev_ERROR.ResultStatus = ResultStatus_enum.ERR;
            outResultClassiRules.Add(VolDev_ERROR);

            return outResultClassiRules;
        }

        //============================
        [System.ComponentModel.Description("List of all CB Program definitions, which will be executed, if some image files are selected and the compare button is pressed (New: 2.1196;19.04.2013;M.Kohl)" + "\r\n" +
            "Extention: extention of the file, for that the program will be executed" + "\r\n" +
            "CmdProg: full path to the program file" + "\r\n" +
            "CmdDefDir: directory in which the program should be executed, you can set this directory in the options with #File_DP#" + "\r\n" +
            "CmdOptions: arguments for the program, the selected files you can set with: #File1_DPNE# #File2_DPNE# #File3_DPNE# ..." + "\r\n")]
        public List<CBCmdProgDef_cls> CBCmdProgDefs
        {
            // Has no Category or PropertyOrder, so it appears in the grid's Misc group. The
            // constructor and every reset give it a new empty list, and AllValuesIsDefault does
            // not compare it.
            get { return this._CBCmdProgDefs; }
            set { this._CBCmdProgDefs = value; }
        }
        private List<CBCmdProgDef_cls> _CBCmdProgDefs;

        /// <summary>
        /// Marked XmlIgnore, so it is not saved. After loading, it holds the value
        /// ResetToDefaultValue copied from CbVersionStamp_lp until other code assigns a new one.
        /// </summary>
        [XmlIgnore()]
        public string CbVersionStamp
        {
            get { return this._CbVersionStamp; }
            set { this._CbVersionStamp = value; }
        }
        [XmlIgnore()]
        private string CbVersionStamp_lp;
        private string _CbVersionStamp;
    }

}
