/*
 * Formats a ParameterPanelConfig as a one-line summary, building on the PropertySorter base.
 * ConvertTo checks the assembly and class through the config's validity properties, picks one of
 * four form labels and then appends the parameter count; every other conversion goes to the base
 * class.
 */
using System;
using System.Text;
using System.ComponentModel;
using Microsoft.VisualBasic;

using VALSALOR.Tools.OrderedPropertyGrid;

namespace VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract
{
    /// <summary>
    ///  Hier wird die <see cref="TypeConverter">TypeConverter</see>-Klasse spezifisch für die ParameterPanelConfig-Class erstellt.
    /// </summary>
    public class ParameterPanelConfigConverter : PropertySorter
    {




        #region "TypeDescriptor"
        /// <summary>
        /// Erlaubt die Konvertierung in die 'ParameterPanelConfig'
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(ParameterPanelConfig))
            {
                return true;
            }
            else
            {
                return base.CanConvertTo(context, destinationType);
            }
        }

        /// <summary>
        ///  Konvertiert die übergeben Instanz von 'ParameterPanelConfig' in einen String
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Konvertiert die übergeben Instanz von 'ParameterPanelConfig' in einen String
            if (destinationType == typeof(string) && value is ParameterPanelConfig)
            {
                ParameterPanelConfig Param = (ParameterPanelConfig)value;

                var Buffer = new StringBuilder();

                // Branches are tried in order: both names blank gives "default/none", a valid
                // assembly and class gives the class's short name, a valid assembly alone gives
                // "ClassNotFound!", and anything else, such as a class name without an assembly,
                // gives "ERROR"; each validity check loads the assembly by reflection.
                if (Param.ParamsPanelAssemblyName.Trim() == "" & Param.ParamsPanelClassName.Trim() == "" )
                {
                    Buffer.Append("[ParamsForm:default/none] ");
                }
                else if (Param.ParamPanelAssemblyOK & Param.ParamPanelClassOK)
                {
                    // Keeps the text after the last dot: "Panels.Export.MainPanel" gives
                    // "MainPanel", and a name without a dot gives -1 + 1 = 0, so the whole name is
                    // kept.
                    int Index = Param.ParamsPanelClassName.LastIndexOf('.');
                    string Name = Param.ParamsPanelClassName.Substring(Index + 1);


                    Buffer.Append("[ParamsForm:"+ Name + "] ");
                }
                else if (Param.ParamPanelAssemblyOK)
                {
                    Buffer.Append("[ParamsForm:ClassNotFound!] ");
                }
                else
                {
                    Buffer.Append("[ParamsForm:ERROR] ");
                }

                // A null Parameters collection counts as 0, giving for example
                // "[ParamsForm:MainPanel] [Parameters:3]" or "[ParamsForm:default/none]
                // [Parameters:0]".
                if (Param.Parameters != null)
                {
                    Buffer.Append("[Parameters:" + Param.Parameters.Count.ToString() + "]");
                }
                else
                {
                    Buffer.Append("[Parameters:0]");
                }

                return Buffer.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);

        }
        #endregion

    }
}
