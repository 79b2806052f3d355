// Stand-in for the absent part of the controls library: a control docked at an edge of a form, placed among the others by its priority.
namespace Infragistics.Util
{
	/// <summary>A control docked at an edge of a form; the one with the higher priority level goes nearer the edge.</summary>
	public interface IDockingArea
	{
		int PriorityLevel { get; }
	}
}
