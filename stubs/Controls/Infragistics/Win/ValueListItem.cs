// Stand-in for the absent part of the controls library: one entry of a ValueList.
namespace Infragistics.Win
{
	/// <summary>A data value and the text shown for it.</summary>
	public class ValueListItem
	{
		private object dataValue;
		private string displayText;

		public ValueListItem(object dataValue, string displayText)
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		public ValueListItem() : this(null, null)
		{
		}

		public ValueListItem(object dataValue) : this(dataValue, null)
		{
		}

		public object DataValue
		{
			get { return this.dataValue; }
			set { this.dataValue = value; }
		}

		/// <summary>The text shown; the data value's text when none was given.</summary>
		public string DisplayText
		{
			get
			{
				if (this.displayText != null)
					return this.displayText;
				return this.dataValue == null ? string.Empty : this.dataValue.ToString();
			}
			set { this.displayText = value; }
		}

		public override string ToString()
		{
			return this.DisplayText;
		}
	}
}
