namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources
{

    /// <summary>
///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
/// </summary>
// Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
// -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
// Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
// erneut aus (mit der Option /str) oder erstellen Sie Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute(), global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal sealed class Resources
    {

        // Ressourcen-Manager für diese Klasse wurde zwischengespeichert.
        private static global::System.Resources.ResourceManager resourceMan;

        // Gebietsschema-Informationen für diese Klasse wurden zwischengespeichert.
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    var temp = new global::System.Resources.ResourceManager("VALSALOR.PlmJobManager.CheckBox.SettingsManager.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        /// <summary>
  ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
  ///   Ressourcenzuordnungen mithilfe dieser stark typisierten Ressourcenklasse.
  /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap CheckBoxConfig
        {
            get
            {
                object obj = ResourceManager.GetObject("CheckBoxConfig", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap CheckBoxSettings
        {
            get
            {
                object obj = ResourceManager.GetObject("CheckBoxSettings", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Copy_Text_Information
        {
            get
            {
                object obj = ResourceManager.GetObject("Copy Text Information", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Copy_Text_Information1
        {
            get
            {
                object obj = ResourceManager.GetObject("Copy Text Information1", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Copy_Text_Refresh
        {
            get
            {
                object obj = ResourceManager.GetObject("Copy Text Refresh", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Folder
        {
            get
            {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap FolderOpen_BackGround_transparent
        {
            get
            {
                object obj = ResourceManager.GetObject("FolderOpen_BackGround_transparent", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap FolderOpen_BackGround_transparent1
        {
            get
            {
                object obj = ResourceManager.GetObject("FolderOpen_BackGround_transparent1", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap MyApplIconCheckBoxSettings
        {
            get
            {
                object obj = ResourceManager.GetObject("MyApplIconCheckBoxSettings", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Save
        {
            get
            {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Schliessen
        {
            get
            {
                object obj = ResourceManager.GetObject("Schliessen", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Text_Document_Delete
        {
            get
            {
                object obj = ResourceManager.GetObject("Text Document Delete", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Text_Document_Move_Left
        {
            get
            {
                object obj = ResourceManager.GetObject("Text Document Move Left", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Text_Document_New
        {
            get
            {
                object obj = ResourceManager.GetObject("Text Document New", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Text_Document_Search
        {
            get
            {
                object obj = ResourceManager.GetObject("Text Document Search", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Text_Document_Search1
        {
            get
            {
                object obj = ResourceManager.GetObject("Text Document Search1", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Text_Document_Security_Check
        {
            get
            {
                object obj = ResourceManager.GetObject("Text Document Security Check", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }
    }

}
