/*
 * Holds one result classification rule as a plain settable object, with text fields that start
 * empty, both number bounds null, the warning flag false and the status UNK. Each property only
 * reads or writes its backing field, with no checking. Each property's Description attribute
 * supplies the help text a property grid shows for it. The static copy builds a field-by-field
 * duplicate, so a matched rule can be altered while the stored rule stays as it was.
 */
using System.ComponentModel;

namespace JobManager.CmdTools.ResultClassification
{
    /// <summary>
    /// One Result Classification Rule: the condition (a text key or a number range) and the
    /// result (code, message, status) it gives. The texts may hold placeholders (#Value#, #Key#,
    /// #Name#, #Description#, #Num.Min#, #Num.Max#, #Date#, #Time#, %ENV%), which
    /// ResultClassificationEngine_cls.ResultMsgInterprete fills in.
    /// </summary>
    public class ResultClassiRule_cls
    {
        // Texts start empty rather than null, so the placeholder substitution can run on every
        // text of a rule that sets only some of them.
        private string _Name = "";
        private string _Key = "";
        private string _Description = "";
        private string _ResultCode = "";
        private string _ResultMsg = "";
        private string _ResultMsgExtData = "";
        private string _ConditionTextContainsKey = "";
        private string _ConditionTextMatchesKey = "";
        /// <summary>
        /// Null leaves that side of the range open. The property descriptions make both bounds
        /// inclusive, so Min 10 with MaxDoub 20 covers 10 and 20 themselves.
        /// </summary>
        private double? _ConditionNumber_Min = null;
        private double? _ConditionNumber_MaxDoub = null;
        /// <summary>
        /// False unless a rule sets it; it is kept apart from ResultStatus, so a rule can set it
        /// whatever its status.
        /// </summary>
        private bool _ResultHasWaring = false;
        /// <summary>
        /// UNK is the default, the same status the enum's comment gives the rule returned when
        /// nothing matches, so a rule that never sets a status reads as unknown.
        /// </summary>
        private ResultStatus_enum _ResultStatus = ResultStatus_enum.UNK;

        public ResultClassiRule_cls()
        {
        }

        [Description("name of the rule (placeholder #Name#)")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [Description("key of the rule group (placeholder #Key#)")]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        [Description("description of the rule (placeholder #Description#)")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [Description("result code given by the rule")]
        public string ResultCode
        {
            get { return _ResultCode; }
            set { _ResultCode = value; }
        }

        [Description("result message given by the rule")]
        public string ResultMsg
        {
            get { return _ResultMsg; }
            set { _ResultMsg = value; }
        }

        [Description("extended result message given by the rule")]
        public string ResultMsgExtData
        {
            get { return _ResultMsgExtData; }
            set { _ResultMsgExtData = value; }
        }

        [Description("the rule matches a text that contains this key (case insensitive)")]
        public string ConditionTextContainsKey
        {
            get { return _ConditionTextContainsKey; }
            set { _ConditionTextContainsKey = value; }
        }

        [Description("text key to match")]
        public string ConditionTextMatchesKey
        {
            get { return _ConditionTextMatchesKey; }
            set { _ConditionTextMatchesKey = value; }
        }

        /// <summary>
        /// Null is the open bound the description calls empty.
        /// </summary>
        [Description("lower bound (inclusive) of the value range; empty = open")]
        public double? ConditionNumber_Min
        {
            get { return _ConditionNumber_Min; }
            set { _ConditionNumber_Min = value; }
        }

        [Description("upper bound (inclusive) of the value range; empty = open")]
        public double? ConditionNumber_MaxDoub
        {
            get { return _ConditionNumber_MaxDoub; }
            set { _ConditionNumber_MaxDoub = value; }
        }

        [Description("the result counts as warning")]
        public bool ResultHasWaring
        {
            get { return _ResultHasWaring; }
            set { _ResultHasWaring = value; }
        }

        [Description("status given by the rule [OK, WRN, ERR, UNK]")]
        public ResultStatus_enum ResultStatus
        {
            get { return _ResultStatus; }
            set { _ResultStatus = value; }
        }

        /// <summary>
        /// Returns a new rule with the values of the given one, so a found rule can be changed
        /// (placeholders filled in) without changing the rule set.
        /// </summary>
        public static ResultClassiRule_cls copy(ResultClassiRule_cls ResultClassiRule_p)
        {
            // The new object starts with the defaults above, and every one of them is overwritten
            // below.
            ResultClassiRule_cls Copy_Obj = new ResultClassiRule_cls();

            // Passing a null rule throws a NullReferenceException here, before anything is
            // returned.
            Copy_Obj.Name = ResultClassiRule_p.Name;
            Copy_Obj.Key = ResultClassiRule_p.Key;
            Copy_Obj.Description = ResultClassiRule_p.Description;
            Copy_Obj.ResultCode = ResultClassiRule_p.ResultCode;
            Copy_Obj.ResultMsg = ResultClassiRule_p.ResultMsg;
            Copy_Obj.ResultMsgExtData = ResultClassiRule_p.ResultMsgExtData;
            // Strings are immutable, so sharing the same string objects with the source rule is
            // enough. Later changes to the copy replace its own references and leave the source
            // untouched.
            Copy_Obj.ConditionTextContainsKey = ResultClassiRule_p.ConditionTextContainsKey;
            Copy_Obj.ConditionTextMatchesKey = ResultClassiRule_p.ConditionTextMatchesKey;
            // Nullable doubles are value types, so the bounds are copied as values and a null
            // bound stays null.
            Copy_Obj.ConditionNumber_Min = ResultClassiRule_p.ConditionNumber_Min;
            Copy_Obj.ConditionNumber_MaxDoub = ResultClassiRule_p.ConditionNumber_MaxDoub;
            Copy_Obj.ResultHasWaring = ResultClassiRule_p.ResultHasWaring;
            Copy_Obj.ResultStatus = ResultClassiRule_p.ResultStatus;

            // The copy is complete only because all twelve properties are listed above. A property
            // added to the class must also be added to that list, or the copy keeps that
            // property's default (empty, null, false or UNK).
            return Copy_Obj;
        }
    }
}
