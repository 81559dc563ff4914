/*
 * A DevExpress SplitterControl subclass that only adds two integer properties, BottomMargin and
 * TopMargin. They are plain stored values that nothing in this class reads, so any effect they
 * have comes from code that uses them.
 */
using DevExpress.XtraEditors;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace Kontrolki
{
    [ToolboxBitmap(typeof(Splitter))]
    public class HandsomeSplitter : SplitterControl
    {
        public HandsomeSplitter()
            : base()
        {
        }

        int iBottomMargin;
        public int BottomMargin
        {
            get
            {
                return iBottomMargin;
            }
            set
            {
                iBottomMargin = value;
            }
        }

        int iTopMargin;
        public int TopMargin
        {
            get
            {
                return iTopMargin;
            }
            set
            {
                iTopMargin = value;
            }
        }
    }
}
