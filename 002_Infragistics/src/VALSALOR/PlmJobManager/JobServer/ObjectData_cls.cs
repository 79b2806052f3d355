namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// The stored text fields of one PLM object (site, CLI name, class) that identify it.
    /// </summary>
    public class ObjectData_cls
    {
        public string ObjectFromSiteID { get; set; }

        /// <summary>The object's CLI name, e.g. "013215/A" (an item revision) or
        /// "013215/A/specification/013215_dwg1" (a data set of it).</summary>
        public string ObjectCliName { get; set; }

        /// <summary>The class as text: "IR", "DS" or "Nativ" (compared without case).</summary>
        public string ObjectClass { get; set; }
    }
}
