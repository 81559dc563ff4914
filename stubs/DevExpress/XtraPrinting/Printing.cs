// Stand-in for DevExpress.XtraPrinting (DevExpress WinForms), the part a grid's print preview
// uses: a link that prints a GridControl's rows under a page header and footer.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraPrinting
{
    public enum BrickAlignment { None, Near, Center, Far }
    public enum VerticalContentSplitting { Exact, Smart }

    public class PrintingSystem : Component { }
    public class VisualBrick { public Color BackColor { get; set; } }

    /// <summary>Up to three texts: left, centre and right of the page's band.</summary>
    public class PageArea
    {
        public StringCollection Content { get; } = new StringCollection();
        public BrickAlignment LineAlignment { get; set; } = BrickAlignment.Near;
    }

    public class PageHeaderFooter
    {
        public PageArea Header { get; } = new PageArea();
        public PageArea Footer { get; } = new PageArea();
    }

    public class PrintableComponentLink : Component
    {
        public PrintingSystem PrintingSystem { get; set; }
        public object PageHeaderFooter { get; set; } = new PageHeaderFooter();
        public object Component { get; set; }
        public Size CustomPaperSize { get; set; }
        public bool Landscape { get; set; }
        public VerticalContentSplitting VerticalContentSplitting { get; set; }

        public void ShowPreview() { ShowPreview(UserLookAndFeel.Default); }

        /// <summary>Opens a preview of the grid's visible columns and rows, page by page; any
        /// other control is printed as its picture, shrunk to the page.</summary>
        public void ShowPreview(UserLookAndFeel lookAndFeel)
        {
            var grid = Component as GridControl;
            var view = grid == null ? null : grid.MainView as GridView;
            var hf = PageHeaderFooter as PageHeaderFooter ?? new PageHeaderFooter();
            var doc = new PrintDocument();
            doc.DefaultPageSettings.Landscape = Landscape;
            int wiersz = 0, strona = 0;
            doc.BeginPrint += (s, e) => { wiersz = 0; strona = 0; };
            doc.PrintPage += (s, e) =>
            {
                var g = e.Graphics; var r = e.MarginBounds;
                using (var f = new Font("Arial", 9f))
                {
                    int h = f.Height + 4, naStronie = Math.Max(1, (r.Height - 4 * h) / h - 1);
                    int stron = view == null ? 1 : Math.Max(1, (view.RowCount + naStronie - 1) / naStronie);
                    strona++;
                    Pasek(g, f, hf.Header, new Rectangle(r.Left, r.Top - 2 * h, r.Width, 2 * h), strona, stron);
                    Pasek(g, f, hf.Footer, new Rectangle(r.Left, r.Bottom + 4, r.Width, 2 * h), strona, stron);
                    if (view != null)
                    {
                        var kol = view.VisibleColumns;
                        int suma = Math.Max(1, kol.Sum(c => c.Width)), y = r.Top;
                        Action<Func<XtraGrid.Columns.GridColumn, string>, bool> linia = (tekst, pogrub) =>
                        {
                            int x = r.Left;
                            foreach (var c in kol)
                            {
                                int w = c.Width * r.Width / suma;
                                var rc = new Rectangle(x, y, w, h);
                                g.DrawRectangle(Pens.Gray, rc);
                                g.DrawString(tekst(c), pogrub ? new Font(f, FontStyle.Bold) : f, Brushes.Black, Rectangle.Inflate(rc, -2, -1));
                                x += w;
                            }
                            y += h;
                        };
                        linia(c => c.Naglowek, true);
                        for (int n = 0; n < naStronie && wiersz < view.RowCount; n++, wiersz++) { int w0 = wiersz; linia(c => view.TekstKomorki(w0, c), false); }
                    }
                    else if (Component is Control)
                    {
                        var c = (Control)Component;
                        using (var bmp = new Bitmap(Math.Max(1, c.Width), Math.Max(1, c.Height)))
                        {
                            c.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                            float sk = Math.Min(1f, Math.Min(r.Width / (float)bmp.Width, r.Height / (float)bmp.Height));
                            g.DrawImage(bmp, r.Left, r.Top, bmp.Width * sk, bmp.Height * sk);
                        }
                    }
                    e.HasMorePages = strona < stron;
                }
            };
            new PrintPreviewDialog { Document = doc, Width = 800, Height = 600 }.Show();
        }

        static void Pasek(Graphics g, Font f, PageArea a, Rectangle r, int strona, int stron)
        {
            var flagi = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < a.Content.Count && i < 3; i++)
                using (var sf = new StringFormat { Alignment = flagi[i], LineAlignment = a.LineAlignment == BrickAlignment.Center ? StringAlignment.Center : StringAlignment.Near })
                    g.DrawString(string.Format(a.Content[i], strona, stron), f, Brushes.Black, r, sf);
        }
    }
}

namespace DevExpress.XtraPrinting.Localization
{
    public enum PreviewStringId { PageInfo_PageNumberOfTotal, PageFooter_PageInfoWithoutTotalNumberOrDateTimePart, ParametersPanel_CurrentValue_Pages }

    public class PreviewLocalizer
    {
        public static PreviewLocalizer Active { get; set; } = new PreviewLocalizer();
        public virtual string GetLocalizedString(PreviewStringId id)
        {
            switch (id)
            {
                case PreviewStringId.PageInfo_PageNumberOfTotal: return "Page {0} of {1}";
                case PreviewStringId.PageFooter_PageInfoWithoutTotalNumberOrDateTimePart: return "Page {0}";
                default: return "Pages";
            }
        }
    }
}
