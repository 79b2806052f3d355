namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// The class of a PLM object: item revision, data set or native file; unknown for any other
    /// class name.
    /// </summary>
    public enum ObjectClass_enum
    {
        unknown = 0,
        IR,
        DS,
        Nativ
    }
}
