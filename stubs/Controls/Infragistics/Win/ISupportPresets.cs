// Stand-in for the absent part of the controls library: an object whose settings can be saved and loaded as presets.
using System;

namespace Infragistics.Win
{
	public interface ISupportPresets
	{
		string[] GetPresetProperties(PresetType presetType);

		string GetPresetTargetTypeName();
	}

	[Flags]
	public enum PresetType
	{
		Appearance = 1,
		Behavior = 2
	}
}
