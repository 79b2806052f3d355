/*
 * Builds SQL Server text by string concatenation: a connection string, quoted literals, a datetime
 * literal and WHERE-clause filters. The filter path starts at the four-argument
 * Filter_AddFilter_GenericSql. It doubles quotes, splits the value at a !NOT! marker into an
 * included part and an excluded part, and passes each part to Filter_AddFilter_GenericSqlGen. That
 * method turns comma or semicolon lists into IN lists and wildcard terms into LIKE tests through
 * Filter_AddFilter_LikeSql. The three-argument overload joins finished fragments with AND or OR.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;

namespace VALSALOR.Tools {
    [OptionText()]
    [StandardModule()]
    public sealed class JF_ToolsSql {
        /// <summary>
        /// The keys come in a fixed order and Persist Security Info is always True. The values are
        /// inserted exactly as given.
        /// </summary>
        public static string SqlServerDBConnectionStringGetFromTemplate(string DataSource, string InitialCatalog, string UserId, string Password, string ConnectionTimeout) {
            return "Data Source=" + DataSource + ";Initial Catalog=" + InitialCatalog + ";User ID=" + UserId + ";Password=" + Password + ";Connection Timeout=" + ConnectionTimeout + ";Persist Security Info=True;";
        }

        /// <summary>
        /// ')(' -> '')(''
        /// </summary>
        public static string Sql_SelectValueFormat(string SelectValue_p) {
            // Removing doubled quotes first lets text that is already escaped, and "''", pass
            // through unchanged. Otherwise every quote is doubled, existing pairs included:
            // "O'Brien" becomes "O''Brien", and "a''b'c" becomes "a''''b''c".
            if (!SelectValue_p.Replace("''", "").Contains("'")) {
                return SelectValue_p;
            }
            else {
                return SelectValue_p.Replace("'", "''");
            }
        }

        ///-------------------------------------------------------------------
        /// <summary>
        /// Quellsql_p mit TSQL wildcards % und _„konvertieren“ * -> % und ? -> _
        /// </summary>
        ///-------------------------------------------------------------------
        public static string Sql_WildcardConvert_fromWindowsToSql(string SqlStr_p) {
            // Each "*" becomes "%", a "%%" produced this way is folded to one "%", and each "?"
            // becomes "_". For example, "ab**c?" becomes "ab%%c?", then "ab%c?", then "ab%c_".
            return SqlStr_p.Replace("*", "%").Replace("%%", "%").Replace("?", "_");
        }

        /// <summary>
        /// [System.DateTime] im Format [Convert(datetime,'2007-09-07 00:00:00',120)]
        /// </summary>
        public static string DateTimeForSqlServer(DateTime DateTime_p) {
            // Style 120 matches the yyyy-mm-dd hh:mi:ss text built here. Milliseconds are dropped
            // and the year is written without padding.
            return "Convert(datetime,'" + DateTime_p.Year + "-" + DateTime_p.Month.ToString("00") + "-" + DateTime_p.Day.ToString("00") + " " + DateTime_p.Hour.ToString("00") + ":" + DateTime_p.Minute.ToString("00") + ":" + DateTime_p.Second.ToString("00") + "',120)";
        }

        ///-------------------------------------------------------------------
        /// <summary>
        /// True wenn zumindest ein custom Wildcard - " * % ?" - darin vorkommt
        /// </summary>
        ///-------------------------------------------------------------------
        public static bool StringContainsWildcard(string StringIn) {
            // The non-short-circuit | means all three searches always run.
            if (StringIn.Contains("*") | StringIn.Contains("%") | StringIn.Contains("?")) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// An operator that does not start with "IN" gives "col op 'value'" with the value
        /// unchanged. For IN, the value is split on ',' and ';' only when it contains a separator
        /// or the operator is "IN-LIST-EX". A single value with plain IN goes to the private LIKE
        /// builder instead.
        /// </summary>
        public static string Filter_AddFilter_GenericSqlGen(string ColumeName_p, string SQLOperator_p, string WhereSelect_Values_p) {
            string Filter_AddFilter_GenericSqlGen = "";
            string inlist = "";
            string inlist_Rest = "";
            char[] seps = new char[] { ',', ';' };
            if (SQLOperator_p.ToUpper().StartsWith("IN")) {
                string[] arrWhere_Value = WhereSelect_Values_p.Split(seps);
                if (WhereSelect_Values_p.Contains(Conversions.ToString(seps[0])) | WhereSelect_Values_p.Contains(Conversions.ToString(seps[1])) | Operators.CompareString(SQLOperator_p.ToUpper(), "IN-LIST-EX", true) == 0) {
                    foreach (string cur in arrWhere_Value) {
                        if (StringContainsWildcard(cur)) {
                            // Wildcard parts become LIKE tests joined by OR, and the public
                            // builder puts two spaces after each OR.
                            inlist_Rest = Filter_AddFilter_LikeSql(inlist_Rest, "OR", ColumeName_p, cur);
                        }
                    }
                    foreach (string cur in arrWhere_Value) {
                        // Empty parts, such as those from "A,,B" or a trailing separator, are
                        // skipped. A part that is exactly "''" stays unquoted so it remains an
                        // empty-string literal. All other parts are trimmed and quoted.
                        if (!StringContainsWildcard(cur) & !(Operators.CompareString(cur, "", true) == 0)) {
                            if (Operators.CompareString(cur, "''", true) == 0) {
                                inlist = inlist + cur;
                            }
                            else {
                                inlist = inlist + "'" + cur.Trim() + "'";
                            }

                            inlist += ",";
                        }
                    }
                    // Removes the comma left after the last entry.
                    inlist = inlist.TrimEnd(seps);
                    if (!(Operators.CompareString(inlist, "", true) == 0) & !(Operators.CompareString(inlist_Rest, "", true) == 0)) {
                        // For example, column Name with operator IN and value "A,B*,C" gives
                        // "(Name IN ('A','C') OR Name LIKE '…')". The LIKE pattern comes from
                        // JF_ToolsString.StringWildCard_GetEasyStr_Tsql.
                        Filter_AddFilter_GenericSqlGen = (((Filter_AddFilter_GenericSqlGen + "(" + ColumeName_p) + " IN (" + inlist + ") OR ") + inlist_Rest + ")");
                    }
                    else {
                        if (Operators.CompareString(inlist, "", true) != 0) {
                            // A single array element occurs only with IN-LIST-EX and no separator,
                            // and then "= 'x'" is used instead of IN. "A," still gives two
                            // elements, so it produces IN ('A').
                            if (arrWhere_Value.Length == 1) {
                                Filter_AddFilter_GenericSqlGen = Filter_AddFilter_GenericSqlGen + ColumeName_p + " = " + inlist;
                            }
                            else {
                                Filter_AddFilter_GenericSqlGen = Filter_AddFilter_GenericSqlGen + ColumeName_p + " IN (" + inlist + ")";
                            }
                        }
                        if (Operators.CompareString(inlist_Rest, "", true) != 0) {
                            // When there are only wildcard parts, the OR-joined LIKE tests are
                            // wrapped in parentheses.
                            Filter_AddFilter_GenericSqlGen = (Filter_AddFilter_GenericSqlGen + "(" + inlist_Rest) + ")";
                        }
                    }
                }
                else {
                    // With no separator and plain IN, the result is one LIKE test, or the
                    // empty-or-NULL test when the value is "''".
                    Filter_AddFilter_GenericSqlGen = Filter_AddFilter_LikeSql(ColumeName_p, WhereSelect_Values_p);
                }
            }
            else {
                // The value is not escaped here, because the four-argument overload does that
                // before calling.
                Filter_AddFilter_GenericSqlGen = (((Filter_AddFilter_GenericSqlGen + ColumeName_p) + " " + SQLOperator_p + " '" + WhereSelect_Values_p) + "'");
            }
            return Filter_AddFilter_GenericSqlGen;
        }
        /// <summary>
        /// Returns filterCur_p unchanged when nothing is to be added. Otherwise it joins the two
        /// with the connector and spaces, and leaves the connector out when filterCur_p is empty.
        /// For example, ("a=1","AND","b=2") gives "a=1 AND b=2".
        /// </summary>
        public static string Filter_AddFilter_GenericSql(string filterCur_p, string AndOrVerknuepfen_p, string SqlToAddToFilterCur_p) {
            string result = "";
            if (Operators.CompareString(SqlToAddToFilterCur_p, "", true) == 0) {
                return filterCur_p;
            }
            if (Operators.CompareString(filterCur_p, "", true) != 0) {
                result = filterCur_p + " " + AndOrVerknuepfen_p + " ";
            }
            result = result + SqlToAddToFilterCur_p;
            return result;
        }

        public static string Filter_AddFilter_GenericSql(string SqlCur_p, string ColumeName_p, string SQLOperator_p, string WhereSelect_Values_p) {
            string result = "";
            string SqlSigned = "";
            string SqlUnSigned = "";
            // Quotes are escaped once here for both parts. CRLF becomes ';', so values pasted one
            // per line become list entries, and tabs are removed.
            WhereSelect_Values_p = Sql_SelectValueFormat(WhereSelect_Values_p).Replace("\r\n", ";").Replace("\t", "");
            // Only these four spellings mark the excluded part. Exactly one marker gives two
            // parts. No marker, or more than one, leaves the whole text as the included part, with
            // any markers still in it.
            string[] arrNotUsingOnly = WhereSelect_Values_p.Split(new string[] { "!NOT!", "!not!", "!NO!", "!no!" }, StringSplitOptions.None);
            string filterWhereInListSigned;
            string filterWhereInListUnsigned;
            if (arrNotUsingOnly.Length == 2) {
                filterWhereInListSigned = arrNotUsingOnly[0];
                filterWhereInListUnsigned = arrNotUsingOnly[1];
            }
            else {
                filterWhereInListUnsigned = "";
                filterWhereInListSigned = WhereSelect_Values_p;
            }
            if (Operators.CompareString(filterWhereInListSigned, "", true) != 0) {
                SqlSigned = Filter_AddFilter_GenericSqlGen(ColumeName_p, SQLOperator_p, filterWhereInListSigned);
            }
            if (Operators.CompareString(filterWhereInListUnsigned, "", true) != 0) {
                SqlUnSigned = Filter_AddFilter_GenericSqlGen(ColumeName_p, SQLOperator_p, filterWhereInListUnsigned);
            }
            if (!(Operators.CompareString(SqlSigned, "", true) == 0) & !(Operators.CompareString(SqlUnSigned, "", true) == 0)) {
                // For example, column C with operator IN and value "A;B!NOT!X*" works as follows.
                // The included part "A;B" gives "C IN ('A','B')". The excluded part "X*" has no
                // separator, so it gives a LIKE test. The result is "((C IN ('A','B')) AND NOT (C
                // LIKE '…'))".
                result = (("((") + SqlSigned + ") AND NOT (" + SqlUnSigned + "))");
            }
            else {
                if (Operators.CompareString(SqlSigned, "", true) != 0) {
                    result = SqlSigned;
                }
                if (Operators.CompareString(SqlUnSigned, "", true) != 0) {
                    // With only an excluded part, as in "!NOT!X", the included part is empty and
                    // the result is "(NOT …)".
                    result = "(NOT " + SqlUnSigned + ")";
                }
            }
            // A non-empty existing filter is ANDed in front. When nothing was built, SqlCur_p is
            // returned as it is.
            if (!(Operators.CompareString(SqlCur_p, "", true) == 0) & !(Operators.CompareString(result, "", true) == 0)) {
                result = SqlCur_p + " AND " + result;
            }
            if (Operators.CompareString(result, "", true) == 0) {
                result = SqlCur_p;
            }
            return result;
        }

        /// <summary>
        /// An empty value returns SqlCur_p unchanged. Otherwise one LIKE test is appended after
        /// SQLOperator_p, which is how the OR terms in Filter_AddFilter_GenericSqlGen are chained.
        /// </summary>
        public static string Filter_AddFilter_LikeSql(string SqlCur_p, string SQLOperator_p, string ColumeName_p, string WhereSelect_Values_p) {
            string result = "";
            if (Operators.CompareString(WhereSelect_Values_p, "", true) != 0) {
                if (Operators.CompareString(SqlCur_p, "", true) != 0) {
                    result = SqlCur_p + " " + SQLOperator_p + "  ";
                }
                result = ((((result + ColumeName_p) + " LIKE '") + JF_ToolsString.StringWildCard_GetEasyStr_Tsql(WhereSelect_Values_p, "", "", "%")) + "'");
            }
            else {
                result = SqlCur_p;
            }
            return result;
        }
        /// <summary>
        /// "''" means empty or NULL, so for column N it yields "(N='' or N IS Null)". An empty
        /// value yields "".
        /// </summary>
        private static string Filter_AddFilter_LikeSql(string ColumeName_p, string WhereSelect_Values_p) {
            string result = "";
            if (Operators.CompareString(WhereSelect_Values_p, "''", true) == 0) {
                result += string.Format("({0}='' or {0} IS Null)", ColumeName_p);
            }
            else if (Operators.CompareString(WhereSelect_Values_p, "", true) != 0) {
                result = result + ColumeName_p + " LIKE '" + JF_ToolsString.StringWildCard_GetEasyStr_Tsql(WhereSelect_Values_p, "", "", "%") + "'";
            }
            return result;
        }
        /// <summary>
        /// Builds "col op'value'" with no space before the opening quote, or returns "" when the
        /// value is empty.
        /// </summary>
        private static string Filter_AddFilter(string ColumeName_p, string SQLOperator_p, string WhereSelect_Values_p) {
            string result = "";
            if (Operators.CompareString(WhereSelect_Values_p, "", true) != 0) {
                result = (((((result + ColumeName_p) + " " + SQLOperator_p + "'") + WhereSelect_Values_p) + "'"));
            }
            return result;
        }
    }
}
