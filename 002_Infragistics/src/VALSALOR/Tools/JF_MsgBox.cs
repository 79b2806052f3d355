/*
 * Wraps Interaction.MsgBox and keeps the text, title, style and last result, prefixing every title
 * with a fixed application string. show stores its arguments in the properties and then displays
 * them, so the title falls back to the first 60 characters of the text when none is given. Reset
 * clears the text and title and sets the style to Information.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.Tools
{

    [OptionText()]
    public class JF_Msgbox
    {

        /// <summary>
        /// Prefix placed before every title, separated by a space.
        /// </summary>
        private string ApplTitleStartWith_lcls;

        private string MsgBoxTitel_lcls;

        private string MsgBoxText_lcls;

        private MsgBoxStyle MsgBoxStyle_lcls;

        private MsgBoxResult MsgBoxResult_lcls;

        public JF_Msgbox(string ApplTitleStartWith_inStr)
        {
            Reset();
            ApplTitleStartWith = ApplTitleStartWith_inStr;
        }

        public string ApplTitleStartWith
        {
            get
            {
                return ApplTitleStartWith_lcls;
            }
            set
            {
                ApplTitleStartWith_lcls = value;
            }
        }

        public string MsgBoxTitel
        {
            get
            {
                // An empty title is replaced by the first 60 characters of the text and written
                // back to the field, so this getter changes state. Line breaks become ".. ->":
                // prefix "App", text "Failed\r\nRetry" and no title give "App Failed.. ->Retry".
                if (Operators.CompareString(MsgBoxTitel_lcls, "", true) == 0)
                {
                    MsgBoxTitel_lcls = Strings.Left(MsgBoxText, 60);
                }
                return (this.ApplTitleStartWith + " " + MsgBoxTitel_lcls).Replace("\r\n", ".. ->");
            }
            set
            {
                MsgBoxTitel_lcls = value;
            }
        }

        public string MsgBoxText
        {
            get
            {
                return MsgBoxText_lcls;
            }
            set
            {
                MsgBoxText_lcls = value;
            }
        }

        /// <summary>
        /// Setting text through this property first runs Reset, so the title from the previous
        /// message is cleared and the style returns to Information.
        /// </summary>
        public string MsgBoxText_With_Reset
        {
            get
            {
                return MsgBoxText;
            }
            set
            {
                Reset();
                MsgBoxText = value;
            }
        }

        public MsgBoxStyle MsgBoxStyle
        {
            get
            {
                return MsgBoxStyle_lcls;
            }
            set
            {
                MsgBoxStyle_lcls = value;
            }
        }

        public MsgBoxResult MsgBoxResult
        {
            get
            {
                return MsgBoxResult_lcls;
            }
            set
            {
                MsgBoxResult_lcls = value;
            }
        }

        public void Reset()
        {
            MsgBoxTitel = "";
            MsgBoxText = "";
            MsgBoxStyle = MsgBoxStyle.Information;
        }

        /// <summary>
        /// Each argument overwrites the stored value, so the defaults replace any style and title
        /// set earlier. The result is kept in MsgBoxResult and returned.
        /// </summary>
        public MsgBoxResult show(string MsgBoxText_instr = "", MsgBoxStyle MsgBoxStyle_in = MsgBoxStyle.OkOnly, string MsgBoxTitel_instr = "")
        {
            MsgBoxText = MsgBoxText_instr;
            MsgBoxTitel = MsgBoxTitel_instr;
            MsgBoxStyle = MsgBoxStyle_in;
            MsgBoxResult = Interaction.MsgBox(MsgBoxText, MsgBoxStyle, MsgBoxTitel);
            return MsgBoxResult;
        }
    }
}
