/*
 * A grid whose default view is created by the name "GridViewLike", looked up among the registered
 * views: the base ones plus a GridViewLikeRejestrator.
 */
namespace Kontrolki
{
    using DevExpress.XtraGrid.Registrator;
    using DevExpress.XtraGrid.Views.Base;

    public class DataGridLike : DgDataGrid
    {
        protected override BaseView CreateDefaultView()
        {
            return this.CreateView("GridViewLike");
        }
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new GridViewLikeRejestrator());
        }
    }
}
