/*
 * Supplies a chart grid with its resources for a date range and visibility type, its appearance
 * settings, and whether a given resource is open.
 */
using System;
using System.Collections.Generic;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.Components
{
    public interface IChartGridDataSource
    {
        List<ChartGridResource> GetChartResources( DateTime dateFrom,             
			DateTime dateTo, ChartGridVisibleType visibleType, bool CzyPokazywacZakonczone,int LOKID);

        ChartGridAppearanceSettings ApperanceSettings { get; }
        bool IsOpen(ChartGridResource resource);
    }
}
