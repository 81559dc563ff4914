/*
 * Tests the ChartGrid control on a real form. ZWykresem builds a chart over Dane's fixed rows,
 * initializes it and passes it to each test body. Tests read cells back with
 * CreateDrillDownDataSource, and drive selection and dragging through Wykres. Wykres finds a
 * cell's pixel with CalcHitInfo and calls the control's protected mouse handlers. Results are
 * checked through the BookResources and ChartGridResourceDateChanged events, so each scenario
 * depends on the order of its down, move and up calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPivotGrid;
using Kontrolki.ChartGrid.Components;
using Kontrolki.ChartGrid.Enums;
using Kontrolki.ChartGrid.EventArguments;
using Xunit;

namespace Tests.Kontrolki
{
    /// <summary>ChartGrid in half-hour slots from 8 to 10 over two days: resources A and B, and one
    /// booking of A tomorrow 9:00-10:00.</summary>
    public class ChartGridTests
    {
        /// <summary>
        /// Every expected date is built from this value, so the tests follow the day they run on
        /// and match the range ZWykresem passes to Initialize.
        /// </summary>
        static readonly DateTime Jutro = DateTime.Today.AddDays(1);

        /// <summary>
        /// Returns the same three rows whatever range or filter is asked for; the booking shares
        /// resource id 1 with the free A row, and the first test expects both on row 0.
        /// </summary>
        class Dane : IChartGridDataSource
        {
            public ChartGridAppearanceSettings ApperanceSettings { get; } = new ChartGridAppearanceSettings();
            public bool IsOpen(ChartGridResource resource) { return true; }
            public List<ChartGridResource> GetChartResources(DateTime dateFrom, DateTime dateTo, ChartGridVisibleType visibleType, bool czyZakonczone, int lokId)
            {
                Func<int, string, ChartGridResource> zasob = (id, nazwa) => new ChartGridResource { ResourceId = id, ResourceName = nazwa, ResourceGroupName = "G", Period = dateFrom };
                var rezerwacja = zasob(1, "A");
                rezerwacja.IsBooked = true; rezerwacja.ReservationId = 7; rezerwacja.BookingDetailId = 70;
                rezerwacja.BookedFrom = Jutro.AddHours(9); rezerwacja.BookedTo = Jutro.AddHours(10);
                return new List<ChartGridResource> { zasob(1, "A"), zasob(2, "B"), rezerwacja };
            }
        }

        /// <summary>The chart with its mouse reachable from the test.</summary>
        class Wykres : ChartGrid
        {
            /// <summary>
            /// co picks the handler: "ruch" move, "dol" down, "gora" up, any other text a click;
            /// MouseButtons.None makes a plain hover.
            /// </summary>
            public void Mysz(string co, MouseButtons b, int kolumna, int wiersz)
            {
                var p = Punkt(kolumna, wiersz);
                var e = new MouseEventArgs(b, 1, p.X, p.Y, 0);
                if (co == "ruch") OnMouseMove(e); else if (co == "dol") OnMouseDown(e); else if (co == "gora") OnMouseUp(e); else OnMouseClick(e);
            }

            Point Punkt(int kolumna, int wiersz)
            {
                // Scans in 5 px steps, row by row, and returns the first hit moved 2 px inward, so
                // a cell narrower than 5 px could be missed and raise the ArgumentException.
                for (int y = 0; y < 400; y += 5)
                    for (int x = 0; x < 2000; x += 5)
                    {
                        var c = CalcHitInfo(new Point(x, y)).CellInfo;
                        if (c != null && c.ColumnIndex == kolumna && c.RowIndex == wiersz) return new Point(x + 2, y + 2);
                    }
                throw new ArgumentException("no cell " + kolumna + "," + wiersz);
            }
        }

        static void ZWykresem(Action<Wykres> test)
        {
            using (var f = new Form { Size = new Size(900, 300) })
            {
                // The first test expects these settings to give 12 columns, six half-hour cells
                // per day over MaxDays 2.
                var w = new Wykres { Dock = DockStyle.Fill, ChartInterval = 30, BeginHour = 8, EndHour = 10, MaxDays = 2, ChartGridDataSource = new Dane() };
                w.ShowReservationTooltip += (s, e) => { };
                f.Controls.Add(w);
                f.Show();
                w.Initialize(Jutro, Jutro.AddDays(1), ChartGridVisibleType.Resources, false);
                test(w);
                f.Close();
            }
        }

        [Fact]
        public void Initialize_UkladaZasobyWKolejnychPolgodzinach()
        {
            ZWykresem(w =>
            {
                for (int wiersz = 0; wiersz < 2; wiersz++)
                    for (int k = 0; k < 12; k++)
                        using (var d = w.CreateDrillDownDataSource(k, wiersz))
                        {
                            // k / 6 picks the day, k % 6 / 2 adds whole hours and k % 2 a half
                            // hour; k = 9 gives the day after tomorrow at 9:30.
                            var slot = Jutro.AddDays(k / 6).AddHours(8 + k % 6 / 2).AddMinutes(30 * (k % 2));
                            Assert.Equal(1, d.RowCount);
                            Assert.Equal(wiersz == 0 ? "A" : "B", d.GetValue(0, "ResourceName"));
                            Assert.Equal(slot, ((DateTime)d.GetValue(0, "Period")).AddHours((int)d.GetValue(0, "Hour")).AddMinutes((int)d.GetValue(0, "Interval")));
                            // Only resource A in columns 2 and 3, tomorrow 9:00 and 9:30, lies
                            // inside the 9:00-10:00 booking.
                            Assert.Equal(wiersz == 0 && (k == 2 || k == 3), d.GetValue(0, "IsBooked"));
                        }
                // Indexes past the last column or row give an empty source, not an exception.
                Assert.Equal(0, w.CreateDrillDownDataSource(12, 0).RowCount);
                Assert.Equal(0, w.CreateDrillDownDataSource(0, 2).RowCount);
            });
        }

        [Fact]
        public void ZaznaczenieWolnychPol_RezerwujeJeOdPierwszegoDoKoncaOstatniego()
        {
            ZWykresem(w =>
            {
                var rezerwacje = new List<ChartGridResource>();
                w.BookResources += (s, e) => rezerwacje.AddRange(e.BookingInfoCollection);
                w.Mysz("dol", MouseButtons.Left, 0, 1);
                w.Mysz("ruch", MouseButtons.Left, 2, 1);
                w.Mysz("gora", MouseButtons.Left, 2, 1);
                var r = Assert.Single(rezerwacje);
                Assert.Equal(2, r.ResourceId);
                Assert.Equal(Jutro.AddHours(8), r.BookedFrom);
                // The end is the end of the last cell, 9:00 plus 30 minutes, and the three cells
                // come back as one booking.
                Assert.Equal(Jutro.AddHours(9.5), r.BookedTo);
            });
        }

        [Fact]
        public void ZaznaczenieNaRezerwacji_RezerwujeWolnePolaINieZmieniaJejPoczatku()
        {
            ZWykresem(w =>
            {
                var rezerwacje = new List<ChartGridResource>();
                w.BookResources += (s, e) => rezerwacje.AddRange(e.BookingInfoCollection);
                // Drags along A from 8:30 to 10:00, across the booked 9:00 and 9:30 cells.
                w.Mysz("dol", MouseButtons.Left, 1, 0);
                w.Mysz("ruch", MouseButtons.Left, 4, 0);
                w.Mysz("gora", MouseButtons.Left, 4, 0);
                // The booking splits the selection into two free runs, reported in order as 8:30
                // and 10:00.
                Assert.Equal(new[] { Jutro.AddHours(8.5), Jutro.AddHours(10) }, rezerwacje.Select(r => r.BookedFrom));
                // Column 3 still shows the booking's own 9:00 start.
                using (var d = w.CreateDrillDownDataSource(3, 0))
                    Assert.Equal(Jutro.AddHours(9), d.GetValue(0, "BookedFrom"));
            });
        }

        [Fact]
        public void PrzeciagniecieRezerwacji_ZglaszaNowyZasobIGodziny()
        {
            ZWykresem(w =>
            {
                ChartGridResourceDateChangedEventArgs zmiana = null;
                w.ChartGridResourceDateChanged += (s, e) => zmiana = e;
                // Hover, press, release and click on A's booked 9:00 cell come before the drag, in
                // the order a real click produces them.
                w.Mysz("ruch", MouseButtons.None, 2, 0);
                w.Mysz("dol", MouseButtons.Left, 2, 0);
                w.Mysz("gora", MouseButtons.Left, 2, 0);
                w.Mysz("klik", MouseButtons.Left, 2, 0);
                w.Mysz("ruch", MouseButtons.Left, 2, 0);
                // One row down, to B, and to column 4, 10:00, is reported as MovingDown.
                w.Mysz("ruch", MouseButtons.Left, 4, 1);
                w.Mysz("gora", MouseButtons.Left, 4, 1);
                Assert.NotNull(zmiana);
                Assert.Equal(7, zmiana.ReservationId);
                Assert.Equal(2, zmiana.NewResourceId);
                // The expected end is 10:30, one 30 minute cell after the new start.
                Assert.Equal(Jutro.AddHours(10), zmiana.NewBeginDate);
                Assert.Equal(Jutro.AddHours(10.5), zmiana.NewEndDate);
                Assert.Equal(ChartGridEditingMode.MovingDown, zmiana.EditingMode);
            });
        }
    }
}
