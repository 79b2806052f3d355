/*
 * Carries six plain text values for a report: a short and a full description for Cb1 and for Cb2,
 * a report description and a version stamp. Nothing here checks, formats or combines them; callers
 * set and read each value on its own.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using lg = VALSALOR.Tools.JF_Logging;

namespace VALSALOR.PlmJobManager.CheckBox
{
  public class SettingsReport_cls
  {

    public SettingsReport_cls()
    {

      // All six fields start as empty strings, so a getter returns an empty string until its
      // setter runs. A setter given null stores null.
      _Cb1DescShort = "";
      _Cb2DescShort = "";
      _Cb1DescFull = "";
      _Cb2DescFull = "";
      _CbReportDesc = "";
      _CbVersionStamp = "";
    }

    private string _Cb1DescShort;
    public string Cb1DescShort
    {
      get { return _Cb1DescShort; }
      set { _Cb1DescShort = value; }
    }

    private string _Cb2DescShort;
    public string Cb2DescShort
    {
      get { return _Cb2DescShort; }
      set { _Cb2DescShort = value; }
    }

    private string _Cb1DescFull;
    public string Cb1DescFull
    {
      get { return _Cb1DescFull; }
      set { _Cb1DescFull = value; }
    }

    private string _Cb2DescFull;
    public string Cb2DescFull
    {
      get { return _Cb2DescFull; }
      set { _Cb2DescFull = value; }
    }

    private string _CbReportDesc;
    public string CbReportDesc
    {
      get { return _CbReportDesc; }
      set { _CbReportDesc = value; }
    }
    /// <summary>
    /// The stamp is stored as given, with no check of its format.
    /// </summary>
    private string _CbVersionStamp;
    public string CbVersionStamp
    {
      get { return _CbVersionStamp; }
      set { _CbVersionStamp = value; }
    }

  }
}
