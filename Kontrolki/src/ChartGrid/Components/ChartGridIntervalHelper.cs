/*
 * Expands resource rows into one row per resource, day, hour and, optionally, minute slot for a
 * chart grid, and marks slots as booked. InsertIntervals first records bookings per ResourceId,
 * with times snapped to the slot grid by SetChartGridBookedDates. It then grows the rows day by
 * day, hour by hour and slot by slot, each step staging clones in _temporaryList before appending
 * them to _dataSource. IsResourceBooked compares slots with the recorded bookings and copies
 * booking details onto matching rows; all three collections are instance state emptied at the end
 * of each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kontrolki.ChartGrid.Components
{
    class ChartGridIntervalHelper
    {
        private readonly IList<ChartGridResource> _temporaryList = new List<ChartGridResource>();
        /// <summary>
        /// _dataSource is also the list handed back to the caller, so the next InsertIntervals call
        /// clears and refills the list a previous caller still holds.
        /// </summary>
        private readonly List<ChartGridResource> _dataSource = new List<ChartGridResource>();
        private readonly IDictionary<int, IList<ChartGridResource>> _bookedResources = new Dictionary<int, IList<ChartGridResource>>();

        public IList<ChartGridResource> InsertIntervals(IList<ChartGridResource> dataSource, int maxDays, int intervalInMinutes, int beginHour, int endHour)
        {
            // An interval of 0 becomes -1, which SetChartGridBookedDates reads as no slot
            // rounding; the original value still decides below whether minute slots are built.
            int iIntervalInMinutes = intervalInMinutes == 0 ? -1 : intervalInMinutes;
            _dataSource.Clear();

            foreach (ChartGridResource gridResource in dataSource)
            {
                // Rows with SortOrder 100, and rows already present by Contains, are not turned
                // into grid rows, but a booked one still has its booking recorded below.
                if (gridResource.SortOrder != 100 && !_dataSource.Contains(gridResource))
                {
                    _dataSource.Add(gridResource);
                }

                if (gridResource.IsBooked)
                {
                    if (!_bookedResources.ContainsKey(gridResource.ResourceId))
                    {
                        _bookedResources.Add(gridResource.ResourceId, new List<ChartGridResource>());
                    }

                    // This changes the caller's row (BookedTo and both chart times) before the
                    // clone is taken, so the stored booking carries the adjusted times.
                    SetChartGridBookedDates(gridResource, iIntervalInMinutes, beginHour, endHour);
                    ChartGridResource tmpResource = (ChartGridResource)gridResource.Clone();
                    _bookedResources[gridResource.ResourceId].Add(tmpResource);
                }
            }

            // Each original row covers day 0; the later days are staged and appended only after
            // the loop, because a List cannot be changed while foreach enumerates it.
            foreach (ChartGridResource resource in _dataSource)
            {
                InsertDays(resource, maxDays);
            }

            _dataSource.AddRange(_temporaryList);
            _temporaryList.Clear();

            foreach (ChartGridResource resource in _dataSource)
            {
                InsertHours(resource, beginHour, endHour);
            }

            _dataSource.AddRange(_temporaryList);
            _temporaryList.Clear();

            // Only a positive interval builds minute slots; otherwise booking state is computed
            // only by InsertHours, and only for the 0 to 1 hour range.
            if (intervalInMinutes > 0)
            {
                foreach (ChartGridResource resource in _dataSource)
                {
                    InsertMinutes(resource, intervalInMinutes);
                }

                _dataSource.AddRange(_temporaryList);
            }

            // When the working day does not start at hour 0, every row whose BookingDate hour is 0
            // is dropped from the result.
            if (beginHour != 0)
            {
                IList<ChartGridResource> dataSourceBegin15Hours = new List<ChartGridResource>();
                {
                    foreach (var gridResource in _dataSource)
                    {
                        if (gridResource.BookingDate.Hour != 0)
                        {
                            dataSourceBegin15Hours.Add(gridResource);
                        }
                    }

                    _dataSource.Clear();
                    _dataSource.AddRange(dataSourceBegin15Hours);
                }
            }

            _temporaryList.Clear();
            _bookedResources.Clear();
            // The caller's input list is emptied as well, so it holds nothing after this call.
            dataSource.Clear();

            return _dataSource;
        }

        /// <summary>
        /// Snaps a booking to the slot grid: with a 15-minute interval, 10:37 to 12:00 first
        /// becomes 10:37 to 11:45, because the end moves back one slot to the start of the last
        /// booked slot, and then gives chart times 10:30 to 11:45. Without an interval, the chart
        /// times equal the raw times.
        /// </summary>
        private static void SetChartGridBookedDates(ChartGridResource resource, int intervalInMinutes, int beginHour, int endHour)
        {
            if (intervalInMinutes != -1)
            {
                resource.BookedTo = resource.BookedTo.AddMinutes(-intervalInMinutes);
            }

            resource.BookedFromChartGridTime = resource.BookedFrom;
            resource.BookedToChartGridTime = resource.BookedTo;

            if (intervalInMinutes == -1) return;

            int bookedFromReminder = resource.BookedFrom.Minute % intervalInMinutes;
            int bookedToReminder = resource.BookedTo.Minute % intervalInMinutes;

            if (bookedFromReminder != 0)
            {
                var minute = resource.BookedFrom.Minute - bookedFromReminder;
                var division = bookedFromReminder / intervalInMinutes;
                var dateBookedFrom = new DateTime(resource.BookedFrom.Year, resource.BookedFrom.Month, resource.BookedFrom.Day, resource.BookedFrom.Hour, minute, 0);

                if (division != 0)
                {
                    dateBookedFrom = dateBookedFrom.AddMinutes(-(division * intervalInMinutes));
                }

                resource.BookedFromChartGridTime = dateBookedFrom;
            }

            if (bookedToReminder != 0)
            {
                var minute = resource.BookedTo.Minute - bookedToReminder;
                var division = bookedToReminder / intervalInMinutes;
                var dateBookedTo = new DateTime(resource.BookedTo.Year, resource.BookedTo.Month, resource.BookedTo.Day, resource.BookedTo.Hour, minute, 0);

                if (division != 0)
                {
                    dateBookedTo = dateBookedTo.AddMinutes(division * intervalInMinutes);
                }

                resource.BookedToChartGridTime = dateBookedTo;
            }

            //setting the case that booked date does not fit work hours
            if (beginHour > resource.BookedFrom.Hour)
            {
                // A booking starting before the working day is drawn from beginHour:00 of its
                // start date, e.g. 6:30 with beginHour 8 gives 8:00.
                resource.BookedFromChartGridTime = new DateTime(resource.BookedFrom.Year, resource.BookedFrom.Month, resource.BookedFrom.Day, beginHour, 0, 0);
            }

            if (endHour < resource.BookedTo.Hour)
            {
                // A booking ending after endHour is drawn to the last slot of that hour: with a
                // 15-minute interval, (60 / 15 - 1) * 15 = 45, so the end becomes endHour:45.
                resource.BookedToChartGridTime = new DateTime(resource.BookedTo.Year, resource.BookedTo.Month, resource.BookedTo.Day, endHour, (60 / intervalInMinutes - 1) * intervalInMinutes, 0);
            }
        }

        /// <summary>
        /// Stages clones for days 1 to maxDays - 1 after the row's Period; maxDays 3 gives two
        /// clones, and maxDays 1 or less gives none.
        /// </summary>
        private void InsertDays(ChartGridResource gridResource, int maxDays)
        {
            for (int i = 1; i < maxDays; i++)
            {
                ChartGridResource resource = (ChartGridResource)gridResource.Clone();
                resource.Period = gridResource.Period.AddDays(i);
                _temporaryList.Add(resource);
            }
        }

        private void InsertHours(ChartGridResource resource, int beginHour, int endHour)
        {
            for (int i = beginHour; i <= endHour; i++)
            {
                if (i == 0)
                {
                    if (beginHour == 0 && endHour == 1)
                    {
                        resource.IsBooked = IsResourceBooked(resource);
                    }

                    continue;
                }

                ChartGridResource tempResource = (ChartGridResource)resource.Clone();
                tempResource.Hour = i;
                // Booking is checked here only for the 0 to 1 hour range; other clones keep
                // whatever IsBooked Clone gave them until InsertMinutes, if it runs, recomputes
                // it.
                if (beginHour == 0 && endHour == 1)
                {
                    tempResource.IsBooked = IsResourceBooked(tempResource);
                }

                _temporaryList.Add(tempResource);
            }
        }

        private void InsertMinutes(ChartGridResource resource, int intervalInMinutes)
        {
            // There are 60 / interval slots per hour, e.g. 4 for 15 minutes at minutes 0, 15, 30
            // and 45; the row itself serves minute 0 with its Interval unchanged, and clones take
            // the rest.
            int division = 60 / intervalInMinutes;
            for (int i = 0; i < division; i++)
            {
                int minute = intervalInMinutes * i;

                if (minute == 0)
                {
                    resource.IsBooked = IsResourceBooked(resource);

                    continue;
                }

                ChartGridResource tempResource = (ChartGridResource)resource.Clone();
                tempResource.Interval = minute;
                tempResource.IsBooked = IsResourceBooked(tempResource);

                _temporaryList.Add(tempResource);
            }
        }

        /// <summary>
        /// A slot counts as booked when its date built from Period, Hour and Interval equals a
        /// booking's first or last chart slot, or when its BookingDate lies within BookedFrom to
        /// BookedTo inclusive; the first matching booking wins.
        /// </summary>
        private bool IsResourceBooked(ChartGridResource resource)
        {
            if (!_bookedResources.ContainsKey(resource.ResourceId))
            {
                return false;
            }

            foreach (int key in _bookedResources.Keys)
            {
                if (key == resource.ResourceId)
                {
                    foreach (ChartGridResource bookedResource in _bookedResources[key])
                    {
                        DateTime resourceDate = new DateTime(resource.Period.Year, resource.Period.Month, resource.Period.Day, resource.Hour, resource.Interval, 0);
                        // These flags are rewritten for each booking tried, so a row that matches
                        // none ends with both false.
                        resource.IsFirstBookedPeriod = resourceDate == bookedResource.BookedFromChartGridTime;
                        resource.IsLastBookedPeriod = resourceDate == bookedResource.BookedToChartGridTime;

                        bool booked = false;
                        if (resource.IsLastBookedPeriod || resource.IsFirstBookedPeriod)
                        {
                            booked = true;
                        }

                        if (!booked && resource.BookingDate >= bookedResource.BookedFrom && resource.BookingDate <= bookedResource.BookedTo)
                        {
                            booked = true;
                        }

                        if (booked)
                        {
                            resource.BookedFrom = bookedResource.BookedFrom;
                            resource.BookedTo = bookedResource.BookedTo;
                            resource.ReservationId = bookedResource.ReservationId;
                            resource.BookingDetailId = bookedResource.BookingDetailId;
                            resource.IsResourceRequireOperator = bookedResource.IsResourceRequireOperator;
                            resource.BookingNumber = bookedResource.BookingNumber;
                            resource.CustomerName = bookedResource.CustomerName;
                            resource.Description = bookedResource.Description;
                            resource.RoomStatus = bookedResource.RoomStatus;
                            resource.ConfirmType = bookedResource.ConfirmType;
                            resource.IsResourceRquireOpenHours = bookedResource.IsResourceRquireOpenHours;
                            resource.IsRoom = bookedResource.IsRoom;
                            resource.IsGroup = bookedResource.IsGroup;
                            resource.IsArchive = bookedResource.IsArchive;
                            resource.InterventionName = bookedResource.InterventionName;
                            resource.InterventionId = bookedResource.InterventionId;
                            resource.CzyAwaria = bookedResource.CzyAwaria;

                            // The row's guest list is replaced by the booking's guests rather than
                            // merged with them.
                            resource.Guests.Clear();

                            foreach (ChartGridGuest guest in bookedResource.Guests)
                            {
                                resource.Guests.Add(guest);
                            }
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
