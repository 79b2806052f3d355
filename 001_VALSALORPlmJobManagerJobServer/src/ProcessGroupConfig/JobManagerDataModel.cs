/*
 * Holds a process group's job planner settings as three grid-editable properties, plus a converter
 * that renders them as a one-line summary. Both filter strings accept "." and ".." as shortcuts.
 * The getters expand these and write the expansion back on first read, so later reads and the
 * summary see the full text.
 */
using System;
using System.ComponentModel;
using System.Text;
using VALSALOR.Tools.OrderedPropertyGrid;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
    public class JobPlanerSettings: PropertySorter
    {
        private string ObjectFilter_lp;
        private string AutoSelectObjects_lp;
        private bool AutoStartDateTimeSetNow_lp = false;


        [PropertyOrder(10), Description("Defines an (SQL-WHERE) filter for restricting the JobPlaner objectlist to a filtered subset\r\nEnter '.'  to use the filter:[ObjectType='UGMASTER']")]
        public string ObjectFilter
        {
            get
            {
                // The expansion is stored in the field, so once read, the value stays
                // "ObjectType='UGMASTER'" until it is set again.
                if (ObjectFilter_lp == ".") { ObjectFilter_lp = "ObjectType='UGMASTER'"; }
                return ObjectFilter_lp;
            }
            set
            {
                if (ObjectFilter_lp != value)
                {
                    ObjectFilter_lp = value;
                }
            }
        }

        [PropertyOrder(11), Description("Defines an (SQL-WHERE) filter for autoselcting objects for the current ProcessGroup\r\nEnter '.'  to use the filter:[ObjectType='UGMASTER'] // Enter '..' to use autoselect all objects as selectet by the ObjectFilter:[=ObjectFilter]")]
        public string AutoSelectObjects
        {
            get
            {
                // Checked in order: "." becomes "ObjectType='UGMASTER'" and ".." becomes the
                // literal "=ObjectFilter", not the current filter text.
                if (AutoSelectObjects_lp == ".") { AutoSelectObjects_lp = "ObjectType='UGMASTER'"; }
                if (AutoSelectObjects_lp == "..") { AutoSelectObjects_lp = "=ObjectFilter"; }
                return AutoSelectObjects_lp;
            }
            set
            {
                if (AutoSelectObjects_lp != value)
                {
                    AutoSelectObjects_lp = value;
                }
            }
        }

        [PropertyOrder(12), Description("Defines if his ProcessGroup will set automaticly now DateTime Option in JobPlaner-Task\r\nDefault=false")]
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
    public class JobPlanerSettingsConverter : PropertySorter
    {

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // ConvertTo handles only string; any other target goes to the base converter.
            if (destinationType == typeof(JobPlanerSettings))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Reading the properties applies their "." and ".." expansion. With ObjectFilter "." and
        /// the rest unset, the text is "Obj.Filter:[ObjectType='UGMASTER'] - AutoSel:Obj.:[] -
        /// AutoStart Now:[False] - ", trailing separator included. Other targets or values go to
        /// the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is JobPlanerSettings)
            {
                JobPlanerSettings aRendererSettings = ((JobPlanerSettings)(value));
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append("Obj.Filter:[" + aRendererSettings.ObjectFilter + "] - ");
                sb.Append("AutoSel:Obj.:[" + aRendererSettings.AutoSelectObjects + "] - ");
                sb.Append("AutoStart Now:[" + aRendererSettings.StartDateTimeSetNow.ToString() + "] - ");
                return sb.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
