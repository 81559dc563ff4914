/*
 * A fixed dialog that asks the user for one line of text: callers set the prompt and button
 * caption through _Opis and _OpisKlawisza, show it, then read _Text. The confirm button carries
 * DialogResult.OK, so clicking it closes a modally shown dialog with OK.
 */
using System.Drawing;
namespace Kontrolki.Dialogi
{
    public class FrmGetText : FrmForm
    {
        #region Skladowe_Obiekty
        private System.ComponentModel.IContainer components;
        private BtnButton btnZatwierdz;
        private LLabel lOpis;
        private TbTextBox tbWartosc;
        #endregion

        #region Skladowe_Logiczne
        #endregion

        #region Właściwości
        /// <summary>
        /// The label is fixed at 170x32 with word wrap, so a long prompt does not enlarge the
        /// dialog.
        /// </summary>
        public string _Opis
        {
            get
            {
                return lOpis.Text;
            }
            set
            {
                lOpis.Text = value;
            }
        }
        public string _OpisKlawisza
        {
            get
            {
                return btnZatwierdz.Text;
            }
            set
            {
                btnZatwierdz.Text = value;
            }
        }

        public string _Text
        {
            get
            {
                return this.tbWartosc.Text;
            }
            set
            {
                this.tbWartosc.Text = value;
            }
        }
        #endregion

        #region Metody_Inne

        /// <summary>
        /// Masks typed characters with '*'. _Text still returns the real text, and nothing here
        /// turns the masking back off.
        /// </summary>
        public void UkrywajTekst()
        {
            tbWartosc.Properties.PasswordChar = '*';
        }
        #endregion

        public FrmGetText()
        {
            InitializeComponent();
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
            this.btnZatwierdz = new BtnButton();
            this.lOpis = new LLabel();
            this.tbWartosc = new TbTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tbWartosc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnZatwierdz
            // 
            this.btnZatwierdz.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnZatwierdz.Location = new System.Drawing.Point(107, 127);
            this.btnZatwierdz.Name = "btnZatwierdz";
            this.btnZatwierdz.Size = new System.Drawing.Size(75, 23);
            this.btnZatwierdz.TabIndex = 2;
            this.btnZatwierdz.Text = "Zatwierdź";
            // 
            // lOpis
            // 
            this.lOpis.Appearance.Options.UseTextOptions = true;
            this.lOpis.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lOpis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lOpis.Location = new System.Drawing.Point(12, 12);
            this.lOpis.Name = "lOpis";
            this.lOpis.Size = new System.Drawing.Size(170, 32);
            this.lOpis.TabIndex = 0;
            this.lOpis.Text = "Podaj wartość";
            // 
            // tbWartosc
            // 
            this.tbWartosc.CzyAkceptujeWartoscNull = true;
            this.tbWartosc.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbWartosc.EnterMoveNextControl = true;
            this.tbWartosc.KontrolkaEtykiety = null;
            this.tbWartosc.Location = new System.Drawing.Point(12, 50);
            this.tbWartosc.Name = "tbWartosc";
            this.tbWartosc.Size = new System.Drawing.Size(170, 20);
            this.tbWartosc.TabIndex = 1;
            // 
            // FrmGetText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 162);
            this.Controls.Add(this.tbWartosc);
            this.Controls.Add(this.lOpis);
            this.Controls.Add(this.btnZatwierdz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGetText";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.tbWartosc.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
