// Stand-in for the absent part of the controls library: the handlers of property-change notices.
namespace Infragistics.Shared
{
	/// <summary>Handles the property-change notice of a sub-object.</summary>
	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);

	/// <summary>Handles a property-change notice.</summary>
	public delegate void PropChangeEventHandler(PropChangeInfo propChange);
}
