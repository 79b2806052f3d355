// Stand-in for the absent part of the controls library: which text API a control draws its texts with.
namespace Infragistics.Win
{
	public enum TextRenderingMode
	{
		Default = 0
	}
}
