using System;

namespace Kontrolki.ChartGrid.Components
{
    /// <summary>
    /// Godziny otwarcia do kontrolki ChartGrid
    /// </summary>
    public class ChartGridOpenHour
    {
        /// <summary>
        /// Defaults to MinValue until the constructor runs; the values cannot change after that.
        /// </summary>
        private readonly int _resourceId;
        private readonly DateTime _openFrom = DateTime.MinValue;
        private readonly DateTime _openTo = DateTime.MinValue;

        public ChartGridOpenHour(int resourceId, DateTime openFrom, DateTime openTo)
        {
            _resourceId = resourceId;
            _openFrom = openFrom;
            _openTo = openTo;
        }

        public int ResourceId
        {
            get { return _resourceId; }
        }

        public DateTime OpenFrom
        {
            get { return _openFrom; }
        }

        public DateTime OpenTo
        {
            get { return _openTo; }
        }

        /// <summary>
        /// The hash comes from the resource and both bounds, so equal instances land in the same
        /// hash bucket; lookups by value in a hash set or dictionary find a match.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _resourceId;
                hash = hash * 31 + _openFrom.GetHashCode();
                hash = hash * 31 + _openTo.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Equal when resource and both bounds match; a null or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ChartGridOpenHour other = obj as ChartGridOpenHour;

            if (other == null)
            {
                return false;
            }

            return other.ResourceId == ResourceId &&
                   other.OpenFrom == OpenFrom &&
                   other.OpenTo == OpenTo;
        }
    }
}
