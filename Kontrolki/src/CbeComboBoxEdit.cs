/*
 * Wraps a DevExpress combo box with helpers that rebind it to one field of a data source and that
 * refill its item list from one column of a DataTable. The binding goes through either the edit
 * value or the selected index. While EnterPrzenosiFocus is true, pressing Enter also sends a Tab
 * keystroke, so focus moves on to the next control.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;


namespace Kontrolki
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class CbeComboBoxEdit : DevExpress.XtraEditors.ComboBoxEdit
    {
        private bool _enterPrzenosiFocus = true;

        /// <summary>
        /// Clearing first leaves exactly one binding, so calling this again moves the control to a
        /// new source instead of stacking bindings.
        /// </summary>
        public void Podlacz(object Obiekt, string NazwaPola)
        {
            this.DataBindings.Clear();
            this.DataBindings.Add("EditValue", Obiekt, NazwaPola);
        }

        public void PodlaczIndex(object Obiekt, string NazwaPola)
        {
            this.DataBindings.Clear();
            this.DataBindings.Add("SelectedIndex", Obiekt, NazwaPola);
        }

        public CbeComboBoxEdit()
        {
        }

        /// <summary>
        /// Any existing items are dropped. Each row adds its cell as text, in row order, and a
        /// DBNull cell becomes an empty string.
        /// </summary>
        public void PowiazZKolumnaDataSeta(DataTable Tabela, string NazwaPolaWyswietlanego)
        {
            this.Properties.Items.Clear();
            foreach (DataRow wiersz in Tabela.Rows)
                this.Properties.Items.Add(wiersz[NazwaPolaWyswietlanego].ToString());
        }

        /// <summary>
        /// Właściwość pozwala włączyć i wyłączyć przesuwanie focusa poprzez zdarzenie Enter
        /// </summary>
        public bool EnterPrzenosiFocus
        {
            get
            {
                return _enterPrzenosiFocus;
            }
            set
            {
                _enterPrzenosiFocus = value;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Enter) && EnterPrzenosiFocus)
            {
                // The Tab is queued to the active window, and base handling still runs afterwards.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            base.OnKeyDown(e);
        }
    }
}
