/*
 * A dialog built entirely in code. A read-only description box sits at the top, a read-only
 * details box with both scroll bars fills the middle, and an OK button sits at the bottom. Callers
 * set Caption, Opis and Szczegoly, then call MyShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SQLDostep
{
    /// <summary>
    /// Okno błędu SQL: opis dla użytkownika i szczegóły (procedura, treść zapytania) do skopiowania.
    /// </summary>
    public class FrmInfo : Form
    {
        private TextBox m_tbOpis;
        private TextBox m_tbSzczegoly;

        public FrmInfo()
        {
            Size = new Size(600, 400);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ShowInTaskbar = false;
            m_tbSzczegoly = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
            m_tbOpis = new TextBox { Dock = DockStyle.Top, Height = 120, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Button btnOk = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
            // Controls added later dock first, so the button and the description box take their
            // edges and the details box fills only what is left.
            Controls.Add(m_tbSzczegoly);
            Controls.Add(m_tbOpis);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            // Enter and Escape both press OK, so the dialog always closes with DialogResult.OK.
            CancelButton = btnOk;
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Opis
        {
            get { return m_tbOpis.Text; }
            set { m_tbOpis.Text = (value ?? "").Trim(); }
        }

        public string Szczegoly
        {
            get { return m_tbSzczegoly.Text; }
            // Line ends are normalised: "\r\n" and a lone "\r" first become "\n", then every "\n"
            // becomes "\r\n". For example, "a\rb\nc" becomes "a\r\nb\r\nc" and shows as three
            // lines in the TextBox.
            set { m_tbSzczegoly.Text = (value ?? "").Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n"); }
        }

        /// <summary>
        /// Modalnie nad aktywnym oknem programu i na wierzchu, także gdy program nie ma jeszcze okna.
        /// </summary>
        public DialogResult MyShowDialog()
        {
            TopMost = true;
            Form owner = Form.ActiveForm;
            // ActiveForm is null when no window of the program is active, and then the dialog
            // opens without an owner. The check against this keeps the form from owning itself.
            return owner != null && owner != this ? ShowDialog(owner) : ShowDialog();
        }
    }
}
