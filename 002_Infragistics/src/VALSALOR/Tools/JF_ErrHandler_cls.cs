using System;
using Microsoft.VisualBasic;

namespace VALSALOR.Tools
{
    /// <summary>
    /// Error numbers of the application, the error message boxes and the exception text.
    /// </summary>
    public class JF_ErrHandler_cls
    {
        public enum Appl_ErrMsg_Enum
        {
            err0000_NoError = 0,
            err0001_NotSpec = 1,
            err0101_FileNotFound = 101,
            err0102_DirNotFound = 102
        }

        /// <summary>
        /// Shows ErrMsg_p in a modal message box, headed by the error number and ErrTitle_p.
        /// </summary>
        public static MsgBoxResult MyAppl_ErrorMsgbox_Show(string ErrMsg_p, Appl_ErrMsg_Enum Appl_ErrMsg_p, string ErrTitle_p)
        {
            return Interaction.MsgBox(ErrMsg_p, MsgBoxStyle.Critical, ErrTitleText(Appl_ErrMsg_p, ErrTitle_p));
        }

        /// <summary>
        /// Shows the exception with ErrInfo_p in a modal message box.
        /// </summary>
        public static MsgBoxResult MyAppl_ExceptionMsgbox_Show(string ErrInfo_p, Exception Ex_p, Appl_ErrMsg_Enum Appl_ErrMsg_p)
        {
            return Interaction.MsgBox(MyAppl_ExToStr(Appl_ErrMsg_p, Ex_p, ErrInfo_p), MsgBoxStyle.Critical, ErrTitleText(Appl_ErrMsg_p, ""));
        }

        /// <summary>
        /// One text with error number, info text, exception type and message, and its stack.
        /// </summary>
        public static string MyAppl_ExToStr(Appl_ErrMsg_Enum Appl_ErrMsg_p, Exception Ex_p, string ErrInfo_p)
        {
            string RetStr = string.Format("[{0}] {1}", Appl_ErrMsg_p, ErrInfo_p);
            if (Ex_p != null)
            {
                RetStr += "\r\n" + Ex_p.GetType().FullName + ": " + Ex_p.Message;
                if (Ex_p.InnerException != null)
                {
                    RetStr += "\r\n" + Ex_p.InnerException.GetType().FullName + ": " + Ex_p.InnerException.Message;
                }
                RetStr += "\r\n" + Ex_p.StackTrace;
            }
            return RetStr;
        }

        private static string ErrTitleText(Appl_ErrMsg_Enum Appl_ErrMsg_p, string ErrTitle_p)
        {
            return string.IsNullOrEmpty(ErrTitle_p) ? Appl_ErrMsg_p.ToString() : Appl_ErrMsg_p + ": " + ErrTitle_p;
        }
    }
}
