using System;
using System.Text;
using System.Text.RegularExpressions;

namespace VALSALOR.Tools
{
    /// <summary>
    /// String helpers: padding, trimming, finding words between markers, environment values.
    /// </summary>
    public static class JF_ToolsString
    {
        /// <summary>
        /// Text_p padded with PadChar_p and closed by EndStr_p to Length_p characters, e.g.
        /// ("Name", 8, '.', ":", '~') gives "Name...:". A text too long is cut and marked with
        /// CutChar_p: ("LongName", 6, '.', ":", '~') gives "Long~:".
        /// </summary>
        public static string StringPadRight(string Text_p, int Length_p, char PadChar_p, string EndStr_p, char CutChar_p)
        {
            Text_p = Text_p ?? "";
            EndStr_p = EndStr_p ?? "";
            int TextLength = Math.Max(0, Length_p - EndStr_p.Length);
            if (Text_p.Length > TextLength)
            {
                Text_p = TextLength > 0 ? Text_p.Substring(0, TextLength - 1) + CutChar_p : "";
            }
            return Text_p.PadRight(TextLength, PadChar_p) + EndStr_p;
        }

        /// <summary>
        /// Text_p followed by Add_p and Separator_p when Add_p is not empty, else Text_p.
        /// </summary>
        public static string StringAddIfNotEmpty(string Text_p, string Add_p, string Separator_p)
        {
            if (string.IsNullOrEmpty(Add_p))
            {
                return Text_p;
            }
            return Text_p + Add_p + Separator_p;
        }

        /// <summary>
        /// Replaces each %NAME% of a set environment variable by its value; unknown names stay.
        /// </summary>
        public static string StringEnvironValuesGet(string Text_p)
        {
            if (string.IsNullOrEmpty(Text_p))
            {
                return Text_p;
            }
            return Regex.Replace(Text_p, "%([^%]+)%", m =>
            {
                string Value = Environment.GetEnvironmentVariable(m.Groups[1].Value);
                return Value ?? m.Value;
            });
        }

        /// <summary>
        /// The number at the start of Text_p after leading non-digits: digits and '.' and the
        /// characters of MoreChars_p. "NX 8.5.3" gives "8.5.3", "12a" gives "12".
        /// </summary>
        public static string StringFilterNumBeginnL(string Text_p, string MoreChars_p)
        {
            if (string.IsNullOrEmpty(Text_p))
            {
                return "";
            }
            MoreChars_p = MoreChars_p ?? "";
            int Pos = 0;
            while (Pos < Text_p.Length && !char.IsDigit(Text_p[Pos]))
            {
                Pos++;
            }
            var Result = new StringBuilder();
            while (Pos < Text_p.Length && (char.IsDigit(Text_p[Pos]) || Text_p[Pos] == '.' || MoreChars_p.IndexOf(Text_p[Pos]) >= 0))
            {
                Result.Append(Text_p[Pos]);
                Pos++;
            }
            return Result.ToString();
        }

        /// <summary>
        /// The text between the Occurrence_p-th StartChar_p (searched from StartPos_p) and the next
        /// EndChar_p; "" when not found. ("ServerSettings-Prod.xml", "-", ".", 1, 0) gives "Prod".
        /// </summary>
        public static string StringFindNextWordBetweenChar(string Text_p, string StartChar_p, string EndChar_p, int Occurrence_p, int StartPos_p)
        {
            return StringFindNextWordBetweenWord(Text_p, StartChar_p, EndChar_p, Occurrence_p, StartPos_p, "");
        }

        /// <summary>
        /// The text between the Occurrence_p-th StartWord_p (searched from StartPos_p) and the next
        /// EndWord_p, or NotFound_p when StartWord_p is not there. An empty or missing EndWord_p
        /// ends the word at the next blank, ';' or the end of the text:
        /// ("TS=1 JOBSMAX=15 WD=1", "JOBSMAX=", "", 1, 0, "") gives "15".
        /// </summary>
        public static string StringFindNextWordBetweenWord(string Text_p, string StartWord_p, string EndWord_p, int Occurrence_p, int StartPos_p, string NotFound_p)
        {
            if (string.IsNullOrEmpty(Text_p) || string.IsNullOrEmpty(StartWord_p) || StartPos_p < 0 || StartPos_p > Text_p.Length)
            {
                return NotFound_p;
            }
            int Pos = StartPos_p - StartWord_p.Length;
            for (int i = 0; i < Math.Max(1, Occurrence_p); i++)
            {
                Pos = Text_p.IndexOf(StartWord_p, Pos + StartWord_p.Length, StringComparison.Ordinal);
                if (Pos < 0)
                {
                    return NotFound_p;
                }
            }
            int WordStart = Pos + StartWord_p.Length;
            int WordEnd = -1;
            if (!string.IsNullOrEmpty(EndWord_p))
            {
                WordEnd = Text_p.IndexOf(EndWord_p, WordStart, StringComparison.Ordinal);
            }
            if (WordEnd < 0)
            {
                WordEnd = Text_p.IndexOfAny(new char[] { ' ', '\t', ';', '\r', '\n' }, WordStart);
            }
            if (WordEnd < 0)
            {
                WordEnd = Text_p.Length;
            }
            return Text_p.Substring(WordStart, WordEnd - WordStart);
        }

        /// <summary>
        /// The value that follows Key_p up to the next blank, or NotFound_p:
        /// ("PN=1 AN=x RT=y", "AN=", "~") gives "x".
        /// </summary>
        public static string StringParamParseValue(string Text_p, string Key_p, string NotFound_p)
        {
            return StringFindNextWordBetweenWord(Text_p, Key_p, " ", 1, 0, NotFound_p);
        }

        /// <summary>
        /// Each run of Char_p becomes one Char_p: ("A**B***c", '*') gives "A*B*c".
        /// </summary>
        public static string StringRemoveMultipleChars(string Text_p, char Char_p)
        {
            if (string.IsNullOrEmpty(Text_p))
            {
                return Text_p;
            }
            string Double = new string(Char_p, 2);
            string Single = Char_p.ToString();
            while (Text_p.Contains(Double))
            {
                Text_p = Text_p.Replace(Double, Single);
            }
            return Text_p;
        }

        /// <summary>
        /// Text_p without its first N_p characters ("" when shorter).
        /// </summary>
        public static string StringTrimLNChars(string Text_p, int N_p)
        {
            if (string.IsNullOrEmpty(Text_p) || N_p <= 0)
            {
                return Text_p;
            }
            return Text_p.Length <= N_p ? "" : Text_p.Substring(N_p);
        }

        /// <summary>
        /// Text_p without its last N_p characters ("" when shorter).
        /// </summary>
        public static string StringTrimRNChars(string Text_p, int N_p)
        {
            if (string.IsNullOrEmpty(Text_p) || N_p <= 0)
            {
                return Text_p;
            }
            return Text_p.Length <= N_p ? "" : Text_p.Substring(0, Text_p.Length - N_p);
        }

        /// <summary>
        /// The text after the first Word_p ("x@y" with "@" gives "y"); NotFound_p when Word_p is
        /// not there.
        /// </summary>
        public static string StringTrimOnWordL(string Text_p, string Word_p, string NotFound_p)
        {
            int Pos = string.IsNullOrEmpty(Text_p) || string.IsNullOrEmpty(Word_p) ? -1 : Text_p.IndexOf(Word_p, StringComparison.Ordinal);
            return Pos < 0 ? NotFound_p : Text_p.Substring(Pos + Word_p.Length);
        }

        /// <summary>
        /// The text before the last Word_p, compared without case ("A-View" with "-view" gives "A");
        /// Text_p unchanged when Word_p is not there, NotFound_p when Text_p is null or empty.
        /// </summary>
        public static string StringTrimOnWordR(string Text_p, string Word_p, string NotFound_p)
        {
            if (string.IsNullOrEmpty(Text_p))
            {
                return NotFound_p;
            }
            int Pos = string.IsNullOrEmpty(Word_p) ? -1 : Text_p.LastIndexOf(Word_p, StringComparison.OrdinalIgnoreCase);
            return Pos < 0 ? Text_p : Text_p.Substring(0, Pos);
        }

        /// <summary>
        /// A simple wildcard text for T-SQL LIKE: '*' becomes WildCardAll_p, '?' becomes '_', and
        /// Begin_p and End_p are put around it: ("AB*C?", "", "", "%") gives "AB%C_".
        /// </summary>
        public static string StringWildCard_GetEasyStr_Tsql(string Text_p, string Begin_p, string End_p, string WildCardAll_p)
        {
            string Buf = (Text_p ?? "").Trim().Replace("*", WildCardAll_p).Replace("?", "_");
            if (!string.IsNullOrEmpty(WildCardAll_p))
            {
                Buf = Buf.Replace(WildCardAll_p + WildCardAll_p, WildCardAll_p);
            }
            return Begin_p + Buf + End_p;
        }
    }
}
