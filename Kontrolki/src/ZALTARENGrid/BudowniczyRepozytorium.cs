/*
 * Static factory for DevExpress editors and grid views used in grid cells. Each Buduj method
 * returns a newly configured object, so callers can attach or change it without affecting other
 * cells. The lookup builder wires HandlerRepositoryDeleteItemButtonClick to its Delete button when
 * null input is allowed. The numeric builder takes its edit mask from UtworzFormatMaski.
 */
using System;
using System.Drawing;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Kontrolki.ZALTARENGrid.Enumeratory;

namespace Kontrolki.ZALTARENGrid
{
    public static class BudowniczyRepozytorium
    {
        /// <summary>
        /// Integer part of every numeric mask: six optional digit positions.
        /// </summary>
        private const string MASKA_WARTOSCI_NUMERYCZNYCH_CALKOWITYCH = "######";

        /// <summary>
        /// Handles only the Delete button, and ignores senders that are not GridLookUpEditLista.
        /// The value is set to 0 rather than null, so the cleared state is whatever 0 means in the
        /// lookup's value column.
        /// </summary>
        public static void HandlerRepositoryDeleteItemButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                GridLookUpEditLista edytor = sender as GridLookUpEditLista;
                if (edytor == null)
                {
                    return;
                }
                edytor.EditValue = 0;
            }
        }

        /// <summary>
        /// Builds a read-only list view for lookup popups. Sorting by column stays allowed, while
        /// moving, grouping, the column and footer menus, the filter editor and the MRU filter
        /// lists are turned off.
        /// </summary>
        public static GridViewLista BudujPodstawowyWidokRepozytorium(bool pokazAutoFiltr)
        {
            GridViewLista repositoryTowarView = new GridViewLista();
            repositoryTowarView.ActiveFilterEnabled = false;
            // Odd rows get a partly transparent tint, alpha 100 of 255.
            repositoryTowarView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(211)))), ((int)(((byte)(224)))), ((int)(((byte)(240)))));
            repositoryTowarView.Appearance.OddRow.Options.UseBackColor = true;
            repositoryTowarView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            repositoryTowarView.Name = "repositoryTowarView";
            repositoryTowarView.OptionsBehavior.Editable = false;
            repositoryTowarView.OptionsCustomization.AllowColumnMoving = false;
            repositoryTowarView.OptionsCustomization.AllowGroup = false;
            repositoryTowarView.OptionsCustomization.AllowSort = true;
            repositoryTowarView.OptionsFilter.AllowColumnMRUFilterList = false;
            repositoryTowarView.OptionsFilter.AllowFilterEditor = false;
            repositoryTowarView.OptionsFilter.AllowMRUFilterList = false;
            // With both layout flags off, restoring a saved layout neither adds columns missing
            // from it nor drops columns it does not list.
            repositoryTowarView.OptionsLayout.Columns.AddNewColumns = false;
            repositoryTowarView.OptionsLayout.Columns.RemoveOldColumns = false;
            repositoryTowarView.OptionsMenu.EnableColumnMenu = false;
            repositoryTowarView.OptionsMenu.EnableFooterMenu = false;
            repositoryTowarView.OptionsMenu.EnableGroupPanelMenu = false;
            repositoryTowarView.OptionsSelection.EnableAppearanceFocusedCell = false;
            repositoryTowarView.OptionsView.EnableAppearanceOddRow = true;
            // When shown, values typed in the auto-filter row go through GridViewLista's
            // filter-row overrides, which add or strip the leading % for columns whose condition
            // is not Equals.
            repositoryTowarView.OptionsView.ShowAutoFilterRow = pokazAutoFiltr;
            repositoryTowarView.OptionsView.ShowGroupPanel = false;
            repositoryTowarView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveVertScroll;
            repositoryTowarView.OptionsView.ShowFooter = false;
            return repositoryTowarView;
        }

        /// <summary>
        /// Budowanie repozytorium dla pól numerycznych, maska formatu: 
        /// </summary>
        /// <param name="maskaNumeryczna">Rodzaj maskowania wartości numerycznychDODATNIE lub WSZSTKIE)</param>
        /// <param name="precyzja">Liczba cyfr po przecku dziesiętnym</param>
        /// <returns></returns>
        public static DevExpress.XtraEditors.Repository.RepositoryItem BudujRepozytoriumNumeryczne(
            NumericMask maskaNumeryczna, int precyzja)
        {
            // The numeric editor rejects an empty value. Example: OnlyPositive with precision 2
            // gets the mask "######.##;".
            var repo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit()
                           {
                               Mask =
                                   {
                                       EditMask = UtworzFormatMaski(maskaNumeryczna, precyzja),
                                       MaskType = MaskType.Numeric
                                   },
                               AllowNullInput = DefaultBoolean.False
                           };
            return repo;
        }

        /// <summary>
        /// Budowanie repozytorium dla pól tekstowych gubiących formatowanie (obsługa CTRL+C, CTRL+V, ProcesCmdKey)
        /// </summary>
        /// <returns></returns>
        public static DevExpress.XtraEditors.Repository.RepositoryItem BudujRepozytoriumRichText()
        {
            // Memo editor with a 200 by 200 popup that also rejects an empty value.
            var repo = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit()
                           {
                               AllowNullInput = DefaultBoolean.False,
                               PopupFormSize = new System.Drawing.Size(200, 200)
                           };
            return repo;
        }

        /// <summary>
        /// Budownaie podstawowego repozytorium dla GridLookupEditLista (bez możliwości wyboru wartości null jako wartości EdtiValue
        /// </summary>
        /// <param name="nazwa"></param>
        /// <param name="displayMember"></param>
        /// <param name="valueMember"></param>
        /// <returns></returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumPodstawowe(string nazwa, string displayMember, string valueMember)
        {
            // Same as the four-argument overload with null input disallowed, so no Delete button
            // is added.
            return BudujRepozytoriumPodstawowe(nazwa, displayMember, valueMember, false);
        }

        /// <summary>
        /// Budownaie podstawowego repozytorium dla GridLookupEditLista (z możliwością wyboru wartości null jako wartości EditValue
        /// </summary>
        /// <param name="nazwa">Nazwa repozytorium</param>
        /// <param name="displayMember">Kod wyświetlany</param>
        /// <param name="valueMember">Nazwa kolumny z wartością</param>
        /// <param name="allowNullInput">Czy mozna wprowadzić wartość sam enter lub backspace (true), czy niemozliwe (false)</param>
        /// <returns></returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumPodstawowe(string nazwa, string displayMember, string valueMember, 
            bool allowNullInput)
        {
            // Space closes the popup, and the empty NullText shows nothing when no value is
            // selected.
            var repo = new RepositoryItemGridLookUpEditLista()
                           {
                               Name = nazwa,
                               CloseUpKey = new KeyShortcut(System.Windows.Forms.Keys.Space),
                               AllowNullInput = allowNullInput ? DefaultBoolean.True : DefaultBoolean.False,
                               DisplayMember = displayMember,
                               ValueMember = valueMember,
                               NullText = string.Empty
                           };
           

            // The handler is attached to this new item only, so repeated calls never stack
            // handlers on one item.
            if (allowNullInput)
            {
                var buttonDelete = new EditorButton(ButtonPredefines.Delete);
                repo.Buttons.Add(buttonDelete);
                repo.ButtonClick += HandlerRepositoryDeleteItemButtonClick;
            }
            return repo;
        }

        /// <summary>
        /// Creates a button-only cell: typing is disabled, the default buttons are replaced by a
        /// single OpenText button, and handler is attached to Click rather than ButtonClick.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumPrzycisku(EventHandler handler)
        {
            var repo = new RepositoryItemButtonEdit
                           {
                               TextEditStyle = TextEditStyles.DisableTextEditor
                           };
            repo.Buttons.Clear();
            repo.Buttons.Add(new EditorButton(ButtonPredefines.OpenText));
            repo.Click += handler;
            return repo;
        }


        /// <summary>
        /// Budowanie maski dla wartości numerycznej
        /// </summary>
        /// <param name="maskaNumeryczna">Wartości maski dostępne w enumeratorze NumericMask</param>
        /// <param name="precyzja">Liczba miejsc po przecinku</param>
        /// <returns></returns>
        public static string UtworzFormatMaski(NumericMask maskaNumeryczna, int precyzja)
        {
            // Examples: precision 0 gives "######", and precision 3 gives "######.###". A negative
            // precision still adds the point but no digits, giving "######.".
            var sb = new StringBuilder(MASKA_WARTOSCI_NUMERYCZNYCH_CALKOWITYCH);
            if (precyzja != 0)
            {
                sb.Append(".");
                for (int i = 0; i < precyzja; i++)
                {
                    sb.Append("#");
                }
            }
            // Appends an empty negative-number section after the positive pattern. For any other
            // NumericMask value the mask has only one section.
            if (maskaNumeryczna == NumericMask.OnlyPositive) sb.Append(";");
            return sb.ToString();
        }
    }
}
