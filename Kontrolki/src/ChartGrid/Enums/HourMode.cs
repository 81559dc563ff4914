/*
 * Hour display modes; FormatterBuilder returns no formatter for None.
 */
namespace Kontrolki.ChartGrid.Enums
{
    public enum HourMode
    {
        None,
        Pm,
        Am
    }
}
