namespace Kontrolki.ChartGrid.Enums
{
    /// <summary>
    /// Guest status at the ends of a room booking: the chart hatches the first and last cell
    /// unless the guest has left.
    /// </summary>
    public enum GuestComingLeavingStatus
    {
        WaitingForResource,
        ComeResource,
        LeftResource
    }
}
