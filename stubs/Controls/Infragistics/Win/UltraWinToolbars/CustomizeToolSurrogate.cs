// Stand-in for the absent part of the controls library: what the customize dialog's grid of a tool's own properties shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Shows in a property grid the properties that the tool's type adds to those of every tool
	/// (the ones declared below <see cref="ToolBase"/>); edits go to the tool itself.
	/// </summary>
	internal class CustomizeToolSurrogate : ICustomTypeDescriptor
	{
		private readonly ToolBase tool;

		internal CustomizeToolSurrogate(ToolBase tool)
		{
			this.tool = tool;
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> own = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this.tool, attributes))
			{
				if (!property.ComponentType.IsAssignableFrom(typeof(ToolBase)))
					own.Add(property);
			}
			return new PropertyDescriptorCollection(own.ToArray());
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return ((ICustomTypeDescriptor)this).GetProperties(null);
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this.tool;
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this.tool);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this.tool);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this.tool);
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this.tool);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return null;
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return null;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return EventDescriptorCollection.Empty;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return EventDescriptorCollection.Empty;
		}
	}
}
