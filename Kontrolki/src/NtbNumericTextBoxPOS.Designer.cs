namespace Kontrolki
{
    partial class NtbNumericTextBoxPOS
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnKlawiatura = new Kontrolki.BtnButton();
            this.tbTekst = new Kontrolki.TbTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tbTekst.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnKlawiatura
            // 
            this.btnKlawiatura.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKlawiatura.Image = Kontrolki.Properties.Resources.calculator_48;
            this.btnKlawiatura.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnKlawiatura.Location = new System.Drawing.Point(248, 0);
            this.btnKlawiatura.Name = "btnKlawiatura";
            this.btnKlawiatura.Size = new System.Drawing.Size(52, 52);
            this.btnKlawiatura.TabIndex = 8;
            this.btnKlawiatura.Click += new System.EventHandler(this.btnKlawiatura_Click);
            // 
            // tbTekst
            // 
            this.tbTekst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbTekst.EditValue = "";
            this.tbTekst.Location = new System.Drawing.Point(0, 0);
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.tbTekst.Properties.Appearance.Options.UseFont = true;
            this.tbTekst.Properties.AutoHeight = false;
            this.tbTekst.Size = new System.Drawing.Size(248, 52);
            this.tbTekst.TabIndex = 7;
            this.tbTekst.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTekst_KeyPress);
            this.tbTekst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbTekst_KeyDown);
            // 
            // NtbNumericTextBoxPOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbTekst);
            this.Controls.Add(this.btnKlawiatura);
            this.Name = "NtbNumericTextBoxPOS";
            this.Size = new System.Drawing.Size(300, 52);
            ((System.ComponentModel.ISupportInitialize)(this.tbTekst.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BtnButton btnKlawiatura;
        private TbTextBox tbTekst;
    }
}
