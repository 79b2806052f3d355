using System;
using System.ComponentModel;
using Microsoft.VisualBasic;
using VALSALOR.Tools;
namespace VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract
{

    /// <summary>
    /// Names the assembly and class of a parameter panel, plus its parameters. The order and
    /// converter attributes shape how it appears in a property grid.
    /// </summary>
    public class ParameterPanelConfig
    {

        /// <summary>
        /// Starts with empty names rather than null, so checks for "" and Trim() work on a fresh
        /// object.
        /// </summary>
        public ParameterPanelConfig()
        {
            this.Parameters = new Parameters();
            this.ParamsPanelAssemblyName = "";
            this.ParamsPanelClassName = "";
        }
        public ParameterPanelConfig(string AssemblyName, string ClassName)
            : this()
        {
            this.ParamsPanelAssemblyName = AssemblyName;
            this.ParamsPanelClassName = ClassName;
        }

        #region "ParamsPanelAssemblyName"

        private string _ParamsPanelAssemblyName;
        [VALSALOR.Tools.OrderedPropertyGrid.PropertyOrder(10)]
        [TypeConverter(typeof(AssemblyNamesTypeConverter))]
        [Description("Name of the Assembly (DLL) which contains the selected ParamsPanel Class")]
        public string ParamsPanelAssemblyName
        {
            get
            {
                return _ParamsPanelAssemblyName;
            }
            set
            {
                _ParamsPanelAssemblyName = value;
            }
        }
        /// <summary>
        /// Loads the assembly on every read, because the check is not cached.
        /// </summary>
        [Browsable(false)]
        public bool ParamPanelAssemblyOK
        {
            get
            {
                return TestForValidParamPanelAssembly(this.ParamsPanelAssemblyName);
            }
        }

        /// <summary>
        /// Testet, ob ein Assembly direkt genutzt werden kann.
        /// Dabei wird geschaut, ob ein Klasse in diesem Assemlby exisitiert, die die Schnitstelle <see cref="IParamsPanel">IParamPanel</see> implemetiert. 
        /// </summary>
        /// <param name="Assembly_DPNE">der gewünschte Assemblyname inkl. Pfad</param>
        /// <returns><c>True</c> wenn das assembly eine kompatible Klasse beinhaltet, anderfalls <c>False</c></returns>
        public static bool TestForValidParamPanelAssembly(string Assembly_DPNE)
        {
            try
            {
                // A null path is not caught here. AssemblyPath then throws, and the catch below
                // returns false.
                if (Assembly_DPNE == "")
                {

                    // Kein Assembkly. Also keine Klasse
                    return false;

                }
                else
                {

                    // LoadFrom loads the file into the process, and it cannot be unloaded later.
                    // GetTypes can fail on types it cannot load, which also ends up as false.
                    System.Reflection.Assembly BufferAssembly = System.Reflection.Assembly.LoadFrom(AssemblyPath(Assembly_DPNE));
                    // Hier werden jetzt alle Klasse des Assemblys überprüft
                    foreach (Type aClass in BufferAssembly.GetTypes())
                    {
                        // Hier drin wird geschaut, ob ein Klasse in diesem Assemlby exisitiert, die die Schnitstelle "IParamsPanel" implemetiert.
                        if ((object)aClass.GetInterface(typeof(IParamsPanel).FullName) != null)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// A name not found from the current working directory is resolved against the program
        /// folder, where AssemblyNamesTypeConverter lists the DLLs by file name.
        /// </summary>
        internal static string AssemblyPath(string AssemblyName)
        {
            return System.IO.File.Exists(AssemblyName) ? AssemblyName : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AssemblyName);
        }
        #endregion

        #region "ParamsPanelClassName"
        private string _ParamsPanelClassName;
        [VALSALOR.Tools.OrderedPropertyGrid.PropertyOrder(20)]
        [Description("Name including Namespace of the selected ParamsPanel Class within the given Assembly")]
        [TypeConverter(typeof(ClassNamesTypeConverter))]
        public string ParamsPanelClassName
        {
            get
            {
                return _ParamsPanelClassName;
            }
            set
            {
                _ParamsPanelClassName = value;
            }
        }
        /// <summary>
        /// Erzeugt eine Instanz des ParamsPanels und liefert diese zurück
        /// </summary>
        /// <returns>Instanz des ParamsPanels</returns>
        public IParamsPanel ParamsPanelInstanceCreate()
        {
            // Both checks load the assembly again before the instance is created.
            if (ParamPanelAssemblyOK && ParamPanelClassOK)
            {
                try
                {
                    // The class is created with its parameterless constructor. If the object does
                    // not implement IParamsPanel, the cast throws and null is returned.
                    System.Runtime.Remoting.ObjectHandle objhandle = System.Activator.CreateInstanceFrom(AssemblyPath(ParamsPanelAssemblyName), ParamsPanelClassName);
                    IParamsPanel paramPanel = (IParamsPanel)objhandle.Unwrap();
                    return paramPanel;
                }
                catch (Exception ex)
                {
                    // Keine Instanz
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        [Browsable(false)]
        public bool ParamPanelClassOK
        {
            get
            {
                return TestForValidParamPanelClass(this.ParamsPanelAssemblyName, this.ParamsPanelClassName);
            }
        }

        /// <summary>
        /// Prüft die Kombination von DLL (Assembly) und Class
        /// </summary>
        public static bool TestForValidParamPanelClass(string AssemblyName, string ClassName)
        {
            try
            {
                // If the class name is not found, GetType returns null, and the null dereference
                // on the next line is caught as false.
                System.Reflection.Assembly BufferAssembly = System.Reflection.Assembly.LoadFrom(AssemblyPath(AssemblyName));
                Type BufferClass = BufferAssembly.GetType(ClassName);
                if ((object)BufferClass.GetInterface(typeof(IParamsPanel).FullName) != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }



        #endregion

        #region "Parameters"
        private Parameters _Parameters;
        [VALSALOR.Tools.OrderedPropertyGrid.PropertyOrder(30)]
        [Description("Defines all required Parameters for this ProcessGroup")]
        public Parameters Parameters
        {
            get
            {
                return _Parameters;
            }
            set
            {
                _Parameters = value;
            }
        }
        #endregion
    }

}
