/*
 * Holds the settings of one process group, edited in a property grid through the ordering,
 * description and converter attributes on its properties. Setters of Name, Description, Active and
 * AvailableInJobPlaner act only when the value really changes: they store it, raise the specific
 * event for Name or Active, then raise DataChanged with the property name and new value. The other
 * properties are plain get/set with no notification. UserAccessOk evaluates the access rules and
 * writes its reasoning into a field that UserAccessMsg returns, so the message reflects the most
 * recent read of UserAccessOk. The constructor creates the nested settings objects, while
 * UserAccessRules starts as null.
 */
namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
    using VALSALOR.PlmJobManager.JobServer.ProcessState;
    using VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract;
    using VALSALOR.Tools.OrderedPropertyGrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Text;

    public class ProcessGroup
    {
        /// <summary>
        /// Backing delegate for ProcessGroupNameChanged; it is null while no handler is subscribed,
        /// which is why every raise site checks for null first.
        /// </summary>
        private VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ProcessGroupNameChangedEventHandler ProcessGroupNameChangedEvent;

        private VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ActiveStateChangedEventHandler ActiveStateChangedEvent;

        private VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.DataChangedEventHandler DataChangedEvent;
        /// <summary>
        /// Column key of this group; ProcessGroupSettings looks groups up by it, and ToString
        /// shortens it for display.
        /// </summary>
        private string _ProcStateCol;
        private string Name_lp;
        private string Description_lp;
        private bool Active_lp;
        private bool AvailableInJobPlaner_lp;
        /// <summary>
        /// Null by default, which UserAccessOk treats the same as an empty list, meaning access is
        /// not restricted.
        /// </summary>
        private List<UserAccessRule_cls> UserAccessRule_lp;
        /// <summary>
        /// Starts empty and is overwritten on every read of UserAccessOk, so UserAccessMsg stays ""
        /// until UserAccessOk has been read once.
        /// </summary>
        private string UserAccessMsg_lp = "";
        private ProcStates ProcStates_lp;
        private StatusConfig StatusConfig_lp;
        private JobPlanerSettings JobPlanerSettings_lp;
        private ColumnDefinitions _ColumnDefinitions;
        private ParameterPanelConfig ParameterConfiguration_lp;

        public event VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ProcessGroupNameChangedEventHandler ProcessGroupNameChanged
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler while the combined delegate is rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ProcessGroupNameChangedEvent = (VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ProcessGroupNameChangedEventHandler) Delegate.Combine(this.ProcessGroupNameChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ProcessGroupNameChangedEvent = (VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ProcessGroupNameChangedEventHandler) Delegate.Remove(this.ProcessGroupNameChangedEvent, value);
            }
        }

        public event VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ActiveStateChangedEventHandler ActiveStateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ActiveStateChangedEvent = (VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ActiveStateChangedEventHandler) Delegate.Combine(this.ActiveStateChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ActiveStateChangedEvent = (VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ActiveStateChangedEventHandler) Delegate.Remove(this.ActiveStateChangedEvent, value);
            }
        }

        public event VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.DataChangedEventHandler DataChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.DataChangedEvent = (VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.DataChangedEventHandler) Delegate.Combine(this.DataChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.DataChangedEvent = (VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.DataChangedEventHandler) Delegate.Remove(this.DataChangedEvent, value);
            }
        }

        /// <summary>
        /// Creates each nested settings object so callers and the property grid can use them
        /// without null checks; ProcStateCol, Name and UserAccessRules remain null.
        /// </summary>
        public ProcessGroup()
        {
            this.ParameterConfiguration = new ParameterPanelConfig();
            this.StatusConfig = new StatusConfig();
            this.JobPlanerSettings = new JobPlanerSettings();
            this.ProcStates = new ProcStates();
            this.ColumnDefinitions = new ColumnDefinitions();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the nested objects exist before the key is
        /// set.
        /// </summary>
        public ProcessGroup(string ProcStateCol) : this()
        {
            this.ProcStateCol = ProcStateCol;
        }

        /// <summary>
        /// Hidden from the property grid; changing the key raises no event.
        /// </summary>
        [Browsable(false)]
        public string ProcStateCol
        {
            get
            {
                return this._ProcStateCol;
            }
            set
            {
                this._ProcStateCol = value;
            }
        }

        [PropertyOrder(11), Description("Defines the Name for the Job Hint: this Text is display at the JobPlaner GUI")]
        public string Name
        {
            get
            {
                return this.Name_lp;
            }
            set
            {
                // The static string.Equals handles null on either side, so assigning null over
                // null raises nothing, while null versus "" counts as a change.
                if (!string.Equals(this.Name_lp, value))
                {
                    this.Name_lp = value;
                    // The delegate is copied to a local before the null check, so a handler
                    // removed on another thread between the check and the call cannot leave a null
                    // invocation. Name listeners run before DataChanged listeners.
                    VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ProcessGroupNameChangedEventHandler processGroupNameChangedEvent = this.ProcessGroupNameChangedEvent;
                    if (processGroupNameChangedEvent != null)
                    {
                        processGroupNameChangedEvent(this);
                    }
                    VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.DataChangedEventHandler dataChangedEvent = this.DataChangedEvent;
                    if (dataChangedEvent != null)
                    {
                        dataChangedEvent(this, "Name", value);
                    }
                }
            }
        }

        [PropertyOrder(12), Description("Defines a description what this Job can do")]
        public string Description
        {
            get
            {
                return this.Description_lp;
            }
            set
            {
                if (!string.Equals(this.Description_lp, value))
                {
                    this.Description_lp = value;
                    VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.DataChangedEventHandler dataChangedEvent = this.DataChangedEvent;
                    if (dataChangedEvent != null)
                    {
                        dataChangedEvent(this, "Description", value);
                    }
                }
            }
        }

        [PropertyOrder(13), Description("Defines if this ProcessState Column is aktive")]
        public bool Active
        {
            get
            {
                return this.Active_lp;
            }
            set
            {
                // Compares the two boxed booleans by value, so assigning the current value again
                // raises neither ActiveStateChanged nor DataChanged.
                if (!object.Equals(this.Active_lp, value))
                {
                    this.Active_lp = value;
                    VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.ActiveStateChangedEventHandler activeStateChangedEvent = this.ActiveStateChangedEvent;
                    if (activeStateChangedEvent != null)
                    {
                        activeStateChangedEvent(this);
                    }
                    VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.DataChangedEventHandler dataChangedEvent = this.DataChangedEvent;
                    if (dataChangedEvent != null)
                    {
                        // The new bool is passed boxed as the object argument of DataChanged.
                        dataChangedEvent(this, "Active", value);
                    }
                }
            }
        }

        [PropertyOrder(14), Description("Defines if this ProcessState Column is available in JobPlaner GUI")]
        public bool AvailableInJobPlaner
        {
            get
            {
                return this.AvailableInJobPlaner_lp;
            }
            set
            {
                if (!object.Equals(this.AvailableInJobPlaner_lp, value))
                {
                    this.AvailableInJobPlaner_lp = value;
                    VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup.DataChangedEventHandler dataChangedEvent = this.DataChangedEvent;
                    if (dataChangedEvent != null)
                    {
                        dataChangedEvent(this, "AvailableInJobPlaner", value);
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, so rules added through it take effect on the
        /// next UserAccessOk read without raising any event.
        /// </summary>
        [Description("Defines UserAccessRule's"), PropertyOrder(15)]
        public List<UserAccessRule_cls> UserAccessRules
        {
            get
            {
                return this.UserAccessRule_lp;
            }
            set
            {
                this.UserAccessRule_lp = value;
            }
        }

        [Description("Returns if User has access to this ProcessGroup"), PropertyOrder(0x10)]
        public bool UserAccessOk
        {
            // Null or empty rules mean access is granted with the message "not in use". Otherwise
            // exclusion wins: every active Exclude condition across all rules is checked first,
            // and only then are Include conditions checked. Example: rule A has an active Include
            // condition that evaluates true, and rule B has an active Exclude condition that
            // evaluates true; the result is false, with B named in the message. If no active
            // condition matches, the result is false.
            get
            {
                this.UserAccessMsg_lp = "not in use";
                if (this.UserAccessRules == null)
                {
                    return true;
                }
                if (this.UserAccessRules.Count == 0)
                {
                    return true;
                }
                using (List<UserAccessRule_cls>.Enumerator enumerator = this.UserAccessRules.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        int index;
                        UserAccessRule_cls current = enumerator.Current;
                        UserAccessRule_cls.EvalValues_cls[] accessConditions = current.AccessConditions;
                        for (index = 0; index < accessConditions.Length; index++)
                        {
                            UserAccessRule_cls.EvalValues_cls values = accessConditions[index];
                            // The non-short-circuit & still calls EvalBoolean on inactive
                            // conditions, but an inactive condition can never decide the result.
                            if ((values.IncludeExclude == UserAccessRule_cls.EvalValues_cls.InclExclude_Enum.Exclude) && (values.Active & values.EvalBoolean()))
                            {
                                // Records which rule and condition decided the result, beginning
                                // with the enum name, for example "Exclude via: AcR:[RuleName]
                                // Cond:[...]".
                                this.UserAccessMsg_lp = values.IncludeExclude.ToString() + " via: AcR:[" + current.Name + "] Cond:[" + values.Name + " VarName:" + values.VarName + " /Eval:'" + values.VarNameHasValue + "' " + values.Operater + " '" + values.VarValue + "']";
                                return false;
                            }
                        }
                    }
                }
                using (List<UserAccessRule_cls>.Enumerator enumerator2 = this.UserAccessRules.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        int num2;
                        UserAccessRule_cls rule2 = enumerator2.Current;
                        UserAccessRule_cls.EvalValues_cls[] valuesArray2 = rule2.AccessConditions;
                        for (num2 = 0; num2 < valuesArray2.Length; num2++)
                        {
                            UserAccessRule_cls.EvalValues_cls values2 = valuesArray2[num2];
                            if ((values2.IncludeExclude == UserAccessRule_cls.EvalValues_cls.InclExclude_Enum.Include) && (values2.Active & values2.EvalBoolean()))
                            {
                                this.UserAccessMsg_lp = values2.IncludeExclude.ToString() + " via: AcR:[" + rule2.Name + "] Cond:[" + values2.Name + " VarName:" + values2.VarName + " /Eval:'" + values2.VarNameHasValue + "' " + values2.Operater + " '" + values2.VarValue + "']";
                                return true;
                            }
                        }
                    }
                }
                // Rules exist but no active condition matched, so access is refused.
                this.UserAccessMsg_lp = "UserAcces is konfigured but no ACR Returns Result's";
                return false;
            }
        }

        /// <summary>
        /// Read UserAccessOk first; this property only returns what that getter last stored.
        /// </summary>
        [PropertyOrder(0x11), Description("Reurns if User has acces to this ProcessGroup")]
        public string UserAccessMsg
        {
            get
            {
                return this.UserAccessMsg_lp;
            }
        }

        /// <summary>
        /// Plain replaceable reference; assigning null is not prevented, and the constructor's
        /// instance is then lost.
        /// </summary>
        [Description("Defines the customized ProcStates"), PropertyOrder(0x12)]
        public ProcStates ProcStates
        {
            get
            {
                return this.ProcStates_lp;
            }
            set
            {
                this.ProcStates_lp = value;
            }
        }

        [Description("Setup for StatusGroupCol Values"), TypeConverter(typeof(StatusConfigConverter)), PropertyOrder(0x12)]
        public StatusConfig StatusConfig
        {
            get
            {
                return this.StatusConfig_lp;
            }
            set
            {
                this.StatusConfig_lp = value;
            }
        }

        [PropertyOrder(0x13), Description("Defines all JobPlaner settings for this ProcessGroup"), TypeConverter(typeof(JobPlanerSettingsConverter))]
        public JobPlanerSettings JobPlanerSettings
        {
            get
            {
                return this.JobPlanerSettings_lp;
            }
            set
            {
                this.JobPlanerSettings_lp = value;
            }
        }

        [Description("Additional columns based on regular expression parsing"), PropertyOrder(20)]
        public ColumnDefinitions ColumnDefinitions
        {
            get
            {
                return this._ColumnDefinitions;
            }
            set
            {
                this._ColumnDefinitions = value;
            }
        }

        [Description("Defines which Type of ParamsPanel will be displayed"), TypeConverter(typeof(ParameterPanelConfigConverter)), PropertyOrder(40)]
        public ParameterPanelConfig ParameterConfiguration
        {
            get
            {
                return this.ParameterConfiguration_lp;
            }
            set
            {
                this.ParameterConfiguration_lp = value;
            }
        }

        /// <summary>
        /// ToString needs a non-null ProcStateCol because it calls Replace on it. Example:
        /// ProcStateCol "ProcStateCol03", Name "Print" and AvailableInJobPlaner true produce "P.03
        /// [Print](JP)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Replace is case-sensitive, so a key spelled "procstatecol03" is shown unshortened.
            builder.Append(this.ProcStateCol.Replace("ProcStateCol", "P."));
            builder.AppendFormat(" [{0}]", this.Name);
            if (this.AvailableInJobPlaner)
            {
                builder.Append("(JP)");
            }
            return builder.ToString();
        }

        public delegate void ActiveStateChangedEventHandler(VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup OnThisProcessGroup);

        /// <summary>
        /// PropertyName is the literal property name used by the setters, for example "Active", and
        /// NewValue is the value just stored.
        /// </summary>
        public delegate void DataChangedEventHandler(VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup OnThisProcessGroup, string PropertyName, object NewValue);

        public delegate void ProcessGroupNameChangedEventHandler(VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup OnThisProcessGroup);
    }
}
