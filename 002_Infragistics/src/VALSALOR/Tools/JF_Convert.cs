using Microsoft.VisualBasic;

namespace VALSALOR.Tools
{
    /// <summary>
    /// Number conversions from text.
    /// </summary>
    public static class JF_Convert
    {
        /// <summary>
        /// The number at the start of Text_p, as Visual Basic's Val reads it, after RemoveChar_p is
        /// removed and DecimalChar_p is read as the decimal point. Default_p when there is no number.
        /// Example: ("8,5.1", ' ', ',', 0.0) gives 8.5.
        /// </summary>
        public static double JF_Val(string Text_p, char RemoveChar_p, char DecimalChar_p, double Default_p)
        {
            if (string.IsNullOrEmpty(Text_p))
            {
                return Default_p;
            }
            string Buf = Text_p.Replace(RemoveChar_p.ToString(), "").Replace(DecimalChar_p, '.').Trim();
            if (Buf.Length == 0 || !(char.IsDigit(Buf[0]) || ((Buf[0] == '.' || Buf[0] == '-' || Buf[0] == '+') && Buf.Length > 1 && char.IsDigit(Buf[1]))))
            {
                return Default_p;
            }
            return Conversion.Val(Buf);
        }
    }
}
