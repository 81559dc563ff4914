/*
 * DevExpress spin editor that binds its Value to a named member of an object and shows its label
 * in bold when null is not accepted. Podlacz, Obiekt and PodlaczNazwaPola each store their part
 * and then call mPodlacz, so the binding appears once both the object and the field name are set,
 * in either order.
 */
using System.Drawing;

namespace Kontrolki
{
  [ToolboxBitmap(typeof(System.Windows.Forms.NumericUpDown))]
	public class NumNumeric : DevExpress.XtraEditors.SpinEdit, Interfejsy.IWalidowalna
	{
		private object m_oObiekt;
		public void Podlacz(object Obiekt, string NazwaPola)
		{
			m_oObiekt = Obiekt;
			m_strPodlaczNazwaPola = NazwaPola;
			mPodlacz();
		}

		private string m_strPodlaczNazwaPola = "";
		private bool m_bCzyAkceptujeWartoscNull = true;
		private System.Windows.Forms.Control m_ctrlKontrolkaEtykiety;
    
    public NumNumeric()
		{
			// Pressing Enter moves focus to the next control instead of staying in the editor.
			EnterMoveNextControl = true;

		}
    [System.ComponentModel.Category("Data"), System.ComponentModel.DefaultValue("")]
		public string PodlaczNazwaPola 
		{
			  get { return m_strPodlaczNazwaPola; }
			  set { m_strPodlaczNazwaPola = value; mPodlacz();}
		}
    
    [System.ComponentModel.Browsable(false)]
		public object Obiekt
		{
			get { return m_oObiekt; }
			set { m_oObiekt = value; mPodlacz();}
		}
		
		/// <summary>
		/// Binds only when both an object and a non-empty field name are present. Clearing first
		/// leaves a single Value binding after either part changes.
		/// </summary>
		private void mPodlacz()
		{
			if (m_oObiekt != null && m_strPodlaczNazwaPola != null && m_strPodlaczNazwaPola != "")
			{
				DataBindings.Clear();
				DataBindings.Add("Value", m_oObiekt, m_strPodlaczNazwaPola); 
			}
		
		}

		public bool CzyAkceptujeWartoscNull 
		{
			get { return m_bCzyAkceptujeWartoscNull; }
			set 
			{ 
				m_bCzyAkceptujeWartoscNull = value;
				mOnCzyAkceptujeWartoscNullChange();
			}
		}

		public System.Windows.Forms.Control KontrolkaEtykiety
		{
			get { return m_ctrlKontrolkaEtykiety; }
			set { m_ctrlKontrolkaEtykiety = value; mOnCzyAkceptujeWartoscNullChange();}
		}
    
    
		
		/// <summary>
		/// Rebuilds the label font from its current font, Regular when null is allowed and Bold
		/// when it is not. Both setters call this, so a label assigned after the flag is still
		/// styled.
		/// </summary>
		private void mOnCzyAkceptujeWartoscNullChange()
		{
      if (m_ctrlKontrolkaEtykiety != null)
      {
        if (m_bCzyAkceptujeWartoscNull) m_ctrlKontrolkaEtykiety.Font = new Font(m_ctrlKontrolkaEtykiety.Font, FontStyle.Regular);
        else m_ctrlKontrolkaEtykiety.Font = new Font(m_ctrlKontrolkaEtykiety.Font, FontStyle.Bold);
      }
		}

		#region IWalidowalna Members
		public void UstawWalidator(DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider p_valProvider, DevExpress.XtraEditors.DXErrorProvider.ValidationRule p_vrRegula)
		{
            p_valProvider.SetValidationRule(this, p_vrRegula);
		}

		#endregion
	}
}
