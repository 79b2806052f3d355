/*
 * Supplies a fixed drop-down list of assembly file names for a string property edited in a
 * property grid. The first request scans the program folder's DLLs and keeps each one that
 * ParameterPanelConfig.TestForValidParamPanelAssembly accepts. The result is cached for later
 * requests. Because the values are exclusive, the grid offers only these names.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract
{
    public class AssemblyNamesTypeConverter : StringConverter
    {

        /// <summary>
        /// Built on the first GetStandardValues call and reused afterwards, so DLLs added later are
        /// not seen while this converter instance lives.
        /// </summary>
        private TypeConverter.StandardValuesCollection preValueCollection;

        public AssemblyNamesTypeConverter()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return this.GetAssemblyNamesValuesCollection();
        }

        private TypeConverter.StandardValuesCollection GetAssemblyNamesValuesCollection()
        {
            if (this.preValueCollection == null)
            {
                DirectoryInfo Dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                FileInfo[] Files = Dir.GetFiles("*.dll");
                List<string> CandValues = new List<string>();

                foreach (FileInfo Fi in Files)
                {
					if (ParameterPanelConfig.TestForValidParamPanelAssembly(Fi.FullName))
					{
						// Only the bare file name is stored, without its folder.
						CandValues.Add(Fi.Name);
					}
                }
                if (CandValues.Count == 0)
                {
                    // When nothing matches, this message becomes the only choice, since the list
                    // is exclusive.
                    CandValues.Add("No Assembly containing an IParamsPanel implementation found");
                }
                this.preValueCollection = new TypeConverter.StandardValuesCollection(CandValues);
            }

            return preValueCollection;
        }

    }
}
