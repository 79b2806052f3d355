/*
 * Enables or disables NLog levels on one logging rule, the first one that has a target named
 * "LogTarget", based on an on/off switch and a numeric threshold. Setting either property rewrites
 * that rule's levels, reconfigures existing loggers and then raises the matching change event. The
 * rule is looked up once and cached for the lifetime of the instance. Static helpers register and
 * resolve one shared instance in a Unity container under a fixed name.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Unity;

namespace VALSALOR.PlmJobManager.JobServer
{

    public class JF_Appl_DebugSetting_cls
    {
        #region "Properties"

        /// <summary>
        /// Raised after NLog has already been updated, carrying the new on/off value;
        /// LogLevelChanged below does the same for the threshold.
        /// </summary>
        public event LogOnOffChangedEventHandler LogOnOffChanged;
        public delegate void LogOnOffChangedEventHandler(JF_LogOnOff_Enum NewLevel);

        public event LogLevelChangedEventHandler LogLevelChanged;
        public delegate void LogLevelChangedEventHandler(short NewLogLevel);
        #endregion

        #region "On/Off aktuell"
        public enum JF_LogOnOff_Enum
        {
            isOff = 0,
            isOn = 10
        }
        #endregion

        /// <summary>
        /// Numeric threshold; no range check is applied, and any value of 1 or lower enables all
        /// six levels while logging is on.
        /// </summary>
        private short LogLevel_lp;
        private JF_LogOnOff_Enum PrintLevelCur_lp;

        #region "property JF_Appl_DebugSetting_cls"
        /// <summary>
        /// LogOnOff is applied first while LogLevel is still 0, then LogLevel = 1 applies the
        /// levels again. No handler can be attached yet, so neither event fires here.
        /// </summary>
        public JF_Appl_DebugSetting_cls(JF_LogOnOff_Enum JF_LogOnOff_inEnum)
        {
            this.LogOnOff = JF_LogOnOff_inEnum;
            this.LogLevel = 1;
        }
        #endregion

        #region "Trace-Level setzen/lesen"
        public short LogLevel
        {
            set
            {
                LogLevel_lp = value;
                this.LogLevelSet();
                if (LogLevelChanged != null)
                    this.LogLevelChanged(value);
            }
            get
            {
                return LogLevel_lp;
            }
        }
        /// <summary>
        /// Fires both events with the current values without touching NLog, for example to bring a
        /// newly attached handler up to date.
        /// </summary>
        public void RaiseEvents()
        {
            if (LogOnOffChanged != null)
                this.LogOnOffChanged(this.LogOnOff);
            if (LogLevelChanged != null)
                this.LogLevelChanged(this.LogLevel);
        }

        #endregion

        #region "Log-on/-off setzen/lesen"
        public JF_LogOnOff_Enum LogOnOff
        {
            set
            {
                PrintLevelCur_lp = value;
                LogLevelSet();
                if (LogOnOffChanged != null)
                    this.LogOnOffChanged(value);
            }
            get
            {
                return PrintLevelCur_lp;
            }
        }
        #endregion

        #region "LogLevel in NLog setzen"
        /// <summary>
        /// Walks NLog ordinals 0 to 5 and enables an ordinal only when logging is on and LogLevel
        /// &lt;= ordinal + 1. For example, with LogLevel 3, ordinal 1 fails (3 &lt;= 2 is false)
        /// and ordinal 2 passes (3 &lt;= 3), so levels from ordinal 2 upward are enabled. With
        /// LogLevel 7 or higher, no level is enabled.
        /// </summary>
        private void LogLevelSet()
        {
            int LevelIndex = 0;

            do
            {
                // Every level is disabled first, so raising the threshold or switching off clears
                // levels that were enabled before.
                DebugViewLoggingRuleGet().DisableLoggingForLevel(NLog.LogLevel.FromOrdinal(LevelIndex));
                if (this.LogOnOff == JF_LogOnOff_Enum.isOn)
                {
                    if (this.LogLevel <= LevelIndex + 1)
                        DebugViewLoggingRuleGet().EnableLoggingForLevel(NLog.LogLevel.FromOrdinal(LevelIndex));
                }
                LevelIndex = LevelIndex + 1;
            } while (LevelIndex <= 5);
            // Pushes the changed rule to loggers that already exist; without this they keep their
            // old level filters.
            NLog.LogManager.ReconfigExistingLoggers();
        }

        private NLog.Config.LoggingRule DebugViewLoggingRule_lp;
        /// <summary>
        /// Returns the cached rule or searches the current configuration for it; the inner break
        /// ends the target loop and the outer break stops at the first matching rule.
        /// </summary>
        private NLog.Config.LoggingRule DebugViewLoggingRuleGet()
        {
            if (DebugViewLoggingRule_lp != null)
                return DebugViewLoggingRule_lp;

            NLog.Config.LoggingRule DebugViewLoggingRuleTMP = null;
            if (NLog.LogManager.Configuration != null)
            {
                if (NLog.LogManager.Configuration.LoggingRules != null)
                {
                    foreach (NLog.Config.LoggingRule oneRule in NLog.LogManager.Configuration.LoggingRules)
                    {
                        foreach (NLog.Targets.Target oneTarget in oneRule.Targets)
                        {
                            // The target name is compared case-insensitively.
                            if ((string.Compare(oneTarget.Name, "LogTarget", true) == 0))
                            {
                                DebugViewLoggingRuleTMP = oneRule;
                                break;
                            }
                        }
                        if (DebugViewLoggingRuleTMP != null)
                            break;
                    }
                }
            }

            // With no configuration or no matching target, a new standalone rule is created; it is
            // not added to the configuration here. It is cached like a found rule, so the lookup
            // is not repeated.
            if (DebugViewLoggingRuleTMP == null)
                DebugViewLoggingRuleTMP = new NLog.Config.LoggingRule();
            this.DebugViewLoggingRule_lp = DebugViewLoggingRuleTMP;
            return DebugViewLoggingRuleTMP;
        }
        #endregion

        public bool LogIsOn
        {
            get
            {
                return this.LogOnOff == JF_LogOnOff_Enum.isOn;
            }
        }

        /// <summary>
        /// Goes through the LogOnOff setter, so NLog is updated and LogOnOffChanged fires just as
        /// with a direct assignment.
        /// </summary>
        public void LogOnOffToogle()
        {
            if (this.LogOnOff == JF_LogOnOff_Enum.isOn)
                this.LogOnOff = JF_LogOnOff_Enum.isOff;
            else
                this.LogOnOff = JF_LogOnOff_Enum.isOn;
        }

        #region "Unity-Container-Management einer global zur Verfügung stehenden Instanz"
        /// <summary>
        /// Registers the given instance under the fixed name "JF_Appl_DebugSetting_cls". Any
        /// container error is rethrown as a new exception with a German message and the original as
        /// inner exception.
        /// </summary>
        [DebuggerStepThrough]
        public static void SetToUnity(JF_Appl_DebugSetting_cls ds)
        {
            try
            {
                ralfw.Unity.ContainerProvider.Get().RegisterInstance<JF_Appl_DebugSetting_cls>("JF_Appl_DebugSetting_cls", ds);
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception("Es konnte keine globale Instanz des Typs [" + typeof(JF_Appl_DebugSetting_cls).Name + "] unter dem Namen [JF_Appl_DebugSetting_cls] in Unity hinterlegt werden", ex);
                throw ex1;
            }
        }
        /// <summary>
        /// Resolves by the same fixed name used in SetToUnity and wraps any container failure the
        /// same way.
        /// </summary>
        public static JF_Appl_DebugSetting_cls GetFromUnity()
        {
            JF_Appl_DebugSetting_cls ds;
            try
            {
                ds = ralfw.Unity.ContainerProvider.Get().Resolve<JF_Appl_DebugSetting_cls>("JF_Appl_DebugSetting_cls");
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception("Es wurde keine globale Instanz des Typs [" + typeof(JF_Appl_DebugSetting_cls).Name + "] in Unity unter dem Namen [JF_Appl_DebugSetting_cls] gefunden", ex);
                throw ex1;
            }
            return ds;
        }
        #endregion
    }

}
