/*
 * Event data naming one grid cell by row handle and field name, together with the appearance it
 * should take. All three are fixed at construction and exposed read-only.
 */
using Kontrolki.ZALTARENGrid.Enumeratory;

namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
    public class NotifyChangeConditionalAppereanceEventArgs
    {
        private string fieldName;
        private int rowHandle;
        private NotifyElementAppereanceEnum appereance;

        public NotifyChangeConditionalAppereanceEventArgs(int rowHandle, string fieldName, NotifyElementAppereanceEnum appereance)
        {
            this.rowHandle = rowHandle;
            this.fieldName = fieldName;
            this.appereance = appereance;
        }

        public NotifyElementAppereanceEnum Appereance { get { return appereance; } }
        public int RowHandle { get { return rowHandle; } }
        public string FieldName { get { return fieldName; } }
    }
}
