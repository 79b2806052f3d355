/*
 * Holds three job-client settings: a maximum job count and two flags, each a plain field behind a
 * get/set property with no range checks. The constructor calls ResetToDefaultValue.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace VALSALOR.Tools
{
    [OptionText]
    public class JobClientControl_cls
    {
        int _JobExecuteMax;
        bool _RebootDo ;
        bool _TestModeAktive;



        public JobClientControl_cls()
        {
            this.ResetToDefaultValue();

        }

        public void ResetToDefaultValue()
	    {
            // Defaults are assigned through the properties, giving JobExecuteMax 1 and both flags
            // false.
            JobExecuteMax = 1;
		    RebootDo = false;
		    TestModeAktive = false;
	    }


	        public int JobExecuteMax
            {
    		    get{return (_JobExecuteMax);}
		        set { _JobExecuteMax = value;}
	    }

	    public bool RebootDo
        {
		    get{return (_RebootDo);}
		    set	{_RebootDo = value;}
	    }

	    public bool TestModeAktive
        {
		    get{return (_TestModeAktive);}
		    set {_TestModeAktive = value;}
	    }


    }
}
