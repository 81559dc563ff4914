/*
 * A fixed dialog that asks the user for one decimal number: callers set the prompt, button caption
 * and optional bounds, show it, then read _Value. The confirm button carries DialogResult.OK, so
 * clicking it closes a modally shown dialog with OK. The editor starts at zero from the EditValue
 * set in InitializeComponent.
 */
using System;
using System.Drawing;
namespace Kontrolki.Dialogi
{
    public class FrmGetValue : FrmForm
	{
        #region Skladowe_Obiekty
        private System.ComponentModel.IContainer components;
        private BtnButton btnZatwierdz;
        private LLabel lOpis;
        private NumNumeric numWartosc;
        #endregion

        #region Skladowe_Logiczne
        #endregion

        #region Właściwości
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

        public String _OpisKlawisza
        {
            get
            {
                return this.btnZatwierdz.Text;
            }
            set
            {
                this.btnZatwierdz.Text = value;
            }
        }

        /// <summary>
        /// Zwraca lub ustawia wartość kontrolki numerycznej.
        /// </summary>
        public Decimal _Value
        {
            // Reads the numeric editor's Value, so after the dialog closes it holds whatever the
            // user left in the editor.
            get
            {
                return this.numWartosc.Value;
            }
            set
            {
                this.numWartosc.Value = value;
            }
        }

        /// <summary>
        /// Ustawia maksimum kontrolki numerycznej.
        /// </summary>
        public Decimal _MaxValue
        {
            // Write-only: the bound goes straight to the editor's Properties and can't be read
            // back through this form. _MinValue works the same way.
            set
            {
                this.numWartosc.Properties.MaxValue = value;
            }
        }

        /// <summary>
        /// Ustawia minimum kontrolki numerycznej.
        /// </summary>
        public Decimal _MinValue
        {
            set
            {
                this.numWartosc.Properties.MinValue = value;
            }
        }

        #region Metody
        #endregion

        #region Eventy
        #endregion
        #endregion

        #region Konstruktory
        public FrmGetValue()
        {
            InitializeComponent();
        }
        #endregion 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The confirm button has TabIndex 1 and the editor has 3, so the button comes before the
        /// editor in the tab order.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnZatwierdz = new BtnButton();
            this.lOpis = new LLabel();
            this.numWartosc = new NumNumeric();
            ((System.ComponentModel.ISupportInitialize)(this.numWartosc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnZatwierdz
            // 
            this.btnZatwierdz.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnZatwierdz.Location = new System.Drawing.Point(107, 127);
            this.btnZatwierdz.Name = "btnZatwierdz";
            this.btnZatwierdz.Size = new System.Drawing.Size(75, 23);
            this.btnZatwierdz.TabIndex = 1;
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
            this.lOpis.TabIndex = 2;
            this.lOpis.Text = "Podaj wartość";
            // 
            // numWartosc
            // 
            this.numWartosc.CzyAkceptujeWartoscNull = true;
            this.numWartosc.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numWartosc.EnterMoveNextControl = true;
            this.numWartosc.KontrolkaEtykiety = null;
            this.numWartosc.Location = new System.Drawing.Point(12, 50);
            this.numWartosc.Name = "numWartosc";
            this.numWartosc.Obiekt = null;
            this.numWartosc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numWartosc.Size = new System.Drawing.Size(170, 20);
            this.numWartosc.TabIndex = 3;
            // 
            // FrmGetValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 162);
            this.Controls.Add(this.numWartosc);
            this.Controls.Add(this.lOpis);
            this.Controls.Add(this.btnZatwierdz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGetValue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.numWartosc.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
