namespace JobManager.CmdTools.ResultClassification
{
    /// <summary>
    /// Overall status that a Result Classification Rule gives a result. UNK is the status of the
    /// rule returned when no rule matches (ResultClassiRuleNotFound).
    /// </summary>
    public enum ResultStatus_enum
    {
        OK,
        WRN,
        ERR,
        UNK
    }
}
