/*
 * Holds one command definition: a file extension, the program to run, its working directory and
 * its argument text, each as a string property that carries a Description attribute.
 */
using System.ComponentModel;
using lg = VALSALOR.Tools.JF_Logging;
namespace VALSALOR.PlmJobManager.CheckBox
{
  public class CBCmdProgDef_cls
  {

    public CBCmdProgDef_cls()
    {

      // Every field starts empty, so a property read before any set returns an empty string rather
      // than null; the setters store whatever they are given, null included.
      _Extention = "";
      _CmdProg = "";
      _CmdDefDir = "";
      _CmdOptions = "";
    }

    private string _Extention;
    [Description("extention of the file, for that the program will be executed")]
    public string Extention
    {
      get { return _Extention; }
      set { _Extention = value; }
    }
    private string _CmdProg;
    [Description("full path to the program file")]
    public string CmdProg
    {
      get { return _CmdProg; }
      set { _CmdProg = value; }
    }
    private string _CmdDefDir;
    [Description("directory in which the program should be executed, you can set this directory in the options with #File_DP#")]
    public string CmdDefDir
    {
      get { return _CmdDefDir; }
      set { _CmdDefDir = value; }
    }
    private string _CmdOptions;
    /// <summary>
    /// The argument text is kept exactly as set; no placeholder in it is replaced by this class.
    /// </summary>
    [Description("arguments for the program, the selected files you can set with: #File1_DPNE# #File2_DPNE# #File3_DPNE# ...")]
    public string CmdOptions
    {
      get { return _CmdOptions; }
      set { _CmdOptions = value; }
    }

  }
}
