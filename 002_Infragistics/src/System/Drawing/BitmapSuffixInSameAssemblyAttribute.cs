/*
 * Declares an empty marker attribute valid only on assemblies.
 */
using System;

namespace System.Drawing
{
    [AttributeUsage(AttributeTargets.Assembly)]
    internal class BitmapSuffixInSameAssemblyAttribute : Attribute
    {

    }
}
