using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;

namespace JobManager.CmdTools.ResultClassification
{
    /// <summary>
    /// Class for managing the Result Classifying Procedure. 
    /// With this you can classify the Result of a Job in to Categories/ResultCodes/ResultMassages...
    /// </summary>
    /// <remarks>
    /// Dieses Klasse handelt die Regeln für die Ergebnisverarbeitung / Klassifizierung
    /// Durch die Verarbeitung wird das Ergebnis eines Jobs analysiert und in definierte
    ///  Kategorien klassifiziert. So erhält man einheitliche Ergebnisse und Meldungen.
    /// </remarks>
    public class ResultClassificationEngine_cls
    {
        #region Declarations

        private ResultClassiRules_cls _ResultClassi_Obj = new ResultClassiRules_cls();
        [XmlIgnore]
        private VALSALOR.Tools.JF_ObjectSerialization_cls ObjectSerialization_Obj = new VALSALOR.Tools.JF_ObjectSerialization_cls();

        #endregion

        #region Subs

        public ResultClassificationEngine_cls()
        {
        }

        public ResultClassificationEngine_cls(string ResultClassification_DPNE_p)
        {
            // The constructor relies on ReadXml, which can replace the rule set with what the
            // serializer returns. This check keeps ResultClassi_Obj non-null for later callers.
            ReadXml(ResultClassification_DPNE_p);

            if (ResultClassi_Obj == null)
            {
                ResultClassi_Obj = new ResultClassiRules_cls();
            }
        }

        public ResultClassiRules_cls ResultClassi_Obj
        {
            get { return _ResultClassi_Obj; }
            set { _ResultClassi_Obj = value; }
        }

        /// <summary>
        /// Create and save a XML with the Classification Rule Templates
        /// </summary>
        public void WriteXmlTemplate(string xml_DPNE_p)
        {
            // Any previously loaded rules are replaced, so the template file holds only the two
            // sample rules below.
            ResultClassi_Obj = new ResultClassiRules_cls();

            ResultClassiRule_cls ResultClassi_Rule_Obj = new ResultClassiRule_cls();

            ResultClassi_Rule_Obj.ConditionTextContainsKey = "f.not found";
            ResultClassi_Rule_Obj.ConditionTextMatchesKey = "not found";
            ResultClassi_Rule_Obj.ResultCode = "100";
            ResultClassi_Rule_Obj.ResultMsg = "File not found";

            ResultClassi_Obj.ResultClassiRules_Obj.Add(ResultClassi_Rule_Obj);

            ResultClassiRule_cls ResultClassi_Rule2_Obj = new ResultClassiRule_cls();

            ResultClassi_Rule2_Obj.ConditionTextContainsKey = "Exeption";
            // An empty matches key is written on purpose. StringMatch reads only the contains key,
            // so this rule matches on "Exeption" alone.
            ResultClassi_Rule2_Obj.ConditionTextMatchesKey = "";
            ResultClassi_Rule2_Obj.ResultCode = "110";
            ResultClassi_Rule2_Obj.ResultMsg = "Exeption happend on reading data";

            ResultClassi_Obj.ResultClassiRules_Obj.Add(ResultClassi_Rule2_Obj);

            WriteXml(xml_DPNE_p);
        }

        /// <summary>
        /// Saves the Classifications Rules as DPNE file
        /// </summary>
        public void WriteXml(string xml_DPNE_p)
        {
            ObjectSerialization_Obj.WriteToXML_DPNE(ResultClassi_Obj, xml_DPNE_p);
        }

        /// <summary>
        /// This caches the resolved rule file path. Once it is set, later ReadXml calls ignore
        /// their argument and reload from the same path.
        /// </summary>
        private string ResultClassification_DPNE;
        /// <summary>
        /// Reads the ResultClassification.xml file for classifying the Result of a Job
        /// </summary>
        public void ReadXml(string ResultClassification_DPNE_p)
        {
            if (ResultClassification_DPNE == null)
            {
                string XmlFileName = "ResultClassification.xml";
                string ResRelativePath = "JobManagerCmdTools_Resources";
                string srcRelativePath = "..\\10-src\\JobManager.CmdTools\\03." + ResRelativePath;

                ResultClassification_DPNE = ResultClassification_DPNE_p;

                // An empty argument means search: first the resources folder under the application
                // directory, then the source tree relative to it.
                if (ResultClassification_DPNE.Equals(""))
                {
                    ResRelativePath = Path.Combine(new ApplicationBase().Info.DirectoryPath, ResRelativePath);
                    ResultClassification_DPNE = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(ResRelativePath, XmlFileName);

                    if (string.IsNullOrEmpty(ResultClassification_DPNE))
                    {
                        srcRelativePath = Path.Combine(new ApplicationBase().Info.DirectoryPath, srcRelativePath);
                        ResultClassification_DPNE = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(srcRelativePath, XmlFileName);
                    }
                }
            } // if (ResultClassification_DPNE == null)

            // If no file was found, the current rules are cleared rather than kept. Every lookup
            // then returns ResultClassiRuleNotFound.
            if (!string.IsNullOrEmpty(ResultClassification_DPNE))
            {
                ResultClassi_Obj = ObjectSerialization_Obj.ReadFromXML_DPNE<ResultClassiRules_cls>(ResultClassification_DPNE);
            }
            else
            {
                ResultClassi_Obj.ResultClassiRules_Obj.Clear();
            }
        }

        /// <summary>
        /// Find the Result Classification Rule for the provided value depending on the Min-/Max-Criteria. 
        /// The first matching Rule is used!
        /// </summary>
        /// <param name="ResultClassiRules_Obj_p">Result Classification Rules</param>
        /// <param name="value_p">provided value for matching the rules</param>
        /// <returns>if match found the matching ResultClassiRule_cls-Object else the ResultClassiRuleNotFound</returns>
        public static ResultClassiRule_cls ValueInDeltaRange(List<ResultClassiRule_cls> ResultClassiRules_Obj_p, double value_p)
        {
            // Rules are tested in list order, and the first one whose range contains the value
            // wins, so overlapping ranges depend on that order.
            foreach (ResultClassiRule_cls ResultClassification_Obj in ResultClassiRules_Obj_p)
            {
                // Despite the local names, Max holds the lower bound (ConditionNumber_Min) and Min
                // holds the upper bound (ConditionNumber_MaxDoub).
                double? Max = ResultClassification_Obj.ConditionNumber_Min;
                double? Min = ResultClassification_Obj.ConditionNumber_MaxDoub;

                // A missing bound means that side is open. With both missing the rule matches
                // every value, so it acts as a catch-all.
                if (ResultClassification_Obj.ConditionNumber_Min == null)
                {
                    Max = double.MinValue;
                }

                if (ResultClassification_Obj.ConditionNumber_MaxDoub == null)
                {
                    Min = double.MaxValue;
                }

                // Both bounds are inclusive. For example, with a lower bound of 0 and an upper
                // bound of 10, the values 0 and 10 both match.
                if ((value_p >= Max) &
                    (value_p <= Min))
                {
                    // found a Result Code Rule. Make a copy, manipulate it and return it!
                    ResultClassiRule_cls FoundResultClassiRule_Obj = ResultClassiRule_cls.copy(ResultClassification_Obj);
                    ResultMsgInterprete(ref FoundResultClassiRule_Obj, value_p);

                    return FoundResultClassiRule_Obj;
                }
            }

            return ResultClassiRuleNotFound;
        }

        /// <summary>
        /// Find the Result Classification Rule whose ConditionTextContainsKey is contained in the provided text (case insensitive). 
        /// The first matching Rule is used!
        /// </summary>
        /// <param name="ResultClassiRules_Obj_p">Result Classification Rules</param>
        /// <param name="value_p">provided value for matching the rules</param>
        /// <returns>if match found the matching ResultClassiRule_cls-Object else the ResultClassiRuleNotFound</returns>
        public static ResultClassiRule_cls StringMatch(List<ResultClassiRule_cls> ResultClassiRules_Obj_p, string value_p)
        {
            // kriterium Contains
            foreach (ResultClassiRule_cls ResultClassification_Obj in ResultClassiRules_Obj_p)
            {
                // Rules without a contains key are skipped, so numeric-only rules never match
                // text.
                if (!string.IsNullOrEmpty(ResultClassification_Obj.ConditionTextContainsKey))
                {
                    // The comparison ignores case by uppercasing both sides. A key of "not found"
                    // matches "File NOT FOUND".
                    if (value_p.ToUpper().Contains(ResultClassification_Obj.ConditionTextContainsKey.ToUpper()))
                    {
                        // Unlike ValueInDeltaRange, the copy is returned without placeholder
                        // substitution.
                        ResultClassiRule_cls FoundResultClassiRule_Obj = ResultClassiRule_cls.copy(ResultClassification_Obj);

                        return FoundResultClassiRule_Obj;
                    }
                }
            }

            return ResultClassiRuleNotFound;
        }

        public static ResultClassiRule_cls ResultClassiRuleNotFound
        {
            get
            {
                // Each access builds a new instance, so a caller can change the returned rule
                // without affecting later results.
                ResultClassiRule_cls ResultClassification_Obj = new ResultClassiRule_cls();

                ResultClassification_Obj.ResultCode = "-1";
                ResultClassification_Obj.ResultMsg = "RClRule.n.f";
                ResultClassification_Obj.ResultMsgExtData = "NON of the Result Classification Rules did match!";
                ResultClassification_Obj.ResultStatus = ResultStatus_enum.UNK;

                return ResultClassification_Obj;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Substitudes the value true given Wildcards by the given arguments
        /// </summary>
        public static void ResultMsgInterprete(ref ResultClassiRule_cls ResultClassiRule_pr, double value_p)
        {
            // ResultMsg and ResultMsgExtData are filled before Description. Any #Description#
            // inside them therefore receives the unsubstituted description text.
            ResultClassiRule_pr.ResultMsg = ResultMsgInterpreteMsg(ResultClassiRule_pr.ResultMsg, value_p, ref ResultClassiRule_pr);
            ResultClassiRule_pr.ResultMsgExtData = ResultMsgInterpreteMsg(ResultClassiRule_pr.ResultMsgExtData, value_p, ref ResultClassiRule_pr);
            ResultClassiRule_pr.Description = ResultMsgInterpreteMsg(ResultClassiRule_pr.Description, value_p, ref ResultClassiRule_pr);
        }

        private static string ResultMsgInterpreteMsg(string Msg_p, double value_p, ref ResultClassiRule_cls ResultClassiRule_pr)
        {
            // The value is formatted with six decimals, so 3.5 becomes "3.500000".
            Msg_p = Msg_p.Replace("#Value#", string.Format("{0,6:F6}", value_p));
            Msg_p = Msg_p.Replace("#Key#", ResultClassiRule_pr.Key);
            Msg_p = Msg_p.Replace("#Name#", ResultClassiRule_pr.Name);
            Msg_p = Msg_p.Replace("#Description#", ResultClassiRule_pr.Description);
            // If a bound is not set, its #Num.Min# or #Num.Max# placeholder stays in the text
            // unchanged.
            if (ResultClassiRule_pr.ConditionNumber_Min.HasValue == true)
            {
                Msg_p = Msg_p.Replace("#Num.Min#", Conversions.ToString(ResultClassiRule_pr.ConditionNumber_Min.Value));
            }
            if (ResultClassiRule_pr.ConditionNumber_MaxDoub.HasValue == true)
            {
                Msg_p = Msg_p.Replace("#Num.Max#", Conversions.ToString(ResultClassiRule_pr.ConditionNumber_MaxDoub.Value));
            }

            // DateTime.Now is read separately for each placeholder, so parts taken across a second
            // or midnight boundary can disagree.
            Msg_p = Msg_p.Replace("#Date#", DateTime.Now.ToString("yyyy-MM-dd"));
            Msg_p = Msg_p.Replace("#Date_yyyy#", DateTime.Now.ToString("yyyy"));
            Msg_p = Msg_p.Replace("#Date_MM#", DateTime.Now.ToString("MM"));
            Msg_p = Msg_p.Replace("#Date_dd#", DateTime.Now.ToString("dd"));

            Msg_p = Msg_p.Replace("#Time#", DateTime.Now.ToString("HH:mm:ss"));
            Msg_p = Msg_p.Replace("#Time_HH#", DateTime.Now.ToString("HH"));
            Msg_p = Msg_p.Replace("#Time_mm#", DateTime.Now.ToString("mm"));
            Msg_p = Msg_p.Replace("#Time_ss#", DateTime.Now.ToString("ss"));

            // Environment values are resolved last, after all the #...# placeholders have been
            // replaced.
            Msg_p = VALSALOR.Tools.JF_ToolsString.StringEnvironValuesGet(Msg_p);

            return Msg_p;
        }

        #endregion
    }
}
