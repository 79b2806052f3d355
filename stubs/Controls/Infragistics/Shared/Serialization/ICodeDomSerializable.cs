// Stand-in for the absent part of the controls library: an object told before and after the designer's code serialization.
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>An object that the designer's code serializer tells before and after it writes or reads it.</summary>
	public interface ICodeDomSerializable
	{
		void AfterDeserialize(IDesignerSerializationManager manager);

		void BeforeSerialize(CodeDomSerializationInfo serializationInfo);

		void AfterSerialize(CodeDomSerializationInfo serializationInfo);
	}
}
