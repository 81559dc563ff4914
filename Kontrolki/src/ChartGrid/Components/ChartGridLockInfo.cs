/*
 * Holds the details of a lock on a chart grid resource: the resource name, a workstation name, a
 * date range and whether the resource is a room. Every value is set once in the constructor and
 * exposed only through read-only properties.
 */
using System;

namespace Kontrolki.ChartGrid.Components
{
    public class ChartGridLockInfo
    {
        readonly bool _isRoom;
        readonly string _resourceName;
        readonly string _workstation;
        readonly DateTime _dateFrom;
        readonly DateTime _dateTo;

        /// <summary>
        /// Arguments are stored as given, with no null or date-order checks.
        /// </summary>
        public ChartGridLockInfo(string resourceName, string workstation, DateTime dateFrom, DateTime dateTo, bool isRoom)
        {
            _resourceName = resourceName;
            _dateTo = dateTo;
            _dateFrom = dateFrom;
            _isRoom = isRoom;
            _workstation = workstation;
        }

        public string Workstation
        {
            get { return _workstation; }
        }

        public bool IsRoom
        {
            get { return _isRoom; }
        }

        public string ResourceName
        {
            get { return _resourceName; }
        }

        public DateTime DateFrom
        {
            get { return _dateFrom; }
        }

        public DateTime DateTo
        {
            get { return _dateTo; }
        }
    }
}
