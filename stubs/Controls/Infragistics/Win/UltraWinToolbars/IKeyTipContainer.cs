// Stand-in for the absent part of the controls library: a set of items whose key tips show together.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A set of items whose key tips show together.</summary>
	public interface IKeyTipContainer
	{
		/// <summary>Called when the container's key tips are taken down.</summary>
		void Deactivate();

		IKeyTipProvider[] GetKeyTipProviders();

		/// <summary>Whether the key tips of the parent container stay valid beside this one's.</summary>
		bool ReuseParentKeyTips { get; }
	}
}
