/*
 * Pages child controls into same-size panels docked to fill this one, with one page meant to be
 * shown at a time. A page is a TlpTableLayoutPanel when m_bCzyTlp is set and a nested
 * BlpButtonLayoutPanel otherwise; DodajPanel creates each one and keeps m_alListaPaneli,
 * m_iIloscPaneli and Controls in step. WypelnijPanel pours controls into the last page and adds
 * pages as space runs out, and WypelnijPanelZKlawiszamiNastepnyPoprzedni also inserts ">>" and
 * "<<" buttons that call PokazNastepny and PokazPoprzedni. The rebuild methods lift every child
 * off, clear the pages, add one page, refill and re-show the old page number, clamped to the new
 * count. DodajPanel must run before any filling or navigating, since those index the page list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Kontrolki
{
  public class BlpButtonLayoutPanel : PanPanel
  {
    /// <summary>
    /// Handlers behind ClickPanel, invoked through BlpButtonLayoutPanel_ClickPanel when any page is
    /// clicked.
    /// </summary>
    private BlpButtonLayoutPanel.OnClickPanelEventHandler m_clickPanel;
    /// <summary>
    /// Chooses table pages or flow pages. DodajPanel and both fill methods read this field
    /// directly, so the TLP.sem check in CzyTlp only takes effect once that getter has been read.
    /// </summary>
    private bool m_bCzyTlp;
    /// <summary>
    /// Page count, kept equal to m_alListaPaneli.Count by DodajPanel, UsunPanel and
    /// WyczyscListePaneli.
    /// </summary>
    private int m_iIloscPaneli;
    /// <summary>
    /// One-based number of the shown page; it is 1 even when there are no pages.
    /// </summary>
    private int m_iWyswietlanyPanel;
    /// <summary>
    /// Spacing from the last fill call, kept so DodajKontrolki and PrzebudujPanelPozostawWidoczne
    /// can refill with the same gaps.
    /// </summary>
    private int m_iOdstepX;
    private int m_iOdstepY;
    /// <summary>
    /// Pages in order; page number n sits at index n - 1.
    /// </summary>
    public ArrayList m_alListaPaneli;

    /// <summary>
    /// MethodImplOptions.Synchronized makes adding and removing a handler lock this instance.
    /// </summary>
    public event BlpButtonLayoutPanel.OnClickPanelEventHandler ClickPanel
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.m_clickPanel += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.m_clickPanel -= value;
      }
    }

    /// <summary>
    /// Starts with no pages, so DodajPanel has to be called before WypelnijPanel or any Pokaz
    /// method.
    /// </summary>
    public BlpButtonLayoutPanel()
    {
      this.m_alListaPaneli = new ArrayList();
      this.m_iIloscPaneli = 0;
      this.m_iWyswietlanyPanel = 1;
    }

    /// <summary>
    /// The getter turns table mode on whenever a file named TLP.sem exists in the application's
    /// startup folder and never turns it back off; a false set through the setter is overridden at
    /// the next read while that file exists.
    /// </summary>
    public bool CzyTlp
    {
      get
      {
        if (File.Exists(Path.Combine(Application.StartupPath, "TLP.sem")))
          this.m_bCzyTlp = true;
        return this.m_bCzyTlp;
      }
      set
      {
        this.m_bCzyTlp = value;
      }
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
      this.PokazNastepny();
    }

    private void btnPrev_Click(object sender, EventArgs e)
    {
      this.PokazPoprzedni();
    }

    /// <summary>
    /// Wired to each page's Click; passes this panel as sender with a new CancelEventArgs whose
    /// Cancel value is not read afterwards.
    /// </summary>
    private void BlpButtonLayoutPanel_ClickPanel(object sender, EventArgs ea)
    {
      if (this.m_clickPanel == null)
        return;
      this.m_clickPanel(this, new CancelEventArgs());
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException when there are no pages.
    /// </summary>
    private Control PobierzOstatniPanel()
    {
      return (Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1];
    }

    public int PobierzIloscPaneli()
    {
      return this.m_iIloscPaneli;
    }

    public int PobierzNumerWyswietlanegoPanela()
    {
      return this.m_iWyswietlanyPanel;
    }

    /// <summary>
    /// The new page copies this panel's BackColor, Size and Location, and Dock Fill then makes it
    /// cover the whole client area.
    /// </summary>
    public void DodajPanel()
    {
      if (this.m_bCzyTlp)
      {
        this.m_alListaPaneli.Add(new TlpTableLayoutPanel());
        ((TlpTableLayoutPanel) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).Padding = new Padding(0);
        ((TlpTableLayoutPanel) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).GrowStyle = TableLayoutPanelGrowStyle.AddRows;
      }
      else
        this.m_alListaPaneli.Add(new BlpButtonLayoutPanel());
      ((Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).Enabled = true;
      ((Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).BackColor = this.BackColor;
      ((Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).Size = this.Size;
      ((Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).Location = this.Location;
      ((Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).Dock = DockStyle.Fill;
      this.Controls.Add((Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]);
      // The page just added is last in Controls, so this hooks its Click to ClickPanel.
      this.Controls[this.Controls.Count - 1].Click += new EventHandler(this.BlpButtonLayoutPanel_ClickPanel);
      ++this.m_iIloscPaneli;
    }

    /// <summary>
    /// Removes the last page and does nothing when there are none. If that page was visible, the
    /// first page is shown and the number reset to 1 before removal.
    /// </summary>
    public void UsunPanel()
    {
      if (this.m_iIloscPaneli < 1)
        return;
      if (((Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).Visible)
      {
        ((Control) this.m_alListaPaneli[0]).Visible = true;
        ((Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).Visible = false;
        this.m_iWyswietlanyPanel = 1;
      }
      // Unhooked first so the removed page stops raising ClickPanel.
      this.Controls[this.Controls.Count - 1].Click -= new EventHandler(this.BlpButtonLayoutPanel_ClickPanel);
      this.Controls.RemoveAt(this.Controls.Count - 1);
      this.m_alListaPaneli.RemoveAt(this.m_alListaPaneli.Count - 1);
      --this.m_iIloscPaneli;
    }

    /// <summary>
    /// Steps forward and wraps: with 3 pages, showing 2 makes index 2 visible, hides index 1 and
    /// sets the number to 3, while showing 3 goes back to page 1. With one page it only makes page
    /// 1 visible, and with none the indexing throws.
    /// </summary>
    public void PokazNastepny()
    {
      if (this.m_iIloscPaneli > 1)
      {
        if (this.m_iWyswietlanyPanel < this.m_iIloscPaneli)
        {
          ((Control) this.m_alListaPaneli[this.m_iWyswietlanyPanel]).Visible = true;
          ((Control) this.m_alListaPaneli[this.m_iWyswietlanyPanel - 1]).Visible = false;
          ++this.m_iWyswietlanyPanel;
        }
        else
        {
          ((Control) this.m_alListaPaneli[0]).Visible = true;
          ((Control) this.m_alListaPaneli[this.m_iWyswietlanyPanel - 1]).Visible = false;
          this.m_iWyswietlanyPanel = 1;
        }
      }
      else
        ((Control) this.m_alListaPaneli[0]).Visible = true;
    }

    /// <summary>
    /// Steps back and wraps: with 3 pages, showing 1 shows the last page and sets the number to 3.
    /// </summary>
    public void PokazPoprzedni()
    {
      if (this.m_iIloscPaneli > 1)
      {
        if (this.m_iWyswietlanyPanel > 1)
        {
          ((Control) this.m_alListaPaneli[this.m_iWyswietlanyPanel - 2]).Visible = true;
          ((Control) this.m_alListaPaneli[this.m_iWyswietlanyPanel - 1]).Visible = false;
          --this.m_iWyswietlanyPanel;
        }
        else
        {
          ((Control) this.m_alListaPaneli[this.m_alListaPaneli.Count - 1]).Visible = true;
          ((Control) this.m_alListaPaneli[this.m_iWyswietlanyPanel - 1]).Visible = false;
          this.m_iWyswietlanyPanel = this.m_iIloscPaneli;
        }
      }
      else
        ((Control) this.m_alListaPaneli[0]).Visible = true;
    }

    /// <summary>
    /// One-based. The new page is shown and brought to front before the old one is hidden, and
    /// asking for the shown page only re-shows it. A number outside 1 to the page count throws.
    /// </summary>
    public void PokazPoNumerze(int p_iNumer)
    {
      ((Control) this.m_alListaPaneli[p_iNumer - 1]).Visible = true;
      ((Control) this.m_alListaPaneli[p_iNumer - 1]).BringToFront();
      if (p_iNumer != this.m_iWyswietlanyPanel)
        ((Control) this.m_alListaPaneli[this.m_iWyswietlanyPanel - 1]).Visible = false;
      this.m_iWyswietlanyPanel = p_iNumer;
    }

    /// <summary>
    /// One-based, like PokazPoNumerze.
    /// </summary>
    public Control PobierzPanelNr(int p_iNumer)
    {
      return (Control) this.m_alListaPaneli[p_iNumer - 1];
    }

    /// <summary>
    /// Adds controls from the last page onward, leaving earlier pages and their contents as they
    /// are. In table mode any exception is caught and ignored, so a partly filled page stays as it
    /// is.
    /// </summary>
    public void WypelnijPanel(int p_iOdstepX, int p_iOdstepY, System.Collections.Generic.List<Control> p_kontrolki)
    {
      this.m_iOdstepX = p_iOdstepX;
      this.m_iOdstepY = p_iOdstepY;
      if (this.m_bCzyTlp)
      {
        try
        {
          // An empty list leaves the pages untouched.
          if (p_kontrolki.Count <= 0)
            return;
          int iSzerokosc = p_kontrolki[0].Width;
          int iWysokosc = p_kontrolki[0].Height;
          // Grid size comes from the first control's size, rounded with Decimal Math.Round, which
          // rounds halves to even. For example, a panel 400 wide and 300 high with 100x70 controls
          // gives round(4.29) = 4 rows and 4 columns, so 16 cells per page.
          int iWierszy = (int) Math.Round((Decimal) this.Height / (Decimal) iWysokosc);
          int iKolumn = (int) Math.Round((Decimal) this.Width / (Decimal) iSzerokosc);
          TlpTableLayoutPanel pPanel = (TlpTableLayoutPanel) this.PobierzOstatniPanel();
          pPanel.RowCount = iWierszy;
          pPanel.ColumnCount = iKolumn;
          Control[] kontrolkiDoTlp = new Control[iWierszy * iKolumn];
          int iNumerKontrolki = 0;
          int iIndeksNaStronie = 0;
          using (System.Collections.Generic.List<Control>.Enumerator enumerator = p_kontrolki.GetEnumerator())
          {
            while (enumerator.MoveNext())
            {
              Control current = enumerator.Current;
              // The margin applies on both sides, so neighbouring controls end up twice the
              // spacing apart.
              current.Margin = new Padding(this.m_iOdstepX, this.m_iOdstepY, this.m_iOdstepX, this.m_iOdstepY);
              ++iNumerKontrolki;
              // Before the first control of each new page, the filled array is flushed and a page
              // added: with 16 cells, control 17 flushes controls 1 to 16 and lands in slot 0 of
              // the new page.
              if (iNumerKontrolki - 1 > 0 && (iNumerKontrolki - 1) % (iWierszy * iKolumn) == 0)
              {
                pPanel.SuspendLayout();
                pPanel.Controls.AddRange(kontrolkiDoTlp);
                pPanel.ResumeLayout();
                this.DodajPanel();
                pPanel = (TlpTableLayoutPanel) this.PobierzOstatniPanel();
                pPanel.RowCount = iWierszy;
                pPanel.ColumnCount = iKolumn;
                kontrolkiDoTlp = new Control[iWierszy * iKolumn];
                iIndeksNaStronie = 0;
              }
              // Slots left unfilled on the last page stay null.
              kontrolkiDoTlp[iIndeksNaStronie] = current;
              ++iIndeksNaStronie;
            }
          }
          // Flushes the last, possibly partial, page.
          pPanel.SuspendLayout();
          pPanel.Controls.AddRange(kontrolkiDoTlp);
          pPanel.ResumeLayout();
        }
        catch
        {
        }
      }
      else
      {
        // point is where the next control goes on the current page, and iWysokoscWiersza is the
        // tallest height in the current row. Example: width 300, 100-wide controls, spacing 10: X
        // goes 0, 110, then 220, where the third control wraps because 220 + 100 > 300.
        Point point = new Point(0, 0);
        int iWysokoscWiersza = 0;
        int index = 0;
        while (index < p_kontrolki.Count)
        {
          // Flow layout: controls go left to right, wrap to a new row using the tallest height in
          // the row, and start a new page when the height runs out. A control larger than the page
          // is still placed when it starts a row or a page.
          if (point.X + p_kontrolki[index].Size.Width <= this.Width || point.X == 0)
          {
            if (point.Y + p_kontrolki[index].Size.Height <= this.Height || point.Y == 0)
            {
              p_kontrolki[index].Location = point;
              this.PobierzOstatniPanel().Controls.Add(p_kontrolki[index]);
              // X advances past this control's own width plus the spacing, so controls of mixed
              // width pack without gaps beyond the spacing.
              point.X = point.X + p_kontrolki[index].Width + p_iOdstepX;
              if (p_kontrolki[index].Height >= iWysokoscWiersza)
                iWysokoscWiersza = p_kontrolki[index].Height;
              ++index;
            }
            else
            {
              // The index is not advanced, so the same control is retried at the top-left of the
              // new page.
              this.DodajPanel();
              point = new Point(0, 0);
            }
          }
          else
          {
            // Also leaves the index alone, retrying the control at the start of the next row.
            point.X = 0;
            point.Y = point.Y + iWysokoscWiersza + p_iOdstepY;
            iWysokoscWiersza = 0;
          }
        }
      }
    }

    /// <summary>
    /// Rebuilds all pages with the current children followed by p_kontrolki. Children are detached
    /// with RemoveAt before WyczyscListePaneli, which disposes whatever is still on a page, so the
    /// kept controls survive. Paging buttons already on the pages are carried over as ordinary
    /// items and no new ones are added, since the refill uses WypelnijPanel.
    /// </summary>
    public void DodajKontrolki(System.Collections.Generic.List<Control> p_kontrolki)
    {
      int iNumerPanela = this.PobierzNumerWyswietlanegoPanela();
      System.Collections.Generic.List<Control> kontrolkiWszystkie = new System.Collections.Generic.List<Control>();
      for (int index = 1; index <= this.m_iIloscPaneli; ++index)
      {
        // Collected in page order first, because removing inside this foreach would change the
        // collection being walked.
        foreach (Control control in ((Panel) this.m_alListaPaneli[index - 1]).Controls)
          kontrolkiWszystkie.Add(control);
      }
      for (int t_iNumerPanela = 1; t_iNumerPanela <= this.m_iIloscPaneli; ++t_iNumerPanela)
      {
        while (((Panel) this.m_alListaPaneli[t_iNumerPanela - 1]).Controls.Count > 0)
          ((Panel) this.m_alListaPaneli[t_iNumerPanela - 1]).Controls.RemoveAt(0);
      }
      for (int index = 0; index < p_kontrolki.Count; ++index)
        kontrolkiWszystkie.Add(p_kontrolki[index]);
      this.WyczyscListePaneli();
      this.DodajPanel();
      this.WypelnijPanel(this.m_iOdstepX, this.m_iOdstepY, kontrolkiWszystkie);
      kontrolkiWszystkie.Clear();
      // Keeps the shown page where possible: if page 4 was shown and the rebuild yields 3 pages,
      // page 3 is shown.
      if (iNumerPanela > this.PobierzIloscPaneli())
        this.PokazPoNumerze(this.PobierzIloscPaneli());
      else
        this.PokazPoNumerze(iNumerPanela);
    }

    /// <summary>
    /// The same rebuild as DodajKontrolki without new controls, refilling to the current size with
    /// the stored spacing.
    /// </summary>
    public void PrzebudujPanelPozostawWidoczne()
    {
      int t_iNumerPanela = this.PobierzNumerWyswietlanegoPanela();
      System.Collections.Generic.List<Control> kontrolkiWszystkie = new System.Collections.Generic.List<Control>();
      for (int index = 1; index <= this.m_iIloscPaneli; ++index)
      {
        foreach (Control control in ((Panel) this.m_alListaPaneli[index - 1]).Controls)
          kontrolkiWszystkie.Add(control);
      }
      for (int index = 1; index <= this.m_iIloscPaneli; ++index)
      {
        while (((Panel) this.m_alListaPaneli[index - 1]).Controls.Count > 0)
          ((Panel) this.m_alListaPaneli[index - 1]).Controls.RemoveAt(0);
      }
      this.WyczyscListePaneli();
      this.DodajPanel();
      this.WypelnijPanel(this.m_iOdstepX, this.m_iOdstepY, kontrolkiWszystkie);
      kontrolkiWszystkie.Clear();
      if (t_iNumerPanela > this.PobierzIloscPaneli())
        this.PokazPoNumerze(this.PobierzIloscPaneli());
      else
        this.PokazPoNumerze(t_iNumerPanela);
    }

    /// <summary>
    /// Like WypelnijPanel, but it also adds "&gt;&gt;" and "&lt;&lt;" paging buttons, and the whole
    /// fill runs between SuspendLayout and ResumeLayout. In table mode an empty list does nothing.
    /// </summary>
    public void WypelnijPanelZKlawiszamiNastepnyPoprzedni(int iOdstepX, int iOdstepY, System.Collections.Generic.List<Control> kontrolki)
    {
      this.SuspendLayout();
      this.m_iOdstepX = iOdstepX;
      this.m_iOdstepY = iOdstepY;
      if (this.m_bCzyTlp && kontrolki.Count > 0)
      {
        int iSzerokosc = kontrolki[0].Width;
        int iWysokosc = kontrolki[0].Height;
        int iWierszy = (int) Math.Round((Decimal) this.Height / (Decimal) iWysokosc);
        int iKolumn = (int) Math.Round((Decimal) this.Width / (Decimal) iSzerokosc);
        System.Collections.Generic.List<Control> kontrolkiZPrzyciskami = new System.Collections.Generic.List<Control>();
        // Example with 16 cells: items 1 to 15 take slots 0 to 14. Before item 16 the count is 15,
        // so ">>" takes slot 15, the last of page 1, and "<<" takes slot 16, the first of page 2.
        // A pair is only inserted ahead of a further item, so the final page gets no ">>".
        foreach (Control kontrolka in kontrolki)
        {
          // In table mode a ">>" and "<<" pair is inserted whenever the next item would take the
          // last cell of a page, so each page ends with ">>" and each later page starts with "<<".
          if ((kontrolkiZPrzyciskami.Count + 1) % (iWierszy * iKolumn) == 0)
          {
            Control btnNastepny;
            Control btnPoprzedni;
            // Buttons take the runtime type of the item about to be placed, matched by class name,
            // with BtnButton for any other type; their size and font come from that item.
            switch (kontrolka.GetType().Name)
            {
              case "BtnButtonPOS":
                btnNastepny = new BtnButtonPOS();
                btnPoprzedni = new BtnButtonPOS();
                break;
              case "BtnDataButton":
                btnNastepny = new BtnDataButton();
                btnPoprzedni = new BtnDataButton();
                break;
              default:
                btnNastepny = new BtnButton();
                btnPoprzedni = new BtnButton();
                break;
            }
            btnNastepny.Size = new Size(kontrolka.Width, kontrolka.Height);
            btnNastepny.Text = ">>";
            btnNastepny.Visible = true;
            btnNastepny.Font = kontrolka.Font;
            btnNastepny.Click += new EventHandler(this.btnNext_Click);
            kontrolkiZPrzyciskami.Add(btnNastepny);
            btnPoprzedni.Size = new Size(kontrolka.Width, kontrolka.Height);
            btnPoprzedni.Text = "<<";
            btnPoprzedni.Visible = true;
            btnPoprzedni.Font = kontrolka.Font;
            btnPoprzedni.Click += new EventHandler(this.btnPrev_Click);
            kontrolkiZPrzyciskami.Add(btnPoprzedni);
          }
          kontrolkiZPrzyciskami.Add(kontrolka);
        }
        // The widened list then goes through the plain table fill.
        this.WypelnijPanel(iOdstepX, iOdstepY, kontrolkiZPrzyciskami);
      }
      else if (!this.m_bCzyTlp)
      {
        // Flow mode places every item as if it had the first item's size.
        Control pStrona = this.PobierzOstatniPanel();
        Point point = new Point(0, 0);
        int iWysokoscWiersza = 0;
        if (kontrolki.Count > 0)
        {
          string name = kontrolki[0].GetType().Name;
          int iSzerokosc = kontrolki[0].Width;
          int iWysokosc = kontrolki[0].Height;
          int index = 0;
          while (index < kontrolki.Count)
          {
            Control ctrl = kontrolki[index];
            // True when neither another cell fits to the right nor another row fits below and at
            // least two items remain; that cell then takes ">>" and the next page starts with
            // "<<". Example: 300x200 panel, 100x80 items, spacing 10: row 1 holds two items and
            // row 2 starts at Y 90. At X 110, 110 + 210 > 300 and 90 + 170 > 200, so ">>" goes
            // there and the page holds three items.
            if (point.X + 2 * iSzerokosc + iOdstepX > this.Width && point.Y + 2 * iWysokosc + iOdstepY > this.Height && index + 1 < kontrolki.Count)
            {
              Control btnNastepny;
              Control btnPoprzedni;
              switch (name)
              {
                case "BtnButtonPOS":
                  btnNastepny = new BtnButtonPOS();
                  btnPoprzedni = new BtnButtonPOS();
                  break;
                case "BtnDataButton":
                  btnNastepny = new BtnDataButton();
                  btnPoprzedni = new BtnDataButton();
                  break;
                default:
                  btnNastepny = new BtnButton();
                  btnPoprzedni = new BtnButton();
                  break;
              }
              btnNastepny.Size = new Size(iSzerokosc, iWysokosc);
              btnNastepny.Text = ">>";
              btnNastepny.Visible = true;
              btnNastepny.Location = point;
              btnNastepny.Font = kontrolki[index - 1].Font;
              btnNastepny.Click += new EventHandler(this.btnNext_Click);
              pStrona.Controls.Add(btnNastepny);
              point.X = point.X + iSzerokosc + iOdstepX;
              if (iWysokosc >= iWysokoscWiersza)
                iWysokoscWiersza = iWysokosc;
              btnPoprzedni.Size = new Size(iSzerokosc, iWysokosc);
              btnPoprzedni.Text = "<<";
              btnPoprzedni.Visible = true;
              // The current item is not consumed; it goes onto the new page after "<<".
              this.DodajPanel();
              pStrona = this.PobierzOstatniPanel();
              point = new Point(0, 0);
              btnPoprzedni.Location = point;
              btnPoprzedni.Font = kontrolki[index - 1].Font;
              btnPoprzedni.Click += new EventHandler(this.btnPrev_Click);
              pStrona.Controls.Add(btnPoprzedni);
              point.X = point.X + iSzerokosc + iOdstepX;
              if (iWysokosc >= iWysokoscWiersza)
                iWysokoscWiersza = iWysokosc;
            }
            else if (point.X + iSzerokosc <= this.Width || point.X == 0)
            {
              if (point.Y + iWysokosc <= this.Height || point.Y == 0)
              {
                ctrl.Location = point;
                pStrona.Controls.Add(ctrl);
                point.X = point.X + iSzerokosc + iOdstepX;
                if (iWysokosc >= iWysokoscWiersza)
                  iWysokoscWiersza = iWysokosc;
                ++index;
              }
              else
              {
                // As in WypelnijPanel, a new page is started and the current item is retried at
                // its top-left.
                this.DodajPanel();
                pStrona = this.PobierzOstatniPanel();
                point = new Point(0, 0);
              }
            }
            else
            {
              point.X = 0;
              point.Y = point.Y + iWysokoscWiersza + iOdstepY;
              iWysokoscWiersza = 0;
            }
          }
        }
      }
      // Matches the SuspendLayout at the top on every path.
      this.ResumeLayout();
    }

    /// <summary>
    /// Hides and disposes every page and every control still on one, then resets the list, the
    /// count and the shown number to 1. Exceptions in the loop are ignored, and Controls.Clear then
    /// removes any remaining page without disposing it. Afterwards there are no pages until
    /// DodajPanel runs.
    /// </summary>
    public void WyczyscListePaneli()
    {
      try
      {
        while (this.Controls.Count > 0)
        {
          Control pStrona = this.Controls[0];
          pStrona.Visible = false;
          while (pStrona.Controls.Count > 0)
          {
            Control kontrolka = pStrona.Controls[0];
            kontrolka.Visible = false;
            pStrona.Controls.Remove(kontrolka);
            kontrolka.Dispose();
          }
          pStrona.Controls.Clear();
          this.Controls.Remove(pStrona);
          pStrona.Dispose();
        }
      }
      catch
      {
      }
      this.Controls.Clear();
      this.m_alListaPaneli.Clear();
      this.m_iIloscPaneli = 0;
      this.m_iWyswietlanyPanel = 1;
    }

    /// <summary>
    /// Signature of ClickPanel handlers; the second argument is a CancelEventArgs.
    /// </summary>
    public delegate void OnClickPanelEventHandler(object sender, CancelEventArgs cea);
  }
}
