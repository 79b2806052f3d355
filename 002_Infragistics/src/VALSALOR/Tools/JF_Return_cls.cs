using System;
using System.Diagnostics;

namespace VALSALOR.Tools
{
    /// <summary>
    /// Common result object of the tools: success flag, code, messages, exception and a stop watch.
    /// ReturnBol and ResultBol are two names of one value.
    /// </summary>
    public class JF_Return_cls
    {
        /// <summary>
        /// Times the operation that fills this result.
        /// </summary>
        public class DurationStopWatch_cls
        {
            private readonly Stopwatch StopWatch_lp = new Stopwatch();

            public string Name { get; set; } = "";

            /// <summary>
            /// Reset_p true starts the time from zero.
            /// </summary>
            public void Start(bool Reset_p)
            {
                if (Reset_p)
                {
                    StopWatch_lp.Reset();
                }
                StopWatch_lp.Start();
            }

            public void Stop()
            {
                StopWatch_lp.Stop();
            }
        }

        public JF_Return_cls()
        {
            ResetToDefaultValues();
        }

        public JF_Return_cls(bool ResultBol_p) : this()
        {
            ResultBol = ResultBol_p;
        }

        public bool ResultBol { get; set; }

        /// <summary>
        /// Another name of ResultBol.
        /// </summary>
        public bool ReturnBol
        {
            get { return ResultBol; }
            set { ResultBol = value; }
        }

        public int ResultCode { get; set; }
        public bool ResultHasWarning { get; set; }
        public string ResultMsg { get; set; }
        public string ReturnString { get; set; }

        private Exception Ex_lp;
        private string ErrMsg_lp;
        private JF_ErrHandler_cls.Appl_ErrMsg_Enum ErrMsg_enum_lp;

        /// <summary>
        /// Setting an exception sets ExUp.
        /// </summary>
        public Exception Ex
        {
            get { return Ex_lp; }
            set
            {
                Ex_lp = value;
                ExUp = value != null;
            }
        }

        public string ExMsg { get; set; }

        /// <summary>
        /// Setting a message sets ErrUp.
        /// </summary>
        public string ErrMsg
        {
            get { return ErrMsg_lp; }
            set
            {
                ErrMsg_lp = value;
                ErrUp = ErrUp || !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Setting an error number other than err0000_NoError sets ErrUp.
        /// </summary>
        public JF_ErrHandler_cls.Appl_ErrMsg_Enum ErrMsg_enum
        {
            get { return ErrMsg_enum_lp; }
            set
            {
                ErrMsg_enum_lp = value;
                ErrUp = ErrUp || value != JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0000_NoError;
            }
        }

        public DurationStopWatch_cls DurationStopWatch { get; private set; } = new DurationStopWatch_cls();

        /// <summary>
        /// An exception occurred.
        /// </summary>
        public bool ExUp { get; set; }

        /// <summary>
        /// An error occurred.
        /// </summary>
        public bool ErrUp { get; set; }

        /// <summary>
        /// Success, code 0, and neither an exception nor an error set.
        /// </summary>
        public bool ResultIsEverythingOk
        {
            get { return ResultBol && ResultCode == 0 && !ExUp && !ErrUp; }
        }

        /// <summary>
        /// All messages of this result in one text: result message, error, exception.
        /// </summary>
        public string ResultMsgEvaluate
        {
            get
            {
                string RetStr = ResultMsg;
                if (ErrUp)
                {
                    RetStr += string.Format(" Err[{0}]:{1}", ErrMsg_enum, ErrMsg);
                }
                if (ExUp || !string.IsNullOrEmpty(ExMsg))
                {
                    RetStr += string.Format(" Ex[{0}]:{1}", ExMsg, Ex == null ? "" : Ex.Message);
                }
                return RetStr.Trim();
            }
        }

        public void ResetToDefaultValues()
        {
            ResetResultValuesToOk();
            ReturnString = "";
        }

        /// <summary>
        /// Success, code 0, no warning, no message, no error and no exception.
        /// </summary>
        public void ResetResultValuesToOk()
        {
            ResultBol = true;
            ResultCode = 0;
            ResultHasWarning = false;
            ResultMsg = "";
            Ex = null;
            ExMsg = "";
            ErrMsg_lp = "";
            ErrMsg_enum_lp = JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0000_NoError;
            ErrUp = false;
        }

        /// <summary>
        /// A copy of the values (the exception and the stop watch are shared).
        /// </summary>
        public JF_Return_cls Copy()
        {
            return (JF_Return_cls)MemberwiseClone();
        }
    }
}
