namespace Kontrolki
{
    partial class FrmListaPrzyciskow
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
            this.blpPanel = new Kontrolki.BlpButtonLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.blpPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // blpPanel
            // 
            this.blpPanel.CzyTlp = false;
            this.blpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blpPanel.Location = new System.Drawing.Point(0, 0);
            this.blpPanel.Name = "blpPanel";
            this.blpPanel.Size = new System.Drawing.Size(292, 266);
            this.blpPanel.TabIndex = 0;
            // 
            // FrmListaPrzyciskow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.blpPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmListaPrzyciskow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmListaPrzyciskow";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.blpPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Panel layoutu z przyciskami.
        /// </summary>
        private BlpButtonLayoutPanel blpPanel;



    }
}
