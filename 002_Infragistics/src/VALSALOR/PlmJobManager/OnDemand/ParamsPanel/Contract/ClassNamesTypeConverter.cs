/*
 * Fills a property grid drop-down with the full names of the types in a chosen assembly that
 * implement IParamsPanel. GetStandardValues reads the assembly name from the ParameterPanelConfig
 * being edited. GetClassNamesValuesCollection then loads that assembly and scans its types.
 * Nothing is cached, so each request repeats the load and the scan. Any failure becomes a
 * one-entry list holding an error message instead of an exception.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract 
{
    public class ClassNamesTypeConverter : StringConverter
    {
        public ClassNamesTypeConverter()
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
            ParameterPanelConfig ppc;
            TypeConverter.StandardValuesCollection Vals;

            try
            {
                // The cast fails if the edited object is not a ParameterPanelConfig, and a null
                // context fails on the member access; both cases end in the catch below.
                ppc = (ParameterPanelConfig)context.Instance;
                Vals = this.GetClassNamesValuesCollection(ppc.ParamsPanelAssemblyName);
            }
            catch (Exception ex)
            {
                // SetProjectError and ClearProjectError set and then reset the Visual Basic Err
                // state around the swallowed exception.
                ProjectData.SetProjectError(ex);
                Vals = new TypeConverter.StandardValuesCollection(new string[]{"Error fetching Classnames"});
                ProjectData.ClearProjectError();
            }
            return Vals;
        }

        private TypeConverter.StandardValuesCollection GetClassNamesValuesCollection(string AssemblyName)
        {
            List<string> CandValues = new List<string>();
            try
            {
				// A name not found from the current working directory is resolved against the
				// program folder, and the loaded assembly stays in the AppDomain.
				System.Reflection.Assembly Asm = System.Reflection.Assembly.LoadFrom(ParameterPanelConfig.AssemblyPath(AssemblyName));
				// If any type in the assembly cannot be loaded, GetTypes throws, and the whole
				// list is replaced by the load error entry.
				Type[] Types = Asm.GetTypes();
                foreach (Type T in Types)
                {
                    // GetInterface matches on the interface's full name and also finds interfaces
                    // inherited from base types, so indirect implementers are listed too.
                    if ( T.GetInterface( typeof(IParamsPanel).FullName) != null)
                    {
                        CandValues.Add(T.FullName);
                    }
                }
            }
            catch(Exception ex)
            {
                ProjectData.SetProjectError(ex);
                string[] Output = {"Error loading Assembly [" + AssemblyName + "]"};
                TypeConverter.StandardValuesCollection svc = new TypeConverter.StandardValuesCollection(Output);
                ProjectData.ClearProjectError();
                return svc;
            }
            // An assembly that loads but has no implementers yields this single message entry
            // rather than an empty list.
            if (CandValues.Count == 0)
            {
                CandValues.Add("No IParamsPanel implementation found in [" + AssemblyName + "]");
            }

            return new TypeConverter.StandardValuesCollection(CandValues);
        }

    }
}
