// Stand-in for DevExpress.XtraBars (DevExpress WinForms): the bar manager component of a form and
// the container of a popup panel. The project only derives from them.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarManager : Component
    {
        public BarManager() { }
        public BarManager(IContainer container) { container.Add(this); }
        public Control Form { get; set; }
    }

    /// <summary>A panel shown as a popup at a screen point.</summary>
    public class PopupControlContainer : Panel
    {
        ToolStripDropDown m_popup;
        public PopupControlContainer() { Visible = false; BorderStyle = BorderStyle.FixedSingle; }

        public void ShowPopup(System.Drawing.Point p)
        {
            Visible = true;
            m_popup = new ToolStripDropDown { Padding = Padding.Empty };
            m_popup.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = Padding.Empty });
            m_popup.Show(p);
        }

        public void HidePopup() { if (m_popup != null) m_popup.Close(); }
    }
}
