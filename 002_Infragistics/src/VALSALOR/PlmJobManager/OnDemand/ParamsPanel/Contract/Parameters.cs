/*
 * A list of Parameter objects that adds lookup by name and a formatter that joins every parameter
 * into one command-line-style string.
 */
using System.Text;
using System.Collections.Generic;

namespace VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract
{
    public class Parameters : List<Parameter>
    {
        public Parameters()
        {
        }

        public Parameter ParamByName(string ParamName)
        {
            // Returns the first parameter whose name matches exactly, case-sensitive, or null if
            // none does.
            return Find(delegate(Parameter param) { return param.Name == ParamName; });
        }

        public string ParamValueLine()
        {
            StringBuilder Builder = new StringBuilder();

            foreach (Parameter param in this)
            {
                Builder.Append("/").Append(param.Name);
                Builder.Append("=\"").Append(param.Value).Append("\"");
                Builder.Append(" ");
            }

            // Each entry reads /Name="Value" followed by a space, so parameters A=1 and B=x give
            // /A="1" /B="x" once the trailing space is trimmed; an empty list gives an empty
            // string.
            return Builder.ToString().TrimEnd(' ');
        }

    }
}
