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
        private bool m_bAktywna;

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

        protected override void OnActivated(System.EventArgs e)
        {
            m_bAktywna = true;
            base.OnActivated(e);
        }

        protected override void OnDeactivate(System.EventArgs e)
        {
            m_bAktywna = false;
            base.OnDeactivate(e);
        }

        /// <summary>
        /// A modal dialog that is hidden stops being the active form. Where the windowing system
        /// never activated it (Mono without a window manager), Deactivate is raised here, as the
        /// dialogs read their result in Deactivate. Hidden with no result, it ends as Cancel, as
        /// in .NET (Mono would leave its owner disabled).
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && Modal && !m_bAktywna)
                OnDeactivate(e);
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
