using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic.FileIO;

namespace VALSALOR.Tools
{
    /// <summary>
    /// File and path helpers. Path parts: D = drive, P = path, N = name, E = extension (with its
    /// dot). "C:\a\b.txt" has DP "C:\a\", N "b", E ".txt". Both '\' and '/' separate folders.
    /// </summary>
    public static class JF_ToolsFile
    {
        public enum DateTimeFormat_enum
        {
            /// <summary>yyMMddHHmmss</summary>
            Format_YYMMDDHMS,
            /// <summary>yyMMddHHmm</summary>
            Format_YYMMDDHM,
            /// <summary>yyyy_MM_dd_HH_mm_ss</summary>
            Format_YYYY_MM_DD_H_M_S
        }

        private static readonly char[] PathSeparators = new char[] { '\\', '/' };

        /// <summary>
        /// Position of the last folder separator, -1 when there is none.
        /// </summary>
        private static int LastSeparator(string Path_p)
        {
            int Pos = Path_p.LastIndexOfAny(PathSeparators);
            // "C:file" has the drive as its folder part.
            if (Pos < 0 && Path_p.Length >= 2 && Path_p[1] == ':')
            {
                Pos = 1;
            }
            return Pos;
        }

        /// <summary>
        /// Drive and folder with the closing separator: "C:\a\b.txt" gives "C:\a\"; "" without a folder.
        /// </summary>
        public static string ParsePath_DP(string Path_p)
        {
            if (string.IsNullOrEmpty(Path_p))
            {
                return "";
            }
            return Path_p.Substring(0, LastSeparator(Path_p) + 1);
        }

        /// <summary>
        /// Name with extension: "C:\a\b.txt" gives "b.txt".
        /// </summary>
        public static string ParsePath_NE(string Path_p)
        {
            if (string.IsNullOrEmpty(Path_p))
            {
                return "";
            }
            return Path_p.Substring(LastSeparator(Path_p) + 1);
        }

        /// <summary>
        /// Extension with its dot: "C:\a\b.txt" gives ".txt"; "" without one.
        /// </summary>
        public static string ParsePath_E(string Path_p)
        {
            string NE = ParsePath_NE(Path_p);
            int Pos = NE.LastIndexOf('.');
            return Pos < 0 ? "" : NE.Substring(Pos);
        }

        /// <summary>
        /// Name without extension: "C:\a\b.txt" gives "b".
        /// </summary>
        public static string ParsePath_N(string Path_p)
        {
            string NE = ParsePath_NE(Path_p);
            return NE.Substring(0, NE.Length - ParsePath_E(Path_p).Length);
        }

        /// <summary>
        /// All but the extension: "C:\a\b.txt" gives "C:\a\b".
        /// </summary>
        public static string ParsePath_DPN(string Path_p)
        {
            return ParsePath_DP(Path_p) + ParsePath_N(Path_p);
        }

        /// <summary>
        /// The folder above the file's folder: "C:\a\b\c.txt" and "C:\a\b\" give "C:\a\".
        /// </summary>
        public static string ParsePath_DPMinus1(string Path_p)
        {
            string DP = ParsePath_DP(Path_p);
            if (DP.Length == 0)
            {
                return "";
            }
            return ParsePath_DP(DP.Substring(0, DP.Length - 1));
        }

        /// <summary>
        /// The path with its extension replaced: ("C:\a\b.txt", "pdf") gives "C:\a\b.pdf".
        /// </summary>
        public static string ParsePath_E_Replace(string Path_p, string E_p)
        {
            E_p = (E_p ?? "").TrimStart('.');
            return ParsePath_DPN(Path_p) + (E_p.Length == 0 ? "" : "." + E_p);
        }

        /// <summary>
        /// Extends the name before the extension: ("C:\a\b.txt", "_x") gives "C:\a\b_x.txt".
        /// </summary>
        public static string ParsePath_NExtendAtEnd(string Path_p, string Extension_p)
        {
            return ParsePath_DPN(Path_p) + Extension_p + ParsePath_E(Path_p);
        }

        /// <summary>
        /// Extends the name with "_" and the compact date and time: ("C:\a\b.sql", 2024-05-06 07:08,
        /// Format_YYMMDDHM) gives "C:\a\b_2405060708.sql". The not-set date 1900-01-01 means now.
        /// </summary>
        public static string ParsePath_NExtendWithDateAndTime(string Path_p, DateTime DateTime_p, DateTimeFormat_enum Format_p)
        {
            if (DateTime_p == new DateTime(1900, 1, 1))
            {
                DateTime_p = DateTime.Now;
            }
            return ParsePath_NExtendAtEnd(Path_p, "_" + DateTimeCompact(DateTime_p, Format_p));
        }

        /// <summary>
        /// Date and time as a compact text for file and folder names.
        /// </summary>
        public static string DateTimeCompact(DateTime DateTime_p, DateTimeFormat_enum Format_p)
        {
            switch (Format_p)
            {
                case DateTimeFormat_enum.Format_YYMMDDHM:
                    return DateTime_p.ToString("yyMMddHHmm");
                case DateTimeFormat_enum.Format_YYYY_MM_DD_H_M_S:
                    return DateTime_p.ToString("yyyy_MM_dd_HH_mm_ss");
                default:
                    return DateTime_p.ToString("yyMMddHHmmss");
            }
        }

        /// <summary>
        /// Creates the folder and its parents. ResultCode 0 when it exists afterwards, else -1
        /// with the exception in Ex.
        /// </summary>
        public static JF_Return_cls DirCreate(string Dir_DP)
        {
            var Result = new JF_Return_cls();
            try
            {
                Directory.CreateDirectory(Dir_DP);
                Result.ReturnString = Dir_DP;
            }
            catch (Exception ex)
            {
                Result.ResultBol = false;
                Result.ResultCode = -1;
                Result.Ex = ex;
                Result.ErrMsg_enum = JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0102_DirNotFound;
                Result.ErrMsg = "cannot create directory:" + Dir_DP;
            }
            return Result;
        }

        /// <summary>
        /// Deletes the file when it exists. ResultCode -1 with the exception in Ex when that fails.
        /// </summary>
        public static JF_Return_cls FileDelete(string File_DPNE)
        {
            var Result = new JF_Return_cls();
            try
            {
                if (File.Exists(File_DPNE))
                {
                    File.Delete(File_DPNE);
                }
            }
            catch (Exception ex)
            {
                Result.ResultBol = false;
                Result.ResultCode = -1;
                Result.Ex = ex;
            }
            return Result;
        }

        /// <summary>
        /// The first file matching Pattern_p in Dir_DP, else in its subfolders; "" when there is
        /// none or the folder is missing.
        /// </summary>
        public static string FileFindFirstFileInSubDir(string Dir_DP, string Pattern_p)
        {
            try
            {
                if (string.IsNullOrEmpty(Dir_DP) || !Directory.Exists(Dir_DP))
                {
                    return "";
                }
                string First = Directory.GetFiles(Dir_DP, Pattern_p, System.IO.SearchOption.TopDirectoryOnly).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).FirstOrDefault();
                if (First == null)
                {
                    First = Directory.GetFiles(Dir_DP, Pattern_p, System.IO.SearchOption.AllDirectories).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).FirstOrDefault();
                }
                return First ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// All files in Dir_DP matching any of Patterns_p (blanks around a pattern are ignored);
        /// null when nothing matches or the folder is missing.
        /// </summary>
        public static ReadOnlyCollection<string> FileFindAllFilesInSubDir(string Dir_DP, string[] Patterns_p, Microsoft.VisualBasic.FileIO.SearchOption SearchOption_p)
        {
            try
            {
                if (string.IsNullOrEmpty(Dir_DP) || !Directory.Exists(Dir_DP))
                {
                    return null;
                }
                string[] Patterns = Patterns_p.Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
                if (Patterns.Length == 0)
                {
                    return null;
                }
                ReadOnlyCollection<string> Files = FileSystem.GetFiles(Dir_DP, SearchOption_p, Patterns);
                return Files.Count == 0 ? null : Files;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads a text file and hands out its lines without empty lines and without comments.
        /// A comment line starts with '#', ';', "//" or "--"; an extended comment is the rest of a
        /// line from "//".
        /// </summary>
        public class JF_FileProcessing_cls
        {
            private static readonly string[] CommentStarts = new string[] { "#", ";", "//", "--" };
            private const string ExtendetCommentStart = "//";

            private string Text_lp = "";

            public JF_FileProcessing_cls(string File_DPNE_p)
            {
                FileDef = new JF_FileDef_cls();
                FileDef.File_DPNE = File_DPNE_p;
            }

            public JF_FileDef_cls FileDef { get; set; }

            /// <summary>
            /// Reads the whole file; a missing or unreadable file gives no lines, with the
            /// exception in FileDef.Ex.
            /// </summary>
            public JF_Return_cls FileReadAllText()
            {
                var Result = new JF_Return_cls();
                Text_lp = "";
                FileDef.Ex = null;
                try
                {
                    Text_lp = File.ReadAllText(FileDef.File_DPNE);
                }
                catch (Exception ex)
                {
                    FileDef.Ex = ex;
                    Result.ResultBol = false;
                    Result.Ex = ex;
                }
                return Result;
            }

            private IEnumerable<string> Lines()
            {
                return Text_lp.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            }

            private static bool IsCommentLine(string Line_p)
            {
                string Trimmed = Line_p.Trim();
                return CommentStarts.Any(c => Trimmed.StartsWith(c, StringComparison.Ordinal));
            }

            public List<string> ListOfString_LinesWithOutEmpty_TextLines
            {
                get { return Lines().Where(l => l.Trim().Length > 0).ToList(); }
            }

            public List<string> ListOfString_LinesWithOutEmptyOrCommentOut_TextLines
            {
                get { return Lines().Where(l => l.Trim().Length > 0 && !IsCommentLine(l)).ToList(); }
            }

            /// <summary>
            /// The lines that are neither empty nor comment, each without its extended comment,
            /// joined by CR LF.
            /// </summary>
            public string ListOfString_LinesWithOutEmptyOrCommentOutWithOutExtendetCommentOutText_TextString
            {
                get
                {
                    var Result = new List<string>();
                    foreach (string Line in ListOfString_LinesWithOutEmptyOrCommentOut_TextLines)
                    {
                        int Pos = Line.IndexOf(ExtendetCommentStart, StringComparison.Ordinal);
                        string Buf = (Pos < 0 ? Line : Line.Substring(0, Pos)).TrimEnd();
                        if (Buf.Trim().Length > 0)
                        {
                            Result.Add(Buf);
                        }
                    }
                    return string.Join("\r\n", Result);
                }
            }
        }
    }
}
