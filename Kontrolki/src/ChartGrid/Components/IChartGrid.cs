/*
 * Contract exposing a chart grid's interval as a read-only integer.
 */
namespace Kontrolki.ChartGrid.Components
{
    public interface IChartGrid
    {
        int ChartInterval { get; }
    }
}
