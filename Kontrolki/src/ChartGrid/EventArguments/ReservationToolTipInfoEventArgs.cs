using System;
using System.Drawing;
using Kontrolki.ChartGrid.Components;

namespace Kontrolki.ChartGrid.EventArguments
{
    /// <summary>
    /// The booked slot under the mouse and where to show its tooltip; IsHourMode is set when the
    /// chart shows AM/PM half days.
    /// </summary>
    public class ReservationToolTipInfoEventArgs : EventArgs
    {
        public ReservationToolTipInfoEventArgs(ChartGridResource resource, Point location, bool isHourMode)
        {
            Resource = resource;
            Location = location;
            IsHourMode = isHourMode;
        }

        public ChartGridResource Resource { get; private set; }
        public Point Location { get; private set; }
        public bool IsHourMode { get; private set; }
    }
}
