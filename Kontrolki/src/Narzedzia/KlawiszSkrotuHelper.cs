/*
 * Turns key events into shortcut enum values and offers keys to a tree of controls. Both Sprawdz
 * methods react only to Ctrl without Alt and return Brak for anything unmapped. Outside the
 * explicit Shift tests, Shift is ignored, so Ctrl+Shift+Q still gives Zamknij. PrzetwarzajKlawisz
 * walks the controls depth-first and stops as soon as e.Handled is true.
 */
using System.Windows.Forms;
using Narzedzia;

namespace Narzedzia
{
    public class KlawiszSkrotuHelper
    {
        public static EnumKlawiszSkrotuFormularz SprawdzKlawiszSkrotuFormularz(KeyEventArgs e)
        {
            EnumKlawiszSkrotuFormularz result = EnumKlawiszSkrotuFormularz.Brak;

            if (e.Control && e.Alt == false)
            {
                // Order matters: the Shift+S test sits above plain S, so Ctrl+Shift+S gives
                // ZapisZWydrukiem and Ctrl+S gives Zapis. Poprzedni and Nastepny need Shift
                // together with key values 188 or 190.
                if (e.KeyCode == Keys.Q)
                    result = EnumKlawiszSkrotuFormularz.Zamknij;
                else if (e.KeyCode == Keys.N)
                    result = EnumKlawiszSkrotuFormularz.Dodaj;
                else if (e.Shift && e.KeyCode == Keys.S)
                    result = EnumKlawiszSkrotuFormularz.ZapisZWydrukiem;
                else if (e.KeyCode == Keys.E)
                    result = EnumKlawiszSkrotuFormularz.Zmien;
                else if (e.KeyCode == Keys.D)
                    result = EnumKlawiszSkrotuFormularz.Usun;
                else if (e.KeyCode == Keys.P)
                    result = EnumKlawiszSkrotuFormularz.Drukuj;
                else if (e.KeyCode == Keys.S)
                    result = EnumKlawiszSkrotuFormularz.Zapis;

                else if (e.Shift && e.KeyValue == 188)
                    result = EnumKlawiszSkrotuFormularz.Poprzedni;
                else if (e.Shift && e.KeyValue == 190)
                    result = EnumKlawiszSkrotuFormularz.Nastepny;
            }

            return result;
        }

        public static EnumKlawiszSkrotuTabControl SprawdzKlawiszSkrotuTabControl(KeyEventArgs e)
        {
            EnumKlawiszSkrotuTabControl result = EnumKlawiszSkrotuTabControl.Brak;

            if (e.Control && e.Alt == false)
            {
                // Only the main-row digit keys D1 to D9 map to Z1 to Z9. Numpad digits and Ctrl+0
                // give Brak.
                if (e.KeyCode == Keys.D1)
                    result = EnumKlawiszSkrotuTabControl.Z1;
                else if (e.KeyCode == Keys.D2)
                    result = EnumKlawiszSkrotuTabControl.Z2;
                else if (e.KeyCode == Keys.D3)
                    result = EnumKlawiszSkrotuTabControl.Z3;
                else if (e.KeyCode == Keys.D4)
                    result = EnumKlawiszSkrotuTabControl.Z4;
                else if (e.KeyCode == Keys.D5)
                    result = EnumKlawiszSkrotuTabControl.Z5;
                else if (e.KeyCode == Keys.D6)
                    result = EnumKlawiszSkrotuTabControl.Z6;
                else if (e.KeyCode == Keys.D7)
                    result = EnumKlawiszSkrotuTabControl.Z7;
                else if (e.KeyCode == Keys.D8)
                    result = EnumKlawiszSkrotuTabControl.Z8;
                else if (e.KeyCode == Keys.D9)
                    result = EnumKlawiszSkrotuTabControl.Z9;
            }

            return result;
        }

        /// <summary>
        /// A parent is tried before its children. A control counts only if it implements
        /// IWspieraKlawiszeSkrotu with handling switched on; if it is switched off, the control is
        /// skipped but its children are still visited.
        /// </summary>
        public static void PrzetwarzajKlawisz(KeyEventArgs e, Control p_cKontrolka)
        {
            if (p_cKontrolka is Kontrolki.Interfejsy.IWspieraKlawiszeSkrotu 
                && (p_cKontrolka as Kontrolki.Interfejsy.IWspieraKlawiszeSkrotu).ObslugaKlawiszySkrotuWlaczona())
            {
                (p_cKontrolka as Kontrolki.Interfejsy.IWspieraKlawiszeSkrotu).ObsluzKlawiszSkrotu(e);
                
                if (e.Handled)
                    return;
            }

            foreach(Control cKontrolka in p_cKontrolka.Controls)
            {
                PrzetwarzajKlawisz(e, cKontrolka);
                // This check runs after each child subtree, so a key handled deep in one branch is
                // not offered to later siblings.
                if (e.Handled)
                    return;
            }
        }

    }
}
