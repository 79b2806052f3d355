namespace VALSALOR.Tools
{
    /// <summary>
    /// Logging of the tools; named by the "lg" alias of the CheckBox files.
    /// </summary>
    public static class JF_Logging
    {
    }
}
