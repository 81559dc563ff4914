/*
 * Kinds of booking: resources, hotel, outage and grouping.
 */
namespace Kontrolki.ChartGrid.Enums
{
    public enum BookingType
    {
        Resources,
        Hotel,
        Outage,
        Grouping
    }
}
