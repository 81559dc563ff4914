/*
 * Tab control that lets a shared keyboard handler switch pages. It always reports shortcut
 * handling as on, and it maps a key event to a page number through KlawiszSkrotuHelper. It also
 * keeps each page's tooltip telling the user which CTRL + number selects that page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using Kontrolki.Interfejsy;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(TabControl))]
    public class TcTabControl : XtraTabControl, IWspieraKlawiszeSkrotu
    {

        public TcTabControl()
        {
        }

        public bool ObslugaKlawiszySkrotuWlaczona()
        {
            return true;
        }

        public void ObsluzKlawiszSkrotu(KeyEventArgs e)
        {

            // The enum's numeric value is used as the zero-based page index, so its members other
            // than Brak must be numbered from 0 in page order.
            Narzedzia.EnumKlawiszSkrotuTabControl numerZakladki = Narzedzia.KlawiszSkrotuHelper.SprawdzKlawiszSkrotuTabControl(e);
            if (numerZakladki != Narzedzia.EnumKlawiszSkrotuTabControl.Brak)
            {
                int nrIndeksu = Convert.ToInt32(numerZakladki);
                // A shortcut for a page that does not exist leaves e.Handled unchanged, so the key
                // can still be processed elsewhere.
                if (nrIndeksu < TabPages.Count)
                {
                    SelectedTabPageIndex = nrIndeksu;
                    e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Umieszczanie naciśnięcia klawisza odpowiadającego za indeks na ToolTipie 
        /// </summary>
        /// <param name="page"></param>
        protected override void OnTabPageAdded(XtraTabPage page)
        {
            base.OnTabPageAdded(page);
            // Appends to any existing tooltip, using the page's position plus one, so the first
            // page gets CTRL + 1.
            page.Tooltip += String.Format(" Naciśnij CTRL + {0} aby wybrać zakładkę.", this.TabPages.IndexOf(page) + 1);
        }

        /// <summary>
        /// Zmiana właściwości przy gdy ktoś przypisuje od nowa kolekcję za pomocą IUserCollectionDesigner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnTagPagesCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            base.OnTagPagesCollectionChanged(sender, e);
            for (int i = 0; i < TabPages.Count; i++)
            {
                // Assigns rather than appends, so after a collection change each tooltip holds
                // only the shortcut text, numbered by the page's current position.
                TabPages[i].Tooltip = String.Format("Naciśnij CTRL + {0} aby wybrać zakładkę.", i + 1);
            }
        }
    }
}
