/*
 * A DevExpress text editor whose optional label shows whether the field is required: the label
 * font is bold when CzyAkceptujeWartoscNull is false and regular when it is true. Setting either
 * the flag or the label re-applies the font, so the two can be set in any order. Validation rules
 * are handed to a DXValidationProvider through UstawWalidator.
 */
using System.Drawing;

namespace Kontrolki
{
    /// <summary>
    /// Text box; like NumNumeric, a bold label marks a field that may not be empty.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    public class TbTextBox : DevExpress.XtraEditors.TextEdit, Interfejsy.IWalidowalna
    {
        /// <summary>
        /// Starts as true, so a new box's label stays regular until the flag is cleared.
        /// </summary>
        private bool m_bCzyAkceptujeWartoscNull = true;
        private System.Windows.Forms.Control m_ctrlKontrolkaEtykiety;

        public TbTextBox()
        {
            // Set in the constructor, so Enter moves focus onward until
            // CzyDomyslniePrzechodzicNaEnter is set to false.
            EnterMoveNextControl = true;
        }

        public bool CzyAkceptujeWartoscNull
        {
            get { return m_bCzyAkceptujeWartoscNull; }
            set { m_bCzyAkceptujeWartoscNull = value; mOnCzyAkceptujeWartoscNullChange(); }
        }

        public bool CzyDomyslniePrzechodzicNaEnter
        {
            get { return EnterMoveNextControl; }
            set { EnterMoveNextControl = value; }
        }

        public System.Windows.Forms.Control KontrolkaEtykiety
        {
            get { return m_ctrlKontrolkaEtykiety; }
            set { m_ctrlKontrolkaEtykiety = value; mOnCzyAkceptujeWartoscNullChange(); }
        }

        private void mOnCzyAkceptujeWartoscNullChange()
        {
            // With no label this does nothing; the flag keeps its value and is applied once a
            // label is assigned.
            if (m_ctrlKontrolkaEtykiety != null)
                m_ctrlKontrolkaEtykiety.Font = new Font(m_ctrlKontrolkaEtykiety.Font, m_bCzyAkceptujeWartoscNull ? FontStyle.Regular : FontStyle.Bold);
        }

        public void UstawWalidator(DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider p_valProvider, DevExpress.XtraEditors.DXErrorProvider.ValidationRule p_vrRegula)
        {
            p_valProvider.SetValidationRule(this, p_vrRegula);
        }
    }
}
