// Stand-in for the absent part of the controls library: an object told when the designer's code serialization has completed.
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>An object that the designer's code serializer tells when a whole serialization has completed.</summary>
	public interface ICodeDomSerializableEX
	{
		void AfterDeserializationCompleted(IDesignerSerializationManager manager);

		void AfterSerializationCompleted(IDesignerSerializationManager manager);
	}
}
