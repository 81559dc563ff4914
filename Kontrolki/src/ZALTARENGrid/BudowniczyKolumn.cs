/*
 * Static factory for DevExpress GridColumn objects. Every public builder starts from
 * BudujKolumnePodstawowa, which sets caption, bound field, name, position, visibility, read-only
 * flags, header layout and sorting. The builder then adds a display format, an in-place editor
 * from BudowniczyRepozytorium or BudowniczyRepozytoriumZALTAREN, or both. Overloads taking
 * szerokosc call the shorter overload first and then set Width. Columns come back detached, so the
 * caller must add them to a view.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Kontrolki.ZALTARENGrid.Enumeratory;
namespace Kontrolki.ZALTARENGrid
{
	public static class BudowniczyKolumn
    {

        /// <summary>
        /// Shows values as year-month-day with no time part. Only the display format changes; no
        /// editor is attached.
        /// </summary>
        public static GridColumn BudujKolumneDaty(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu)
        {
            GridColumn col = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);

            col.DisplayFormat.FormatType = FormatType.DateTime;
            col.DisplayFormat.FormatString = "yyyy-MM-dd";

            return col;
        }
        /// <summary>
        /// Clears a date cell. The button added in BudujKolumneDatyZCzasem follows the date
        /// editor's default drop-down button, so index 1 picks it. The as-cast skips any sender
        /// that is not a DateEdit. Null input is enabled before EditValue is set to null.
        /// </summary>
        private static void Handler_edit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Index == 1)
            {
                DateEdit edit = sender as DateEdit;
                if (edit != null)
                {
                    edit.Properties.NullDate = null;
                    edit.Properties.AllowNullInput = DefaultBoolean.True;
                    edit.EditValue = null;
                }
            }

        }
        public static GridColumn BudujKolumneDaty(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc)
        {
            GridColumn col = BudujKolumneDaty(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            col.Width = szerokosc;
            return col;

        }

        /// <summary>
        /// Shows date and time to the minute. Only when czyMozliweUsuwanie is true does the column
        /// get its own date editor, with an extra right-arrow button wired to
        /// Handler_edit_ButtonClick. Otherwise ColumnEdit stays unset.
        /// </summary>
        public static GridColumn BudujKolumneDatyZCzasem(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, bool czyMozliweUsuwanie)
        {
            GridColumn col = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);

            col.DisplayFormat.FormatType = FormatType.DateTime;
            col.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";

            if (czyMozliweUsuwanie)
            {
                // Each call creates a new repository item, so every such column has its own button
                // and its own subscription. The static handler holds no reference to the column.
                RepositoryItemDateEdit repo = new RepositoryItemDateEdit();
                repo.Buttons.Add(new EditorButton(ButtonPredefines.Right));
                repo.ButtonClick += new ButtonPressedEventHandler(Handler_edit_ButtonClick);
                col.ColumnEdit = repo;
            }

            return col;
        }
        /// <summary>
        /// Always editable, because false is passed as the read-only flag. The mask "g" is the .NET
        /// general short date-and-time pattern of the current culture. UseMaskAsDisplayFormat makes
        /// the cell display in that pattern too, so no DisplayFormat is set.
        /// </summary>
        public static GridColumn BudujKolumneDatyZEdytowanymCzasem(string naglowek, string poleBindowane, int pozycja)
        {
            GridColumn col = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, false);

            RepositoryItemDateEdit repo = new RepositoryItemDateEdit();
            repo.Mask.UseMaskAsDisplayFormat = true;
            repo.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            repo.Mask.EditMask = "g";
            
            col.ColumnEdit = repo;
            return col;
        }

        /// <summary>
        /// Amount column: a numeric editor with the OnlyPositive mask and two decimals, plus the N2
        /// display format, so 1234.5 shows as 1,234.50 under an en-US culture.
        /// </summary>
        public static GridColumn BudujKolumneKwoty(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu)
        {
            GridColumn col = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);

            col.ColumnEdit = BudowniczyRepozytorium.BudujRepozytoriumNumeryczne(NumericMask.OnlyPositive, 2);
            col.DisplayFormat.FormatType = FormatType.Numeric;
            col.DisplayFormat.FormatString = "{0:N2}";

            return col;
        }

        public static GridColumn BudujKolumneKwoty(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc)
        {
            GridColumn col = BudujKolumneKwoty(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            col.Width = szerokosc;
            return col;
        }

        public static GridColumn BudujKolumneNumeryczna(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, NumericMask maskaNumeryczna, int precyzja)
        {
            GridColumn col = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);

            col.ColumnEdit = BudowniczyRepozytorium.BudujRepozytoriumNumeryczne(maskaNumeryczna, precyzja);
            col.DisplayFormat.FormatType = FormatType.Numeric;
            // The format is built from the precision, so precyzja 3 gives {0:N3}, and the editor
            // and the display use the same number of decimals.
            col.DisplayFormat.FormatString = "{0:N" + precyzja + "}";

            return col;
        }

        public static GridColumn BudujKolumneNumeryczna(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, NumericMask maska, int precyzja, int szerokosc)
        {
            GridColumn col = BudujKolumneNumeryczna(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, maska, precyzja);
            col.Width = szerokosc;
            return col;
        }
        
        public static GridColumn BudujKolumnePrzycisku(string naglowek, int pozycja, EventHandler handler)
        {
            // Button columns bind to an empty field, so their Name comes out as "col". Passing
            // false keeps AllowEdit and AllowFocus on, and clicks reach the handler through the
            // repository item.
            GridColumn col = BudujKolumnePodstawowa(naglowek, string.Empty, pozycja, false);
            col.ColumnEdit = BudowniczyRepozytorium.BudujRepozytoriumPrzycisku(handler);
            return col;
        }

        public static GridColumn BudujKolumnePrzycisku(string naglowek, int pozycja, EventHandler handler, int szerokosc, bool czyOtrzymujeFokus)
        {
            GridColumn col = BudujKolumnePrzycisku(naglowek, pozycja, handler);

            // Width and MaxWidth are set together, so the column can't be widened past szerokosc.
            // AllowFocus here replaces the true value set by the base builder.
            col.Width = szerokosc;
            col.MaxWidth = szerokosc;
            col.OptionsColumn.AllowFocus = czyOtrzymujeFokus;

            return col;
        }

        public static GridColumn BudujKolumneTekstowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu)
        {
            return BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
        }

        public static GridColumn BudujKolumneTekstowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc)
        {
            GridColumn col = BudujKolumneTekstowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            col.Width = szerokosc;
            return col;
        }

        public static GridColumn BudujKolumneRichText(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc)
        {
            GridColumn col = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            col.Width = szerokosc;
            col.ColumnEdit = BudowniczyRepozytorium.BudujRepozytoriumRichText();
            return col;
        }

        /// <summary>
        /// Attaches the caller's repository item as it is, after the base setup.
        /// </summary>
        public static GridColumn BudujKolumneTekstowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, RepositoryItem repozytorium)
        {
            return BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, repozytorium);
        }

        public static GridColumn BudujKolumneZaznaczenie(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu)
        {
            GridColumn col = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);

            // The editor comes from BudowniczyRepozytoriumZALTAREN, unlike the other builders
            // here.
            col.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumZaznaczenia();
            return col;
        }

        public static GridColumn BudujKolumneZaznaczenie(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int szerokosc)
        {
            GridColumn col = BudujKolumneZaznaczenie(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);
            col.Width = szerokosc;
            col.MaxWidth = szerokosc;
            return col;
        }

        #region Metody_Prywatne

        /// <summary>
        /// Shared base for every builder. Name is "col" plus the field, so field Kwota gives
        /// colKwota. pozycja goes into VisibleIndex, and any value of -1 or less hides the column.
        /// The read-only flag sets three options at once: AllowEdit false, AllowFocus false and
        /// ReadOnly true. Headers are centred, top-aligned and wrapped, and sorting is allowed.
        /// </summary>
        private static GridColumn BudujKolumnePodstawowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu)
        {
            GridColumn col = new GridColumn();

            col.Caption = naglowek;
            col.FieldName = poleBindowane;
            col.Name = string.Format("col{0}", poleBindowane);
            col.VisibleIndex = pozycja;
            col.Visible = pozycja > -1;
            col.OptionsColumn.AllowEdit = !czyTylkoDoOdczytu;
            col.OptionsColumn.AllowFocus = !czyTylkoDoOdczytu;
            col.OptionsColumn.ReadOnly = czyTylkoDoOdczytu;

            col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            col.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Top;
            col.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            col.OptionsColumn.AllowSort = DefaultBoolean.True;

            return col;
        }

        /// <summary>
        /// Base setup first, then the given editor becomes ColumnEdit.
        /// </summary>
        private static GridColumn BudujKolumnePodstawowa(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, RepositoryItem repozytorium)
        {
            GridColumn col = BudujKolumnePodstawowa(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu);

            col.ColumnEdit = repozytorium;

            return col;
        }
        #endregion
    }
}
