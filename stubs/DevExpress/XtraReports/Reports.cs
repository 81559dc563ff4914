// Stand-in for DevExpress.XtraReports (DevExpress WinForms reporting), the part a pivot print uses:
// a report of bands holding pivot grids, shown in Windows Forms' own print preview.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.PivotGrid;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI.PivotGrid;

namespace DevExpress.XtraReports.UI
{
    public class XRControl { }
    public class XRControlCollection : Collection<XRControl> { }
    public class Band { public XRControlCollection Controls { get; } = new XRControlCollection(); }
    public class DetailBand : Band { }
    public class BandCollection : Collection<Band> { }
    public class XRPageSettings { public bool Landscape { get; set; } }

    public class XRPivotGridOptionsPrint
    {
        public XRPageSettings PageSettings { get; } = new XRPageSettings();
        public DefaultBoolean PrintFilterHeaders { get; set; }
        public bool PrintHeadersOnEveryPage { get; set; }
        public bool PrintUnusedFilterFields { get; set; }
    }

    /// <summary>A pivot table on paper: field values as headers, each cell's sum of the data field.</summary>
    public class XRPivotGrid : XRControl
    {
        public event EventHandler<CustomExportCellEventArgs> PrintCell;
        public event PivotCellDisplayTextEventHandler CustomCellDisplayText;
        public event PivotFieldDisplayTextEventHandler FieldValueDisplayText;
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection(() => { });
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public XRPivotGridOptionsPrint OptionsPrint { get; } = new XRPivotGridOptionsPrint();
        public PrefilterBase Prefilter { get; } = new PrefilterBase(() => { });

        string Wartosc(PivotGridField p, object v)
        {
            var e = new PivotFieldDisplayTextEventArgs(p, v);
            FieldValueDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        /// <summary>Draws the part of the table from column k0 and row w0 that fits in r; returns
        /// how many columns and rows it drew.</summary>
        internal Size Rysuj(Graphics g, Font f, Rectangle r, int k0, int w0)
        {
            var u = new PivotUklad(DataSource, DataMember, Fields, Prefilter.Criteria, null);
            const int h = 16;
            int sn = u.PolaWierszy.Sum(p => p.Width), wn = u.PolaKolumn.Count * h;
            int sk = Math.Max(8, u.PolaKolumn.Count == 0 ? 100 : u.PolaKolumn.Last().Width);
            int nk = Math.Max(1, Math.Min(u.Kolumny.Count - k0, (r.Width - sn) / sk)), nw = Math.Max(1, Math.Min(u.Wiersze.Count - w0, (r.Height - wn) / h));
            var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.Character };
            Action<Rectangle, string, Color> komorka = (rc, t, kolor) =>
            {
                if (!kolor.IsEmpty) using (var b = new SolidBrush(kolor)) g.FillRectangle(b, rc);
                g.DrawRectangle(Pens.Gray, rc);
                g.DrawString(t, f, Brushes.Black, rc, sf);
            };
            for (int n = 0; n < u.PolaKolumn.Count; n++)
                for (int k = k0; k < k0 + nk; k++)
                    komorka(new Rectangle(r.Left + sn + (k - k0) * sk, r.Top + n * h, sk, h), Wartosc(u.PolaKolumn[n], u.Kolumny[k][n]), Color.Gainsboro);
            for (int w = w0; w < w0 + nw; w++)
            {
                int x = r.Left, y = r.Top + wn + (w - w0) * h;
                for (int n = 0; n < u.PolaWierszy.Count; x += u.PolaWierszy[n++].Width)
                    komorka(new Rectangle(x, y, u.PolaWierszy[n].Width, h), Wartosc(u.PolaWierszy[n], u.Wiersze[w][n]), Color.Gainsboro);
                for (int k = k0; k < k0 + nk; k++)
                {
                    var t = new PivotCellDisplayTextEventArgs(u, k, w, Convert.ToString(u.Suma(k, w)));
                    CustomCellDisplayText?.Invoke(this, t);
                    var e = new CustomExportCellEventArgs(u.Suma(k, w));
                    PrintCell?.Invoke(this, e);
                    komorka(new Rectangle(x + (k - k0) * sk, y, sk, h), t.DisplayText, e.Brick.BackColor);
                }
            }
            return new Size(nk, nw);
        }
    }

    /// <summary>Prints the pivot grids of its bands, split into pages across and down.</summary>
    public class XtraReport : Component
    {
        public BandCollection Bands { get; } = new BandCollection();
        public bool Landscape { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        public void ShowPreview()
        {
            var doc = new PrintDocument();
            doc.DefaultPageSettings.Landscape = Landscape;
            doc.DefaultPageSettings.Margins = Margins;
            var siatki = Bands.SelectMany(b => b.Controls.OfType<XRPivotGrid>()).ToList();
            int s = 0, k = 0, w = 0;
            doc.BeginPrint += (o, e) => { s = k = w = 0; };
            doc.PrintPage += (o, e) =>
            {
                using (var f = new Font("Arial", 7f))
                {
                    if (s >= siatki.Count) return;
                    var z = siatki[s].Rysuj(e.Graphics, f, e.MarginBounds, k, w);
                    var u = new PivotUklad(siatki[s].DataSource, siatki[s].DataMember, siatki[s].Fields, siatki[s].Prefilter.Criteria, null);
                    k += z.Width;
                    if (k >= u.Kolumny.Count) { k = 0; w += z.Height; }
                    if (w >= u.Wiersze.Count) { w = 0; s++; }
                    e.HasMorePages = s < siatki.Count;
                }
            };
            new PrintPreviewDialog { Document = doc, Width = 800, Height = 600 }.Show();
        }
    }
}

namespace DevExpress.XtraReports.UI.PivotGrid
{
    public class XRPivotGridField : PivotGridField
    {
        public XRPivotGridField() { }
        public XRPivotGridField(string fieldName, PivotArea area) : base(fieldName, area) { }
        public PivotGroupInterval GroupInterval { get; set; }
        internal override object Grupuj(object v)
        {
            return GroupInterval == PivotGroupInterval.DateDayOfWeek && v is DateTime ? (object)((DateTime)v).DayOfWeek
                : GroupInterval == PivotGroupInterval.Date && v is DateTime ? ((DateTime)v).Date : v;
        }
    }

    public class CustomExportCellEventArgs : EventArgs
    {
        internal CustomExportCellEventArgs(object v) { Value = v; }
        public object Value { get; private set; }
        public VisualBrick Brick { get; } = new VisualBrick();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
