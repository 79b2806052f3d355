/*
 * Evaluates a schedule string of bracketed segments against a comparison time and leaves the
 * outcome in public flags, dates and a JobClientControl_cls object. ScheduleString_Valid_by_Time
 * cleans and splits the string, moves REBOOT segments to the front, and resets state with
 * ResetToDefaultValues for each segment. It then applies that segment's key=value pairs (TRW, TWW,
 * WD, TS, TP, DA, REBOOT, plus JOBSMAX) and stops at the first segment that passes. TP entries
 * defer to Time_Valid_by_ReferenzDateTime when a last-run time is known, and
 * ScheduleString_is_AtEndOfTime separately finds the latest date and time the string names.
 * Results stay in fields between calls, so readers and the ToString methods see the last
 * evaluation.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.Tools
{
    // Vergleicht einen Zeitpunkt mit einer Zeitangabe (Schedule-String)!
    [Microsoft.VisualBasic.CompilerServices.OptionText]
    public class TimeScheduler_cls
    {
        /// <summary>
        /// Output holder for the deciding segment: REBOOT entries set RebootDo and JOBSMAX= sets
        /// JobExecuteMax, and both are forced to 0 in the no-match and reboot cases. It is reset at
        /// the start of every segment.
        /// </summary>
        private JobClientControl_cls _JobClientControl_Obj = new JobClientControl_cls();
        //default values
        private System.TimeSpan _TimePointTimeSpann = new TimeSpan(0, 0, 0);
        /// <summary>
        /// Start value for TWR, kept unless the three-argument constructor or a TRW= entry replaces
        /// it. ResetToDefaultValues does not restore it, so a value set by an earlier segment or
        /// call survives.
        /// </summary>
        private Int32 _TWR = 4;     // default:     4
        private Int32 _TWW = 30;    // default:    30
        private bool _ResultIsDateSpan = false;
        private bool _ResultIsDatePoint = false;
        private bool _ResultIsTimeSpan = false;
        private bool _ResultIsTimePoint = false;
        /// <summary>
        /// The DateTime built from 599266080000000000L ticks is the class-wide "unset" marker:
        /// parse results, dates and last-run times equal to it are skipped by the comparisons
        /// below.
        /// </summary>
        private System.DateTime _ResultSchedulerTimePoint = new System.DateTime(599266080000000000L);
        private bool _ResultIsDateDependent = false;
        private bool _ResultScheduldeDateTimeIsValid = false;

        //results
        public bool ResultTimeOk = false;
        public bool ResultWeekDayOk = false;
        public bool ResultDateOk = false;
        /// <summary>
        /// First and second date of the latest DA entry. ResetToDefaultValues leaves them alone, so
        /// a TP entry can read a date left by an earlier segment or call.
        /// </summary>
        public System.DateTime ResultDatumsDay1 = new System.DateTime(599266080000000000L);
        public System.DateTime ResultDatumsDay2 = new System.DateTime(599266080000000000L);

        /// <summary>
        /// Moment the schedule is judged against. ScheduleString_Valid_by_Time stores its argument
        /// here, and ScheduleString_is_AtEndOfTime and ToStringShort2 read it.
        /// </summary>
        public System.DateTime DateTimeCompare_p = new System.DateTime(599266080000000000L);
        //last job execution (last run!)
        public System.DateTime ProcessLastRunStart_DateTime_p;

        /// <summary>
        /// Schedule made of bracketed segments, each holding key=value pairs separated by ';' or
        /// spaces. ScheduleString_Valid_by_Time stores it and ScheduleString_is_AtEndOfTime reads
        /// it.
        /// </summary>
        public string TimeScheduleString_p = "";
        public string TimeScheduleDescripton_p = "";

        /// <summary>
        /// Resetting here gives the JobClientControl_cls object and the result flags a known state
        /// before the first evaluation.
        /// </summary>
        public TimeScheduler_cls(string TimeScheduleDescripton_p)
        {
            this.TimeScheduleDescripton_p = TimeScheduleDescripton_p;
            ResetToDefaultValues();
        }

        /// <summary>
        /// Chains to the one-argument constructor first, so the reset runs before TWR and TWW are
        /// overwritten with the caller's values.
        /// </summary>
        public TimeScheduler_cls(string TimeScheduleDescripton_p, Int32 TWR_p, Int32 TWW_p)
            : this(TimeScheduleDescripton_p)
        {
            this.TWR = TWR_p;
            this.TWW = TWW_p;
        }

        /// <summary>
        /// Called at the start of each non-blank segment so flags from a rejected segment do not
        /// leak into the next one. It does not touch TWR, TWW, ResultDatumsDay1/2,
        /// TimePointTimeSpann or the last analysed segment text.
        /// </summary>
        public void ResetToDefaultValues()
        {
            ResultIsDateSpan = false;
            ResultIsDatePoint = false;
            ResultIsTimeSpan = false;
            ResultIsDatePoint = false;
            ResultIsDateDependent = false;
            ResultScheduldeDateTimeIsValid = false;
            ResultSchedulerTimePoint = new System.DateTime(599266080000000000L);
            ResultTimeOk = false;
            ResultWeekDayOk = false;
            ResultDateOk = false;
            // The control object must be reset too, because its RebootDo flag alone can make a
            // segment valid.
            JobClientControl_Obj.ResetToDefaultValue();
        }

        public JobClientControl_cls JobClientControl_Obj
        {
            get
            {
                return _JobClientControl_Obj;
            }
            set
            {
                _JobClientControl_Obj = value;
            }
        }

        public System.TimeSpan TimePointTimeSpann
        {
            get
            {
                return _TimePointTimeSpann;
            }
            set
            {
                _TimePointTimeSpann = value;
            }
        }

        public Int32 TWR
        {
            get
            {
                return _TWR;
            }
            set
            {
                _TWR = value;
            }
        }

        public Int32 TWW
        {
            get
            {
                return _TWW;
            }
            set
            {
                _TWW = value;
            }
        }

        /// <summary>
        /// The evaluation loop writes this directly for each segment it examines. After a run it
        /// holds the matching segment, or, when none matched, the last one tried with a " But:No
        /// valid time segment found." suffix.
        /// </summary>
        private string ResultScheduleStringLastAnalysedSegment_lp = "";
        public string ResultScheduleStringLastAnalysedSegment
        {
            get
            {
                return ResultScheduleStringLastAnalysedSegment_lp;
            }
            set
            {
                ResultScheduleStringLastAnalysedSegment_lp = value;
            }
        }

        public bool ResultIsDateSpan
        {
            get
            {
                return _ResultIsDateSpan;
            }
            set
            {
                _ResultIsDateSpan = value;
            }
        }

        public bool ResultIsDatePoint
        {
            get
            {
                return _ResultIsDatePoint;
            }
            set
            {
                _ResultIsDatePoint = value;
            }
        }

        public bool ResultIsTimeSpan
        {
            get
            {
                return _ResultIsTimeSpan;
            }
            set
            {
                _ResultIsTimeSpan = value;
            }
        }

        public bool ResultIsTimePoint
        {
            get
            {
                return _ResultIsTimePoint;
            }
            set
            {
                _ResultIsTimePoint = value;
            }
        }

        /// <summary>
        /// Set only when a TP entry matches; while it still equals the sentinel, ToString prints "-
        /// -" in its place.
        /// </summary>
        public System.DateTime ResultSchedulerTimePoint
        {
            get
            {
                return _ResultSchedulerTimePoint;
            }
            set
            {
                _ResultSchedulerTimePoint = value;
            }
        }

        public bool ResultIsDateDependent
        {
            get
            {
                return _ResultIsDateDependent;
            }
            set
            {
                _ResultIsDateDependent = value;
            }
        }

        public bool ResultScheduldeDateTimeIsValid
        {
            get
            {
                return _ResultScheduldeDateTimeIsValid;
            }
            set
            {
                _ResultScheduldeDateTimeIsValid = value;
            }
        }

        /// <summary>
        /// Returns true when DateTimeCompare_p is at or past the latest date-plus-time named
        /// anywhere in TimeScheduleString_p. For each segment it keeps the latest DA date (a single
        /// date or both ends of a range) and the latest time of day from TS ends and TP values,
        /// joins them, and keeps the overall maximum. It reads fields, so those two must be set
        /// first, for example by ScheduleString_Valid_by_Time.
        /// </summary>
        public bool ScheduleString_is_AtEndOfTime()
        {
            System.DateTime timePointMax_lp = new System.DateTime(599266080000000000L);
            System.DateTime datePoint_lp = new System.DateTime(599266080000000000L);
            System.DateTime dateTime_lp = new System.DateTime(599266080000000000L);
            System.DateTime dateTimeMax_lp = new System.DateTime(599266080000000000L);
            System.DateTime dateDefault_lp;

            // Unlike the evaluation method, this does no CRLF or double-space cleanup; only the
            // brackets split the string.
            string[] strArraySchedule = TimeScheduleString_p.Trim().Split(new string[] { "[", "]" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string strSchedule in strArraySchedule)
            {
                // The per-segment maxima restart at the sentinel so each segment's date is joined
                // with its own time and not with another segment's.
                dateTime_lp = new System.DateTime(599266080000000000L);
                timePointMax_lp = new System.DateTime(599266080000000000L);
                datePoint_lp = new System.DateTime(599266080000000000L);

                if (string.Compare(strSchedule.Trim(), "", true) != 0)
                {
                    string[] parts = strSchedule.Trim().Split(new string[] { ";", " " }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string part in parts)
                    {
                        string[] tuple = part.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);

                        if (tuple.GetUpperBound(0) == 1)
                        {
                            string type = tuple[0];
                            string value = tuple[1];

                            if (!(string.Compare(type.Trim(), "", true) == 0) & !(string.Compare(value.Trim(), "", true) == 0))
                            {
                                switch (type.ToUpper())
                                {

                                    // Both ends of a TS range compete for the latest time of day;
                                    // TS=08:00-17:00 followed by TP=18:00 in the same segment
                                    // leaves 18:00.
                                    case "TS":
                                        string[] timeArray = value.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

                                        dateDefault_lp = new System.DateTime(599266080000000000L);
                                        timePointMax_lp = TimeGetMax(timePointMax_lp, VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(timeArray[0], ref dateDefault_lp));
                                        dateDefault_lp = new System.DateTime(599266080000000000L);
                                        timePointMax_lp = TimeGetMax(timePointMax_lp, VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(timeArray[1], ref dateDefault_lp));

                                        break;

                                    case "TP":
                                        dateDefault_lp = new System.DateTime(599266080000000000L);
                                        timePointMax_lp = TimeGetMax(timePointMax_lp, VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(value, ref dateDefault_lp));

                                        break;

                                    case "DA":
                                        string[] dateArray = value.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

                                        // One piece means a single date. A '-' in the value makes
                                        // it a range, and both ends go into the maximum so the
                                        // later one wins.
                                        if (dateArray.Length == 1)
                                        {
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            datePoint_lp = DateTimeGetMax(datePoint_lp, VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(value, ref dateDefault_lp));
                                        }
                                        else if (dateArray.Length > 1)
                                        {
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            datePoint_lp = DateTimeGetMax(datePoint_lp, VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(dateArray[0], ref dateDefault_lp));
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            datePoint_lp = DateTimeGetMax(datePoint_lp, VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(dateArray[1], ref dateDefault_lp));
                                        }

                                        break;
                                }
                            }
                        }
                    }

                    // The segment's latest date plus its latest time of day. A segment without a
                    // DA date keeps the sentinel as its date part, and a segment without times
                    // adds nothing.
                    dateTime_lp = datePoint_lp.AddTicks(timePointMax_lp.TimeOfDay.Ticks);
                    dateTimeMax_lp = DateTimeGetMax(dateTimeMax_lp, dateTime_lp);
                }
            }

            // Reaching the combined maximum counts as the end. If no segment produced anything,
            // the maximum stays the sentinel.
            return System.DateTime.Compare(DateTimeCompare_p, dateTimeMax_lp) >= 0;
        }

        /// <summary>
        /// Keeps the later of two moments but ignores a candidate equal to the sentinel, so
        /// unparsed values never win.
        /// </summary>
        private System.DateTime DateTimeGetMax(System.DateTime DateTimeMaxCurr, System.DateTime DateTimeNew)
        {
            if (!(System.DateTime.Compare(DateTimeNew, new System.DateTime(599266080000000000L)) == 0) & (System.DateTime.Compare(DateTimeNew, DateTimeMaxCurr) > 0))
            {
                return DateTimeNew;
            }
            else
            {
                return DateTimeMaxCurr;
            }
        }

        /// <summary>
        /// Like DateTimeGetMax, but it ranks by time of day only and returns the whole candidate;
        /// current 17:00 and new 18:00 give the new value whatever dates they carry.
        /// </summary>
        private System.DateTime TimeGetMax(System.DateTime DateTimeMaxCurr, System.DateTime DateTimeNew)
        {
            if (!(System.DateTime.Compare(DateTimeNew, new System.DateTime(599266080000000000L)) == 0) & DateTimeNew.TimeOfDay > DateTimeMaxCurr.TimeOfDay)
            {
                return DateTimeNew;
            }
            else
            {
                return DateTimeMaxCurr;
            }
        }

        /// <summary>
        /// Moves each element whose upper-cased text contains ItemName to index 0 and shifts the
        /// elements before it down one place, so ItemName must be upper case. With segments A, R1,
        /// B, R2 where R1 and R2 contain the name, the result is R2, R1, A, B: non-matching items
        /// keep their order and the last match ends up first.
        /// </summary>
        private void TimeSchedule_strArray_Item_MoveToTop(ref string[] TimeSchedule_strArray, string ItemName)
        {
            int int_i = 0;
            int int_j = 0;
            int X = 0;

            for (int_i = X; int_i <= TimeSchedule_strArray.Length - 1; int_i++)
            {
                if (TimeSchedule_strArray[int_i].ToUpper().Contains(ItemName))
                {
                    string str_temp = TimeSchedule_strArray[int_i];

                    // Shifting from the match index back to 1 overwrites the match's own slot
                    // first, which is why it was saved in str_temp.
                    for (int_j = int_i; int_j >= 1; int_j += -1)
                    {
                        TimeSchedule_strArray[int_j] = TimeSchedule_strArray[int_j - 1];
                    }

                    TimeSchedule_strArray[0] = str_temp;
                }
            }
        }

        /// <summary>
        /// Multi-line dump of parameters, classification flags and results, each label padded with
        /// dots to a common width.
        /// </summary>
        public override string ToString()
        {
            TimeScheduler_cls This = this;

            return ToStringShort1() + "\r\n" + ToStringShort2() + "\r\n"
                + string.Format("- Has:TimeSpan............: {0}", This.ResultIsTimeSpan) + "\r\n"
                + string.Format("- Has:DateSpan............: {0}", This.ResultIsDateSpan) + "\r\n"
                + string.Format("- Has:TimePoint...........: {0}", This.ResultIsTimePoint) + "\r\n"
                + string.Format("- Has:DateDependent.......: {0}", This.ResultIsDateDependent) + "\r\n"
                + string.Format("- Has:DatePoint...........: {0}", This.ResultIsDatePoint) + "\r\n"
                + string.Format("- Has:SchedulerTimePoint..: {0}", Interaction.IIf(!(System.DateTime.Compare(This.ResultSchedulerTimePoint, new System.DateTime(599266080000000000L)) == 0), This.ResultSchedulerTimePoint.ToString(), "- -")) + "\r\n"
                + string.Format("- Res:Action.DoReboot.....: {0}", This.JobClientControl_Obj.RebootDo) + "\r\n"
                + string.Format("- Res:Action.JobExecuteMax: {0}", This.JobClientControl_Obj.JobExecuteMax) + "\r\n"
                + string.Format("- Res:TWR.Time.Wait.Run...: {0}", This.TWR) + "\r\n"
                + string.Format("- Res:TWW.Time.Wait.Wait..: {0}", This.TWW) + "\r\n"
                + string.Format("- Res:DateOk..............: {0}", This.ResultDateOk) + "\r\n"
                + string.Format("- Res:WeekDayOk...........: {0}", This.ResultWeekDayOk) + "\r\n"
                + string.Format("- Res:TimeOk..............: {0}", This.ResultTimeOk) + "\r\n"
                + string.Format("- Res:IsAllVaild..........: {0}", This.ResultScheduldeDateTimeIsValid);
        }

        public string ToStringShort1()
        {
            TimeScheduler_cls This = this;

            return string.Format("- Par:Descripton..........: {0}", This.TimeScheduleDescripton_p);
        }

        public string ToStringShort2()
        {
            TimeScheduler_cls This = this;

            // Every line break inside the schedule string is indented by 28 spaces, the width of
            // the "- Par:TimeScheduleString..: " label, so continuation lines line up under the
            // value.
            return string.Format("- Par:TimeScheduleString..: {0}", This.TimeScheduleString_p.Trim().TrimEnd('\r').TrimEnd('\n')).Replace("\r\n", "\r\n" + Strings.StrDup(28, " ")) + "\r\n" + string.Format("- Par:DateTimeCompare.....: {0}", This.DateTimeCompare_p) + "\r\n" + string.Format("- Par:DateTimePointLastRun: {0}", Interaction.IIf(!(System.DateTime.Compare(This.ProcessLastRunStart_DateTime_p, new System.DateTime(599266080000000000L)) == 0), This.ProcessLastRunStart_DateTime_p.ToString(), "- -")) + "\r\n" + string.Format("- Res:LastAnalysedSegment.: {0}", This.ResultScheduleStringLastAnalysedSegment);
        }

        /// <summary>
        /// Each bracketed segment is an alternative. The first one whose time, weekday and date
        /// checks all hold, or that triggers a reboot, makes the result true and ends the search.
        /// Within a segment, pairs are applied in written order and validity is checked after every
        /// pair, so pairs after the point where the segment became valid are not applied.
        /// </summary>
        public bool ScheduleString_Valid_by_Time(
                                            string TimeScheduleString_p
                                            , System.DateTime TimePointCompare_p
                                            , System.DateTime ProcessLastRunStart_DateTime_p
                                            , Int32 TRW_WaitTimeForNextServerConnection_DefaultValue_p
                                            , Int32 TWW_WaitWaitTime_DefaultValue_p)
        {
            // The arguments are kept in fields so ToString, ToStringShort2 and
            // ScheduleString_is_AtEndOfTime can report or reuse them afterwards.
            this.TimeScheduleString_p = TimeScheduleString_p;
            this.DateTimeCompare_p = TimePointCompare_p;
            this.ProcessLastRunStart_DateTime_p = ProcessLastRunStart_DateTime_p;

            // A blank schedule returns true before any reset, so the result fields keep whatever
            // an earlier call left.
            if (string.Compare(TimeScheduleString_p.Trim(), "", true) == 0)
            {
                //Empty Schedule Always true
                return true;
            }

            // Removes CRLF, deletes every pair of spaces and closes "] [" gaps before splitting on
            // the brackets, so each array element is one segment's inner text.
            string[] strArraySchedule = TimeScheduleString_p.Replace("\r\n", "").Replace("  ", "").Replace("] [", "][").Trim().Split(new string[] { "[", "]" }, StringSplitOptions.RemoveEmptyEntries);

            // "REBOOT" must be interpreted now!
            TimeSchedule_strArray_Item_MoveToTop(ref strArraySchedule, "REBOOT");

            Int32 intDefault_lp;
            System.DateTime dateDefault_lp;

            foreach (string strSchedule in strArraySchedule)
            {
                // Recorded before the blank check, so the field always names the last element
                // looked at.
                ResultScheduleStringLastAnalysedSegment_lp = strSchedule;

                if (string.Compare(ResultScheduleStringLastAnalysedSegment_lp.Trim(), "", true) != 0)
                {
                    // Each segment starts clean, including the control object's RebootDo and
                    // JobExecuteMax.
                    ResetToDefaultValues();

                    // "DA=" anywhere in the segment decides the starting date state. With it, the
                    // date must be proven by a DA entry or by a matching TP on a DA date; without
                    // it, the date check passes.
                    if (ResultScheduleStringLastAnalysedSegment.ToUpper().Contains("DA="))
                    {
                        // Is darting at false, wait till "DA" and "TP" are valid!
                        ResultDateOk = false;
                        ResultIsDateDependent = true;
                    }
                    else
                    {
                        ResultDateOk = true;
                        ResultIsDateDependent = false;
                    }

                    // Time is never presumed; only a matching TS or TP entry sets it.
                    ResultTimeOk = false;

                    // Same pattern as the date: a segment without "WD=" accepts every weekday.
                    if (ResultScheduleStringLastAnalysedSegment.ToUpper().Contains("WD="))
                    {
                        ResultWeekDayOk = false;
                    }
                    else
                    {
                        // Not there is possible Too!
                        ResultWeekDayOk = true;
                    }

                    // JOBSMAX is read by a word search over the upper-cased segment with 1 as the
                    // default, not through the switch below, which has no JOBSMAX case.
                    if (ResultScheduleStringLastAnalysedSegment.ToUpper().Contains("JOBSMAX="))
                    {
                        intDefault_lp = 1;
                        this.JobClientControl_Obj.JobExecuteMax = VALSALOR.Tools.JF_Tools.CTypeTryDefault<Int32>(VALSALOR.Tools.JF_ToolsString.StringFindNextWordBetweenWord(ResultScheduleStringLastAnalysedSegment.ToUpper(), "JOBSMAX=", "", 1, 0, ""), ref intDefault_lp);
                    }

                    // After the earlier cleanup, single spaces still separate pairs just as ';'
                    // does.
                    string[] parts = ResultScheduleStringLastAnalysedSegment.Trim().Split(new string[] { ";", " " }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string part in parts)
                    {
                        // Only a piece that splits into exactly two non-empty parts is used; "TS="
                        // gives one part and "A=B=C" gives three, so both are skipped.
                        string[] tuple = part.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);

                        if (tuple.GetUpperBound(0) == 1)
                        {
                            string type = tuple[0];
                            string value = tuple[1];

                            if (!(string.Compare(type.Trim(), "", true) == 0) & !(string.Compare(value.Trim(), "", true) == 0))
                            {
                                // Keys are matched upper-cased. TRW and TWW fall back to the
                                // caller's default values, passed by ref to the conversion helper.
                                switch (type.ToUpper())
                                {
                                    // TRW -------------------------------------------------------------------------
                                    case "TRW":
                                        //Time - Schedule - JobClient_wait_to_restart
                                        TWR = VALSALOR.Tools.JF_Tools.CTypeTryDefault<Int32>(value, ref TRW_WaitTimeForNextServerConnection_DefaultValue_p);
                                        break;
                                    case "TWW":
                                        //Time - Schedule - JobClient_wait_to_wait
                                        TWW = VALSALOR.Tools.JF_Tools.CTypeTryDefault<Int32>(value, ref TWW_WaitWaitTime_DefaultValue_p);
                                        break;
                                    // WD -------------------------------------------------------------------------
                                    case "WD":
                                        // "*" accepts every day. Otherwise only the first
                                        // character of each side of an optional '-' is read as a
                                        // day number, 1 for Monday through 7 for Sunday.
                                        if (string.Compare(value, "*", true) == 0)
                                        {
                                            //All WeekDays
                                            ResultWeekDayOk = true;
                                        }
                                        else
                                        {
                                            int int_WD1 = -1;
                                            int int_WD2 = -1;

                                            string[] WeekDays = value.Split(new char[] { '-' });

                                            if (WeekDays.Length > 0)
                                            {
                                                intDefault_lp = -1;
                                                int_WD1 = VALSALOR.Tools.JF_Tools.CTypeTryDefault<Int32>(WeekDays[0].Substring(0, 1), ref intDefault_lp);

                                                if (WeekDays.Length > 1 && WeekDays[1].Length > 0)
                                                {
                                                    intDefault_lp = -1;
                                                    int_WD2 = VALSALOR.Tools.JF_Tools.CTypeTryDefault<Int32>(WeekDays[1].Substring(0, 1), ref intDefault_lp);
                                                }
                                            }

                                            int int_ActDayOfWeek = 0;

                                            // DayOfWeek numbers Sunday 0 and Monday 1, so Sunday
                                            // is remapped to 7 to fit the 1..7 scheme, while
                                            // Wednesday stays 3.
                                            if (TimePointCompare_p.DayOfWeek == System.DayOfWeek.Sunday)
                                            {
                                                int_ActDayOfWeek = 7;
                                            }
                                            else
                                            {
                                                int_ActDayOfWeek = (int)TimePointCompare_p.DayOfWeek;
                                            }

                                            // A first day outside 1..7 leaves the weekday check
                                            // false. WD=1-5 on a Wednesday passes because 5 > 1
                                            // and 3 lies in 1..5; WD=3 alone matches only
                                            // Wednesday because int_WD2 stays -1.
                                            if (int_WD1 >= 1 & int_WD1 <= 7)
                                            {
                                                if (int_ActDayOfWeek == int_WD1)
                                                {
                                                    ResultWeekDayOk = true;
                                                }

                                                if (int_WD2 > -1)
                                                {
                                                    if (int_WD2 > int_WD1 && int_ActDayOfWeek >= int_WD1 && int_ActDayOfWeek <= int_WD2)
                                                    {
                                                        ResultWeekDayOk = true;
                                                    }

                                                    // A reversed pair such as 5-2 wraps over the week end:
                                                    // the current day must be 5 or later, or 2 or earlier.
                                                    if (int_WD2 < int_WD1 && (int_ActDayOfWeek >= int_WD1 || int_ActDayOfWeek <= int_WD2))
                                                    {
                                                        ResultWeekDayOk = true;
                                                    }
                                                }
                                            }
                                        }

                                        break;

                                    // TS -------------------------------------------------------------------------
                                    case "TS":
                                        var TimeArray = value.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                                        System.DateTime TimeStart = new System.DateTime(599266080000000000L);
                                        System.DateTime TimeStop = new System.DateTime(599266080000000000L);

                                        // Only two non-empty pieces form a window; any other count
                                        // leaves the time check as it was.
                                        if (TimeArray.GetUpperBound(0) == 1)
                                        {
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            TimeStart = VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(TimeArray[0], ref dateDefault_lp);
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            TimeStop = VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(TimeArray[1], ref dateDefault_lp);

                                            // Marking the segment as a time span makes
                                            // Time_Valid_by_ReferenzDateTime return ResultTimeOk
                                            // directly for any later TP in it.
                                            ResultIsTimeSpan = true;
                                            ResultIsDatePoint = false;

                                            if (!(System.DateTime.Compare(TimeStart, new System.DateTime(599266080000000000L)) == 0) & !(System.DateTime.Compare(TimeStop, new System.DateTime(599266080000000000L)) == 0))
                                            {
                                                // When start is before stop, the window is inclusive
                                                // at both ends. Otherwise it wraps past midnight:
                                                // TS=22:00-06:00 accepts 23:00 (at or after start)
                                                // and 05:00 (at or before stop) but rejects 12:00.
                                                if (System.DateTime.Compare(TimeStart, TimeStop) < 0)
                                                {
                                                    if (TimePointCompare_p.TimeOfDay >= TimeStart.TimeOfDay & TimePointCompare_p.TimeOfDay <= TimeStop.TimeOfDay)
                                                    {
                                                        ResultTimeOk = true;
                                                    }
                                                }
                                                else if (TimePointCompare_p.TimeOfDay >= TimeStart.TimeOfDay | TimePointCompare_p.TimeOfDay <= TimeStop.TimeOfDay)
                                                {
                                                    ResultTimeOk = true;
                                                }
                                            }
                                        }

                                        break;

                                    // TP -------------------------------------------------------------------------
                                    case "TP":
                                        System.DateTime PointInTime = new System.DateTime(599266080000000000L);

                                        dateDefault_lp = new System.DateTime(599266080000000000L);
                                        PointInTime = VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(value, ref dateDefault_lp);

                                        // A TP value equal to the sentinel is ignored and leaves
                                        // the time check unchanged.
                                        if (System.DateTime.Compare(PointInTime, new System.DateTime(599266080000000000L)) != 0)
                                        {
                                            // With a date point from an earlier DA in the segment,
                                            // or from an earlier matching TP, the TP time is
                                            // placed on ResultDatumsDay1's date and date and time
                                            // must match together. DA has to be written before TP
                                            // to reach this path.
                                            if (ResultIsDatePoint)
                                            {
                                                System.DateTime timePoint_lp = ResultDatumsDay1.Date.AddTicks(PointInTime.TimeOfDay.Ticks);

                                                if (JF_Time_cls.DateTimeCompareByDateHourMin(timePoint_lp, TimePointCompare_p, TimePointTimeSpann))
                                                {
                                                    ResultTimeOk = true;
                                                    ResultDateOk = true;
                                                }
                                            }
                                            else if (System.DateTime.Compare(ProcessLastRunStart_DateTime_p, new System.DateTime(599266080000000000L)) != 0)
                                            {
                                                // With a known last run,
                                                // Time_Valid_by_ReferenzDateTime decides whether
                                                // today's TP moment has come since that run.
                                                ResultTimeOk = Time_Valid_by_ReferenzDateTime(ProcessLastRunStart_DateTime_p, TimePointCompare_p, PointInTime);
                                            }
                                            else if (JF_Time_cls.DateTimeCompareByHourMin(PointInTime, TimePointCompare_p, TimePointTimeSpann))
                                            {
                                                // Without a last run, only the JF_Time_cls
                                                // hour-and-minute comparison decides.
                                                ResultTimeOk = true;
                                            }

                                            // A match turns the segment into a date point and
                                            // records the TP value, so a later TP in the same
                                            // segment takes the date-point path.
                                            if (ResultTimeOk)
                                            {
                                                ResultIsTimeSpan = false;
                                                ResultIsDatePoint = true;
                                                this.ResultSchedulerTimePoint = PointInTime;
                                            }
                                        }

                                        break;

                                    // DA -------------------------------------------------------------------------
                                    case "DA":
                                        // Clearing first means a later DA entry in the segment can
                                        // withdraw a date match that an earlier entry proved.
                                        ResultDateOk = false;
                                        string[] DateArray = value.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

                                        if (DateArray.Length == 1)
                                        {
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            ResultDatumsDay1 = VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(value, ref dateDefault_lp);

                                            if (System.DateTime.Compare(ResultDatumsDay1, new System.DateTime(599266080000000000L)) != 0)
                                            {
                                                ResultIsDateSpan = false;
                                                ResultIsDatePoint = true;

                                                // A single date must fall on the same calendar day
                                                // as the compare time.
                                                if (System.DateTime.Compare(TimePointCompare_p.Date, ResultDatumsDay1.Date) == 0)
                                                {
                                                    ResultDateOk = true;
                                                }
                                            }
                                        }
                                        else if (DateArray.Length > 1)
                                        {
                                            // Both ends of a range must parse, and the compare
                                            // date is then tested inclusively against both ends.
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            ResultDatumsDay1 = VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(DateArray[0], ref dateDefault_lp);
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            ResultDatumsDay2 = VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(DateArray[1], ref dateDefault_lp);

                                            if (!(System.DateTime.Compare(ResultDatumsDay1, new System.DateTime(599266080000000000L)) == 0) & !(System.DateTime.Compare(ResultDatumsDay2, new System.DateTime(599266080000000000L)) == 0))
                                            {
                                                ResultIsDateSpan = true;
                                                ResultIsDatePoint = false;

                                                if (System.DateTime.Compare(TimePointCompare_p.Date, ResultDatumsDay1) >= 0 & System.DateTime.Compare(TimePointCompare_p.Date, ResultDatumsDay2) <= 0)
                                                {
                                                    ResultDateOk = true;
                                                }
                                            }
                                        }

                                        break;

                                    // REBOOT -------------------------------------------------------------------------
                                    case "REBOOT":
                                        // Cleared for each REBOOT entry, so only the last REBOOT
                                        // entry's window counts.
                                        this.JobClientControl_Obj.RebootDo = false;

                                        string[] TimeArrayReboot = value.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

                                        System.DateTime TimeStartReboot = new System.DateTime(599266080000000000L);
                                        System.DateTime TimeStopReboot = new System.DateTime(599266080000000000L);

                                        // Uses the same window rules as TS, including the wrap
                                        // past midnight, but a hit sets RebootDo rather than the
                                        // time flag. It does so only if ResultWeekDayOk already
                                        // holds, so a WD entry must come before REBOOT to restrict
                                        // it.
                                        if (TimeArrayReboot.GetUpperBound(0) == 1)
                                        {
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            TimeStartReboot = VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(TimeArrayReboot[0], ref dateDefault_lp);
                                            dateDefault_lp = new System.DateTime(599266080000000000L);
                                            TimeStopReboot = VALSALOR.Tools.JF_Tools.CTypeTryDefault<DateTime>(TimeArrayReboot[1], ref dateDefault_lp);

                                            ResultIsTimeSpan = true;
                                            ResultIsDatePoint = false;

                                            if (!(System.DateTime.Compare(TimeStartReboot, new System.DateTime(599266080000000000L)) == 0) & !(System.DateTime.Compare(TimeStopReboot, new System.DateTime(599266080000000000L)) == 0))
                                            {
                                                if (System.DateTime.Compare(TimeStartReboot, TimeStopReboot) < 0)
                                                {
                                                    if (TimePointCompare_p.TimeOfDay >= TimeStartReboot.TimeOfDay & TimePointCompare_p.TimeOfDay <= TimeStopReboot.TimeOfDay)
                                                    {
                                                        if (ResultWeekDayOk)
                                                        {
                                                            this.JobClientControl_Obj.RebootDo = true;
                                                        }
                                                    }
                                                }
                                                else if (TimePointCompare_p.TimeOfDay >= TimeStartReboot.TimeOfDay | TimePointCompare_p.TimeOfDay <= TimeStopReboot.TimeOfDay)
                                                {
                                                    if (ResultWeekDayOk)
                                                    {
                                                        this.JobClientControl_Obj.RebootDo = true;
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                }
                            }
                        }

                        //If one of then is false, the used Schedule String segment is invalid (all separated by &)
                        ResultScheduldeDateTimeIsValid = ResultTimeOk & ResultWeekDayOk & ResultDateOk | this.JobClientControl_Obj.RebootDo;

                        // The check is (time & weekday & date) | RebootDo. A segment
                        // [TS=08:00-17:00] at 09:00 with no WD= or DA= is valid right after its TS
                        // pair, and a REBOOT whose window matches is enough on its own.
                        if (ResultScheduldeDateTimeIsValid)
                        {
                            break; // Exit For
                        }
                    }

                    // Also leaves the segment loop, so later segments are never examined and the
                    // fields describe the matching segment.
                    if (ResultScheduldeDateTimeIsValid)
                    {
                        break;
                    }
                }
            }

            //wenn kein String gültig ist, auch JobClientExecute = 0 setzen!!!
            if (!ResultScheduldeDateTimeIsValid)
            {
                // With no matching segment, no jobs may run.
                JobClientControl_Obj.JobExecuteMax = 0;
                ResultScheduleStringLastAnalysedSegment = ResultScheduleStringLastAnalysedSegment + " But:No valid time segment found.";
            }

            //Reboot setzt JobExecuteMax auf Null
            if (JobClientControl_Obj.RebootDo)
            {
                // A reboot also allows no jobs, even though the result is true.
                JobClientControl_Obj.JobExecuteMax = 0;
            }

            return ResultScheduldeDateTimeIsValid;
        }

        /// <summary>
        /// Convenience overload that passes the sentinel as last run, so TP entries are judged by
        /// hour and minute without reference to an earlier run.
        /// </summary>
        public bool ScheduleString_Valid_by_Time(string TimeScheduleString_p, System.DateTime TimePointCompare_DateTimeNow_p, Int32 TRW_WaitTimeForNextServerConnection_p, Int32 TWW_WaitWaitTime_p)
        {
            System.DateTime ProcessLastRunStart_DateTime_pTemp = new DateTime(599266080000000000L);

            return ScheduleString_Valid_by_Time(TimeScheduleString_p, TimePointCompare_DateTimeNow_p, ProcessLastRunStart_DateTime_pTemp, TRW_WaitTimeForNextServerConnection_p, TWW_WaitWaitTime_p);
        }

        /// <summary>
        /// Decides whether a TP moment is due. Inside a time-span segment it returns the current
        /// ResultTimeOk. With a known last run it places the TP time of day on the compare date:
        /// true if that moment is after the last run and no later than now, false if it is at or
        /// before both. If the moment is still ahead of now, JF_Tools.BooleanTrueFalseToggle
        /// applied to a JF_Time_cls comparison of last run and now gives the answer.
        /// </summary>
        public bool Time_Valid_by_ReferenzDateTime(System.DateTime ProcessLastRunStart_DateTime, System.DateTime TimePointCompare_Now, System.DateTime TimePointOfShedulerDef_DateTime)
        {
            if (this.ResultIsTimeSpan)
            {
                return ResultTimeOk;
            }
            else
            {
                if (System.DateTime.Compare(ProcessLastRunStart_DateTime, new System.DateTime(599266080000000000L)) != 0)
                {
                    if (ResultIsDatePoint)
                    {
                        // On a date point the moment is pushed one tick later, so a run that
                        // started exactly at the TP time does not block it.
                        TimePointOfShedulerDef_DateTime = TimePointCompare_Now.Date.AddTicks(TimePointOfShedulerDef_DateTime.TimeOfDay.Ticks + 1);
                    }
                    else
                    {
                        TimePointOfShedulerDef_DateTime = TimePointCompare_Now.Date.AddTicks(TimePointOfShedulerDef_DateTime.TimeOfDay.Ticks);
                    }

                    if (System.DateTime.Compare(TimePointOfShedulerDef_DateTime, new System.DateTime(599266080000000000L)) != 0)
                    {
                        // Worked case: TP=06:00, last run yesterday at 06:00 and now 07:30 give
                        // today 06:00, after the last run and before now, so true. Had the last
                        // run started today at 06:01, the moment lies at or before both and the
                        // result is false.
                        if (System.DateTime.Compare(TimePointOfShedulerDef_DateTime, ProcessLastRunStart_DateTime) > 0 & System.DateTime.Compare(TimePointOfShedulerDef_DateTime, TimePointCompare_Now) <= 0)
                        {
                            return true;
                        }
                        else if (System.DateTime.Compare(TimePointOfShedulerDef_DateTime, ProcessLastRunStart_DateTime) <= 0 & System.DateTime.Compare(TimePointOfShedulerDef_DateTime, TimePointCompare_Now) <= 0)
                        {
                            return false;
                        }
                    }

                    return VALSALOR.Tools.JF_Tools.BooleanTrueFalseToggle(JF_Time_cls.DateTimeCompareByDateHourMin(ProcessLastRunStart_DateTime, TimePointCompare_Now, TimePointTimeSpann));
                }
                else
                {
                    // Reached only by outside callers, since the TP path calls this method only
                    // with a last run that differs from the sentinel.
                    return VALSALOR.Tools.JF_Tools.BooleanTrueFalseToggle(JF_Time_cls.DateTimeCompareByDateHourMin(TimePointCompare_Now, TimePointOfShedulerDef_DateTime, TimePointTimeSpann));
                }
            }
        }
    }
}
