/*
 * Event data carrying a resource id and a resource name, both set once by the constructor and
 * exposed only through read-only properties.
 */
using System;

namespace Kontrolki.ChartGrid.EventArguments
{
    public class DataRowAreaClickedEventArgs : EventArgs
    {
        #region Pola

        private readonly string _resourceName;
        private readonly int _resourceId;
        
        #endregion

        /// <summary>
        /// Internal, so only this assembly can create it; the id argument comes before the name.
        /// </summary>
        internal DataRowAreaClickedEventArgs(int resourceId, string resourceName)
        {
            _resourceId = resourceId;
            _resourceName = resourceName;
        }

        #region Własności

        public string ResourceName
        {
            get { return _resourceName; }
        }
        public int ResourceId
        {
            get { return _resourceId; }
        }

        #endregion
    }
}
