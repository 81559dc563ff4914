/*
 * Extends the booking refresh data with a settable ChartGridResource, carrying the resource and
 * booking being edited alongside the inherited hotel flag, booking id and Cancel flag.
 */
using Kontrolki.ChartGrid.Components;
namespace Kontrolki.ChartGrid.EventArguments
{
    /// <summary>
    /// Dane potrzebne do edycji rezerwacji
    /// </summary>
    public class ResourceBookingChangingEventArgs : ResourceBookingRefreshSourceEventArgs
    {
        /// <summary>
        /// Stays null until ChartGridResource is assigned; the constructor leaves it unset.
        /// </summary>
        private ChartGridResource _chartGridResource;

        public ResourceBookingChangingEventArgs(bool isHotel, long bookingId)
            : base(isHotel, bookingId)
        {
        }
        
        /// <summary>
        /// Zasób i rezerwacja
        /// </summary>
        public ChartGridResource ChartGridResource
        {
            get { return _chartGridResource; }
            set { _chartGridResource = value; }
        }

    }
}
