namespace VALSALOR.Tools
{
    /// <summary>
    /// Text replacement rules kept in the server settings.
    /// </summary>
    public class JF_Replace_cls
    {
        /// <summary>
        /// One rule of the settings' ReplaceRules list (written to and read from the settings XML).
        /// </summary>
        public class ReplaceRule_cls
        {
        }
    }
}
