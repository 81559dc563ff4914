namespace Kontrolki
{
    partial class FrmKlawiaturaNumeryczna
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbTekst = new Kontrolki.TbTextBox();
            this.kbnKlawiaturaNumeryczna1 = new Kontrolki.KbnKlawiaturaNumeryczna();
            this.lNaglowek = new Kontrolki.LLabel();
            ((System.ComponentModel.ISupportInitialize)(this.tbTekst.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tbTekst
            // 
            this.tbTekst.CzyAkceptujeWartoscNull = true;
            this.tbTekst.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbTekst.EnterMoveNextControl = true;
            this.tbTekst.KontrolkaEtykiety = null;
            this.tbTekst.Location = new System.Drawing.Point(12, 72);
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbTekst.Properties.Appearance.Options.UseFont = true;
            this.tbTekst.Properties.EditValueChanged += new System.EventHandler(this.tbTekst_Properties_EditValueChanged);
            this.tbTekst.Size = new System.Drawing.Size(287, 26);
            this.tbTekst.TabIndex = 2;
            // 
            // kbnKlawiaturaNumeryczna1
            // 
            this.kbnKlawiaturaNumeryczna1.BackColor = System.Drawing.Color.Transparent;
            this.kbnKlawiaturaNumeryczna1.KontrolkaAktywna = this.tbTekst;
            this.kbnKlawiaturaNumeryczna1.Location = new System.Drawing.Point(12, 102);
            this.kbnKlawiaturaNumeryczna1.Name = "kbnKlawiaturaNumeryczna1";
            this.kbnKlawiaturaNumeryczna1.Pokazywac00 = true;
            this.kbnKlawiaturaNumeryczna1.PokazywacEnter = true;
            this.kbnKlawiaturaNumeryczna1.PokazywacMinus = true;
            this.kbnKlawiaturaNumeryczna1.PokazywacPrzecinek = true;
            this.kbnKlawiaturaNumeryczna1.Size = new System.Drawing.Size(362, 290);
            this.kbnKlawiaturaNumeryczna1.TabIndex = 3;
            this.kbnKlawiaturaNumeryczna1.Zatwierdz += new System.EventHandler(this.kbnKlawiaturaNumeryczna1_Zatwierdz);
            // 
            // lNaglowek
            // 
            this.lNaglowek.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lNaglowek.Appearance.Options.UseFont = true;
            this.lNaglowek.Appearance.Options.UseTextOptions = true;
            this.lNaglowek.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lNaglowek.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
            this.lNaglowek.Location = new System.Drawing.Point(0, 0);
            this.lNaglowek.Name = "lNaglowek";
            this.lNaglowek.Size = new System.Drawing.Size(388, 66);
            this.lNaglowek.TabIndex = 4;
            // 
            // FrmKlawiaturaNumeryczna
            // 
            this.ClientSize = new System.Drawing.Size(388, 404);
            this.Controls.Add(this.lNaglowek);
            this.Controls.Add(this.kbnKlawiaturaNumeryczna1);
            this.Controls.Add(this.tbTekst);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKlawiaturaNumeryczna";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.FrmKlawiaturaNumeryczna_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.tbTekst.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Kontrolki.TbTextBox tbTekst;
        private Kontrolki.KbnKlawiaturaNumeryczna kbnKlawiaturaNumeryczna1;
        private Kontrolki.LLabel lNaglowek;
    }
}
