/*
 * Treats both null and DBNull.Value as missing and substitutes a fallback value for missing input.
 * The generic overload also converts present values to the requested type.
 */
#pragma warning disable
namespace VALSALOR.Tools
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Runtime.CompilerServices;

    [StandardModule]
    public sealed class JF_NullValues_NZ
    {
        [OptionText]
        public class NullValues
        {
            public NullValues()
            {
            }

            public static bool IsNull(object Object_p)
            {
                if (Object_p == null)
                {
                    return true;
                }
                // DBNull.Value is a single shared instance, so this matches the null marker that
                // database reads return.
                if (Object_p.Equals(RuntimeHelpers.GetObjectValue(DBNull.Value)))
                {
                    return true;
                }
                return false;
            }

            public static object Nz(object Object_p, object Object_r_p)
            {
                if (IsNull(RuntimeHelpers.GetObjectValue(Object_p)))
                {
                    return Object_r_p;
                }
                return RuntimeHelpers.GetObjectValue(Object_p);
            }

            public static t Nz<t>(object Object_p, t Object_r_p)
            {
                if (IsNull(RuntimeHelpers.GetObjectValue(Object_p)))
                {
                    return Object_r_p;
                }
                // A present value is converted to t by CTypeTryDefault, which receives the
                // fallback by reference.
                return VALSALOR.Tools.JF_Tools.CTypeTryDefault<t>(RuntimeHelpers.GetObjectValue(Object_p), ref Object_r_p);
            }
        }
    }
}
