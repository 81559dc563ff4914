/*
 * Event data that adds a chart resource list to the hotel flag held by the base class. The
 * internal constructor limits creation to this assembly, and the list reference is kept as passed.
 */
using System.Collections.Generic;
using Kontrolki.ChartGrid.Components;

namespace Kontrolki.ChartGrid.EventArguments
{
    public class ResourceBookingInfoEventArgs : ResourceBookingRefreshSourceEventArgs
    {
        private readonly IList<ChartGridResource> _bookingInfoCollection;

        internal ResourceBookingInfoEventArgs(bool isHotel, IList<ChartGridResource> bookingInfoCollection)
            : base(isHotel)
        {
            _bookingInfoCollection = bookingInfoCollection;
        }

        public IList<ChartGridResource> BookingInfoCollection
        {
            get { return _bookingInfoCollection; }
        }
    }
}
