// Stand-in for the absent part of the controls library: how the items of a flow layout line up.
namespace Infragistics.Win.Layout
{
	/// <summary>How the items of a flow layout line up: at the start, in the middle or at the end.</summary>
	public enum FlowLayoutAlignment
	{
		Near,
		Center,
		Far,
	}

	/// <summary>A flow-layout alignment that can be left to its default.</summary>
	public enum DefaultableFlowLayoutAlignment
	{
		Default,
		Near,
		Center,
		Far,
	}
}
