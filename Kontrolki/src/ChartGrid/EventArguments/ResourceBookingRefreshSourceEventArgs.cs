/*
 * Carries data about a booking to refresh. The hotel flag and booking id are fixed at
 * construction. A mutable Cancel flag starts false and can be changed by whoever receives the
 * event.
 */
using System;

namespace Kontrolki.ChartGrid.EventArguments
{
    /// <summary>
    /// Dane rezerwacji do odœwie¿enia
    /// </summary>
    public class ResourceBookingRefreshSourceEventArgs : EventArgs
    {
        private readonly bool _isHotel;
        private readonly long _bookingId;
        /// <summary>
        /// The only writable field here, so Cancel is the single value a receiver can change.
        /// </summary>
        private bool _cancel;

        /// <summary>
        /// Chains to the two-argument constructor with booking id 0, so BookingId reads 0 when no
        /// booking is given.
        /// </summary>
        public ResourceBookingRefreshSourceEventArgs(bool isHotel)
            : this(isHotel, 0)
        {
        }


        public ResourceBookingRefreshSourceEventArgs(bool isHotel, long bookingId)
        {
            _isHotel = isHotel;
            _bookingId = bookingId;
        }        

        /// <summary>
        /// Rezerwacja do pobrania
        /// </summary>
        public long BookingId
        {
            get { return _bookingId; }
        } 
		
		public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        /// <summary>
        /// Czy zasób jest hotelowym?
        /// </summary>
        public bool IsHotel
        {
            get { return _isHotel; }
        }        
    }
}
