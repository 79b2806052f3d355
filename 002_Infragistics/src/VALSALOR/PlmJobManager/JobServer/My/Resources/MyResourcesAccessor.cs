/*
 * Creates one ResourceManager for the assembly's "VALSALOR.PlmJobManager.JobServer.Resources"
 * resources on first access and returns that same instance afterwards. Culture is a static field
 * that callers can set and read, and it is null until assigned.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.PlmJobManager.JobServer.My.Resources
{
	[Microsoft.VisualBasic.HideModuleName, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode, StandardModule]
	internal sealed class MyResourcesAccessor
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			[DebuggerNonUserCode]
			get
			{
				// The manager is built on first use, so no resources are loaded until something
				// asks for them.
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new ResourceManager("VALSALOR.PlmJobManager.JobServer.Resources", typeof(MyResourcesAccessor).Assembly);
				}
				return resourceMan;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			[DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Advanced)]
			set
			{
				resourceCulture = value;
			}
		}
	}
}
