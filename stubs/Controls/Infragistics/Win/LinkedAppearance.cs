// Stand-in for the absent part of the controls library: an appearance that takes unset values from another one.
using System;

namespace Infragistics.Win
{
	[Serializable]
	public class LinkedAppearance : Appearance
	{
	}
}
