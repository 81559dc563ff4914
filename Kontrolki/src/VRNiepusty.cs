/*
 * Validation rule for required fields. Hidden, disabled or read-only controls always pass, null
 * values and empty strings fail, and lookup and combo editors fail on zero or non-integer values.
 */
using System;
using System.Windows.Forms;



using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;

namespace Kontrolki
  
{
  public class VRNiepusty:ValidationRule
	{
    public VRNiepusty()
    {
      this.ErrorText = NapisyKontrolek.Napis("Pole nie może być puste");
      this.ErrorType = ErrorType.Critical;
    }

    /// <summary>
    /// Treats DBNull and a zero byte, short, int, long or decimal as empty. Any other type, such as
    /// double or Guid, also counts as empty.
    /// </summary>
    private bool CzyJestZerem(object Wartosc)
    {
      if (Wartosc is DBNull)
        return true;
      else if (Wartosc is byte)
        return Convert.ToByte(Wartosc) == 0;
      else if (Wartosc is short)
        return Convert.ToInt16(Wartosc) == 0;
      else if (Wartosc is int)
        return Convert.ToInt32(Wartosc) == 0;
      else if (Wartosc is long)
        return Convert.ToInt64(Wartosc) == 0;
      else if (Wartosc is decimal)
        return Convert.ToDecimal(Wartosc) == 0;
      else
        return true;
    }
    #region ValidationRule Members

    public override bool Validate(Control control, object value)
    {
			if (!control.Visible)
			{
				return true;
			}
			bool bKontrolkaReadOnly = false;
      if (control is BaseEdit)
      {
        bKontrolkaReadOnly = ((BaseEdit)control).Properties.ReadOnly;
      }

			if (!control.Enabled || bKontrolkaReadOnly)
			{
				return true;
			}


			if (value == null)
			{
				return false;
			}

			if (value is string)
			{
				return !String.IsNullOrEmpty((string)value);
			}

      // A lookup or combo value of 0 means no selection. Other control types fall through to the
      // base rule.
      if (control is LookUpEdit)
        return !CzyJestZerem(value);

      if (control is CbComboBox)
        return !CzyJestZerem(value);

      return base.Validate (control, value);
    }
    #endregion
  }
}
