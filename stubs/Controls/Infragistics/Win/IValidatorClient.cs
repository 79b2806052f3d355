// Stand-in for the absent part of the controls library: a control that a validator component can check.
namespace Infragistics.Win
{
	/// <summary>A control that a validator component can check.</summary>
	public interface IValidatorClient
	{
		bool IsValidatorSupported { get; }
	}
}
