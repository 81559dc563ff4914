/*
 * Shows a grid of point-of-sale buttons filled from a list of dictionaries and split into pages
 * when the list is larger than one grid. The constructor creates a fixed 8×8 table of buttons
 * once. WypelnijPanelOdlozonyZKlawiszamiNastepnyPoprzedni picks the grid size and font from the
 * item count, cuts the list into pages with "<<" and ">>" entries, and resizes rows and columns.
 * PokazPanel then copies one page onto the visible buttons. Clicks on ">>" or "<<" move between
 * pages, other button clicks raise OnButtonClick, and clicks on the table itself raise
 * OnPanelClick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Kontrolki
{
    public class LpbListaPrzyciskowBonowania : PanPanel
    {
        // zawartość przycisków na ekranie
        List<List<Dictionary<string, object>>> m_listC = new List<List<Dictionary<string, object>>>();

        // kontenter
        TableLayoutPanel m_tlp = new TableLayoutPanel();
        /// <summary>
        /// Background colour used when an entry's "Kolor" is 0.
        /// </summary>
        Color m_colorStandardowy = Color.LightSteelBlue;

        // eventy
        public delegate void OnClickPanelEventHandler(object sender, CancelEventArgs cea);
        /// <summary>
        /// The CancelEventArgs passed to either event is created fresh, and its Cancel flag is not
        /// read afterwards.
        /// </summary>
        public event OnClickPanelEventHandler OnPanelClick;
        public delegate void OnClickButtonEventHandler(object sender, CancelEventArgs cea);
        public event OnClickButtonEventHandler OnButtonClick;

        /// <summary>
        /// The table is always built at this full size; smaller layouts hide rows and columns by
        /// giving them zero size instead of removing buttons.
        /// </summary>
        const int MAXCOLUMNS = 8;
        const int MAXROWS = 8;

        /// <summary>
        /// Index into m_listC of the page on screen; reset to 0 on every refill.
        /// </summary>
        int m_iAktualnieWybranyPanel;

        private float m_fFontSize;
        private int m_iIloscKolumn;
        private int m_iIloscWierszy;

        /// <summary>
        /// Creates all 64 buttons up front, so later refills only change text, colour, image and
        /// visibility.
        /// </summary>
        public LpbListaPrzyciskowBonowania()
        {
            // dodanie kontrolki daje wygląd przycisków
            Controls.Add(m_tlp);

            // ustawienie kontenera
            m_tlp.Padding = new Padding(0);
            m_tlp.RowCount = MAXROWS;
            m_tlp.ColumnCount = MAXCOLUMNS;

            // tworzenie przycisków
            for (int i = 0; i < MAXCOLUMNS; i++)
            {
                for (int j = 0; j < MAXROWS; j++)
                {
                    BtnButtonPOS btn = new BtnButtonPOS();
                    btn.LookAndFeel.UseDefaultLookAndFeel = false;
                    // ustawienie przycisku
                    btn.Margin = new Padding(1, 1, 1, 1);
                    btn.Dock = DockStyle.Fill;
                    btn.Dane["EKRID"] = (Int32)0;
                    // to umozliwi odpowiednie wyswietlanie ikony
                    btn.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
                    // dodaj event
                    btn.Click += new System.EventHandler(btn_Click);
                    // dodaj przycisk
                    m_tlp.Controls.Add(btn, i, j);
                }
            }
            // Starts every row and column at an equal 12.5 percent. Refills overwrite these
            // heights and widths by index, so the styles must exist in exactly this count.
            for (int i = 0; i < MAXROWS; i++)
            {
                m_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, (float)(100.0 / (MAXROWS - 0))));
            }
            for (int i = 0; i < MAXCOLUMNS; i++)
            {
                m_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, (float)(100.0 / (MAXCOLUMNS - 0))));
            }

            m_tlp.Dock = DockStyle.Fill;
            // dodaj event
            m_tlp.Click += new System.EventHandler(tlp_Click);
        }
        /// <summary>
        /// Replaces all content with p_list and shows its first page. Each entry must hold "Opis",
        /// "KATID", "ARTID", a boxed int "Kolor", and an "Image" that is a Bitmap or null. A null
        /// list throws at Count. An empty list gives a single empty page, so every button is
        /// hidden.
        /// </summary>
        public void WypelnijPanelOdlozonyZKlawiszamiNastepnyPoprzedni(List<Dictionary<string, object>> p_list)
        {
            m_iAktualnieWybranyPanel = 0;
            m_listC.Clear();
            int ilosc = p_list.Count;

            // Each bracket's grid holds at least its largest count, so up to 64 items fit on one
            // page with no navigation. Above 64 the grid shrinks again and the list is paged.
            // Example: 10 items use 3 columns by 4 rows at 14.25 points.
            if (ilosc < 4)
            {
                m_fFontSize = 16.25f;

                m_iIloscKolumn = 1;
                m_iIloscWierszy = 3;
            }
            else if (ilosc <= 4)
            {
                m_fFontSize = 16.25f;

                m_iIloscKolumn = 2;
                m_iIloscWierszy = 2;
            }
            else if (ilosc <= 6)
            {
                m_fFontSize = 16.25f;

                m_iIloscKolumn = 2;
                m_iIloscWierszy = 3;
            }
            else if (ilosc <= 8)
            {
                m_fFontSize = 14.25f;

                m_iIloscKolumn = 2;
                m_iIloscWierszy = 4;
            }
            else if (ilosc <= 12)
            {
                m_fFontSize = 14.25f;

                m_iIloscKolumn = 3;
                m_iIloscWierszy = 4;
            }
            else if (ilosc <= 18)
            {
                m_fFontSize = 12.25f;

                m_iIloscKolumn = 3;
                m_iIloscWierszy = 6;
            }
            else if (ilosc <= 24)
            {
                m_fFontSize = 11.25f;

                m_iIloscKolumn = 4;
                m_iIloscWierszy = 6;
            }
            else if (ilosc <= 36)
            {
                m_fFontSize = 10.25f;

                m_iIloscKolumn = 6;
                m_iIloscWierszy = 6;
            }
            else if (ilosc <= 48)
            {
                m_fFontSize = 8.25f;

                m_iIloscKolumn = 6;
                m_iIloscWierszy = 8;
            }
            else if (ilosc <= 64)
            {
                m_fFontSize = 6.75f;

                m_iIloscKolumn = 8;
                m_iIloscWierszy = 8;
            }
            else if (ilosc <= 70)
            {
                m_fFontSize = 10.25f;

                m_iIloscKolumn = 6;
                m_iIloscWierszy = 6;
            }
            else if (ilosc <= 94)
            {
                m_fFontSize = 8.25f;

                m_iIloscKolumn = 6;
                m_iIloscWierszy = 8;
            }
            else
            {
                m_fFontSize = 6.75f;

                m_iIloscKolumn = 8;
                m_iIloscWierszy = 8;
            }

            // Keeps the counts within the 8×8 button table.
            if (m_iIloscKolumn > 8)
            {
                m_iIloscKolumn = 8;
            }

            if (m_iIloscWierszy > 8)
            {
                m_iIloscWierszy = 8;
            }

            List<Dictionary<string, object>> tempList = new List<Dictionary<string, object>>();

            // wj counts grid slots used, including navigation entries, so a new page starts each
            // time a full page of slots is filled. The i + 1 < ilosc test stops a ">>" being added
            // after the last item.
            int wj = 0;
            for (int i = 0; i < p_list.Count; i++)
            {
                wj++;
                // Trace with 65 items on a 6×6 grid: the 36th slot holds ">>" after 35 items, then
                // page two starts with "<<" and takes the remaining 30 items. Any middle pages
                // would get "<<", 34 items and ">>".
                if ((wj % (m_iIloscWierszy * m_iIloscKolumn) == 0) && (i + 1 < ilosc))
                {
                    Dictionary<string, object> nextGaleria = new Dictionary<string, object>();
                    nextGaleria["Opis"] = ">>";
                    nextGaleria["KATID"] = (Int32)0;
                    nextGaleria["ARTID"] = (Int32)0;
                    nextGaleria["Kolor"] = (Int32)0;
                    nextGaleria["Image"] = null;
                    wj++;
                    tempList.Add(nextGaleria);
                    m_listC.Add(tempList);
                    tempList = new List<Dictionary<string, object>>();
                    Dictionary<string, object> prevGaleria = new Dictionary<string, object>();
                    prevGaleria["Opis"] = "<<";
                    prevGaleria["KATID"] = (Int32)0;
                    prevGaleria["ARTID"] = (Int32)0;
                    prevGaleria["Kolor"] = (Int32)0;
                    prevGaleria["Image"] = null;
                    wj++;
                    tempList.Add(prevGaleria);
                }
                tempList.Add(p_list[i]);
            }
            // The last page is always added, even when it holds only "<<" and one item.
            m_listC.Add(tempList);

            m_tlp.SuspendLayout();

            // ukrycie przycisków
            for (int i = MAXROWS - 1; i >= 0; i--)
            {
                if (i < m_iIloscWierszy)
                {
                    // Example: 3 active rows get 33.3 percent each, and rows 3 to 7 get 0.
                    m_tlp.RowStyles[i].Height = (float)(100.0 / m_iIloscWierszy);
                }
                else
                {
                    m_tlp.RowStyles[i].Height = 0;
                }
            }

            for (int i = MAXCOLUMNS - 1; i >= 0; i--)
            {
                if (i < m_iIloscKolumn)
                {
                    m_tlp.ColumnStyles[i].Width = (float)(100.0 / m_iIloscKolumn);
                }
                else
                {
                    m_tlp.ColumnStyles[i].Width = 0;
                }
            }

            m_tlp.ResumeLayout();

            //pokazanie panelu
            PokazPanel(m_iAktualnieWybranyPanel);
        }
        /// <summary>
        /// Fills the buttons in reading order, row by row and left to right, from page p_iNrPanelu
        /// of m_listC. Buttons outside the active grid or past the end of the page are hidden.
        /// </summary>
        void PokazPanel(int p_iNrPanelu)
        {
            SuspendLayout();

            try
            {
                // A new font object is created on every call and shared by all buttons on the
                // page.
                Font font = new Font(FontFamily.GenericSansSerif, m_fFontSize);
                int j = 0;
                int iRozmiarList = m_listC[p_iNrPanelu].Count;

                for (int i = 0; i < MAXROWS; i++)
                {
                    for (int n = 0; n < MAXCOLUMNS; n++)
                    {
                        // GetControlFromPosition takes the column first, then the row, matching
                        // how the constructor placed the buttons.
                        BtnButtonPOS btn = (BtnButtonPOS)m_tlp.GetControlFromPosition(n, i);
                        // przycisk
                        if (i >= m_iIloscWierszy || n >= m_iIloscKolumn)
                        {
                            btn.Visible = false;
                        }
                        else
                        {
                            if (j < iRozmiarList)
                            {
                                btn.Text = m_listC[p_iNrPanelu][j]["Opis"].ToString();
                                btn.Dane["KATID"] = m_listC[p_iNrPanelu][j]["KATID"];
                                btn.Dane["ARTID"] = m_listC[p_iNrPanelu][j]["ARTID"];
                                // A nonzero Kolor is read as a packed ARGB value for the
                                // gradient's second colour.
                                if (((int)m_listC[p_iNrPanelu][j]["Kolor"]) != 0)
                                {
                                    btn.Appearance.BackColor2 = Color.FromArgb((int)m_listC[p_iNrPanelu][j]["Kolor"]);
                                }
                                else
                                {
                                    btn.Appearance.BackColor2 = m_colorStandardowy;
                                }
                                btn.Appearance.Font = font;
                                // nadanie obrazka dynamicznie
                                btn.Image = (Bitmap)m_listC[p_iNrPanelu][j]["Image"];
                                btn.Visible = true;
                                j++;
                            }
                            else
                            {
                                btn.Visible = false;
                            }

                        }
                    }
                }
            }
            catch
            {

            }
            // Runs even when filling failed, because any exception above is swallowed, for example
            // a missing key or a page index outside m_listC.
            m_tlp.Visible = true;
            ResumeLayout();
        }
        void tlp_Click(object sender, EventArgs e)
        {
            if (OnPanelClick != null)
            {
                OnPanelClick(this, new CancelEventArgs());
            }
        }
        /// <summary>
        /// Navigation is decided by the button text alone, so an item whose Opis is "&gt;&gt;" or
        /// "&lt;&lt;" also moves between pages instead of raising OnButtonClick.
        /// </summary>
        void btn_Click(object sender, EventArgs e)
        {
            if (((BtnButtonPOS)sender).Text == ">>")
            {
                // The page index is not checked here. It stays in range only because ">>" appears
                // on every page but the last, and "<<" on every page but the first.
                m_iAktualnieWybranyPanel++;
                PokazPanel(m_iAktualnieWybranyPanel);
                return;
            }
            if (((BtnButtonPOS)sender).Text == "<<")
            {
                m_iAktualnieWybranyPanel--;
                PokazPanel(m_iAktualnieWybranyPanel);
                return;
            }
            if (OnButtonClick != null)
            {
                // The clicked button is passed as sender, so handlers can read its Dane entries
                // for KATID and ARTID.
                OnButtonClick(sender, new CancelEventArgs());
            }
        }
    }
}
