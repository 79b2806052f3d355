using System;

namespace VALSALOR.Tools
{
    /// <summary>
    /// A file by its full name, with its name part and the exception of the last operation on it.
    /// </summary>
    public class JF_FileDef_cls
    {
        public string File_DPNE { get; set; } = "";

        public string File_NE
        {
            get { return JF_ToolsFile.ParsePath_NE(File_DPNE); }
        }

        public Exception Ex { get; set; }
    }
}
