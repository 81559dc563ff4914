/*
 * Implements an on-screen keyboard user control whose buttons type into another control by
 * focusing it and passing text to SendKeys.Send. A single mode field selects the layout:
 * DostosujKlawiature rewrites the button labels for Polish, English, Swedish or Arabic characters
 * in Caps, Shift and Alt combinations, and standard keys send their current label.
 * ZmianaTrybuKlawiatury handles the Caps, Shift, Alt and language keys, and ObslugaKlawisza drops
 * the one-shot Shift and Alt states after each typed key. Enter, cancel, resize and the optional
 * function key type nothing; they raise events for the host. A numbers-only flag disables the
 * letters and punctuation except the current culture's decimal separator.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Kontrolki;
using System.Runtime.InteropServices;

namespace Kontrolki
{
    public partial class KbKlawiatura : UserControl
    {
        #region "Zmienne klasowe"
        private const float WYSOKOSCPOCZATKOWACZCIONKI = 12f;
        private const int WYSOKOSCPOCZATKOWAKLAWISZA = 60;

        /// <summary>
        /// Modes combine a language with Caps, Shift and Alt. The Polish family (Normalny through
        /// CaspLock_Shift_Alt) covers all eight Caps/Shift/Alt combinations, with Alt switching
        /// letters to Polish diacritics. Swedish and English have only plain, Shift and CapsLock
        /// variants, and Arabski has none.
        /// </summary>
        public enum EnumTrybKlawiatury { Normalny, CapsLock, Shift, CaspLock_Shift, Alt, Shift_Alt, CapsLock_Alt, CaspLock_Shift_Alt, Arabski, Szwedzki, Szwedzki_Shift, Szwedzki_CapsLock, Angielski, Angielski_Shift, Angielski_CapsLock }
        /// <summary>
        /// Current mode. Every change must be followed by DostosujKlawiature, because standard keys
        /// send their Text; without relabelling they would keep typing the old mode's characters.
        /// </summary>
        private EnumTrybKlawiatury m_enumTrybKlawiatury = EnumTrybKlawiatury.Normalny;

        //do obslugi rozmiarow
        private bool m_bCzyWidocznyZmianaRozmiaru = true;
        /// <summary>
        /// Caption of the resize key, read back through _strZmienRozmiar; the constructor assigns
        /// the same lookup again after the designer texts are set.
        /// </summary>
        private string m_strZmienRozmiar = NapisyKontrolek.Napis("Zmniejsz");

        //flaga ustawiajaca tryb dla wpisywania wylacznie liczb
        private bool m_bCzyTylkoLiczby = false;
        //rozne ustawienia dla klawiatury
        private bool m_bCzyWidocznyTab = false;
        /// <summary>
        /// Backing values for the visibility properties. The getters report only the last assigned
        /// value, and button visibility changes only through the setters.
        /// </summary>
        private bool m_bCzyWidocznyEnter = false;
        private bool m_bCzyWidocznyEsc = false;

        //kontrolka, do ktorej wysylane sa znaki z klawiatury
        private Control m_kontrolka = null;
        //separator dziesietny biezacej kultury
        private string m_strSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        #endregion 

        #region "Konstruktory"
        /// <summary>
        /// Builds the designer layout, then replaces the fixed captions of Enter, cancel and resize
        /// with strings from NapisyKontrolek. DostosujKlawiature is not called here, so the
        /// designer labels stay in place; apart from the hidden language buttons, they match the
        /// Normalny mode.
        /// </summary>
        public KbKlawiatura()
        {
            InitializeComponent();

            // These must run after InitializeComponent, which would otherwise overwrite them with
            // the designer captions.
            btnEnter.Text = NapisyKontrolek.Napis("Zatwierdź");
            btnEsc.Text = NapisyKontrolek.Napis("Anuluj");
            btnZmienRozmiar.Text = NapisyKontrolek.Napis("Zmniejsz");

            m_strZmienRozmiar = NapisyKontrolek.Napis("Zmniejsz");
        }


        /// <summary>
        /// Starts in the given mode. The chained parameterless constructor runs first, so the
        /// buttons exist before DostosujKlawiature relabels them.
        /// </summary>
        public KbKlawiatura(EnumTrybKlawiatury p_enumTrybKlawiatury)
            : this()
        {
            m_enumTrybKlawiatury = p_enumTrybKlawiatury;
            DostosujKlawiature();
        }
        #endregion

        #region "Metody publiczne"
        /// <summary>
        /// Shows the normally hidden function key with the caller's caption; pressing it raises
        /// WykonajFunkcje.
        /// </summary>
        public void _UstawFunkcje(string p_strOpisFunkcji)
        {
            btnFunkcja.Visible = true;
            btnFunkcja.Text = p_strOpisFunkcji;          
        }
        #endregion
        #region "Metody prywatne"

        #region "Tryb klawiatury"
        /// <summary>
        /// Numbers-only restriction: disables the letters, Caps, Shift, Alt and the punctuation
        /// keys. Digits, minus, equals, space, arrows, backspace, Tab and the control keys stay
        /// enabled.
        /// </summary>
        private void ZgasLitery()
        {
            btnAlt.Enabled = false;
            btnApostrof.Enabled = false;
            btnCaps.Enabled = false;
            btnShift.Enabled = false;
            btnSrednik.Enabled = false;
            btnSlash.Enabled = false;
            // Of the dot and comma keys, only the one equal to the decimal separator stays
            // enabled. For example, a "," separator enables btnPrzecinek and disables btnKropka,
            // and any other separator disables both. The separator was read once at construction.
            btnKropka.Enabled = m_strSeparator == "." ? true : false;
            btnPrzecinek.Enabled = m_strSeparator == "," ? true : false;
            btnA.Enabled = false;
            btnB.Enabled = false;
            btnC.Enabled = false;
            btnD.Enabled = false;
            btnE.Enabled = false;
            btnF.Enabled = false;
            btnG.Enabled = false;
            btnH.Enabled = false;
            btnI.Enabled = false;
            btnJ.Enabled = false;
            btnK.Enabled = false;
            btnL.Enabled = false;
            btnM.Enabled = false;
            btnN.Enabled = false;
            btnO.Enabled = false;
            btnP.Enabled = false;
            btnQ.Enabled = false;
            btnR.Enabled = false;
            btnS.Enabled = false;
            btnT.Enabled = false;
            btnU.Enabled = false;
            btnW.Enabled = false;
            btnV.Enabled = false;
            btnX.Enabled = false;
            btnY.Enabled = false;
            btnZ.Enabled = false;
        }
        /// <summary>
        /// Re-enables every button in the layout panel, not only the ones ZgasLitery disabled.
        /// </summary>
        private void ZapalLitery()
        {
            foreach (Control control in tlpTableLayoutPanel1.Controls)
            {
                // The test compares the exact runtime type name, so a control of a class derived
                // from BtnButton would not match.
                if (control.GetType().Name == "BtnButton")
                {
                    control.Enabled = true;
                }
            }
        }

        #region "Obsluga klawiszy"
        //obsluga klawiszy standardow (nie sterowania)
        private void ObslugaKlawisza(string strZnak)
        {
            //najpierw zabierz focus zeby nie wpisywalo mi do klaiwatury
            if (m_kontrolka != null)
                m_kontrolka.Focus();
            // SendKeys.Send reads its argument as key syntax, so characters such as +, ^, %, ( and
            // ) must already be braced or replaced by the handlers below. Keys go to whatever has
            // focus, which is why the target is focused first; the keyboard buttons are created
            // with AllowFocus false.
            SendKeys.Send(strZnak);
            //ewentualnie po otypowaniu zmienic tryb na zwykly jakby ktos wgandzil shifta
            if (m_enumTrybKlawiatury == EnumTrybKlawiatury.Szwedzki_Shift)
            {
                // After the key is sent, one-shot modifiers are dropped: Shift and Alt last for a
                // single character while CapsLock persists. For example, CaspLock_Shift_Alt
                // becomes CapsLock and Shift_Alt becomes Normalny. The checks are separate ifs,
                // but no later check tests a target mode, so each key causes at most one
                // transition.
                m_enumTrybKlawiatury = EnumTrybKlawiatury.Szwedzki;
                DostosujKlawiature();
            }
            if (m_enumTrybKlawiatury == EnumTrybKlawiatury.Angielski_Shift)
            {
                m_enumTrybKlawiatury = EnumTrybKlawiatury.Angielski;
                DostosujKlawiature();
            }
            if (m_enumTrybKlawiatury == EnumTrybKlawiatury.Shift)
            {
                m_enumTrybKlawiatury = EnumTrybKlawiatury.Normalny;
                DostosujKlawiature();
            }
            if (m_enumTrybKlawiatury == EnumTrybKlawiatury.CaspLock_Shift)
            {
                m_enumTrybKlawiatury = EnumTrybKlawiatury.CapsLock;
                DostosujKlawiature();
            }
            if (m_enumTrybKlawiatury == EnumTrybKlawiatury.Alt)
            {
                m_enumTrybKlawiatury = EnumTrybKlawiatury.Normalny;
                DostosujKlawiature();
            }
            if (m_enumTrybKlawiatury == EnumTrybKlawiatury.CapsLock_Alt)
            {
                m_enumTrybKlawiatury = EnumTrybKlawiatury.CapsLock;
                DostosujKlawiature();
            }
            if (m_enumTrybKlawiatury == EnumTrybKlawiatury.Shift_Alt)
            {
                m_enumTrybKlawiatury = EnumTrybKlawiatury.Normalny;
                DostosujKlawiature();
            }
            if (m_enumTrybKlawiatury == EnumTrybKlawiatury.CaspLock_Shift_Alt)
            {
                m_enumTrybKlawiatury = EnumTrybKlawiatury.CapsLock;
                DostosujKlawiature();
            }
        }
        //obsluga klawisza Shift, Alt i CapsLock
        private enum EnumKlawiszSterujacy { CapsLock = 1, Shift, Alt, POL, SWE, ARA, ENG }
        /// <summary>
        /// Computes the next mode for a modifier or language key and always relabels at the end,
        /// even when the mode stays the same. Language keys jump to that language's base mode and
        /// discard any Caps or Shift state.
        /// </summary>
        private void ZmianaTrybuKlawiatury(EnumKlawiszSterujacy m_enumKlawisz)
        {
                switch (m_enumKlawisz)
                {
                    case EnumKlawiszSterujacy.POL:
                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Normalny;
                        break;
                    case EnumKlawiszSterujacy.SWE:
                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Szwedzki;
                        break;
                    case EnumKlawiszSterujacy.ENG:
                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Angielski;
                        break;
                    case EnumKlawiszSterujacy.ARA:
                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Arabski;
                        break;
                    // In English and Swedish, Caps goes from the base mode to its CapsLock variant
                    // and from either variant back to the base mode. Modes listed in neither
                    // switch, such as Arabski, are left unchanged.
                    case EnumKlawiszSterujacy.CapsLock:
                        switch (m_enumTrybKlawiatury)
                        {
                            case EnumTrybKlawiatury.Angielski:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Angielski_CapsLock;
                                break;
                            case EnumTrybKlawiatury.Angielski_Shift:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Angielski;
                                break;
                            case EnumTrybKlawiatury.Angielski_CapsLock:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Angielski;
                                break;
                            case EnumTrybKlawiatury.Szwedzki:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Szwedzki_CapsLock;
                                break;
                            case EnumTrybKlawiatury.Szwedzki_Shift:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Szwedzki;
                                break;
                            case EnumTrybKlawiatury.Szwedzki_CapsLock:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Szwedzki;
                                break;
                            default:
                                // Polish family: toggles the Caps part while keeping Shift and
                                // Alt. For example, Shift_Alt gives CaspLock_Shift_Alt, and
                                // pressing Caps again returns Shift_Alt.
                                switch (m_enumTrybKlawiatury)
                                {
                                    case EnumTrybKlawiatury.Normalny:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.CapsLock;
                                        break;
                                    case EnumTrybKlawiatury.CapsLock:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Normalny;
                                        break;
                                    case EnumTrybKlawiatury.Shift:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.CaspLock_Shift;
                                        break;
                                    case EnumTrybKlawiatury.CaspLock_Shift:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Shift;
                                        break;
                                    case EnumTrybKlawiatury.Alt:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.CapsLock_Alt;
                                        break;
                                    case EnumTrybKlawiatury.Shift_Alt:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.CaspLock_Shift_Alt;
                                        break;
                                    case EnumTrybKlawiatury.CapsLock_Alt:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Alt;
                                        break;
                                    case EnumTrybKlawiatury.CaspLock_Shift_Alt:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Shift_Alt;
                                        break;
                                }
                                break;
                        }
                        break;

                    // In English and Swedish, Shift goes from the base mode to its Shift variant
                    // and from either variant back to the base mode, so Shift also clears CapsLock
                    // there.
                    case EnumKlawiszSterujacy.Shift:
                        switch (m_enumTrybKlawiatury)
                        {
                            case EnumTrybKlawiatury.Angielski:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Angielski_Shift;
                                break;
                            case EnumTrybKlawiatury.Angielski_Shift:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Angielski;
                                break;
                            case EnumTrybKlawiatury.Angielski_CapsLock:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Angielski;
                                break;
                            case EnumTrybKlawiatury.Szwedzki:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Szwedzki_Shift;
                                break;
                            case EnumTrybKlawiatury.Szwedzki_Shift:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Szwedzki;
                                break;
                            case EnumTrybKlawiatury.Szwedzki_CapsLock:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Szwedzki;
                                break;
                            default:
                                // Polish family: toggles the Shift part while keeping Caps and
                                // Alt. For example, CapsLock_Alt with Shift gives
                                // CaspLock_Shift_Alt.
                                switch (m_enumTrybKlawiatury)
                                {
                                    case EnumTrybKlawiatury.Normalny:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Shift;
                                        break;
                                    case EnumTrybKlawiatury.CapsLock:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.CaspLock_Shift;
                                        break;
                                    case EnumTrybKlawiatury.Shift:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Normalny;
                                        break;
                                    case EnumTrybKlawiatury.CaspLock_Shift:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.CapsLock;
                                        break;
                                    case EnumTrybKlawiatury.Alt:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Shift_Alt;
                                        break;
                                    case EnumTrybKlawiatury.Shift_Alt:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.Alt;
                                        break;
                                    case EnumTrybKlawiatury.CapsLock_Alt:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.CaspLock_Shift_Alt;
                                        break;
                                    case EnumTrybKlawiatury.CaspLock_Shift_Alt:
                                        m_enumTrybKlawiatury = EnumTrybKlawiatury.CapsLock_Alt;
                                        break;
                                }
                                break;
                        }
                        break;

                    // Alt toggles only within the Polish family. Arabic, English and Swedish modes
                    // stay as they are, and their label setters hide btnAlt.
                    case EnumKlawiszSterujacy.Alt:
                        switch (m_enumTrybKlawiatury)
                        {
                            case EnumTrybKlawiatury.Normalny:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Alt;
                                break;
                            case EnumTrybKlawiatury.CapsLock:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.CapsLock_Alt;
                                break;
                            case EnumTrybKlawiatury.Shift:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Shift_Alt;
                                break;
                            case EnumTrybKlawiatury.CaspLock_Shift:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.CaspLock_Shift_Alt;
                                break;
                            case EnumTrybKlawiatury.Alt:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Normalny;
                                break;
                            case EnumTrybKlawiatury.Shift_Alt:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.Shift;
                                break;
                            case EnumTrybKlawiatury.CapsLock_Alt:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.CapsLock;
                                break;
                            case EnumTrybKlawiatury.CaspLock_Shift_Alt:
                                m_enumTrybKlawiatury = EnumTrybKlawiatury.CaspLock_Shift;
                                break;
                        }
                         
                        break;
            }

            // Keeps the button texts, which are what standard keys send, in step with the new
            // mode.
            DostosujKlawiature();
        }

        #endregion
        #endregion
        #region "Obsluga klawiatur jezykowych"
        /// <summary>
        /// Applied after UstawMaleLitery: only the equals, semicolon and apostrophe keys change, to
        /// ä, ö and å. btnAlt is hidden because no Swedish Alt mode exists.
        /// </summary>
        private void UstawMaleSzwedzkieLitery()
        {
            btnAlt.Visible = false;

            btnRowne.Text = "ä";
            btnSrednik.Text = "ö";
            btnApostrof.Text = "å";
        }
        /// <summary>
        /// Restores the modifier and punctuation labels that the Arabic layout replaces, and hides
        /// Alt.
        /// </summary>
        private void UstawMaleAngielskieLitery()
        {
            btnAlt.Visible = false;
            btnShift.Text = "Shift";
            btnRowne.Text = "=";
            btnCaps.Text = "Caps";
            btnSrednik.Text = ";";
            btnApostrof.Text = "'";
            btnPrzecinek.Text = ",";
            btnKropka.Text = ".";
            btnSlash.Text = "/";
        }
        /// <summary>
        /// Same labels as the lowercase variant; case comes from UstawDuzeLitery called before it.
        /// In English Shift and CapsLock modes the punctuation keys therefore keep their unshifted
        /// characters.
        /// </summary>
        private void UstawDuzeAngielskieLitery()
        {
            btnAlt.Visible = false;
            btnShift.Text = "Shift";
            btnRowne.Text = "=";
            btnCaps.Text = "Caps";
            btnSrednik.Text = ";";
            btnApostrof.Text = "'";
            btnPrzecinek.Text = ",";
            btnKropka.Text = ".";
            btnSlash.Text = "/";
        }

        /// <summary>
        /// Replaces the letter and punctuation labels with Arabic characters, including the Shift
        /// and Caps keys; in this mode their handlers type their label instead of changing the
        /// mode. It also shows the ARA and ENG keys. btnB gets a two-character label, which
        /// SendKeys sends as two characters.
        /// </summary>
        private void UstawArabskieLitery()
        {
            btnAlt.Visible = false;
            btnShift.Visible = true;
            btnCaps.Visible = true;
            btnARA.Visible = true;
            btnENG.Visible = true;

            btnShift.Text = "د";
            btnCaps.Text = "ذ";
            btnRowne.Text = "ط";
            btnSrednik.Text = "ك";
            btnA.Text = "ش";
            btnB.Text = "لا";
            btnC.Text = "ؤ";
            btnD.Text = "ي";
            btnE.Text = "ث";
            btnF.Text = "ب";
            btnG.Text = "ل";
            btnH.Text = "ا";
            btnI.Text = "ه";
            btnJ.Text = "ت";
            btnK.Text = "ن";
            btnL.Text = "م";
            btnM.Text = "ة";
            btnN.Text = "ى";
            btnO.Text = "خ";
            btnP.Text = "ح";
            btnQ.Text = "ض";
            btnR.Text = "ق";
            btnS.Text = "س";
            btnT.Text = "ف";
            btnU.Text = "ع";
            btnV.Text = "ر";
            btnW.Text = "ص";
            btnX.Text = "ء";
            btnY.Text = "غ";
            btnZ.Text = "ئ";
            btnPrzecinek.Text = "و";
            btnKropka.Text = "ز";
            btnSlash.Text = "ظ";
            btnApostrof.Text = "ج";
        }
        /// <summary>
        /// Applied after UstawDuzeLitery. Unlike the lowercase overlay, it leaves the Shift, Caps
        /// and other punctuation labels as the previous mode set them.
        /// </summary>
        private void UstawDuzeSzwedzkieLitery()
        {
            btnAlt.Visible = false;
            btnRowne.Text = "Ä";
            btnSrednik.Text = "Ö";
            btnApostrof.Text = "Å";
        }
        #endregion
        #region "Literki"
        /// <summary>
        /// Resets all 26 letter keys to ASCII lowercase and shows Alt. The Swedish and English
        /// overlays run afterwards and hide Alt again, so call order matters.
        /// </summary>
        private void UstawMaleLitery()
        { 
        
            btnAlt.Visible = true;

            btnA.Text = "a";
            btnB.Text = "b";
            btnC.Text = "c";
            btnD.Text = "d";
            btnE.Text = "e";
            btnF.Text = "f";
            btnG.Text = "g";
            btnH.Text = "h";
            btnI.Text = "i";
            btnJ.Text = "j";
            btnK.Text = "k";
            btnL.Text = "l";
            btnM.Text = "m";
            btnN.Text = "n";
            btnO.Text = "o";
            btnP.Text = "p";
            btnQ.Text = "q";
            btnR.Text = "r";
            btnS.Text = "s";
            btnT.Text = "t";
            btnU.Text = "u";
            btnV.Text = "v";
            btnW.Text = "w";
            btnX.Text = "x";
            btnY.Text = "y";
            btnZ.Text = "z";
        }
        /// <summary>
        /// Alt layout: a, c, e, l, n, o, s, x and z become ą, ć, ę, ł, ń, ó, ś, ź and ż; the other
        /// letters stay plain.
        /// </summary>
        private void UstawMalePolskieLitery()
        {
        
            btnAlt.Visible = true;

            btnA.Text = "ą";
            btnB.Text = "b";
            btnC.Text = "ć";
            btnD.Text = "d";
            btnE.Text = "ę";
            btnF.Text = "f";
            btnG.Text = "g";
            btnH.Text = "h";
            btnI.Text = "i";
            btnJ.Text = "j";
            btnK.Text = "k";
            btnL.Text = "ł";
            btnM.Text = "m";
            btnN.Text = "ń";
            btnO.Text = "ó";
            btnP.Text = "p";
            btnQ.Text = "q";
            btnR.Text = "r";
            btnS.Text = "ś";
            btnT.Text = "t";
            btnU.Text = "u";
            btnV.Text = "v";
            btnW.Text = "w";
            btnX.Text = "ź";
            btnY.Text = "y";
            btnZ.Text = "ż";
        }
        /// <summary>
        /// Uppercase ASCII letters for the Shift and CapsLock modes; the Alt variants use
        /// UstawDuzePolskieLitery instead.
        /// </summary>
        private void UstawDuzeLitery()
        {
            btnAlt.Visible = true;

            btnA.Text = "A";
            btnB.Text = "B";
            btnC.Text = "C";
            btnD.Text = "D";
            btnE.Text = "E";
            btnF.Text = "F";
            btnG.Text = "G";
            btnH.Text = "H";
            btnI.Text = "I";
            btnJ.Text = "J";
            btnK.Text = "K";
            btnL.Text = "L";
            btnM.Text = "M";
            btnN.Text = "N";
            btnO.Text = "O";
            btnP.Text = "P";
            btnQ.Text = "Q";
            btnR.Text = "R";
            btnS.Text = "S";
            btnT.Text = "T";
            btnU.Text = "U";
            btnV.Text = "V";
            btnW.Text = "W";
            btnX.Text = "X";
            btnY.Text = "Y";
            btnZ.Text = "Z";
        }
        /// <summary>
        /// Uppercase counterpart of the Alt layout, used by CapsLock_Alt and Shift_Alt.
        /// </summary>
        private void UstawDuzePolskieLitery()
        {
            btnAlt.Visible = true;

            btnA.Text = "Ą";
            btnB.Text = "B";
            btnC.Text = "Ć";
            btnD.Text = "D";
            btnE.Text = "Ę";
            btnF.Text = "F";
            btnG.Text = "G";
            btnH.Text = "H";
            btnI.Text = "I";
            btnJ.Text = "J";
            btnK.Text = "K";
            btnL.Text = "Ł";
            btnM.Text = "M";
            btnN.Text = "Ń";
            btnO.Text = "Ó";
            btnP.Text = "P";
            btnQ.Text = "Q";
            btnR.Text = "R";
            btnS.Text = "Ś";
            btnT.Text = "T";
            btnU.Text = "U";
            btnV.Text = "V";
            btnW.Text = "W";
            btnX.Text = "Ź";
            btnY.Text = "Y";
            btnZ.Text = "Ż";
        }
        #endregion
        #region "Cyfry"
        /// <summary>
        /// Plain digit labels, which the digit handlers send as they are.
        /// </summary>
        private void UstawCyfry()
        {
            btn0.Text = "0";
            btn1.Text = "1";
            btn2.Text = "2";
            btn3.Text = "3";
            btn4.Text = "4";
            btn5.Text = "5";
            btn6.Text = "6";
            btn7.Text = "7";
            btn8.Text = "8";
            btn9.Text = "9";
        }
        /// <summary>
        /// Shifted digit labels. Several are special to SendKeys, so btn5, btn6, btn9 and btn0 have
        /// handlers that brace them. btn7 shows "&amp;&amp;" and its handler sends a single
        /// "&amp;", while btn8's "*" goes through btnStandard_Click unchanged.
        /// </summary>
        private void UstawCyfryZnakiSpecjalne()
        {
            btn0.Text = ")";
            btn1.Text = "!";
            btn2.Text = "@";
            btn3.Text = "#";
            btn4.Text = "$";
            btn5.Text = "%";
            btn6.Text = "^";
            btn7.Text = "&&";
            btn8.Text = "*";
            btn9.Text = "(";
        }
        #endregion
        /// <summary>
        /// Relabels the keys for the current mode, and so decides which character each key types.
        /// Each case sets letters, digits and its own punctuation; a label a case does not set
        /// keeps whatever the previous mode left there.
        /// </summary>
        private void DostosujKlawiature()
        {
            switch (m_enumTrybKlawiatury)
            {
                //klawiatura arabska
                case EnumTrybKlawiatury.Arabski:
                    UstawArabskieLitery();
                    UstawCyfry();
                    break;
                #region "Klawiatury jezykowe"
                //klawiatura angielska
                case EnumTrybKlawiatury.Angielski:
                    UstawMaleLitery();
                    UstawCyfry();
                    UstawMaleAngielskieLitery();
                    break;
                case EnumTrybKlawiatury.Angielski_CapsLock:
                case EnumTrybKlawiatury.Angielski_Shift:
                    UstawDuzeLitery();
                    UstawCyfryZnakiSpecjalne();
                    UstawDuzeAngielskieLitery();
                    break;
                //klawiatura szwedzka
                case EnumTrybKlawiatury.Szwedzki:
                    // The Swedish base mode resets Shift, Caps and several punctuation labels
                    // itself, because UstawMaleSzwedzkieLitery does not.
                    UstawMaleLitery();
                    UstawCyfry();
                    UstawMaleSzwedzkieLitery();
                    btnShift.Text = "Shift";
                    btnCaps.Text = "Caps";
                    btnMinus.Text = "-";
                    btnSlash.Text = "/";
                    btnKropka.Text = ".";
                    btnPrzecinek.Text = ",";
                    break;
                case EnumTrybKlawiatury.Szwedzki_CapsLock:
                case EnumTrybKlawiatury.Szwedzki_Shift:
                    UstawDuzeLitery();
                    UstawCyfryZnakiSpecjalne();
                    UstawDuzeSzwedzkieLitery();
                    break;
                #endregion
                //typ klawiatury typu polski
                case EnumTrybKlawiatury.Normalny:
                    UstawMaleLitery();
                    UstawCyfry();
                    btnShift.Text = "Shift";
                    btnCaps.Text = "Caps";
                    btnRowne.Text = "=";
                    btnMinus.Text = "-";
                    btnSrednik.Text = ";";
                    btnSlash.Text = "/";
                    btnKropka.Text = ".";
                    btnPrzecinek.Text = ",";
                    btnApostrof.Text = "'";
                    break;
                // Caps and Shift cancel out for letters, which show lowercase, while digits and
                // punctuation show their shifted symbols.
                case EnumTrybKlawiatury.CaspLock_Shift:  //obsługa Caps i Shift
                    UstawMaleLitery();
                    UstawCyfryZnakiSpecjalne();
                    btnRowne.Text = "+";
                    btnMinus.Text = "_";
                    btnSrednik.Text = ":";
                    btnSlash.Text = "?";
                    btnKropka.Text = ">";
                    btnPrzecinek.Text = "<";
                    btnApostrof.Text = "\"";
                    break;
                // CapsLock affects letters only; digits and punctuation stay unshifted.
                case EnumTrybKlawiatury.CapsLock: //obsługa Caps
                    UstawDuzeLitery();
                    UstawCyfry();
                    btnRowne.Text = "=";
                    btnMinus.Text = "-";
                    btnSrednik.Text = ";";
                    btnSlash.Text = "/";
                    btnKropka.Text = ".";
                    btnPrzecinek.Text = ",";
                    btnApostrof.Text = "'";
                    break;
                case EnumTrybKlawiatury.Shift: 
                    UstawDuzeLitery();
                    UstawCyfryZnakiSpecjalne();
                    btnRowne.Text = "+";
                    btnMinus.Text = "_";
                    btnSrednik.Text = ":";
                    btnSlash.Text = "?";
                    btnKropka.Text = ">";
                    btnPrzecinek.Text = "<";
                    btnApostrof.Text = "\"";
                    break;
                // Polish lowercase letters with unshifted digits and punctuation. After one typed
                // character, ObslugaKlawisza returns to Normalny.
                case EnumTrybKlawiatury.Alt: 
                    UstawMalePolskieLitery();
                    UstawCyfry();
                    btnRowne.Text = "=";
                    btnMinus.Text = "-";
                    btnSrednik.Text = ";";
                    btnSlash.Text = "/";
                    btnKropka.Text = ".";
                    btnPrzecinek.Text = ",";
                    btnApostrof.Text = "'";
                    break;
                case EnumTrybKlawiatury.CaspLock_Shift_Alt: 
                    UstawMalePolskieLitery();
                    UstawCyfryZnakiSpecjalne();
                    btnRowne.Text = "+";
                    btnMinus.Text = "_";
                    btnSrednik.Text = ":";
                    btnSlash.Text = "?";
                    btnKropka.Text = ">";
                    btnPrzecinek.Text = "<";
                    btnApostrof.Text = "\"";
                    break;
                case EnumTrybKlawiatury.CapsLock_Alt: 
                    UstawDuzePolskieLitery();
                    UstawCyfry();
                    btnRowne.Text = "=";
                    btnMinus.Text = "-";
                    btnSrednik.Text = ";";
                    btnSlash.Text = "/";
                    btnKropka.Text = ".";
                    btnPrzecinek.Text = ",";
                    btnApostrof.Text = "'";
                    break;
                case EnumTrybKlawiatury.Shift_Alt: 
                    UstawDuzePolskieLitery();
                    UstawCyfryZnakiSpecjalne();
                    btnRowne.Text = "+";
                    btnMinus.Text = "_";
                    btnSrednik.Text = ":";
                    btnSlash.Text = "?";
                    btnKropka.Text = ">";
                    btnPrzecinek.Text = "<";
                    btnApostrof.Text = "\"";
                    break;
            }
        }
        #region Membedy od interfejsu
        /// <summary>
        /// Raised by the Enter key and by a carriage-return KeyPress on the control.
        /// </summary>
        public event EventHandler Zatwierdz;
        /// <summary>
        /// Raised by the function key that _UstawFunkcje makes visible.
        /// </summary>
        public event EventHandler WykonajFunkcje;
        /// <summary>
        /// btnZmienRozmiar_Click only raises this event; no resizing happens in this class.
        /// </summary>
        public event EventHandler ZmienRozmiar;
        /// <summary>
        /// Raised by the cancel key.
        /// </summary>
        public event EventHandler Anuluj;
        /// <summary>
        /// The setter updates the resize button at once, so the host can change the caption, for
        /// example after handling ZmienRozmiar.
        /// </summary>
        public string _strZmienRozmiar
        {
            set
            {
                m_strZmienRozmiar = value;
                btnZmienRozmiar.Text = m_strZmienRozmiar;
            }
            get
            {
                return m_strZmienRozmiar;
            }
        }
        [Description("Widoczność klawisza Tab na klawiaturze ekranowej")]
        [Category("Misc")]
        public bool CzyWidocznyTab
        {
            set
            {
                m_bCzyWidocznyTab = value;
                // The table columns have fixed percentages, so a hidden key leaves its cell empty
                // instead of letting neighbours grow.
                btnTab.Visible = m_bCzyWidocznyTab;

                Invalidate();
            }
            get
            {
                return m_bCzyWidocznyTab;
            }
        }
        [Description("Widoczność klawisza Zmiana rozmiaru na klawiaturze ekranowej")]
        [Category("Misc")]
        public bool CzyWidocznyZmianaRozmiaru
        {
            set
            {
                m_bCzyWidocznyZmianaRozmiaru = value;
                btnZmienRozmiar.Visible = m_bCzyWidocznyZmianaRozmiaru;
                Invalidate();
            }
            get
            {
                return m_bCzyWidocznyZmianaRozmiaru;
            }
        }
        [Description("Widoczność klawisza Esc na klawiaturze ekranowej")]
        [Category("Misc")]
        public bool CzyWidocznyEsc
        {
            set
            {
                m_bCzyWidocznyEsc = value;
                btnEsc.Visible = m_bCzyWidocznyEsc;
                Invalidate();
            }
            get
            {
                return m_bCzyWidocznyEsc;
            }
        }
        [Description("Widoczność klawisza Enter na klawiaturze ekranowej")]
        [Category("Misc")]
        public bool CzyWidocznyEnter
        {
            set
            {
                m_bCzyWidocznyEnter = value;
                btnEnter.Visible = m_bCzyWidocznyEnter;
                Invalidate();
            }
            get
            {
                return m_bCzyWidocznyEnter;
            }
        }
        /// <summary>
        /// Setting a mode relabels immediately. A one-shot mode such as Shift or Alt set here still
        /// lasts for one typed character only.
        /// </summary>
        [Description("Tryb w jakim ma się uruchamiać klawiatura")]
        [Category("Misc")]
        public EnumTrybKlawiatury TrybKlawiatury
        {
            set
            {
                m_enumTrybKlawiatury = value;
                DostosujKlawiature();
            }
            get
            {
                return m_enumTrybKlawiatury;
            }
        }
        /// <summary>
        /// Target of the typed keys: each key focuses it before SendKeys. Assigning it does not
        /// move focus. When it is null, keys go to whatever currently has focus.
        /// </summary>
        [Description("Nazwa kontrolki, na której pojawiać się będą znaki wysłane przez klawiaturę")]
        [Category("Misc")]
        public Control KontrolkaAktywna
        {
            set
            {
                m_kontrolka = value;
            }
            get
            {
                return m_kontrolka;
            }
        }
        /// <summary>
        /// The setter applies the restriction immediately by calling CzyTylkoLiczbyChanged, even
        /// when the value has not changed.
        /// </summary>
        [Description("Czy pozwalać wprowadzać wyłącznie liczby")]
        [Category("Misc")]
        public bool CzyTylkoLiczby
        {
            set
            {
                m_bCzyTylkoLiczby = value;
                CzyTylkoLiczbyChanged(this, EventArgs.Empty);
                Invalidate();
            }
            get
            {
                return m_bCzyTylkoLiczby;
            }
        }
        #endregion
        /// <summary>
        /// Forcing Normalny before disabling keys resets the dot and comma labels to "." and ",".
        /// The enabled separator key then types the separator and not "&gt;", "&lt;" or an Arabic
        /// letter. Leaving numbers-only mode re-enables the keys but keeps Normalny rather than the
        /// earlier mode.
        /// </summary>
        public void CzyTylkoLiczbyChanged(object sender, EventArgs e)
        {
            if (m_bCzyTylkoLiczby)
            {
                this.TrybKlawiatury = EnumTrybKlawiatury.Normalny;
                ZgasLitery();
            }
            else
            {
                ZapalLitery();
            }
        }

        #region Zdarzenia

        /// <summary>
        /// Shared by letters, plain punctuation, space and several digits. It sends the button's
        /// current label, so what it types depends on the last DostosujKlawiature call.
        /// </summary>
        private void btnStandard_Click(object sender, System.EventArgs e)
        {
            ObslugaKlawisza(((BtnButton)sender).Text);
        }

        /// <summary>
        /// "%" is the Alt prefix in SendKeys syntax, so it is sent braced as a literal.
        /// </summary>
        private void btn5_Click(object sender, EventArgs e)
        {
            if (this.btn5.Text == "%")
            {
                ObslugaKlawisza(@"{%}");
            }
            else
            {
                ObslugaKlawisza(this.btn5.Text);
            }
        }
        /// <summary>
        /// "^" is the Ctrl prefix in SendKeys syntax, so it is braced.
        /// </summary>
        private void btn6_Click(object sender, EventArgs e)
        {
            if (this.btn6.Text == "^")
            {
                ObslugaKlawisza(@"{^}");
            }
            else
            {
                ObslugaKlawisza(this.btn6.Text);
            }
        }
        /// <summary>
        /// The shifted label is "&amp;&amp;", so sending the label would give two ampersands. A
        /// single "&amp;" needs no braces in SendKeys.
        /// </summary>
        private void btn7_Click(object sender, EventArgs e)
        {
            if (this.btn7.Text == "&&")
            {
                ObslugaKlawisza(@"&");
            }
            else
            {
                ObslugaKlawisza(this.btn7.Text);
            }
        }
        /// <summary>
        /// Parentheses group keys in SendKeys syntax and must be braced to be typed; btn0 does the
        /// same for ")".
        /// </summary>
        private void btn9_Click(object sender, EventArgs e)
        {
            if (this.btn9.Text == "(")
            {
                ObslugaKlawisza(@"{(}");
            }
            else
            {
                ObslugaKlawisza(this.btn9.Text);
            }
        }
        private void btn0_Click(object sender, EventArgs e)
        {
            if (this.btn0.Text == ")")
            {
                ObslugaKlawisza(@"{)}");
            }
            else
            {
                ObslugaKlawisza(this.btn0.Text);
            }
        }

        /// <summary>
        /// "+" is the Shift prefix in SendKeys syntax; {ADD} sends the numeric keypad add key
        /// instead.
        /// </summary>
        private void btnRowne_Click(object sender, System.EventArgs e)
        {
            if (btnRowne.Text == "+")
            {
                ObslugaKlawisza(@"{ADD}");
            }
            else
            {
                ObslugaKlawisza(this.btnRowne.Text);
            }
        }

        /// <summary>
        /// Backspace and the arrow keys use SendKeys key codes and still pass through
        /// ObslugaKlawisza, so they also end a one-shot Shift or Alt.
        /// </summary>
        private void btnBkspc_Click(object sender, System.EventArgs e)
        {
            ObslugaKlawisza(@"{BKSP}");
        }

        private void btnLeft_Click(object sender, System.EventArgs e)
        {
            ObslugaKlawisza(@"{LEFT}");
        }

        private void btnRight_Click(object sender, System.EventArgs e)
        {
            ObslugaKlawisza(@"{RIGHT}");
        }

        /// <summary>
        /// In Arabic mode the Shift key carries an Arabic letter and types it; otherwise it only
        /// changes the mode and sends nothing.
        /// </summary>
        private void btnShift_Click(object sender, System.EventArgs e)
        {
            if(m_kontrolka!=null)
                m_kontrolka.Focus();

            if (this.TrybKlawiatury == EnumTrybKlawiatury.Arabski)
            {
                ObslugaKlawisza(((BtnButton)sender).Text);
            }
            else
            {
                ZmianaTrybuKlawiatury(EnumKlawiszSterujacy.Shift);
            }
            
        }
        
        /// <summary>
        /// Alt never types. Outside the Polish modes the mode stays the same, but the keys are
        /// still relabelled.
        /// </summary>
        private void btnAlt_Click(object sender, System.EventArgs e)
        {
            if (m_kontrolka != null)
                m_kontrolka.Focus();
            ZmianaTrybuKlawiatury(EnumKlawiszSterujacy.Alt);
        }

        /// <summary>
        /// Works like Shift: it types its Arabic label in Arabic mode and toggles Caps otherwise.
        /// </summary>
        private void btnCaps_Click(object sender, System.EventArgs e)
        {
            if (m_kontrolka != null)
                m_kontrolka.Focus();

            if (this.TrybKlawiatury == EnumTrybKlawiatury.Arabski)
            {
                ObslugaKlawisza(((BtnButton)sender).Text);
            }
            else
            {
                ZmianaTrybuKlawiatury(EnumKlawiszSterujacy.CapsLock);
            }
        }

        /// <summary>
        /// Passes the button's click arguments to subscribers; with no subscriber the press does
        /// nothing.
        /// </summary>
        private void btnEnter_Click(object sender, System.EventArgs e)
        {
            if (Zatwierdz != null)
                Zatwierdz(this, e);
        }
        private void btnEsc_Click(object sender, EventArgs e)
        {
            if (Anuluj != null)
                Anuluj(this, e);
        }

        /// <summary>
        /// Tab sends no Tab key; it moves the target to the next text input on the form.
        /// </summary>
        private void btnTab_Click(object sender, EventArgs e)
        {
            NastepnaKontrolka();
                
        }


        /// <summary>
        /// Walks the parent form's tab order forward from the current target until it reaches a
        /// visible TextBox, MaskedTextBox or RichTextBox, or returns to the start, then focuses the
        /// result. It needs a target already set and uses ParentForm directly, so the keyboard must
        /// sit on a Form.
        /// </summary>
        private void NastepnaKontrolka()
        {
            //pobierz nastepna aktywna kontrolke na formularzu rodzicu kontrolki
            if (m_kontrolka != null)
            {
                Control kontrolkaStartowa = m_kontrolka;
                m_kontrolka = this.ParentForm.GetNextControl(m_kontrolka, true);

                // Stopping at the starting control keeps the loop finite on a form with no other
                // visible text input; the target then stays the same.
                while (m_kontrolka != kontrolkaStartowa && ((!(m_kontrolka is TextBox) && !(m_kontrolka is MaskedTextBox) && !(m_kontrolka is RichTextBox)) || !m_kontrolka.Visible))
                    m_kontrolka = this.ParentForm.GetNextControl(m_kontrolka, true);

                m_kontrolka.Focus();
            }
        }

        //algorytm do ustalania aktywnej kontrolki
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Replaces the target with the .NET control that currently holds focus, or null when focus
        /// is on no .NET control.
        /// </summary>
        private void UstalAktywnaKontrolke()
        {
            //pobierz aktywna kontrolke
            m_kontrolka = GetFocusedControl();
        }

        //algorytm do ustalania aktywnej kontrolki
        private Control GetFocusedControl()
        {
            // GetFocus returns the focused window of the calling thread's message queue.
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();

            // A zero handle means nothing on this thread has focus, so null is returned.
            if (focusedHandle != IntPtr.Zero)
            {
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            }
            return focusedControl;
        } 

        #region "Membery od zmiany rozmiaru"
        /// <summary>
        /// Only forwards to the base class. The keys scale through the designer layout: the panel
        /// is anchored on all sides, with 25 columns of 4% and rows of about 16.7%.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        #endregion


        #endregion

        /// <summary>
        /// Language keys only change the mode; ZmianaTrybuKlawiatury then relabels.
        /// </summary>
        private void btnSWE_Click(object sender, EventArgs e)
        {
           ZmianaTrybuKlawiatury(EnumKlawiszSterujacy.SWE);
        }

        /// <summary>
        /// Returns to Normalny, the base of the Polish family.
        /// </summary>
        private void btnPOL_Click(object sender, EventArgs e)
        {
            ZmianaTrybuKlawiatury(EnumKlawiszSterujacy.POL);
        }

        private void btnARA_Click(object sender, EventArgs e)
        {
            ZmianaTrybuKlawiatury(EnumKlawiszSterujacy.ARA);
        }

        private void btnENG_Click(object sender, EventArgs e)
        {
            ZmianaTrybuKlawiatury(EnumKlawiszSterujacy.ENG);
        }

        /// <summary>
        /// Forwards the click to WykonajFunkcje subscribers, if any.
        /// </summary>
        private void btnFunkcja_Click(object sender, EventArgs e)
        {
            if (WykonajFunkcje != null)
                WykonajFunkcje(this, e);
        }

        /// <summary>
        /// Forwards the click to ZmienRozmiar subscribers, if any.
        /// </summary>
        private void btnZmienRozmiar_Click(object sender, EventArgs e)
        {
            if (ZmienRozmiar != null)
                ZmienRozmiar(this, e);
        }

        /// <summary>
        /// Character 13 is the carriage return produced by Enter. It raises Zatwierdz like the
        /// on-screen Enter key, with new empty arguments.
        /// </summary>
        private void KbKlawiatura_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13 && this.Zatwierdz != null)
            {
                this.Zatwierdz(this, new EventArgs());
            }    
        }
        #endregion
    }
}
