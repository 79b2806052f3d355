using System;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.Tools
{
    /// <summary>
    /// General helpers: typed IIf, loose conversions in the manner of Visual Basic.
    /// </summary>
    public static class JF_Tools
    {
        public static T IIfG<T>(bool Expression_p, T TruePart_p, T FalsePart_p)
        {
            return Expression_p ? TruePart_p : FalsePart_p;
        }

        /// <summary>
        /// Converts Object_p to T as Visual Basic's CType would ("12" to 12, "08:00" to a time).
        /// True and the value in Value_r_p on success; false with Value_r_p untouched when the
        /// object is null, DBNull or cannot be converted.
        /// </summary>
        public static bool CTypeTry<T>(object Object_p, ref T Value_r_p)
        {
            if (Object_p == null || Object_p is DBNull)
            {
                return false;
            }
            if (Object_p is T)
            {
                Value_r_p = (T)Object_p;
                return true;
            }
            try
            {
                Value_r_p = (T)Conversions.ChangeType(Object_p, typeof(T));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The converted value, or Default_r_p when the conversion fails. On success Default_r_p
        /// holds the converted value too.
        /// </summary>
        public static T CTypeTryDefault<T>(object Object_p, ref T Default_r_p)
        {
            CTypeTry<T>(Object_p, ref Default_r_p);
            return Default_r_p;
        }

        public static bool BooleanTrueFalseToggle(bool Value_p)
        {
            return !Value_p;
        }
    }
}
