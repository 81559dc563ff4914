using System;
using System.Windows.Forms;

namespace Kontrolki
{
    /// <summary>
    /// Types keys given as for SendKeys ({BKSP}, {LEFT}, {RIGHT}, {c} for a literal c, other
    /// characters as they are) straight into a text box at its caret, so the on-screen keyboards
    /// also work where SendKeys reaches no window (Mono without a window manager).
    /// </summary>
    internal static class WpisywanieZnakow
    {
        /// <summary>False when the control is no text box; the caller then uses SendKeys.</summary>
        public static bool Wpisz(Control p_kontrolka, string p_strKlawisze)
        {
            TextBoxBase tb = p_kontrolka is DevExpress.XtraEditors.TextEdit
                ? ((DevExpress.XtraEditors.TextEdit)p_kontrolka).MaskBox
                : p_kontrolka as TextBoxBase;
            if (tb == null)
                return false;
            if (tb.ReadOnly)
                return true;

            for (int i = 0; i < p_strKlawisze.Length; i++)
            {
                string strZnak = p_strKlawisze[i].ToString();
                if (p_strKlawisze[i] == '{' && i + 2 < p_strKlawisze.Length)
                {
                    int k = p_strKlawisze.IndexOf('}', i + 2);
                    strZnak = p_strKlawisze.Substring(i + 1, k - i - 1);
                    i = k;
                }
                switch (strZnak)
                {
                    case "BKSP":
                        if (tb.SelectionLength == 0 && tb.SelectionStart > 0)
                        {
                            tb.SelectionStart--;
                            tb.SelectionLength = 1;
                        }
                        tb.SelectedText = "";
                        break;
                    case "LEFT":
                        tb.SelectionStart = Math.Max(0, tb.SelectionStart - 1);
                        tb.SelectionLength = 0;
                        break;
                    case "RIGHT":
                        tb.SelectionStart = Math.Min(tb.TextLength, tb.SelectionStart + 1);
                        tb.SelectionLength = 0;
                        break;
                    default:
                        if (tb.MaxLength <= 0 || tb.TextLength - tb.SelectionLength + strZnak.Length <= tb.MaxLength)
                            tb.SelectedText = strZnak;
                        break;
                }
            }
            return true;
        }
    }
}
