/*
 * Gathers in one place the string constants naming this assembly, its resource base name, its
 * companion design-time assembly and its build configuration, so that other code can share one
 * copy of each.
 */
using System;

internal class AssemblyMetadata
{
	public const string BaseResourceName		   = "Infragistics.Win.UltraWinStatusBar.strings";

	private const string AssemblyPrefix = "Infragistics2";

	public const string Design			  		   = "Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	
	internal const string AssemblyName				   = "Infragistics2.Win.UltraWinStatusBar.v12.1";
	internal const string AssemblyProduct			   = "Infragistics2.Win.UltraWinStatusBar.v12.1";

	internal const string AssemblyDescriptionBase	   = "Infragistics UltraStatusBar Control class library";
	
	internal const string Configuration					= "Release";
	
	internal const string ProductTitleSuffix			= "";

}
