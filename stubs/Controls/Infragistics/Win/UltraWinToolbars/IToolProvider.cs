// Stand-in for the absent part of the controls library: the source of a tool definition of the customizer.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Provides the tools that a <see cref="ToolDefinition"/> describes.</summary>
	internal interface IToolProvider
	{
	}
}
