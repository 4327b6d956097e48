namespace Shared.Business.Components.Home.Confirm
{
    /// <summary>What the confirm step is opened with.</summary>
    public class ConfirmFragmentParam
    {
    }
}
