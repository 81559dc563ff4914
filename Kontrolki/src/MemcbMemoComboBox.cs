using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;

namespace Kontrolki
{
    /// <summary>
    /// Kontrolka edycji notatek
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class MemcbMemoComboBox : MemoExEdit
    {
        public MemcbMemoComboBox()
            : base()
        { }

        /// <summary>
        /// Wi¹¿e pole edycyjne z Obiektem
        /// </summary>
        /// <param name="Obiekt">obiekt z którym s¹ zwi¹zane dane</param>
        /// <param name="NazwaPola">nazwa pola w obiekcie</param>
        public void Podlacz(object Obiekt, string NazwaPola)
        {
            // Clearing first lets Podlacz be called again without a second binding on Text, which
            // would throw.
            this.DataBindings.Clear();
            this.DataBindings.Add("Text", Obiekt, NazwaPola);
        }

        #region key~
        /// <summary>
        /// Zast¹pienie wciœniêcia klawisza Enter na TAB
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter sends a TAB so focus moves to the next field; base handling still runs for the
            // same key press.
            if (e.KeyCode == Keys.Return)
                SendKeys.Send("{TAB}");

            base.OnKeyDown(e);
        }
        #endregion
        
    }
}
