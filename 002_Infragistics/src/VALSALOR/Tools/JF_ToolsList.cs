/*
 * Joins a list of strings into one string, with the separator placed between the items.
 */
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.Tools {
    [OptionText()]
    public class JF_ToolsList {
        /// <summary>
        /// string list to string
        /// </summary>
        /// <param name="StringList">muss nicht leer sein</param>
        public static string ListOfStringAsString(List<string> StringList, string SepString) {
            string result = "";
            if (StringList != null && StringList.Count > 0) {
                foreach (string w in StringList) {
                    result = (result + w) + SepString;
                }
                // Every item was followed by the separator, so the last one is cut off. For
                // example, ["a","b"] with "," gives "a,b," and then "a,b". A null or empty list
                // returns "".
                result = result.Substring(0, checked(result.Length - SepString.Length));
            }

            return result;
        }
    }
}
