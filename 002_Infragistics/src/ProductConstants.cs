#pragma warning disable 1591
using System;
using System.Reflection;
using System.Resources;

/// <summary>
/// Build-time names and versions for the assembly; the binder's fallback assembly name repeats
/// BinderAssemblyName, so both must be changed together.
/// </summary>
internal class ProductConstants {

	/// <summary>
	/// Specifies the official name of the Resource (not including the extension).
	/// </summary>
    public const string BaseResourceName = "Infragistics.Win.UltraWinExplorerBar.strings";

    #region internal constants

    /// <summary>
    /// The AssemblyPrefix specified when the code was built.
    /// </summary>
    internal const string AssemblyPrefix = "Infragistics2";

    /// <summary>
    /// The Design Reference string when the assembly 
    /// in which this class was compiled was built.
    /// Specifies the Assembly name, version, culture and token.
    /// </summary>
    public const string Design = "Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    /// <summary>
    /// The assembly name of the Binder assembly.
    /// </summary>
    internal const string BinderAssemblyName = "Infragistics2.Win.UltraWinExplorerBar.v12.1";

    /// <summary>
    /// The name of the assembly at the time when the assembly in which this class was built.
    /// </summary>
    internal const string AssemblyName = "Infragistics2.Win.UltraWinExplorerBar.v12.1";

    /// <summary>
    /// The Product name specified when the assembly 
    /// in which this class was compiled was built.
    /// </summary>
    internal const string AssemblyProduct = "Infragistics2.Win.UltraWinExplorerBar";

    /// <summary>
    /// Description used for the Assembly
    /// </summary>
    internal const string AssemblyDescriptionBase = "Infragistics UltraExplorerBar Control class library";

    /// <summary>
    /// The assembly Build Parameter.
    /// </summary>
    internal const string Configuration = "Release";

    /// <summary>
    /// The product title suffix to use in generated file product titles.
    /// </summary>
    internal const string ProductTitleSuffix = @"";
    #endregion //internal constants

    /// <summary>
    /// Creates an instance of the ProductConstants class.
    /// </summary>
    public ProductConstants() {}

}
