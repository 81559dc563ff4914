namespace Kontrolki.ChartGrid.Enums
{
    /// <summary>
    /// Whether a booking is confirmed; the chart draws the two in different colours.
    /// </summary>
    public enum ConfirmType
    {
        NoConfirm,
        Confirmed
    }
}
