// Stand-in for the absent part of the controls library: lookup tables that deserialization constructors build once.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	internal static class ErrorCodeTables
	{
		// The entry names of a serialized toolbar, by their index in its deserialization switch.
		internal static Dictionary<string, int> ErrorIndex25;
	}
}
