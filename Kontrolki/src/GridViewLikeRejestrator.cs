/*
 * Registers the view name "GridViewLike" with the DevExpress grid, so a GridControl that asks for
 * it gets a new GridViewLike created for that grid.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace Kontrolki
{
  public class GridViewLikeRejestrator : GridInfoRegistrator
  {
    public override string ViewName
    {
      get
      {
        return "GridViewLike";
      }
    }

    public override BaseView CreateView(GridControl grid)
    {
      return (BaseView) new GridViewLike(grid);
    }
  }
}
