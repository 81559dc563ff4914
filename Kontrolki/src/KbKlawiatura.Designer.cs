using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    partial class KbKlawiatura
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tlpTableLayoutPanel1 = new TlpTableLayoutPanel();
            this.btnZmienRozmiar = new BtnButton();
            this.btn1 = new BtnButton();
            this.btn2 = new BtnButton();
            this.btn3 = new BtnButton();
            this.btn4 = new BtnButton();
            this.btn5 = new BtnButton();
            this.btnRowne = new BtnButton();
            this.btn6 = new BtnButton();
            this.btn7 = new BtnButton();
            this.btn8 = new BtnButton();
            this.btn9 = new BtnButton();
            this.btn0 = new BtnButton();
            this.btnMinus = new BtnButton();
            this.btnBkspc = new BtnButton();
            this.btnTab = new BtnButton();
            this.btnQ = new BtnButton();
            this.btnW = new BtnButton();
            this.btnE = new BtnButton();
            this.btnR = new BtnButton();
            this.btnT = new BtnButton();
            this.btnY = new BtnButton();
            this.btnU = new BtnButton();
            this.btnI = new BtnButton();
            this.btnO = new BtnButton();
            this.btnP = new BtnButton();
            this.btnApostrof = new BtnButton();
            this.btnL = new BtnButton();
            this.btnCaps = new BtnButton();
            this.btnK = new BtnButton();
            this.btnA = new BtnButton();
            this.btnJ = new BtnButton();
            this.btnS = new BtnButton();
            this.btnD = new BtnButton();
            this.btnG = new BtnButton();
            this.btnF = new BtnButton();
            this.btnH = new BtnButton();
            this.btnSrednik = new BtnButton();
            this.btnShift = new BtnButton();
            this.btnZ = new BtnButton();
            this.btnX = new BtnButton();
            this.btnC = new BtnButton();
            this.btnV = new BtnButton();
            this.btnB = new BtnButton();
            this.btnN = new BtnButton();
            this.btnM = new BtnButton();
            this.btnPrzecinek = new BtnButton();
            this.btnKropka = new BtnButton();
            this.btnSlash = new BtnButton();
            this.btnAlt = new BtnButton();
            this.btnSpacja = new BtnButton();
            this.btnLeft = new BtnButton();
            this.btnRight = new BtnButton();
            this.btnEnter = new BtnButton();
            this.btnEsc = new BtnButton();
            this.btnSWE = new BtnButton();
            this.btnFunkcja = new BtnButton();
            this.btnENG = new BtnButton();
            this.btnARA = new BtnButton();
            BtnButton btnPOL = new BtnButton();
            this.tlpTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpTableLayoutPanel1
            // 
            this.tlpTableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlpTableLayoutPanel1.ColumnCount = 25;
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tlpTableLayoutPanel1.Controls.Add(this.btnZmienRozmiar, 0, 5);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn1, 1, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn2, 3, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn3, 5, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn4, 7, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn5, 9, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnRowne, 23, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn6, 11, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn7, 13, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn8, 15, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn9, 17, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btn0, 19, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnMinus, 21, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnBkspc, 23, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnTab, 0, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnQ, 2, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnW, 4, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnE, 6, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnR, 8, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnT, 10, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnY, 12, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnU, 14, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnI, 16, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnO, 18, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnP, 20, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnApostrof, 22, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnL, 19, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnCaps, 0, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnK, 17, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnA, 3, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnJ, 15, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnS, 5, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnD, 7, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnG, 11, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnF, 9, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnH, 13, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnSrednik, 21, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnShift, 1, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnZ, 4, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnX, 6, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnC, 8, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnV, 10, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnB, 12, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnN, 14, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnM, 16, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnPrzecinek, 18, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnKropka, 20, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnSlash, 22, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnAlt, 0, 4);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnSpacja, 3, 4);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnLeft, 19, 4);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnRight, 21, 4);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnEnter, 4, 5);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnEsc, 17, 5);
            this.tlpTableLayoutPanel1.Controls.Add(btnPOL, 8, 5);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnSWE, 14, 5);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnFunkcja, 22, 5);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnENG, 10, 5);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnARA, 12, 5);
            this.tlpTableLayoutPanel1.Location = new Point(0, 0);
            this.tlpTableLayoutPanel1.Margin = new Padding(0);
            this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
            this.tlpTableLayoutPanel1.RowCount = 6;
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 16.7F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpTableLayoutPanel1.Size = new Size(787, 380);
            this.tlpTableLayoutPanel1.TabIndex = 57;
            // 
            // btnZmienRozmiar
            // 
            this.btnZmienRozmiar.AllowFocus = false;
            this.btnZmienRozmiar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnZmienRozmiar.Appearance.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnZmienRozmiar.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnZmienRozmiar, 3);
            this.btnZmienRozmiar.Location = new Point(1, 316);
            this.btnZmienRozmiar.Margin = new Padding(1);
            this.btnZmienRozmiar.Name = "btnZmienRozmiar";
            this.btnZmienRozmiar.Size = new Size(91, 63);
            this.btnZmienRozmiar.TabIndex = 58;
            this.btnZmienRozmiar.Tag = "002064070";
            this.btnZmienRozmiar.Text = "Pomniejsz";
            this.btnZmienRozmiar.Click += new System.EventHandler(this.btnZmienRozmiar_Click);
            // 
            // btn1
            // 
            this.btn1.AllowFocus = false;
            this.btn1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn1.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn1.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn1, 2);
            this.btn1.Location = new Point(32, 1);
            this.btn1.Margin = new Padding(1);
            this.btn1.Name = "btn1";
            this.btn1.Size = new Size(60, 61);
            this.btn1.TabIndex = 2;
            this.btn1.Tag = "043002060";
            this.btn1.Text = "1";
            this.btn1.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btn2
            // 
            this.btn2.AllowFocus = false;
            this.btn2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn2.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn2.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn2, 2);
            this.btn2.Location = new Point(94, 1);
            this.btn2.Margin = new Padding(1);
            this.btn2.Name = "btn2";
            this.btn2.Size = new Size(60, 61);
            this.btn2.TabIndex = 3;
            this.btn2.Tag = "105002060";
            this.btn2.Text = "2";
            this.btn2.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btn3
            // 
            this.btn3.AllowFocus = false;
            this.btn3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn3.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn3.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn3, 2);
            this.btn3.Location = new Point(156, 1);
            this.btn3.Margin = new Padding(1);
            this.btn3.Name = "btn3";
            this.btn3.Size = new Size(60, 61);
            this.btn3.TabIndex = 4;
            this.btn3.Tag = "167002060";
            this.btn3.Text = "3";
            this.btn3.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btn4
            // 
            this.btn4.AllowFocus = false;
            this.btn4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn4.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn4.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn4, 2);
            this.btn4.Location = new Point(218, 1);
            this.btn4.Margin = new Padding(1);
            this.btn4.Name = "btn4";
            this.btn4.Size = new Size(60, 61);
            this.btn4.TabIndex = 5;
            this.btn4.Tag = "229002060";
            this.btn4.Text = "4";
            this.btn4.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btn5
            // 
            this.btn5.AllowFocus = false;
            this.btn5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn5.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn5.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn5, 2);
            this.btn5.Location = new Point(280, 1);
            this.btn5.Margin = new Padding(1);
            this.btn5.Name = "btn5";
            this.btn5.Size = new Size(60, 61);
            this.btn5.TabIndex = 6;
            this.btn5.Tag = "291002060";
            this.btn5.Text = "5";
            this.btn5.Click += new System.EventHandler(this.btn5_Click);
            // 
            // btnRowne
            // 
            this.btnRowne.AllowFocus = false;
            this.btnRowne.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnRowne.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnRowne.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnRowne, 2);
            this.btnRowne.Location = new Point(714, 127);
            this.btnRowne.Margin = new Padding(1);
            this.btnRowne.Name = "btnRowne";
            this.btnRowne.Size = new Size(72, 61);
            this.btnRowne.TabIndex = 52;
            this.btnRowne.Tag = "663126060";
            this.btnRowne.Text = "=";
            this.btnRowne.Click += new System.EventHandler(this.btnRowne_Click);
            // 
            // btn6
            // 
            this.btn6.AllowFocus = false;
            this.btn6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn6.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn6.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn6, 2);
            this.btn6.Location = new Point(342, 1);
            this.btn6.Margin = new Padding(1);
            this.btn6.Name = "btn6";
            this.btn6.Size = new Size(60, 61);
            this.btn6.TabIndex = 7;
            this.btn6.Tag = "353002060";
            this.btn6.Text = "6";
            this.btn6.Click += new System.EventHandler(this.btn6_Click);
            // 
            // btn7
            // 
            this.btn7.AllowFocus = false;
            this.btn7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn7.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn7.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn7, 2);
            this.btn7.Location = new Point(404, 1);
            this.btn7.Margin = new Padding(1);
            this.btn7.Name = "btn7";
            this.btn7.Size = new Size(60, 61);
            this.btn7.TabIndex = 8;
            this.btn7.Tag = "415002060";
            this.btn7.Text = "7";
            this.btn7.Click += new System.EventHandler(this.btn7_Click);
            // 
            // btn8
            // 
            this.btn8.AllowFocus = false;
            this.btn8.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn8.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn8.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn8, 2);
            this.btn8.Location = new Point(466, 1);
            this.btn8.Margin = new Padding(1);
            this.btn8.Name = "btn8";
            this.btn8.Size = new Size(60, 61);
            this.btn8.TabIndex = 9;
            this.btn8.Tag = "477002060";
            this.btn8.Text = "8";
            this.btn8.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btn9
            // 
            this.btn9.AllowFocus = false;
            this.btn9.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn9.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn9.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn9, 2);
            this.btn9.Location = new Point(528, 1);
            this.btn9.Margin = new Padding(1);
            this.btn9.Name = "btn9";
            this.btn9.Size = new Size(60, 61);
            this.btn9.TabIndex = 10;
            this.btn9.Tag = "539002060";
            this.btn9.Text = "9";
            this.btn9.Click += new System.EventHandler(this.btn9_Click);
            // 
            // btn0
            // 
            this.btn0.AllowFocus = false;
            this.btn0.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btn0.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btn0.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btn0, 2);
            this.btn0.Location = new Point(590, 1);
            this.btn0.Margin = new Padding(1);
            this.btn0.Name = "btn0";
            this.btn0.Size = new Size(60, 61);
            this.btn0.TabIndex = 11;
            this.btn0.Tag = "601002060";
            this.btn0.Text = "0";
            this.btn0.Click += new System.EventHandler(this.btn0_Click);
            // 
            // btnMinus
            // 
            this.btnMinus.AllowFocus = false;
            this.btnMinus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnMinus.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnMinus.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnMinus, 2);
            this.btnMinus.Location = new Point(652, 1);
            this.btnMinus.Margin = new Padding(1);
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Size = new Size(60, 61);
            this.btnMinus.TabIndex = 12;
            this.btnMinus.Tag = "663002060";
            this.btnMinus.Text = "-";
            this.btnMinus.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnBkspc
            // 
            this.btnBkspc.AllowFocus = false;
            this.btnBkspc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnBkspc.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnBkspc.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnBkspc, 2);
            this.btnBkspc.Location = new Point(714, 1);
            this.btnBkspc.Margin = new Padding(1);
            this.btnBkspc.Name = "btnBkspc";
            this.btnBkspc.Size = new Size(72, 61);
            this.btnBkspc.TabIndex = 13;
            this.btnBkspc.Tag = "725002060";
            this.btnBkspc.Text = "Bkspc";
            this.btnBkspc.Click += new System.EventHandler(this.btnBkspc_Click);
            // 
            // btnTab
            // 
            this.btnTab.AllowFocus = false;
            this.btnTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnTab.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnTab.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnTab, 2);
            this.btnTab.Location = new Point(1, 64);
            this.btnTab.Margin = new Padding(1);
            this.btnTab.Name = "btnTab";
            this.btnTab.Size = new Size(60, 61);
            this.btnTab.TabIndex = 14;
            this.btnTab.Tag = "002064070";
            this.btnTab.Text = "Tab";
            this.btnTab.Click += new System.EventHandler(this.btnTab_Click);
            // 
            // btnQ
            // 
            this.btnQ.AllowFocus = false;
            this.btnQ.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnQ.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnQ.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnQ, 2);
            this.btnQ.Location = new Point(63, 64);
            this.btnQ.Margin = new Padding(1);
            this.btnQ.Name = "btnQ";
            this.btnQ.Size = new Size(60, 61);
            this.btnQ.TabIndex = 15;
            this.btnQ.Tag = "074064060";
            this.btnQ.Text = "q";
            this.btnQ.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnW
            // 
            this.btnW.AllowFocus = false;
            this.btnW.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnW.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnW.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnW, 2);
            this.btnW.Location = new Point(125, 64);
            this.btnW.Margin = new Padding(1);
            this.btnW.Name = "btnW";
            this.btnW.Size = new Size(60, 61);
            this.btnW.TabIndex = 16;
            this.btnW.Tag = "136064060";
            this.btnW.Text = "w";
            this.btnW.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnE
            // 
            this.btnE.AllowFocus = false;
            this.btnE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnE.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnE.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnE, 2);
            this.btnE.Location = new Point(187, 64);
            this.btnE.Margin = new Padding(1);
            this.btnE.Name = "btnE";
            this.btnE.Size = new Size(60, 61);
            this.btnE.TabIndex = 17;
            this.btnE.Tag = "198064060";
            this.btnE.Text = "e";
            this.btnE.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnR
            // 
            this.btnR.AllowFocus = false;
            this.btnR.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnR.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnR.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnR, 2);
            this.btnR.Location = new Point(249, 64);
            this.btnR.Margin = new Padding(1);
            this.btnR.Name = "btnR";
            this.btnR.Size = new Size(60, 61);
            this.btnR.TabIndex = 18;
            this.btnR.Tag = "260064060";
            this.btnR.Text = "r";
            this.btnR.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnT
            // 
            this.btnT.AllowFocus = false;
            this.btnT.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnT.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnT.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnT, 2);
            this.btnT.Location = new Point(311, 64);
            this.btnT.Margin = new Padding(1);
            this.btnT.Name = "btnT";
            this.btnT.Size = new Size(60, 61);
            this.btnT.TabIndex = 19;
            this.btnT.Tag = "322064060";
            this.btnT.Text = "t";
            this.btnT.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnY
            // 
            this.btnY.AllowFocus = false;
            this.btnY.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnY.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnY.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnY, 2);
            this.btnY.Location = new Point(373, 64);
            this.btnY.Margin = new Padding(1);
            this.btnY.Name = "btnY";
            this.btnY.Size = new Size(60, 61);
            this.btnY.TabIndex = 20;
            this.btnY.Tag = "384064060";
            this.btnY.Text = "y";
            this.btnY.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnU
            // 
            this.btnU.AllowFocus = false;
            this.btnU.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnU.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnU.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnU, 2);
            this.btnU.Location = new Point(435, 64);
            this.btnU.Margin = new Padding(1);
            this.btnU.Name = "btnU";
            this.btnU.Size = new Size(60, 61);
            this.btnU.TabIndex = 21;
            this.btnU.Tag = "446064060";
            this.btnU.Text = "u";
            this.btnU.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnI
            // 
            this.btnI.AllowFocus = false;
            this.btnI.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnI.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnI.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnI, 2);
            this.btnI.Location = new Point(497, 64);
            this.btnI.Margin = new Padding(1);
            this.btnI.Name = "btnI";
            this.btnI.Size = new Size(60, 61);
            this.btnI.TabIndex = 22;
            this.btnI.Tag = "508064060";
            this.btnI.Text = "i";
            this.btnI.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnO
            // 
            this.btnO.AllowFocus = false;
            this.btnO.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnO.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnO.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnO, 2);
            this.btnO.Location = new Point(559, 64);
            this.btnO.Margin = new Padding(1);
            this.btnO.Name = "btnO";
            this.btnO.Size = new Size(60, 61);
            this.btnO.TabIndex = 23;
            this.btnO.Tag = "570064060";
            this.btnO.Text = "o";
            this.btnO.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnP
            // 
            this.btnP.AllowFocus = false;
            this.btnP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnP.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnP.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnP, 2);
            this.btnP.Location = new Point(621, 64);
            this.btnP.Margin = new Padding(1);
            this.btnP.Name = "btnP";
            this.btnP.Size = new Size(60, 61);
            this.btnP.TabIndex = 24;
            this.btnP.Tag = "632064060";
            this.btnP.Text = "p";
            this.btnP.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnApostrof
            // 
            this.btnApostrof.AllowFocus = false;
            this.btnApostrof.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnApostrof.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnApostrof.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnApostrof, 2);
            this.btnApostrof.Location = new Point(683, 64);
            this.btnApostrof.Margin = new Padding(1);
            this.btnApostrof.Name = "btnApostrof";
            this.btnApostrof.Size = new Size(60, 61);
            this.btnApostrof.TabIndex = 25;
            this.btnApostrof.Tag = "725126060";
            this.btnApostrof.Text = "'";
            this.btnApostrof.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnL
            // 
            this.btnL.AllowFocus = false;
            this.btnL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnL.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnL.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnL, 2);
            this.btnL.Location = new Point(590, 127);
            this.btnL.Margin = new Padding(1);
            this.btnL.Name = "btnL";
            this.btnL.Size = new Size(60, 61);
            this.btnL.TabIndex = 35;
            this.btnL.Tag = "601126060";
            this.btnL.Text = "l";
            this.btnL.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnCaps
            // 
            this.btnCaps.AllowFocus = false;
            this.btnCaps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnCaps.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnCaps.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnCaps, 3);
            this.btnCaps.Location = new Point(1, 127);
            this.btnCaps.Margin = new Padding(1);
            this.btnCaps.Name = "btnCaps";
            this.btnCaps.Size = new Size(91, 61);
            this.btnCaps.TabIndex = 26;
            this.btnCaps.Tag = "002126101";
            this.btnCaps.Text = "Caps";
            this.btnCaps.Click += new System.EventHandler(this.btnCaps_Click);
            // 
            // btnK
            // 
            this.btnK.AllowFocus = false;
            this.btnK.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnK.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnK.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnK, 2);
            this.btnK.Location = new Point(528, 127);
            this.btnK.Margin = new Padding(1);
            this.btnK.Name = "btnK";
            this.btnK.Size = new Size(60, 61);
            this.btnK.TabIndex = 34;
            this.btnK.Tag = "539126060";
            this.btnK.Text = "k";
            this.btnK.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnA
            // 
            this.btnA.AllowFocus = false;
            this.btnA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnA.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnA.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnA, 2);
            this.btnA.Location = new Point(94, 127);
            this.btnA.Margin = new Padding(1);
            this.btnA.Name = "btnA";
            this.btnA.Size = new Size(60, 61);
            this.btnA.TabIndex = 27;
            this.btnA.Tag = "105126060";
            this.btnA.Text = "a";
            this.btnA.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnJ
            // 
            this.btnJ.AllowFocus = false;
            this.btnJ.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnJ.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnJ.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnJ, 2);
            this.btnJ.Location = new Point(466, 127);
            this.btnJ.Margin = new Padding(1);
            this.btnJ.Name = "btnJ";
            this.btnJ.Size = new Size(60, 61);
            this.btnJ.TabIndex = 33;
            this.btnJ.Tag = "477126060";
            this.btnJ.Text = "j";
            this.btnJ.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnS
            // 
            this.btnS.AllowFocus = false;
            this.btnS.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnS.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnS.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnS, 2);
            this.btnS.Location = new Point(156, 127);
            this.btnS.Margin = new Padding(1);
            this.btnS.Name = "btnS";
            this.btnS.Size = new Size(60, 61);
            this.btnS.TabIndex = 28;
            this.btnS.Tag = "167126060";
            this.btnS.Text = "s";
            this.btnS.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnD
            // 
            this.btnD.AllowFocus = false;
            this.btnD.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnD.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnD.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnD, 2);
            this.btnD.Location = new Point(218, 127);
            this.btnD.Margin = new Padding(1);
            this.btnD.Name = "btnD";
            this.btnD.Size = new Size(60, 61);
            this.btnD.TabIndex = 29;
            this.btnD.Tag = "229126060";
            this.btnD.Text = "d";
            this.btnD.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnG
            // 
            this.btnG.AllowFocus = false;
            this.btnG.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnG.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnG.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnG, 2);
            this.btnG.Location = new Point(342, 127);
            this.btnG.Margin = new Padding(1);
            this.btnG.Name = "btnG";
            this.btnG.Size = new Size(60, 61);
            this.btnG.TabIndex = 31;
            this.btnG.Tag = "353126060";
            this.btnG.Text = "g";
            this.btnG.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnF
            // 
            this.btnF.AllowFocus = false;
            this.btnF.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnF.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnF.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnF, 2);
            this.btnF.Location = new Point(280, 127);
            this.btnF.Margin = new Padding(1);
            this.btnF.Name = "btnF";
            this.btnF.Size = new Size(60, 61);
            this.btnF.TabIndex = 30;
            this.btnF.Tag = "291126060";
            this.btnF.Text = "f";
            this.btnF.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnH
            // 
            this.btnH.AllowFocus = false;
            this.btnH.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnH.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnH.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnH, 2);
            this.btnH.Location = new Point(404, 127);
            this.btnH.Margin = new Padding(1);
            this.btnH.Name = "btnH";
            this.btnH.Size = new Size(60, 61);
            this.btnH.TabIndex = 32;
            this.btnH.Tag = "415126060";
            this.btnH.Text = "h";
            this.btnH.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnSrednik
            // 
            this.btnSrednik.AllowFocus = false;
            this.btnSrednik.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSrednik.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnSrednik.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnSrednik, 2);
            this.btnSrednik.Location = new Point(652, 127);
            this.btnSrednik.Margin = new Padding(1);
            this.btnSrednik.Name = "btnSrednik";
            this.btnSrednik.Size = new Size(60, 61);
            this.btnSrednik.TabIndex = 36;
            this.btnSrednik.Tag = "663126060";
            this.btnSrednik.Text = ";";
            this.btnSrednik.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnShift
            // 
            this.btnShift.AllowFocus = false;
            this.btnShift.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnShift.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnShift.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnShift, 3);
            this.btnShift.Location = new Point(32, 190);
            this.btnShift.Margin = new Padding(1);
            this.btnShift.Name = "btnShift";
            this.btnShift.Size = new Size(91, 61);
            this.btnShift.TabIndex = 37;
            this.btnShift.Tag = "033188101";
            this.btnShift.Text = "Shift";
            this.btnShift.Click += new System.EventHandler(this.btnShift_Click);
            // 
            // btnZ
            // 
            this.btnZ.AllowFocus = false;
            this.btnZ.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnZ.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnZ.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnZ, 2);
            this.btnZ.Location = new Point(125, 190);
            this.btnZ.Margin = new Padding(1);
            this.btnZ.Name = "btnZ";
            this.btnZ.Size = new Size(60, 61);
            this.btnZ.TabIndex = 38;
            this.btnZ.Tag = "136188060";
            this.btnZ.Text = "z";
            this.btnZ.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnX
            // 
            this.btnX.AllowFocus = false;
            this.btnX.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnX.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnX.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnX, 2);
            this.btnX.Location = new Point(187, 190);
            this.btnX.Margin = new Padding(1);
            this.btnX.Name = "btnX";
            this.btnX.Size = new Size(60, 61);
            this.btnX.TabIndex = 39;
            this.btnX.Tag = "198188060";
            this.btnX.Text = "x";
            this.btnX.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnC
            // 
            this.btnC.AllowFocus = false;
            this.btnC.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnC.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnC.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnC, 2);
            this.btnC.Location = new Point(249, 190);
            this.btnC.Margin = new Padding(1);
            this.btnC.Name = "btnC";
            this.btnC.Size = new Size(60, 61);
            this.btnC.TabIndex = 40;
            this.btnC.Tag = "260188060";
            this.btnC.Text = "c";
            this.btnC.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnV
            // 
            this.btnV.AllowFocus = false;
            this.btnV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnV.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnV.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnV, 2);
            this.btnV.Location = new Point(311, 190);
            this.btnV.Margin = new Padding(1);
            this.btnV.Name = "btnV";
            this.btnV.Size = new Size(60, 61);
            this.btnV.TabIndex = 41;
            this.btnV.Tag = "322188060";
            this.btnV.Text = "v";
            this.btnV.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnB
            // 
            this.btnB.AllowFocus = false;
            this.btnB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnB.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnB.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnB, 2);
            this.btnB.Location = new Point(373, 190);
            this.btnB.Margin = new Padding(1);
            this.btnB.Name = "btnB";
            this.btnB.Size = new Size(60, 61);
            this.btnB.TabIndex = 42;
            this.btnB.Tag = "384188060";
            this.btnB.Text = "b";
            this.btnB.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnN
            // 
            this.btnN.AllowFocus = false;
            this.btnN.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnN.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnN.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnN, 2);
            this.btnN.Location = new Point(435, 190);
            this.btnN.Margin = new Padding(1);
            this.btnN.Name = "btnN";
            this.btnN.Size = new Size(60, 61);
            this.btnN.TabIndex = 43;
            this.btnN.Tag = "446188060";
            this.btnN.Text = "n";
            this.btnN.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnM
            // 
            this.btnM.AllowFocus = false;
            this.btnM.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnM.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnM.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnM, 2);
            this.btnM.Location = new Point(497, 190);
            this.btnM.Margin = new Padding(1);
            this.btnM.Name = "btnM";
            this.btnM.Size = new Size(60, 61);
            this.btnM.TabIndex = 44;
            this.btnM.Tag = "508188060";
            this.btnM.Text = "m";
            this.btnM.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnPrzecinek
            // 
            this.btnPrzecinek.AllowFocus = false;
            this.btnPrzecinek.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnPrzecinek.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnPrzecinek.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnPrzecinek, 2);
            this.btnPrzecinek.Location = new Point(559, 190);
            this.btnPrzecinek.Margin = new Padding(1);
            this.btnPrzecinek.Name = "btnPrzecinek";
            this.btnPrzecinek.Size = new Size(60, 61);
            this.btnPrzecinek.TabIndex = 45;
            this.btnPrzecinek.Tag = "570188060";
            this.btnPrzecinek.Text = ",";
            this.btnPrzecinek.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnKropka
            // 
            this.btnKropka.AllowFocus = false;
            this.btnKropka.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnKropka.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnKropka.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnKropka, 2);
            this.btnKropka.Location = new Point(621, 190);
            this.btnKropka.Margin = new Padding(1);
            this.btnKropka.Name = "btnKropka";
            this.btnKropka.Size = new Size(60, 61);
            this.btnKropka.TabIndex = 46;
            this.btnKropka.Tag = "632188060";
            this.btnKropka.Text = ".";
            this.btnKropka.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnSlash
            // 
            this.btnSlash.AllowFocus = false;
            this.btnSlash.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSlash.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnSlash.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnSlash, 2);
            this.btnSlash.Location = new Point(683, 190);
            this.btnSlash.Margin = new Padding(1);
            this.btnSlash.Name = "btnSlash";
            this.btnSlash.Size = new Size(60, 61);
            this.btnSlash.TabIndex = 47;
            this.btnSlash.Tag = "694188060";
            this.btnSlash.Text = "/";
            this.btnSlash.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnAlt
            // 
            this.btnAlt.AllowFocus = false;
            this.btnAlt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnAlt.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnAlt.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnAlt, 3);
            this.btnAlt.Location = new Point(1, 253);
            this.btnAlt.Margin = new Padding(1);
            this.btnAlt.Name = "btnAlt";
            this.btnAlt.Size = new Size(91, 61);
            this.btnAlt.TabIndex = 48;
            this.btnAlt.Tag = "002250101";
            this.btnAlt.Text = "Alt";
            this.btnAlt.Click += new System.EventHandler(this.btnAlt_Click);
            // 
            // btnSpacja
            // 
            this.btnSpacja.AllowFocus = false;
            this.btnSpacja.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSpacja.Appearance.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnSpacja.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnSpacja, 16);
            this.btnSpacja.Location = new Point(94, 253);
            this.btnSpacja.Margin = new Padding(1);
            this.btnSpacja.Name = "btnSpacja";
            this.btnSpacja.Size = new Size(494, 61);
            this.btnSpacja.TabIndex = 49;
            this.btnSpacja.Tag = "105250494";
            this.btnSpacja.Text = " ";
            this.btnSpacja.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.AllowFocus = false;
            this.btnLeft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnLeft.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnLeft.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnLeft, 2);
            this.btnLeft.Location = new Point(590, 253);
            this.btnLeft.Margin = new Padding(1);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new Size(60, 61);
            this.btnLeft.TabIndex = 50;
            this.btnLeft.Tag = "601250060";
            this.btnLeft.Text = "<<";
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.AllowFocus = false;
            this.btnRight.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnRight.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnRight.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnRight, 2);
            this.btnRight.Location = new Point(652, 253);
            this.btnRight.Margin = new Padding(1);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new Size(60, 61);
            this.btnRight.TabIndex = 51;
            this.btnRight.Tag = "663250060";
            this.btnRight.Text = ">>";
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.AllowFocus = false;
            this.btnEnter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnEnter.Appearance.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnEnter.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnEnter, 4);
            this.btnEnter.Location = new Point(125, 316);
            this.btnEnter.Margin = new Padding(1);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new Size(122, 63);
            this.btnEnter.TabIndex = 0;
            this.btnEnter.Tag = "694064091";
            this.btnEnter.Text = "Zatwierdź";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.AllowFocus = false;
            this.btnEsc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnEsc.Appearance.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnEsc.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnEsc, 4);
            this.btnEsc.Location = new Point(528, 316);
            this.btnEsc.Margin = new Padding(1);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new Size(122, 63);
            this.btnEsc.TabIndex = 1;
            this.btnEsc.Tag = "002064070";
            this.btnEsc.Text = "Anuluj";
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnPOL
            // 
            btnPOL.AllowFocus = false;
            btnPOL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnPOL.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            btnPOL.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(btnPOL, 2);
            btnPOL.Location = new Point(249, 316);
            btnPOL.Margin = new Padding(1);
            btnPOL.Name = "btnPOL";
            btnPOL.Size = new Size(60, 63);
            btnPOL.TabIndex = 53;
            btnPOL.Tag = "";
            btnPOL.Text = "POL";
            btnPOL.Visible = false;
            btnPOL.Click += new System.EventHandler(this.btnPOL_Click);
            // 
            // btnSWE
            // 
            this.btnSWE.AllowFocus = false;
            this.btnSWE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSWE.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnSWE.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnSWE, 2);
            this.btnSWE.Location = new Point(435, 316);
            this.btnSWE.Margin = new Padding(1);
            this.btnSWE.Name = "btnSWE";
            this.btnSWE.Size = new Size(60, 63);
            this.btnSWE.TabIndex = 54;
            this.btnSWE.Tag = "";
            this.btnSWE.Text = "SWE";
            this.btnSWE.Visible = false;
            this.btnSWE.Click += new System.EventHandler(this.btnSWE_Click);
            // 
            // btnFunkcja
            // 
            this.btnFunkcja.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnFunkcja.Appearance.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnFunkcja.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnFunkcja, 3);
            this.btnFunkcja.Location = new Point(683, 316);
            this.btnFunkcja.Margin = new Padding(1);
            this.btnFunkcja.Name = "btnFunkcja";
            this.btnFunkcja.Size = new Size(103, 63);
            this.btnFunkcja.TabIndex = 57;
            this.btnFunkcja.Tag = "002064070";
            this.btnFunkcja.Text = "Funkcja";
            this.btnFunkcja.Visible = false;
            this.btnFunkcja.Click += new System.EventHandler(this.btnFunkcja_Click);
            // 
            // btnENG
            // 
            this.btnENG.AllowFocus = false;
            this.btnENG.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnENG.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnENG.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnENG, 2);
            this.btnENG.Location = new Point(311, 316);
            this.btnENG.Margin = new Padding(1);
            this.btnENG.Name = "btnENG";
            this.btnENG.Size = new Size(60, 63);
            this.btnENG.TabIndex = 61;
            this.btnENG.Tag = "";
            this.btnENG.Text = "ENG";
            this.btnENG.Visible = false;
            this.btnENG.Click += new System.EventHandler(this.btnENG_Click);
            // 
            // btnARA
            // 
            this.btnARA.AllowFocus = false;
            this.btnARA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnARA.Appearance.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.btnARA.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.btnARA, 2);
            this.btnARA.Location = new Point(373, 316);
            this.btnARA.Margin = new Padding(1);
            this.btnARA.Name = "btnARA";
            this.btnARA.Size = new Size(60, 63);
            this.btnARA.TabIndex = 62;
            this.btnARA.Tag = "";
            this.btnARA.Text = "ARA";
            this.btnARA.Visible = false;
            this.btnARA.Click += new System.EventHandler(this.btnARA_Click);
            // 
            // KbKlawiatura
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tlpTableLayoutPanel1);
            this.Name = "KbKlawiatura";
            this.Size = new Size(787, 380);
            this.KeyPress += new KeyPressEventHandler(this.KbKlawiatura_KeyPress);
            this.tlpTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private BtnButton btnQ;
        private BtnButton btnW;
        private BtnButton btnE;
        private BtnButton btnR;
        private BtnButton btnT;
        private BtnButton btnY;
        private BtnButton btnU;
        private BtnButton btnI;
        private BtnButton btnO;
        private BtnButton btnP;
        private BtnButton btnL;
        private BtnButton btnK;
        private BtnButton btnJ;
        private BtnButton btnH;
        private BtnButton btnG;
        private BtnButton btnF;
        private BtnButton btnD;
        private BtnButton btnS;
        private BtnButton btnA;
        private BtnButton btnKropka;
        private BtnButton btnPrzecinek;
        private BtnButton btnM;
        private BtnButton btnN;
        private BtnButton btnB;
        private BtnButton btnV;
        private BtnButton btnC;
        private BtnButton btnX;
        private BtnButton btnZ;
        private BtnButton btnTab;
        private BtnButton btn0;
        private BtnButton btn9;
        private BtnButton btn8;
        private BtnButton btn7;
        private BtnButton btn6;
        private BtnButton btn5;
        private BtnButton btn4;
        private BtnButton btn3;
        private BtnButton btn2;
        private BtnButton btn1;
        private BtnButton btnBkspc;
        private BtnButton btnCaps;
        private BtnButton btnShift;
        private BtnButton btnSlash;
        private BtnButton btnSrednik;
        private BtnButton btnMinus;
        private BtnButton btnSpacja;
        private BtnButton btnRight;
        private BtnButton btnLeft;
        private BtnButton btnEnter;
        private BtnButton btnApostrof;
        private BtnButton btnAlt;
        private BtnButton btnEsc;
        private BtnButton btnRowne;
        private BtnButton btnSWE;
        private TlpTableLayoutPanel tlpTableLayoutPanel1;
        private BtnButton btnFunkcja;
        private BtnButton btnZmienRozmiar;
        private BtnButton btnENG;
        private BtnButton btnARA;
    }
}
