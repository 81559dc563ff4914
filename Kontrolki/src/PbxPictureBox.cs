/*
 * Provides a picture box whose background is transparent from construction onward.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(PictureBox))]
    public class PbxPictureBox : PictureBox
    {
        public PbxPictureBox()
            : base()
        {
            this.BackColor = Color.Transparent;
        }
    }
}
