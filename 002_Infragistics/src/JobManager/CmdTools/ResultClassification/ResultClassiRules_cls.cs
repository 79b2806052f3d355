using System.Collections.Generic;

namespace JobManager.CmdTools.ResultClassification
{
    /// <summary>
    /// The set of Result Classification Rules; root element of the ResultClassification.xml file.
    /// The rules are tested in list order.
    /// </summary>
    public class ResultClassiRules_cls
    {
        private List<ResultClassiRule_cls> _ResultClassiRules_Obj = new List<ResultClassiRule_cls>();

        public ResultClassiRules_cls()
        {
        }

        public List<ResultClassiRule_cls> ResultClassiRules_Obj
        {
            get { return _ResultClassiRules_Obj; }
            set { _ResultClassiRules_Obj = value; }
        }
    }
}
