/*
 * Part of a cell-change event data class that holds the row index, column name, new value and
 * previous value given at construction. All four are read-only, so handlers can compare the old
 * value with the new one.
 */
namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
    public partial class NotifyCellChangedEventArgs
    {
        private int rowIndex;
        private string nazwaKolumny;
        private object wartoscNowa;
        private object wartoscPoprzednia;

        public NotifyCellChangedEventArgs(int wiersz, string kolumna, object wartoscNowa, object wartoscPoprzednia)
        {
            this.rowIndex = wiersz;
            this.nazwaKolumny = kolumna;
            this.wartoscNowa = wartoscNowa;
            this.wartoscPoprzednia = wartoscPoprzednia;
        }

        public int RowIndex { get { return rowIndex; } }
        public string NazwaKolumny { get { return nazwaKolumny; } }
        public object WartoscNowa { get { return wartoscNowa; } }
        public object WartoscPoprzednia { get { return wartoscPoprzednia; } }
    }
}
