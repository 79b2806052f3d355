using System;
using System.Security.Permissions;
using Infragistics.Win.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar.Serialization
{
    /// <summary>
    /// A binder that's used during deserialization of UltraExplorerBar
    /// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		/// <summary>
        /// Overridden to allow for assembly versioning for deserialization
		/// </summary>
		/// <param name="assemblyName">The assembly name of the type being created.</param>
		/// <param name="typeName">The name of the type to be created.</param>
		/// <returns>Returns the type corresponding to the assembly and type names.</returns>
		public override Type BindToType( string assemblyName, string typeName )
		{
			// Non-null names from other assemblies go to the base binder unchanged, and so does a
			// null name.
			if ( assemblyName == null || false == assemblyName.StartsWith( "Infragistics.Win.UltraWinExplorerBar" ) )
				return base.BindToType( assemblyName, typeName );

			Type returnType = null;

			try
			{
				// Old saved layouts from any version are redirected to the currently loaded
				// assembly, so they load into the current component version.
				assemblyName = typeof(UltraExplorerBar).Assembly.FullName;
			}
			catch (System.Security.SecurityException)
			{
				// Used when reading the loaded assembly's name is denied; it must match
				// BinderAssemblyName in ProductConstants.
				assemblyName = "Infragistics2.Win.UltraWinExplorerBar.v12.1";
			}
				
			returnType = Type.GetType( typeName + ", " + assemblyName );

			// Unresolved types are retried through the base binder with the rewritten assembly
			// name.
			if ( returnType == null )
				return base.BindToType( assemblyName, typeName );

			return returnType;
		}
    }
}
