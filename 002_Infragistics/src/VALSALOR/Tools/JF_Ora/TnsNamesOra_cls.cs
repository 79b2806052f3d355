/*
 * Parses a tnsnames-style text file into a list of TnsItem_cls entries and looks entries up by
 * name. Setting tnsNames_Ora_DPNE, which the constructor does, stores the path in the
 * file-processing object and at once runs TnsItemsParse. That method appends one item per name
 * line and gathers the lines that follow into its connection text until the parentheses balance.
 * TnsItem finds an entry by name, ignoring case, and TnsItemCopy copies it into the caller's
 * object and reports whether it was fully parsed.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.Tools.JF_Ora {
    [Microsoft.VisualBasic.CompilerServices.OptionText()]
    public class TnsNamesOra_cls {
        private List<TnsItem_cls> TnsItems_lp;
        private JF_ToolsFile.JF_FileProcessing_cls tnsNames_Ora_JF_FileProcessing_Obj;
        public TnsNamesOra_cls(string tnsNames_Ora_DPNE_p) {
            // The list and the file object must exist before the next property assignment, because
            // its setter reads the file and appends to the list.
            TnsItems_lp = new List<TnsItem_cls>();
            tnsNames_Ora_JF_FileProcessing_Obj = new JF_ToolsFile.JF_FileProcessing_cls("");
            tnsNames_Ora_DPNE = tnsNames_Ora_DPNE_p;
        }
        public List<TnsItem_cls> TnsItems {
            get { return TnsItems_lp; }
            set {
                TnsItems_lp = value;
            }
        }
        /// <summary>
        /// Returns the first item whose name matches, ignoring case, or a fresh unparsed item when
        /// none matches. An unparsed result always carries the requested name, and when a matched
        /// item is unparsed this overwrites TnsName on the stored object itself.
        /// </summary>
        public TnsItem_cls TnsItem(string TnsItem_NameSearchFor_p) {
            TnsItem_cls tnsItemsToReturn = new TnsItem_cls();
            foreach (TnsItem_cls TnsItemCur in TnsItems) {
                if (Operators.CompareString(TnsItemCur.TnsName, TnsItem_NameSearchFor_p, true) == 0) {
                    tnsItemsToReturn = TnsItemCur;
                    break;
                }
            }
            if (!tnsItemsToReturn.TnsItemParseOK) {
                tnsItemsToReturn.TnsName = TnsItem_NameSearchFor_p;
            }
            return tnsItemsToReturn;
        }

        /// <summary>
        /// copy values of [TnsItem_Search_p] to [TnsItem_Obj_p]
        /// </summary>
        /// <returns>boolean[True] wenn [TnsItem_Obj ist in TnsItems gefunden. Was nur bei Erfolgreichen Parseing gemacht</returns>
        public bool TnsItemCopy(string TnsItem_Name_p, ref TnsItem_cls TnsItem_Obj_p) {
            TnsItem_cls tnsItemFound_Obj_P = new TnsItem_cls();
            tnsItemFound_Obj_P = TnsItem(TnsItem_Name_p);

            TnsItem_cls tnsItemTarget_Obj_P = TnsItem_Obj_p;
            // The target must be non-null. It is reset and filled field by field, so the caller
            // keeps its own object with copied values instead of a reference into TnsItems.
            tnsItemTarget_Obj_P.RestetToDefaultValue();
            tnsItemTarget_Obj_P.TnsName = tnsItemFound_Obj_P.TnsName;
            tnsItemTarget_Obj_P.TnsConnection = tnsItemFound_Obj_P.TnsConnection;
            tnsItemTarget_Obj_P.TnsItemParseOK = tnsItemFound_Obj_P.TnsItemParseOK;

            // Only clears the local alias, so the caller's reference still points to the filled
            // object.
            tnsItemTarget_Obj_P = null;
            return tnsItemFound_Obj_P.TnsItemParseOK;
        }

        #region tnsNames.ora
        /// <summary>
        /// tnsNames.ora file.
        /// </summary>
        /// <remarks>set...</remarks>
        public string tnsNames_Ora_DPNE {
            get {
                return tnsNames_Ora_JF_FileProcessing_Obj.FileDef.File_DPNE;
            }
            set {
                tnsNames_Ora_JF_FileProcessing_Obj.FileDef.File_DPNE = value;
                // Each assignment parses again and appends to TnsItems without clearing it.
                TnsItemsParse();
            }
        }
        public void TnsItemsParse() {
            int ParentesesOeffnenZahl = 0;
            int ParentesesSchliessenZahl = 0;
            // TruName means the parser is waiting for a name line, and TruTnsItemConnection means
            // it is collecting connection lines for item TnsItemsCounter. The two flags are always
            // opposite.
            bool TruName = true;
            bool TruTnsItemConnection = false;
            int TnsItemsCounter = -1;

            tnsNames_Ora_JF_FileProcessing_Obj.FileReadAllText();
            {
                var withBlock = tnsNames_Ora_JF_FileProcessing_Obj;

                foreach (string lineCur in withBlock.ListOfString_LinesWithOutEmpty_TextLines) {
                    // Comment lines are skipped in both states, including between the connection
                    // lines of one entry.
                    if (!lineCur.Trim().StartsWith("#")) {
                        if (TruName) {
                            // Only a line that ends with '=' starts an entry, and any lines before
                            // it are ignored. A name line with text after its '=' is not taken as
                            // a name. For example, "ORCL =" gives the name "ORCL".
                            if (lineCur.Trim().EndsWith("=")) {
                                TnsItemsCounter = TnsItems.Count;
                                TnsItems.Add(new TnsItem_cls());
                                TnsItems[TnsItemsCounter].TnsName = lineCur.Trim(' ', '=');
                                TnsItems[TnsItemsCounter].TnsConnection = "";
                                TruName = false;
                                TruTnsItemConnection = true;
                            }
                        }
                        else if (TruTnsItemConnection) {
                            //# TnsItem gefunden
                            for (int CharCounter = 0; CharCounter <= lineCur.Length - 1; CharCounter++) {
                                // The counts add up across all lines of one entry. For example,
                                // "(DESCRIPTION =" gives 1/0, "(ADDRESS=(PORT=1))" brings the
                                // total to 3/2, and ")" makes it 3/3, which completes the entry.
                                if (lineCur[CharCounter] == '(') {
                                    ParentesesOeffnenZahl = ParentesesOeffnenZahl + 1;
                                }
                                if (lineCur[CharCounter] == ')') {
                                    ParentesesSchliessenZahl = ParentesesSchliessenZahl + 1;
                                }
                            }
                            // TnsItemConnection einlesen
                            TnsItems[TnsItemsCounter].TnsConnection += lineCur.Trim().Replace(" ", "");
                            // A connection line with no parentheses also balances (0/0), so it
                            // ends the entry after one line. If the file ends before the counts
                            // balance, the last item keeps TnsItemParseOK false.
                            if (ParentesesOeffnenZahl == ParentesesSchliessenZahl) {
                                // TnsItemConnection ganz einlesen
                                TnsItems[TnsItemsCounter].TnsItemParseOK = true;
                                ParentesesOeffnenZahl = 0;
                                ParentesesSchliessenZahl = 0;
                                TruName = true;
                                TruTnsItemConnection = false;
                            }
                        }
                    }
                }
            }
        }
        public void test() {
            TnsItem_cls t = new TnsItem_cls();
            if (TnsItemCopy("tc8wx", ref t)) {
            }
            foreach (TnsItem_cls TnsItemCur in TnsItems) {
            }
        }
        #endregion
    }
}
