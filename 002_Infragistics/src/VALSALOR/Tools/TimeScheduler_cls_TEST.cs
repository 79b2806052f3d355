/*
 * Runs fixed checks of TimeScheduler_cls.ScheduleString_Valid_by_Time against bracketed schedule
 * strings. Each check passes a schedule, a moment in time and the values 4 and 8 to one shared
 * scheduler instance. Each result then goes to ResultPrint together with the value the check
 * expects. Test returns false whatever the checks give.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace VALSALOR.Tools
{
    [OptionText]
    public class TimeScheduler_cls_TEST
    {
        public static bool Test()
        {
            TimeScheduler_cls obj = new TimeScheduler_cls("Test 1");
            bool flag = true;
            string str;
            TimeScheduler_cls TimeScheduler_Obj_p = obj;
            str = "[TRW=99] [TWW=99]\r\n";
            str = str + "[WD=1-7 TS=10:31-13:00 JobsMax=15]\r\n";
            // The moment lies one minute after the end of the 10:31-13:00 window, and this check
            // is marked as expected to be false. Conversions.ToDate parses the date text under the
            // current culture.
            flag = obj.ScheduleString_Valid_by_Time(str, Conversions.ToDate("07.04.2013 13:01"), 4, 8);
            ResultPrint(obj, flag, false);
            str = "[TRW=7] [TWW=60]\r\n";
            str = str + "[DA=14.03.2013 TS=16:40-23:59 JobsMax=1]\r\n";
            str = str + "[WD=4 TS=16:40-23:59 JobsMax=2]\r\n";
            str = str + "[WD=1-5 TS=05:00-18:00 JobsMax=3]\r\n";
            str = str + "[WD=1-5 TS=19:00-05:00 JobsMax=4]\r\n";
            str = str + "[WD=7 TS=00:00-00:00 JobsMax=5]\r\n";
            str = str + "[WD=1-7 xReBoot=05:30-06:00]";
            str = "";
            str = str + "[TRW=30] [TWW=60]\r\n";
            str = str + "[WD=1-4 TS=19:30-22:00 JobsMax=0] Backup Mo-Do inkrementell\r\n";
            str = str + "[WD=5 TS=19:30-00:00 JobsMax=0] Backup Fr-Sa full\r\n";
            str = str + "[WD=6 TS=00:00-08:00 JobsMax=0] Backup Fr-Sa full\r\n";
            str = str + "[TRW=10 TWW=10 WD=1-7 TS=00:00-00:00 JobsMax=2]\r\n";
            str = str + "[WD=1-7 xReBoot=05:30-06:00]";
            str = "";
            // The schedule built from here is the one that every later check uses.
            str = str + "[TRW=30] [TWW=60]\r\n";
            str = str + "[WD=1-4 TS=19:30-22:00 JobsMax=0] Backup Mo-Do inkrementell\r\n";
            str = str + "[WD=5 TS=19:30-00:00 JobsMax=0] Backup Fr-Sa full\r\n";
            str = str + "[WD=6 TS=00:00-08:00 JobsMax=0] Backup Fr-Sa full\r\n";
            str = str + "[WD=1-7 TS=00:00-00:00 JobsMax=2]\r\n";
            str = str + "[WD=1-7 xReBoot=05:30-06:00]";
            // This check runs against the current clock, so its outcome depends on when Test is
            // run.
            flag = obj.ScheduleString_Valid_by_Time(str, DateAndTime.Now, 4, 8);
            ResultPrint(obj, flag, true);
            // 14.03.2013 16:50 is tested against the same schedule and is marked as expected to be
            // true.
            flag = obj.ScheduleString_Valid_by_Time(str, Conversions.ToDate("14.03.2013 16:50"), 4, 8);
            ResultPrint(obj, flag, true);
            // 05.04.2013 18:30 is the only check on this schedule marked as expected to be false.
            flag = obj.ScheduleString_Valid_by_Time(str, Conversions.ToDate("05.04.2013 18:30"), 4, 8);
            ResultPrint(obj, flag, false);
            flag = obj.ScheduleString_Valid_by_Time(str, Conversions.ToDate("04.04.2013 00:30"), 4, 8);
            ResultPrint(obj, flag, true);
            flag = obj.ScheduleString_Valid_by_Time(str, Conversions.ToDate("07.04.2013 14:00"), 4, 8);
            ResultPrint(obj, flag, true);
            TimeScheduler_Obj_p = null;
            return Conversions.ToBoolean(0);
        }

        public static void ResultPrint(TimeScheduler_cls TimeScheduler_Obj_p, bool ResultBol, bool ResulExpected)
        {
        }
    }
}
