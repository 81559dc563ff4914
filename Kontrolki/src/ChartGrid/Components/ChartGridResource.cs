using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.Components
{
    /// <summary>
    /// One slot of the chart: a resource on a day (Period), hour and minute (Interval), with the
    /// booking that covers it, if any. The data source gives one row per resource (day 0, hour 0)
    /// and one per booking; ChartGridIntervalHelper copies them into slots. Rows of the same
    /// resource and slot are equal.
    /// </summary>
    public class ChartGridResource : ICloneable
    {
        public int ResourceId { get; set; }
        public string ResourceName { get; set; }
        public string ResourceGroupName { get; set; }
        public byte SortOrder { get; set; }
        public string RoomStatus { get; set; }
        public DateTime Period { get; set; }
        public int Hour { get; set; }
        public int Interval { get; set; }

        /// <summary>The start of the slot: Period's day plus Hour and Interval minutes.</summary>
        public DateTime BookingDate { get { return Period.Date.AddHours(Hour).AddMinutes(Interval); } }

        public bool IsBooked { get; set; }
        public bool IsFirstBookedPeriod { get; set; }
        public bool IsLastBookedPeriod { get; set; }
        public bool IsSelected { get; set; }
        public bool IsModifying { get; set; }
        public bool CancelBooking { get; set; }
        public DateTime BookedFrom { get; set; }
        public DateTime BookedTo { get; set; }
        public DateTime BookedFromChartGridTime { get; set; }
        public DateTime BookedToChartGridTime { get; set; }
        public long ReservationId { get; set; }
        public long BookingDetailId { get; set; }
        public int BookingNumber { get; set; }
        public int OperatorId { get; set; }
        public int InterventionId { get; set; }
        public string InterventionName { get; set; }
        public string CustomerName { get; set; }
        public string Description { get; set; }
        public ConfirmType ConfirmType { get; set; }
        public bool IsResourceRequireOperator { get; set; }
        public bool IsResourceRquireOpenHours { get; set; }
        public bool IsRoom { get; set; }
        public bool IsGroup { get; set; }
        public bool IsArchive { get; set; }
        public bool CzyAwaria { get; set; }
        public List<ChartGridGuest> Guests { get; private set; } = new List<ChartGridGuest>();
        internal Point Location { get; set; }
        internal SelectionResourcePlace SelectionPlace { get; set; }

        /// <summary>Some guest of the booking has checked in.</summary>
        public bool IsCheckIn { get { return Guests.Any(g => g.IsCheckIn); } }

        /// <summary>A GuestComingLeavingStatus value for the arrival end of the booking.</summary>
        public int GuestCommingStatus { get { return (int)(IsCheckIn ? GuestComingLeavingStatus.ComeResource : GuestComingLeavingStatus.WaitingForResource); } }

        /// <summary>A GuestComingLeavingStatus value for the departure end: left once a checked-in
        /// guest's check-out time has passed.</summary>
        public int GuestLeavingStatus
        {
            get { return Guests.Any(g => g.IsCheckIn && g.CheckOutDate <= DateTime.Now) ? (int)GuestComingLeavingStatus.LeftResource : GuestCommingStatus; }
        }

        public bool IsEqual(DateTime date) { return BookingDate == date; }

        /// <summary>The text drawn along the booking: customer, then intervention.</summary>
        public string GetDisplayText()
        {
            return string.Join(" ", new[] { CustomerName, InterventionName }.Where(t => !string.IsNullOrEmpty(t)));
        }

        /// <summary>A copy with its own guest list.</summary>
        public object Clone()
        {
            var c = (ChartGridResource)MemberwiseClone();
            c.Guests = new List<ChartGridGuest>(Guests);
            return c;
        }

        public override bool Equals(object obj)
        {
            var r = obj as ChartGridResource;
            return r != null && r.ResourceId == ResourceId && r.Period == Period && r.Hour == Hour && r.Interval == Interval;
        }

        public override int GetHashCode() { return ResourceId ^ Period.GetHashCode() ^ (Hour << 8) ^ (Interval << 16); }
    }
}
