// Stand-in for the absent part of the controls library: what the designer's code serializer hands to an ICodeDomSerializable.
namespace Infragistics.Shared.Serialization
{
	/// <summary>What the designer's code serializer hands to an <see cref="ICodeDomSerializable"/> (no caller reads it).</summary>
	public sealed class CodeDomSerializationInfo
	{
	}
}
