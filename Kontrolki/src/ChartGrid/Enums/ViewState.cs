/*
 * States a view can be in: create, update or preview.
 */
namespace Kontrolki.ChartGrid.Enums
{
    public enum ViewState
    {
        Create,
        Update,
        Preview
    }
}
