/*
 * Holds one named entry read by the parser in TnsNamesOra_cls: its name, its connection text, and
 * a flag that tells whether that text was read through to balanced parentheses. A new instance
 * starts with empty strings and the flag false, so an entry the parser never completed reports as
 * not parsed.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.Tools.JF_Ora {
    [OptionText()]
    public class TnsItem_cls {
        private string TnsName_lp;
        private string TnsConnection_lp;
        /// <summary>
        /// Set true by TnsItemsParse only once the counts of '(' and ')' in this entry's connection
        /// lines are equal.
        /// </summary>
        private bool TnsItemParseOK_lp;

        public TnsItem_cls() {
            RestetToDefaultValue();
        }

        /// <summary>
        /// weised allen members defaultwert zu
        /// </summary>
        public void RestetToDefaultValue() {
            TnsName = "";
            TnsConnection = "";
            TnsItemParseOK = false;
        }

        /// <summary>
        /// ТНС имя
        /// </summary>
        public string TnsName {
            get { return TnsName_lp; }
            set { TnsName_lp = value; }
        }

        public string TnsConnection {
            get { return TnsConnection_lp; }
            set { TnsConnection_lp = value; }
        }

        public bool TnsItemParseOK {
            get { return TnsItemParseOK_lp; }
            set { TnsItemParseOK_lp = value; }
        }

        public override string ToString() {
            return "TnsName:[" + TnsName + "] ParseOk:[" + TnsItemParseOK + "] Connection:[" + TnsConnection + "]";
        }
    }
}
