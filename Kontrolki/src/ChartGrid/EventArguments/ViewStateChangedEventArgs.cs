/*
 * Event data carrying the view state given at construction; CurrentViewState is read-only, so
 * handlers cannot change it.
 */
using System;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.EventArguments
{
    public class ViewStateChangedEventArgs : EventArgs
    {
        private readonly ViewState _viewState;

        public ViewStateChangedEventArgs(ViewState viewState)
        {
            _viewState = viewState;
        }

        public ViewState CurrentViewState
        {
            get { return _viewState; }
        }
    }
}
