/*
 * Describes one named parameter whose definition is edited in a property grid and whose Value is
 * carried alongside. PropertySorter, together with the PropertyOrder attributes, fixes the order
 * in which the grid shows the editable properties, and the Browsable(false) ones are hidden. Every
 * property simply stores and returns its backing field without checks, so null names, empty labels
 * or a DefaultValue outside AvailableValues are all accepted.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using VALSALOR.Tools.OrderedPropertyGrid;

namespace VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract
{
	[TypeConverter(typeof(PropertySorter))]
	public class Parameter {

		#region "private Fields"
		private Guid _ID;
		private string _Name;
		private string _Label;
		private string _Description;
		private string _DefaultValue;
		private string[] _AvailableValues;
		private bool _AllowEmptyValue;
		private bool _AllowCustomValue;
		private string _Value;
		#endregion

		/// <summary>
		/// Each new instance gets a fresh random Guid, which then stays fixed because ID has no
		/// setter.
		/// </summary>
		public Parameter()
		{
			_ID = Guid.NewGuid();
		}

		/// <summary>
		/// Chained to the parameterless constructor, so a Guid is generated first and then
		/// overwritten by the given ID, which may even be Guid.Empty.
		/// </summary>
		public Parameter(Guid ID) : this()
		{
			_ID = ID;
		}

		#region "public properties"
		[Browsable( false)]
		public Guid ID
		{
			get
			{
				return _ID;
			}
		}

		[PropertyOrder( 10), Description("This is the Parameter Name.\r\nHint: the Parameter Name will be used to transfer the Parameter and the Parametervalue to the JobServer")]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		[PropertyOrder( 20), Description("This is the Friendlyname for the Parameter, usually it will be displayed within the ParamsPanel")]
		public string Label
		{
			get
			{
				return _Label;
			}
			set
			{
				_Label = value;
			}
		}

		[PropertyOrder( 30), Description("This is the detailed description for the Parameter, usually it will be displayed within the ParamsPanel")]
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

		[PropertyOrder( 40), Description("This value will usually be filled in the ParamsPanel")]
		public string DefaultValue
		{
			get
			{
				return _DefaultValue;
			}
			set
			{
				_DefaultValue = value;
			}
		}

		/// <summary>
		/// The array is stored and returned as the same reference, so changing an element through
		/// the getter's result changes this parameter's list.
		/// </summary>
		[PropertyOrder(50), Description("Can be used within the ParamsPanel for filling a ComboBox or displaying an optionGroup")]
		public string[] AvailableValues
		{
			get
			{
				return _AvailableValues;
			}
			set
			{
				_AvailableValues = value;
			}
		}

		[PropertyOrder( 60), Description("If set, the Parameter does not need to be filled")]
		public bool AllowEmptyValue
		{
			get
			{
				return _AllowEmptyValue;
			}
			set
			{
				_AllowEmptyValue = value;
			}
		}

		[PropertyOrder( 70), Description("If set, the user does not need to choose one of the presets, but can also fill in some other values")]
		public bool AllowCustomValue
		{
			get
			{
				return _AllowCustomValue;
			}
			set
			{
				_AllowCustomValue = value;
			}
		}

		/// <summary>
		/// Kept out of the grid; Parameters.ParamValueLine writes this value in quotes after Name,
		/// so a null Value comes out as an empty quoted string.
		/// </summary>
		[Browsable(false)]
		public string Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}
		#endregion
	}
}
