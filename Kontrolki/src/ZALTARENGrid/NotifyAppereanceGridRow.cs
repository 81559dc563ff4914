/*
 * Holds a fixed pair of row colours, DeepSkyBlue and LightCyan, exposed read-only. No code here
 * changes them after the type is initialised.
 */
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

namespace Kontrolki.ZALTARENGrid
{
    public static class NotifyAppereanceGridRow
    {
        private static Color _backColor = Color.DeepSkyBlue;
        private static Color _backColor2 = Color.LightCyan;

        public static Color BackColor
        {
            get { return _backColor; }
        }

        public static Color BackColor2
        {
            get { return _backColor2; }
        }
    }
}
