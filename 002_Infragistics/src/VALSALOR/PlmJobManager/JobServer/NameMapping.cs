namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// Names that the CAD system's command-line interface uses for PLM objects.
    /// </summary>
    public static class NameMapping
    {
        /// <summary>
        /// Data-set type names of a CLI name ("&lt;item&gt;/&lt;rev&gt;/&lt;type&gt;..."); master names the
        /// master part of an item revision.
        /// </summary>
        public enum UgDataSetTypeNamesCLI_Enum
        {
            master = 0
        }
    }
}
