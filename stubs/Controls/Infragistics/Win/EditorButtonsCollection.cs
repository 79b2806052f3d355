// Stand-in for the absent part of the controls library: the buttons an editor shows on one side of its value.
using System.Collections.ObjectModel;

namespace Infragistics.Win
{
	/// <summary>The buttons an editor shows on one side of its value, in order.</summary>
	public class EditorButtonsCollection : Collection<EditorButtonBase>
	{
	}
}
