using Microsoft.VisualBasic.CompilerServices;
using System;

namespace VALSALOR.Tools
{
    [OptionText]
    public class JF_Math
    {
        /// <summary>
        /// Returns 0 while the two lengths lie within DeviationMax, and the absolute difference
        /// once they exceed it. Example: 10.0 and 10.3 with a maximum of 0.2 give 0.3, but with 0.5
        /// they give 0. A difference exactly equal to the maximum still counts as within tolerance.
        /// </summary>
        public static double lengthDif(double length1, double length2, double DeviationMax)
        {
            double temp = 0.0;

            // Das Messergebnis liegt nach den Abzug der ermittelten Dicken außerhalb
            // der zulässigen Abweichung - es liegt eine Abweichung vor
            if (Math.Abs(length1 - length2) > DeviationMax)
            {
                temp = Math.Abs(length1 - length2);

            }
            return temp;
        }

        /// <summary>
        /// True only when the difference exceeds DeviationMax. Any result above zero means a
        /// deviation, because lengthDif returns 0 otherwise.
        /// </summary>
        public static bool lengthDifBool(double length1, double length2, double DeviationMax)
        {
            return lengthDif(length1, length2, DeviationMax) > 0.0;
        }

    }
}
