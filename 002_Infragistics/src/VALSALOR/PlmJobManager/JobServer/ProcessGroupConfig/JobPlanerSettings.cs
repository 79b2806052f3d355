/*
 * Holds a process group's JobPlaner settings: an object filter, an auto-select filter (both SQL
 * WHERE text) and a start-now flag, edited in a property grid. Shorthand is expanded when the
 * filters are read: "." becomes the UGMASTER filter, and for AutoSelectObjects ".." becomes the
 * marker "=ObjectFilter". JobPlanerSettingsConverter turns the settings into a one-line summary
 * for display.
 */
using System;
using System.Linq;
using NLog;
using DalbeDex.PLM.NX_HighLevelOperations;
using VALSALOR.Tools;
using System.ComponentModel;
using VALSALOR.Tools.OrderedPropertyGrid;
using System.Text;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	/// <summary>
	/// Class für encapsulated ProcessGroups Configurations von JobPlaner
	/// für Verwendung in Property Grids settings for the JobPlaner ProcessGroup
	/// </summary>
	public class JobPlanerSettings : PropertySorter
	{

		private string ObjectFilter_lp;

		private string AutoSelectObjects_lp;

		private bool AutoStartDateTimeSetNow_lp;

		public JobPlanerSettings()
		{
			this.AutoStartDateTimeSetNow_lp = false;
		}

		[PropertyOrder(10),
		DescriptionAttribute("Defines an (SQL-WHERE) filter for restricting the JobPlaner objectlist to a filtered subset\r\nEnter '.'  to use the filter:[ObjectType='UGMASTER']")]
		public string ObjectFilter
		{
			get
			{
				// The match is exact and case-sensitive, so " ." is left as typed. The expanded
				// text replaces the stored value, so after the first read the field holds the full
				// filter. A null value is returned unchanged.
				if (string.Compare(ObjectFilter_lp, ".", false) == 0) {
					ObjectFilter_lp = "ObjectType='UGMASTER'";
				}
				return ObjectFilter_lp;
			}
			set
			{
				// The equality check only skips a redundant assignment; the outcome is the same
				// either way.
				if (!String.Equals(this.ObjectFilter_lp, value)) {
					ObjectFilter_lp = value;
				}
			}
		}

		[DescriptionAttribute("Defines an (SQL-WHERE) filter for autoselcting objects for the current ProcessGroup\r\nEnter '.'  to use the filter:[ObjectType='UGMASTER'] // Enter '..' to use autoselect all objects as selectet by the ObjectFilter:[=ObjectFilter]"),
		PropertyOrder(11)]
		public string AutoSelectObjects
		{
			get
			{
				if (string.Compare(AutoSelectObjects_lp, ".", false) == 0) {
					AutoSelectObjects_lp = "ObjectType='UGMASTER'";
				}
				// The getter returns the marker "=ObjectFilter" itself, not the value of
				// ObjectFilter.
				if (string.Compare(AutoSelectObjects_lp, "..", false) == 0) {
					AutoSelectObjects_lp = "=ObjectFilter";
				}
				return AutoSelectObjects_lp;
			}
			set
			{
				if (!String.Equals(this.AutoSelectObjects_lp, value)) {
					AutoSelectObjects_lp = value;
				}
			}
		}

		[PropertyOrder(12),
		DescriptionAttribute("Defines if his ProcessGroup will set automaticly now DateTime Option in JobPlaner-Task\r\nDefault=false")]
		public bool StartDateTimeSetNow
		{
			get
			{
				return AutoStartDateTimeSetNow_lp;
			}
			set
			{
				AutoStartDateTimeSetNow_lp = value;
			}
		}
	}

	/// <summary>
	/// Class für encapsulated ProcessGroups Configurations von JobPlaner
	/// für Verwendung in Property Grids
	/// </summary>
	public class JobPlanerSettingsConverter : PropertySorter
	{
		public JobPlanerSettingsConverter()
		{
		}

		/// <summary>
		/// Reports StatusConfig as a target on top of what the base supports. ConvertTo below only
		/// handles string and passes every other target to the base.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(StatusConfig)) {
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
		{
			// The summary is read through the getters, so displaying it also expands stored
			// shorthand. Defaults with "." and ".." give "Obj.Filter:[ObjectType='UGMASTER'] -
			// AutoSel:Obj.:[=ObjectFilter] - AutoStart Now:[False] - ", with the trailing
			// separator.
			if (destinationType == typeof(string) && value is JobPlanerSettings) {
				JobPlanerSettings jpSettings = (JobPlanerSettings)value;

				StringBuilder textDisplayUserInterface = new StringBuilder();

				textDisplayUserInterface.Append("Obj.Filter:[" + jpSettings.ObjectFilter + "] - ");
				textDisplayUserInterface.Append("AutoSel:Obj.:[" + jpSettings.AutoSelectObjects + "] - ");
				textDisplayUserInterface.Append("AutoStart Now:[" + jpSettings.StartDateTimeSetNow + "] - ");

				return textDisplayUserInterface.ToString();
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
