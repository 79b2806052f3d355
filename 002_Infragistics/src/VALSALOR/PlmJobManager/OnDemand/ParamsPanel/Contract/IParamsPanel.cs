namespace VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract
{
    /// <summary>
    /// The contract of a parameter panel plug-in: ParameterPanelConfig looks for classes that
    /// implement this interface (by its full name) in a panel assembly and creates one of them.
    /// </summary>
    public interface IParamsPanel
    {
    }
}
