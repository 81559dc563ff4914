/*
 * Provides an on-screen keyboard form that edits one text value. The caller first calls
 * _StartFormatki to set the starting text, header, optional length limit and keyboard layout, then
 * shows the form and reads _WynikZKlawiatury. Confirming, cancelling and the function key each set
 * bCzyZapisacDane and DialogResult and then hide the form. The Deactivate handler then stores
 * either the typed text or the starting value as the result.
 */
using System;
using System.Windows.Forms;

namespace Kontrolki
{
    public class FrmKlawiatura : FrmForm
    {
        /// <summary>
        /// Raised with this form as sender on every edit-value change of the text box.
        /// </summary>
        public event EventHandler _eventZmianaTekstu;
        private string m_wartoscpoczatkowa = string.Empty;
        private string m_stropis = string.Empty;
        /// <summary>
        /// Written only by the Deactivate handler, so it stays null until the form has been
        /// deactivated once.
        /// </summary>
        private string m_wynikzklawiatury;

        /// <summary>
        /// Set by each closing path before Hide so that Deactivate knows whether to keep the typed
        /// text.
        /// </summary>
        private bool bCzyZapisacDane;
        /// <summary>
        /// Text that replaces the typed text when the function key is pressed; an empty string
        /// keeps the typed text.
        /// </summary>
        private string m_strWynikFunkcji = "";
        private int m_iRozdzielczoscX;
        private int m_iRozdzielczoscY;
        /// <summary>
        /// False means full size; only _ZmienWielkosc flips it.
        /// </summary>
        private bool m_bCzyPomniejszona;

        private System.ComponentModel.IContainer components;
        private TbTextBox tbTekst;
        private LLabel lNaglowek;
        private KbKlawiatura kbKlawiatura1;
        private TlpTableLayoutPanel tlpTableLayoutPanel1;

        public FrmKlawiatura()
        {
            InitializeComponent();

            kbKlawiatura1._strZmienRozmiar = NapisyKontrolek.Napis("Zmniejsz");

            // The form takes the screen width minus 10 and half that as its height, capped at
            // screen height. For example, a 1920 by 1080 screen gives 1910 by 955.
            m_iRozdzielczoscX = SystemInformation.PrimaryMonitorSize.Width - 10;
            m_iRozdzielczoscY = SystemInformation.PrimaryMonitorSize.Height;

            Width = m_iRozdzielczoscX;
            Height = System.Convert.ToInt32(Width / 2);

            if (Height > m_iRozdzielczoscY) Height = m_iRozdzielczoscY;

        }

        /// <summary>
        /// Toggles between full size and a reduced size, and the key label is swapped to offer the
        /// opposite action.
        /// </summary>
        private void _ZmienWielkosc()
        {
            if (m_bCzyPomniejszona)
            {
                Width = m_iRozdzielczoscX;
                Height = System.Convert.ToInt32(Width / 2);
                kbKlawiatura1._strZmienRozmiar = NapisyKontrolek.Napis("Zmniejsz");
            }
            else
            {
                // Shrinking divides the current size by 1.5 and rounds, so 1910 by 955 becomes
                // 1273 by 637.
                Width = System.Convert.ToInt32(Width / 1.5);
                Height = System.Convert.ToInt32(Height / 1.5);
                kbKlawiatura1._strZmienRozmiar = NapisyKontrolek.Napis("Powiększ");
            }

            m_bCzyPomniejszona = !m_bCzyPomniejszona;
        }


        //Wersja klawiatury alfanumerycznej

        public void _StartFormatki(string strWartoscPoczatkowa)
        {
            _StartFormatki(strWartoscPoczatkowa, string.Empty);
        }


        public void _StartFormatki(string strWartoscPoczatkowa, string strOpis)
        {
            _StartFormatki(strWartoscPoczatkowa, strOpis, 0);
        }

        /// <summary>
        /// When the limit is positive, the starting text is cut before display; "ABCDEFG" with 5
        /// becomes "ABCDE". Zero or a negative limit leaves the text and MaxLength unchanged.
        /// </summary>
        public void _StartFormatki(string strWartoscPoczatkowa, string strOpis, Int32 iMaksymalnaDlugosc)
        {

            if (iMaksymalnaDlugosc > 0)
                if (strWartoscPoczatkowa.Length > iMaksymalnaDlugosc) strWartoscPoczatkowa = strWartoscPoczatkowa.Substring(0, iMaksymalnaDlugosc);

            m_wartoscpoczatkowa = strWartoscPoczatkowa;
            tbTekst.Text = m_wartoscpoczatkowa;

            m_stropis = strOpis;
            lNaglowek.Text = m_stropis;

            if (iMaksymalnaDlugosc > 0)
                tbTekst.Properties.MaxLength = iMaksymalnaDlugosc;

            // Language numbers other than 0, 1 and 2 leave the keyboard in its current mode.
            switch (ParametryKontrolek.JezykKlawiaturyNumer())
            {
                case 0:
                    kbKlawiatura1.TrybKlawiatury = KbKlawiatura.EnumTrybKlawiatury.Normalny;
                    break;
                case 1:
                    kbKlawiatura1.TrybKlawiatury = KbKlawiatura.EnumTrybKlawiatury.Szwedzki;
                    break;
                case 2:
                    kbKlawiatura1.TrybKlawiatury = KbKlawiatura.EnumTrybKlawiatury.Arabski;
                    break;
            }
        }


        /// <summary>
        /// Reads the live text, unlike _WynikZKlawiatury, which is settled only on deactivation.
        /// </summary>
        public string _AktualnieWpisanyTekst
        {
            get { return tbTekst.Text; }

        }

        public string _WynikZKlawiatury
        {
            get { return m_wynikzklawiatury; }
            set { m_wynikzklawiatury = value; }
        }


        /// <summary>
        /// The label goes to the keyboard's function key, and the result is kept for
        /// kbKlawiatura1_WykonajFunkcje.
        /// </summary>
        public void _UstawFunkcje(string p_strOpisFunkcji, string p_strWynikFunkcji)
        {
            kbKlawiatura1._UstawFunkcje(p_strOpisFunkcji);
            m_strWynikFunkcji = p_strWynikFunkcji;
        }

        /// <summary>
        /// Runs whenever the form loses activation, including after the closing handlers hide it.
        /// The flag those handlers set chooses between the typed text and the starting value.
        /// </summary>
        private void FrmKlawiatura_Deactivate(object sender, EventArgs e)
        {
            if (bCzyZapisacDane) m_wynikzklawiatury = tbTekst.Text;
            else m_wynikzklawiatury = m_wartoscpoczatkowa;
        }

        private void tbTekst_Properties_EditValueChanged(object sender, EventArgs e)
        {
            if (_eventZmianaTekstu != null)
                _eventZmianaTekstu(this, e);
        }

        private void kbKlawiaturaAlfanumeryczna_Anuluj(object sender, System.EventArgs e)
        {
            bCzyZapisacDane = false;
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        private void kbKlawiaturaAlfanumeryczna_Zatwierdz(object sender, System.EventArgs e)
        {
            bCzyZapisacDane = true;
            DialogResult = DialogResult.OK;
            Hide();
        }

        /// <summary>
        /// A non-empty function result overwrites the text box before the form closes.
        /// DialogResult.Yes lets the caller tell this path apart from a plain confirm.
        /// </summary>
        private void kbKlawiatura1_WykonajFunkcje(object sender, System.EventArgs e)
        {
            if (m_strWynikFunkcji.Length > 0) tbTekst.Text = m_strWynikFunkcji;

            bCzyZapisacDane = true;
            DialogResult = DialogResult.Yes;
            Hide();
        }

        private void kbKlawiatura1_ZmienRozmiar(object sender, System.EventArgs e)
        {
            _ZmienWielkosc();
        }

        /// <summary>
        /// Physical Enter and Escape mirror the on-screen confirm and cancel keys.
        /// </summary>
        private void FrmKlawiatura_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                bCzyZapisacDane = true;
                DialogResult = DialogResult.OK;
                Hide();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                bCzyZapisacDane = false;
                DialogResult = DialogResult.Cancel;
                Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbTekst = new TbTextBox();
            this.lNaglowek = new LLabel();
            this.kbKlawiatura1 = new KbKlawiatura();
            this.tlpTableLayoutPanel1 = new TlpTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tbTekst.Properties)).BeginInit();
            this.tlpTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbTekst
            // 
            this.tbTekst.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTekst.CzyAkceptujeWartoscNull = true;
            this.tbTekst.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbTekst.EnterMoveNextControl = true;
            this.tbTekst.KontrolkaEtykiety = null;
            this.tbTekst.Location = new System.Drawing.Point(3, 34);
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbTekst.Properties.Appearance.Options.UseFont = true;
            this.tbTekst.Properties.EditValueChanged += new System.EventHandler(this.tbTekst_Properties_EditValueChanged);
            this.tbTekst.Size = new System.Drawing.Size(797, 26);
            this.tbTekst.TabIndex = 0;
            // 
            // lNaglowek
            // 
            this.lNaglowek.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lNaglowek.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lNaglowek.Appearance.Options.UseFont = true;
            this.lNaglowek.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lNaglowek.Location = new System.Drawing.Point(3, 3);
            this.lNaglowek.Name = "lNaglowek";
            this.lNaglowek.Size = new System.Drawing.Size(797, 25);
            this.lNaglowek.TabIndex = 0;
            // 
            // kbKlawiatura1
            // 
            this.kbKlawiatura1._strZmienRozmiar = "Zmniejsz";
            this.kbKlawiatura1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kbKlawiatura1.BackColor = System.Drawing.Color.Transparent;
            this.kbKlawiatura1.CzyTylkoLiczby = false;
            this.kbKlawiatura1.CzyWidocznyEnter = true;
            this.kbKlawiatura1.CzyWidocznyEsc = true;
            this.kbKlawiatura1.CzyWidocznyTab = false;
            this.kbKlawiatura1.CzyWidocznyZmianaRozmiaru = true;
            this.kbKlawiatura1.KontrolkaAktywna = this.tbTekst;
            this.kbKlawiatura1.Location = new System.Drawing.Point(3, 70);
            this.kbKlawiatura1.Name = "kbKlawiatura1";
            this.kbKlawiatura1.Size = new System.Drawing.Size(797, 382);
            this.kbKlawiatura1.TabIndex = 1;
            this.kbKlawiatura1.TrybKlawiatury = KbKlawiatura.EnumTrybKlawiatury.Normalny;
            this.kbKlawiatura1.ZmienRozmiar += new System.EventHandler(this.kbKlawiatura1_ZmienRozmiar);
            this.kbKlawiatura1.Zatwierdz += new System.EventHandler(this.kbKlawiaturaAlfanumeryczna_Zatwierdz);
            this.kbKlawiatura1.WykonajFunkcje += new System.EventHandler(this.kbKlawiatura1_WykonajFunkcje);
            this.kbKlawiatura1.Anuluj += new System.EventHandler(this.kbKlawiaturaAlfanumeryczna_Anuluj);
            // 
            // tlpTableLayoutPanel1
            // 
            this.tlpTableLayoutPanel1.ColumnCount = 1;
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTableLayoutPanel1.Controls.Add(this.kbKlawiatura1, 0, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.lNaglowek, 0, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.tbTekst, 0, 1);
            this.tlpTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
            this.tlpTableLayoutPanel1.RowCount = 3;
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tlpTableLayoutPanel1.Size = new System.Drawing.Size(803, 455);
            this.tlpTableLayoutPanel1.TabIndex = 3;
            // 
            // FrmKlawiatura
            // 
            this.ClientSize = new System.Drawing.Size(803, 455);
            this.Controls.Add(this.tlpTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKlawiatura";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.FrmKlawiatura_Deactivate);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FrmKlawiatura_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tbTekst.Properties)).EndInit();
            this.tlpTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
