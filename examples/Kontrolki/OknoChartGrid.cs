/*
 * OknoChartGrid hands ZasobyPrzykladowe to a ChartGrid as its data source. When a booking is made
 * or moved, the form writes the change into that source and calls Wczytaj, which initializes the
 * chart for tomorrow to three days ahead and refreshes it. The chart then asks GetChartResources
 * for rows again, and that method rebuilds them from the in-memory lists on every call. In
 * automatic mode a WinForms timer selects cells, clicks the chart's own menu item and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Kontrolki;
using Kontrolki.ChartGrid.Components;
using Kontrolki.ChartGrid.Enums;
using Kontrolki.ChartGrid.EventArguments;

namespace KontrolkiPrzyklad
{
    /// <summary>
    /// The booking chart (ChartGrid) over four spa resources and two bookings, on the first page of
    /// a tab control; the second page holds a calendar. Drag over free slots to book them, click a
    /// booking and drag it to move it; both are printed to stdout. With auto it books three slots
    /// of "Masaż 2" at 10:00 by itself (the chart's own "Rezerwuj" menu item) and closes.
    /// </summary>
    public class OknoChartGrid : Form
    {
        readonly ZasobyPrzykladowe m_zasoby = new ZasobyPrzykladowe();
        /// <summary>
        /// The chart shows 30-minute slots from hour 8 to 12, over at most three days.
        /// </summary>
        readonly ChartGrid m_grafik = new ChartGrid { Dock = DockStyle.Fill, ChartInterval = 30, BeginHour = 8, EndHour = 12, MaxDays = 3 };

        public OknoChartGrid(bool auto)
        {
            Text = "ChartGrid";
            Size = new Size(900, 420);
            m_grafik.ChartGridDataSource = m_zasoby;
            m_grafik.BookResources += (s, e) =>
            {
                foreach (var r in e.BookingInfoCollection)
                {
                    Console.WriteLine("Rezerwacja: {0} {1:yyyy-MM-dd HH:mm}-{2:HH:mm}", r.ResourceName, r.BookedFrom, r.BookedTo);
                    // Each booked range becomes a new in-memory booking with the next
                    // ReservationId.
                    m_zasoby.Dodaj(r.ResourceId, r.BookedFrom, r.BookedTo, "Nowa rezerwacja");
                }
                // Reloads the chart so it shows the booking just stored.
                Wczytaj();
            };
            m_grafik.ChartGridResourceDateChanged += (s, e) =>
            {
                Console.WriteLine("Przeniesiono rezerwację {0}: zasób {1}, {2:yyyy-MM-dd HH:mm}-{3:HH:mm}", e.ReservationId, e.NewResourceId, e.NewBeginDate, e.NewEndDate);
                // One ChartInterval (30 minutes) is added to NewEndDate before storing; an event
                // ending at 11:00 is stored as ending at 11:30.
                m_zasoby.Przenies(e.ReservationId, e.NewResourceId, e.NewBeginDate, e.NewEndDate.AddMinutes(m_grafik.ChartInterval));
                Wczytaj();
            };
            var podpowiedz = new ToolTip();
            // Shows the resource's text at the pointer for 2000 ms.
            m_grafik.ShowReservationTooltip += (s, e) => podpowiedz.Show(e.Resource.GetDisplayText(), m_grafik, e.Location, 2000);
            Wczytaj();

            var zakladki = new TcTabControl { Dock = DockStyle.Fill };
            var strona = new TpTabPage { Text = "Grafik" };
            var drukuj = new Button { Text = "Podgląd wydruku", Dock = DockStyle.Bottom };
            drukuj.Click += (s, e) => m_grafik.ShowCustomPrintPreview();
            strona.Controls.Add(m_grafik);
            strona.Controls.Add(drukuj);
            var kalendarz = new TpTabPage { Text = "Kalendarz" };
            kalendarz.Controls.Add(new Kalendarz { Dock = DockStyle.Fill });
            zakladki.Controls.Add(strona);
            zakladki.Controls.Add(kalendarz);
            Controls.Add(zakladki);
            // Starts the automation only once the window is on screen.
            if (auto) Shown += (s, e) => Automat();
        }

        void Wczytaj()
        {
            // Covers Today+1 to Today+3. GetChartResources receives these dates and counts the
            // whole last day.
            m_grafik.Initialize(DateTime.Today.AddDays(1), DateTime.Today.AddDays(3), ChartGridVisibleType.Resources, false);
            m_grafik.RefreshData();
        }

        /// <summary>Selects the slots 10:00, 10:30 and 11:00 of the first day on the fourth row (Masaż 2) and books them.</summary>
        void Automat()
        {
            var czas = new Timer { Interval = 500 };
            int krok = 0;
            czas.Tick += (s, e) =>
            {
                // The first tick (at 500 ms) books. Later ticks only count, and the seventh tick,
                // about 3.5 s after start, stops the timer and closes the form.
                if (krok++ == 0)
                {
                    // Three cells wide, starting at column 4 of row 3.
                    m_grafik.Cells.Selection = new Rectangle(4, 3, 3, 1);
                    // First throws if the menu has no "Rezerwuj" item.
                    m_grafik.ChartGridContextMenuItems.First(m => m.Text == "Rezerwuj").PerformClick();
                }
                else if (krok > 6) { czas.Stop(); Close(); }
            };
            czas.Start();
        }

        public static int Uruchom(bool auto)
        {
            // Application.Run blocks until the form closes, so 0 is returned only afterwards.
            Application.Run(new OknoChartGrid(auto));
            return 0;
        }
    }

    /// <summary>
    /// The chart's data: resources in two groups and their bookings, kept in memory. Each call
    /// gives one row per resource (first day, hour 0) and one row per booking of that resource.
    /// </summary>
    class ZasobyPrzykladowe : IChartGridDataSource
    {
        /// <summary>
        /// Each entry is {group, name}. A resource's ResourceId is its index plus one, so "Sauna"
        /// is 4.
        /// </summary>
        readonly string[][] m_zasoby = { new[] { "Masaże", "Masaż 1" }, new[] { "Masaże", "Masaż 2" }, new[] { "Baseny", "Basen" }, new[] { "Baseny", "Sauna" } };
        readonly List<ChartGridResource> m_rezerwacje = new List<ChartGridResource>();
        /// <summary>
        /// Last number given; bookings are numbered 1, 2, 3 and so on.
        /// </summary>
        long m_numer;

        public ZasobyPrzykladowe()
        {
            var jutro = DateTime.Today.AddDays(1);
            // Booking 1 is Masaż 1 tomorrow 9:00 to 10:30; booking 2 is Basen the day after, 8:30
            // to 11:00.
            Dodaj(1, jutro.AddHours(9), jutro.AddHours(10.5), "Kowalska");
            Dodaj(3, jutro.AddDays(1).AddHours(8.5), jutro.AddDays(1).AddHours(11), "Nowak");
        }

        public ChartGridAppearanceSettings ApperanceSettings { get; } = new ChartGridAppearanceSettings
        {
            SingleReservationWithoutConfirmBackColor = Color.SteelBlue, SingleReservationWithoutConfirmForeColor = Color.White,
            SingleReservationWithConfirmBackColor = Color.SeaGreen, SingleReservationWithConfirmForeColor = Color.White,
            EditResourceBackColor = Color.Orange, EditResourceForeColor = Color.Black, CursorColor = Color.FromArgb(40, Color.Gold),
            ResourceGridBackColor = Color.White, ResourceGridForeColor = Color.Silver, VerticatSpearatorColor = Color.Gray,
            SelectionFirstColor = Color.LightSkyBlue, SelectionSecondColor = Color.DeepSkyBlue, WeekendDaysColor = Color.MistyRose
        };

        /// <summary>The sauna opens at 9.</summary>
        public bool IsOpen(ChartGridResource resource) { return resource.ResourceId != 4 || resource.Hour >= 9; }

        public void Dodaj(int zasob, DateTime od, DateTime @do, string klient)
        {
            m_numer++;
            m_rezerwacje.Add(new ChartGridResource { ResourceId = zasob, ReservationId = m_numer, BookingDetailId = m_numer, BookedFrom = od, BookedTo = @do, CustomerName = klient, IsBooked = true });
        }

        public void Przenies(long rezerwacja, int zasob, DateTime od, DateTime @do)
        {
            // First throws InvalidOperationException when no booking has this id.
            var r = m_rezerwacje.First(x => x.ReservationId == rezerwacja);
            r.ResourceId = zasob; r.BookedFrom = od; r.BookedTo = @do;
        }

        public List<ChartGridResource> GetChartResources(DateTime dateFrom, DateTime dateTo, ChartGridVisibleType visibleType, bool CzyPokazywacZakonczone, int LOKID)
        {
            // Builds the plain row for index i. Booking rows start from the same row, so they
            // carry their resource's group, name and order.
            Func<int, ChartGridResource> wiersz = i => new ChartGridResource
            {
                ResourceId = i + 1, ResourceGroupName = m_zasoby[i][0], ResourceName = m_zasoby[i][1], SortOrder = (byte)i, Period = dateFrom.Date
            };
            var wynik = Enumerable.Range(0, m_zasoby.Length).Select(wiersz).ToList();
            // Overlap test covering dateTo's whole day: a booking counts if it ends after dateFrom
            // and starts before midnight after dateTo. The last three parameters are not used.
            foreach (var b in m_rezerwacje.Where(b => b.BookedTo > dateFrom && b.BookedFrom < dateTo.AddDays(1)))
            {
                var r = wiersz(b.ResourceId - 1);
                r.ReservationId = b.ReservationId; r.BookingDetailId = b.BookingDetailId; r.CustomerName = b.CustomerName;
                r.BookedFrom = b.BookedFrom; r.BookedTo = b.BookedTo; r.IsBooked = true;
                wynik.Add(r);
            }
            return wynik;
        }
    }
}
