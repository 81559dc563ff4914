/*
 * Combines a TbTextBox that fills the width with a square button on the right. The button opens
 * FrmKlawiatura as a modal on-screen keyboard that starts with the current text. While the dialog
 * is open, each text change it reports is copied into the editor; when it closes, its result
 * replaces the text and Zatwierdz is raised. Zatwierdz is also raised when Return is typed in the
 * editor, and _Event_ZmianaTekstu passes on each change of the editor's value. Key events from the
 * editor are raised again on this control, and OnResize keeps the button square.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    public class TbTextBoxPOS : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Square button docked on the right that opens the keyboard form.
        /// </summary>
        private BtnButton btnKlawiatura;
        /// <summary>
        /// Editor that fills the rest of the width and holds the text.
        /// </summary>
        private TbTextBox tbTekst;

        /// <summary>
        /// Raised after the keyboard dialog closes and when Return is typed in the editor.
        /// </summary>
        private EventHandler m_EventZatwierdz;
        /// <summary>
        /// Raised on every EditValueChanged of tbTekst, including changes that come from the
        /// keyboard form.
        /// </summary>
        private EventHandler m_EventZmianaTekstu;

        /// <summary> 
        /// Wymagane dla obejscia uruchamiania na poziomie projektowania
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Metoda wymagana dla obejscia uruchamiania na poziomie projektowania 
        /// - nie nalezy modyfikowac jej zawartosci przy pomocy edytora kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbTekst = new Kontrolki.TbTextBox();
            this.btnKlawiatura = new Kontrolki.BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.tbTekst.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tbTekst
            // 
            this.tbTekst.CzyAkceptujeWartoscNull = true;
            this.tbTekst.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbTekst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbTekst.EditValue = "";
            this.tbTekst.EnterMoveNextControl = true;
            this.tbTekst.KontrolkaEtykiety = null;
            this.tbTekst.Location = new System.Drawing.Point(0, 0);
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.tbTekst.Properties.Appearance.Options.UseFont = true;
            this.tbTekst.Properties.AutoHeight = false;
            this.tbTekst.Size = new System.Drawing.Size(248, 52);
            this.tbTekst.TabIndex = 5;
            this.tbTekst.EditValueChanged += new System.EventHandler(this.tbTekst_EditValueChanged);
            this.tbTekst.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTekst_KeyPress);
            this.tbTekst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbTekst_KeyDown);
            // 
            // btnKlawiatura
            // 
            this.btnKlawiatura.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKlawiatura.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnKlawiatura.Location = new System.Drawing.Point(248, 0);
            this.btnKlawiatura.Name = "btnKlawiatura";
            this.btnKlawiatura.Size = new System.Drawing.Size(52, 52);
            this.btnKlawiatura.TabIndex = 6;
            this.btnKlawiatura.TabStop = false;
            this.btnKlawiatura.Click += new System.EventHandler(this.btnKlawiatura_Click);
            // 
            // TbTextBoxPOS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tbTekst);
            this.Controls.Add(this.btnKlawiatura);
            this.Name = "TbTextBoxPOS";
            this.Size = new System.Drawing.Size(300, 52);
            ((System.ComponentModel.ISupportInitialize)(this.tbTekst.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public TbTextBoxPOS()
        {
            InitializeComponent();
            btnKlawiatura.Image = Kontrolki.Properties.Resources.key_48;
        }

        public event EventHandler Zatwierdz
        {
            add { this.m_EventZatwierdz += value; }
            remove { this.m_EventZatwierdz -= value; }
        }

        public event EventHandler _Event_ZmianaTekstu
        {
            add { this.m_EventZmianaTekstu += value; }
            remove { this.m_EventZmianaTekstu -= value; }
        }

        private void btnKlawiatura_Click(object sender, EventArgs e)
        {
            FrmKlawiatura klawiatura = new FrmKlawiatura();
            // Starts the keyboard form with the editor's current text.
            klawiatura._StartFormatki(tbTekst.Text);
            klawiatura.BringToFront();
            // While the modal dialog is open, live updates from the form are copied into tbTekst.
            klawiatura._eventZmianaTekstu += new EventHandler(this.klawiatura_eventZmianaTekstu);
            klawiatura.ShowDialog();
            // After the dialog closes, its final result replaces the text, and Zatwierdz then
            // fires however the dialog was closed.
            tbTekst.Text = klawiatura._WynikZKlawiatury;
            //--- wywolaj metode w reakcji na wlasny event ---//
            if (m_EventZatwierdz != null)
            { m_EventZatwierdz(this, e); }
        }

        private void klawiatura_eventZmianaTekstu(object sender, EventArgs e)
        {
            tbTekst.Text = ((FrmKlawiatura)sender)._AktualnieWpisanyTekst;
        }

        protected override void OnResize(EventArgs e)
        {
            // Keeps the button square from its height: at the designer size of 300 by 52, the
            // button is 52 wide and the editor 248.
            btnKlawiatura.Width = btnKlawiatura.Height;
            tbTekst.Width = Width - btnKlawiatura.Width;
            base.OnResize(e);
        }

        /// <summary>
        /// Reads and writes the inner editor's text; the UserControl's own Text is not used.
        /// </summary>
        public string Text_Control
        {
            set { tbTekst.Text = value;}
            get { return tbTekst.Text; }
        }

        [Category("Misc")]
        public char PasswordChar
        {
            get { return tbTekst.Properties.PasswordChar; }
            set { tbTekst.Properties.PasswordChar = value; }
        }

        public DevExpress.Utils.HorzAlignment HAlignment
        {
            get { return tbTekst.Properties.Appearance.TextOptions.HAlignment; }
            set { tbTekst.Properties.Appearance.TextOptions.HAlignment = value; }
        }

        private void tbTekst_KeyDown(object sender, KeyEventArgs e)
        {
            // Raises this control's KeyDown with the editor's arguments, so handlers on
            // TbTextBoxPOS see keys typed in the editor.
            base.OnKeyDown(e);
        }

        private void tbTekst_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Return converts to character 13, the carriage return that KeyPress reports for
            // Enter. Zatwierdz is raised before the validation below.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                //--- wywolaj metode w reakcji na wlasny event ---//
                if (m_EventZatwierdz != null)
                { m_EventZatwierdz(this, e); }
            }

            // When the editor's value fails validation, the key is marked handled so the editor
            // does not take it.
            if (!tbTekst.DoValidate())
            { e.Handled = true; }
      
            // Raises KeyPress on this control with the same arguments, including the Handled flag.
            base.OnKeyPress(e);
        }

        public void UstawKolorTla(Color p_color)
        {
            // Colors only the inner editor, not the button or the UserControl.
            tbTekst.BackColor = p_color;
        }

        private void tbTekst_EditValueChanged(object sender, EventArgs e)
        {
            if (m_EventZmianaTekstu != null)
            { m_EventZmianaTekstu(this, e); }
        }  
    }
}
