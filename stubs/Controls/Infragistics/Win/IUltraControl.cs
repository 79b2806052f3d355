// Stand-in for the absent part of the controls library: a control or component that owns a tree of UI elements.
namespace Infragistics.Win
{
	/// <summary>A control or component that owns a tree of UI elements.</summary>
	public interface IUltraControl
	{
		/// <summary>Whether the control draws its parts with the system theme when one is active.</summary>
		bool SupportThemes { get; }

		/// <summary>Whether the control draws flat (without 3-D borders).</summary>
		bool IsFlatMode { get; }
	}
}
