using System.Windows.Forms;
using Narzedzia;

namespace Kontrolki
{
    /// <summary>
    /// Base form of the dialogs. Keys come to the form first: Ctrl+Q presses the closing button,
    /// other keys go to the controls that take shortcut keys (IWspieraKlawiszeSkrotu).
    /// </summary>
    public class FrmForm : Form
    {
        private string m_strWskaznikHelpa = "";

        public FrmForm()
        {
            KeyPreview = true;
        }

        /// <summary>The help topic of the form.</summary>
        public string WskaznikHelpa
        {
            get { return m_strWskaznikHelpa; }
            set { m_strWskaznikHelpa = value ?? ""; }
        }

        /// <summary>The button that Ctrl+Q presses; none by default.</summary>
        protected virtual IButtonControl PrzyciskZamykajacyFormatke
        {
            get { return null; }
        }

        /// <summary>
        /// A modal dialog hidden with no result ends as Cancel, as in .NET (Mono would leave its
        /// owner disabled).
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && Modal && DialogResult == DialogResult.None)
                DialogResult = DialogResult.Cancel;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;

            if (KlawiszSkrotuHelper.SprawdzKlawiszSkrotuFormularz(e) == EnumKlawiszSkrotuFormularz.Zamknij
                && PrzyciskZamykajacyFormatke != null)
            {
                PrzyciskZamykajacyFormatke.PerformClick();
                e.Handled = true;
                return;
            }

            KlawiszSkrotuHelper.PrzetwarzajKlawisz(e, this);
        }
    }
}
