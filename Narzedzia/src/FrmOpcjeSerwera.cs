/*
 * A WinForms dialog for editing the database connection (server, user, password, database), a
 * remote server address, port and key, and the station number, with Polish or English labels.
 * Values set through the public properties before the form loads are captured in the Load handler,
 * and later edits to server or database are compared with them to decide whether the station group
 * stays locked. The server, database and station combos are filled on demand from one shared
 * SQLServer instance. OK reloads the station list from the chosen database and closes with
 * DialogResult.OK only when that list loaded and, outside service or debugger mode, contains the
 * entered station number.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Napisy=Narzedzia.Napisy;
using Kontrolki;

namespace Narzedzia
{
	/// <summary>
	/// Konfiguracja połączenia z serwerem bazy danych i wybór stanowiska.
	/// </summary>
	public class FrmOpcjeSerwera : Kontrolki.FrmForm
	{
		#region Pola wewnętrzne formularza
		/// <summary>
		/// Captured in FrmOpcjeSerwera_Load; SprawdzZmianeParametrow writes it back when server and
		/// database return to their starting values.
		/// </summary>
		private int m_iPierwotnyNrStanowiska=0;//numer stanowiska przekazywany przy otwarciu formularza
		#endregion

		private Kontrolki.TbTextBox tbUzytkownik;
		private Kontrolki.TbTextBox tbHaslo;
		private Kontrolki.BtnButton btnOK;
		private Kontrolki.BtnButton btnAnuluj;
		private Kontrolki.LLabel lHaslo;
		private Kontrolki.LLabel lUzytkownik;
		private Kontrolki.LLabel lSerwer;
		private Kontrolki.GbGroupBox gbOpcjeLokalne;
		private Kontrolki.LLabel lBazaDanych;
		private Kontrolki.CbeComboBoxEdit cbeBazaDanych;
		private Kontrolki.CbeComboBoxEdit cbeSerwer;
		private Kontrolki.GbGroupBox gbOpcjeZdalne;
		private Kontrolki.TbTextBox tbAdres;
		private Kontrolki.LLabel lPort;
		private Kontrolki.LLabel lAdres;
		private Kontrolki.NumNumeric numPort;
		private Kontrolki.TbTextBox tbKlucz;
		private Kontrolki.LLabel lKlucz;
		private Kontrolki.GbGroupBox gbOgolne;
		private Kontrolki.NumNumeric numStanowisko;
		private Kontrolki.LLabel lStanowisko;
		private Kontrolki.BtnButton btnPL;
		private Kontrolki.BtnButton btnEN;
        private Kontrolki.CbeComboBoxEdit cbeListaStanowisk;
        /// <summary>
        /// Replaced wholesale by PobierzListeStanowisk; rows of table 0 are read through their
        /// Nazwa and Numer columns, both for the combo entries and for the station check in
        /// btnOK_Click.
        /// </summary>
        private System.Data.DataSet dsListaStanowisk = new System.Data.DataSet();//DataSet przechowujący listę stanowisk w bazie danych

		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Both starting values stay empty until Load runs, and while either is empty
        /// SprawdzZmianeParametrow returns at once, so edits made before the form loads never lock
        /// or unlock anything.
        /// </summary>
        private string m_strPierwotnaBazaDanych = string.Empty;
        private string m_strPierwotnySerwer = string.Empty;
        
        /// <summary>
        /// Remembered so btnOK_Click can pick the language of its error messages; anything other
        /// than "EN" yields Polish.
        /// </summary>
        private string m_strSymbolJezyka = string.Empty;

		/// <summary>
		/// One instance serves all lookups; the database and station lookups pass it the current
		/// server, user and password first, the server list does not.
		/// </summary>
		SQLServer sqlSerwer = new SQLServer();

		public FrmOpcjeSerwera()
		{
			InitializeComponent();
			// Polish is applied first, and an EN.sem file in the startup folder switches the
			// labels to English.
			UstawJezyk("PL");

            WskaznikHelpa = "Konfiguracja_polaczenia";

            if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "EN.sem")))
            {
                UstawJezyk("EN");
            }
		}

		/// <summary>
		/// Ustawienie języka wypisywania komunikatów
		/// </summary>
		/// <param name="p_strSymbolJezyka">Symbol języka wypisywania</param>
		private void UstawJezyk(string p_strSymbolJezyka)
		{
			m_strSymbolJezyka= p_strSymbolJezyka;

			// Only "EN" is matched; any other symbol, including an empty one, falls through to the
			// Polish texts.
			switch (p_strSymbolJezyka)
			{
				case "EN":
					this.Text = "Connection configuration";
					lStanowisko.Text = "Station number";
					gbOpcjeLokalne.Text = "Data to connect to database server:";
					lSerwer.Text = "Server's name:";
					lUzytkownik.Text = "User's name:";
					lHaslo.Text = "User's password:";
					lBazaDanych.Text = "Database name:";
					gbOpcjeZdalne.Text = "Data to connect to remote server:";
					lAdres.Text = "Remote server adress:";
					lPort.Text = "Port of remote server:";
					lKlucz.Text = "Encryption key:";
					btnOK.Text = "OK";
					btnAnuluj.Text = "Cancel";
					break;
				
				default:
					this.Text = "Konfiguracja połączenia";
					lStanowisko.Text = "Nr stanowiska";
					gbOpcjeLokalne.Text = "Dane do połączenia z serwerem bazy danych:";
					lSerwer.Text = "Nazwa serwera:";
					lUzytkownik.Text = "Użytkownik:";
					lHaslo.Text = "Hasło:";
					lBazaDanych.Text = "Baza danych:";
					gbOpcjeZdalne.Text = "Dane do połączenia z serwerem zdalnym:";
					lAdres.Text = "Adres serwera zdalnego:";
					lPort.Text = "Port serwera zdalnego:";
					lKlucz.Text = "Klucz szyfrujący połączenie:";
					btnOK.Text = "Zatwierdź";
					btnAnuluj.Text = "Anuluj";
					break;

			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOpcjeSerwera));
            this.gbOpcjeLokalne = new Kontrolki.GbGroupBox();
            this.cbeBazaDanych = new Kontrolki.CbeComboBoxEdit();
            this.cbeSerwer = new Kontrolki.CbeComboBoxEdit();
            this.lBazaDanych = new Kontrolki.LLabel();
            this.lHaslo = new Kontrolki.LLabel();
            this.lUzytkownik = new Kontrolki.LLabel();
            this.lSerwer = new Kontrolki.LLabel();
            this.tbHaslo = new Kontrolki.TbTextBox();
            this.tbUzytkownik = new Kontrolki.TbTextBox();
            this.btnOK = new Kontrolki.BtnButton();
            this.btnAnuluj = new Kontrolki.BtnButton();
            this.gbOpcjeZdalne = new Kontrolki.GbGroupBox();
            this.tbKlucz = new Kontrolki.TbTextBox();
            this.lKlucz = new Kontrolki.LLabel();
            this.numPort = new Kontrolki.NumNumeric();
            this.tbAdres = new Kontrolki.TbTextBox();
            this.lPort = new Kontrolki.LLabel();
            this.lAdres = new Kontrolki.LLabel();
            this.gbOgolne = new Kontrolki.GbGroupBox();
            this.cbeListaStanowisk = new Kontrolki.CbeComboBoxEdit();
            this.numStanowisko = new Kontrolki.NumNumeric();
            this.lStanowisko = new Kontrolki.LLabel();
            this.btnPL = new Kontrolki.BtnButton();
            this.btnEN = new Kontrolki.BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbOpcjeLokalne)).BeginInit();
            this.gbOpcjeLokalne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSerwer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbHaslo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUzytkownik.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOpcjeZdalne)).BeginInit();
            this.gbOpcjeZdalne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbKlucz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdres.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOgolne)).BeginInit();
            this.gbOgolne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeListaStanowisk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStanowisko.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbOpcjeLokalne
            // 
            this.gbOpcjeLokalne.Controls.Add(this.cbeBazaDanych);
            this.gbOpcjeLokalne.Controls.Add(this.cbeSerwer);
            this.gbOpcjeLokalne.Controls.Add(this.lBazaDanych);
            this.gbOpcjeLokalne.Controls.Add(this.lHaslo);
            this.gbOpcjeLokalne.Controls.Add(this.lUzytkownik);
            this.gbOpcjeLokalne.Controls.Add(this.lSerwer);
            this.gbOpcjeLokalne.Controls.Add(this.tbHaslo);
            this.gbOpcjeLokalne.Controls.Add(this.tbUzytkownik);
            this.gbOpcjeLokalne.Location = new System.Drawing.Point(8, 12);
            this.gbOpcjeLokalne.Name = "gbOpcjeLokalne";
            this.gbOpcjeLokalne.Size = new System.Drawing.Size(420, 128);
            this.gbOpcjeLokalne.TabIndex = 0;
            // 
            // cbeBazaDanych
            // 
            this.cbeBazaDanych.EnterPrzenosiFocus = true;
            this.cbeBazaDanych.Location = new System.Drawing.Point(112, 95);
            this.cbeBazaDanych.Name = "cbeBazaDanych";
            this.cbeBazaDanych.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeBazaDanych.Size = new System.Drawing.Size(240, 20);
            this.cbeBazaDanych.TabIndex = 3;
            this.cbeBazaDanych.EditValueChanged += new System.EventHandler(this.cbeBazaDanych_EditValueChanged);
            this.cbeBazaDanych.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeBazaDanych_ButtonPressed);
            // 
            // cbeSerwer
            // 
            this.cbeSerwer.EnterPrzenosiFocus = true;
            this.cbeSerwer.Location = new System.Drawing.Point(112, 23);
            this.cbeSerwer.Name = "cbeSerwer";
            this.cbeSerwer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeSerwer.Size = new System.Drawing.Size(240, 20);
            this.cbeSerwer.TabIndex = 0;
            this.cbeSerwer.EditValueChanged += new System.EventHandler(this.cbeSerwer_EditValueChanged);
            this.cbeSerwer.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeSerwer_ButtonPressed);
            // 
            // lBazaDanych
            // 
            this.lBazaDanych.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lBazaDanych.Appearance.Options.UseFont = true;
            this.lBazaDanych.Appearance.Options.UseTextOptions = true;
            this.lBazaDanych.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lBazaDanych.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lBazaDanych.Location = new System.Drawing.Point(7, 97);
            this.lBazaDanych.Name = "lBazaDanych";
            this.lBazaDanych.Size = new System.Drawing.Size(97, 16);
            this.lBazaDanych.TabIndex = 6;
            this.lBazaDanych.Text = "Database";
            // 
            // lHaslo
            // 
            this.lHaslo.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lHaslo.Appearance.Options.UseFont = true;
            this.lHaslo.Appearance.Options.UseTextOptions = true;
            this.lHaslo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lHaslo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lHaslo.Location = new System.Drawing.Point(5, 73);
            this.lHaslo.Name = "lHaslo";
            this.lHaslo.Size = new System.Drawing.Size(99, 16);
            this.lHaslo.TabIndex = 4;
            this.lHaslo.Text = "Pass";
            // 
            // lUzytkownik
            // 
            this.lUzytkownik.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lUzytkownik.Appearance.Options.UseFont = true;
            this.lUzytkownik.Appearance.Options.UseTextOptions = true;
            this.lUzytkownik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lUzytkownik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lUzytkownik.Location = new System.Drawing.Point(5, 49);
            this.lUzytkownik.Name = "lUzytkownik";
            this.lUzytkownik.Size = new System.Drawing.Size(99, 16);
            this.lUzytkownik.TabIndex = 2;
            this.lUzytkownik.Text = "User";
            // 
            // lSerwer
            // 
            this.lSerwer.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lSerwer.Appearance.Options.UseFont = true;
            this.lSerwer.Appearance.Options.UseTextOptions = true;
            this.lSerwer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lSerwer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lSerwer.Location = new System.Drawing.Point(5, 23);
            this.lSerwer.Name = "lSerwer";
            this.lSerwer.Size = new System.Drawing.Size(99, 20);
            this.lSerwer.TabIndex = 0;
            this.lSerwer.Text = "Server";
            // 
            // tbHaslo
            // 
            this.tbHaslo.CzyAkceptujeWartoscNull = true;
            this.tbHaslo.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbHaslo.EditValue = "";
            this.tbHaslo.EnterMoveNextControl = true;
            this.tbHaslo.KontrolkaEtykiety = null;
            this.tbHaslo.Location = new System.Drawing.Point(112, 71);
            this.tbHaslo.Name = "tbHaslo";
            this.tbHaslo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbHaslo.Properties.Appearance.Options.UseFont = true;
            this.tbHaslo.Properties.PasswordChar = '*';
            this.tbHaslo.Size = new System.Drawing.Size(240, 19);
            this.tbHaslo.TabIndex = 2;
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.CzyAkceptujeWartoscNull = true;
            this.tbUzytkownik.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbUzytkownik.EditValue = "";
            this.tbUzytkownik.EnterMoveNextControl = true;
            this.tbUzytkownik.KontrolkaEtykiety = null;
            this.tbUzytkownik.Location = new System.Drawing.Point(112, 47);
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbUzytkownik.Properties.Appearance.Options.UseFont = true;
            this.tbUzytkownik.Size = new System.Drawing.Size(240, 19);
            this.tbUzytkownik.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(273, 208);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Zapisz";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(353, 208);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 24);
            this.btnAnuluj.TabIndex = 4;
            this.btnAnuluj.Text = "Anuluj";
            // 
            // gbOpcjeZdalne
            // 
            this.gbOpcjeZdalne.Controls.Add(this.tbKlucz);
            this.gbOpcjeZdalne.Controls.Add(this.lKlucz);
            this.gbOpcjeZdalne.Controls.Add(this.numPort);
            this.gbOpcjeZdalne.Controls.Add(this.tbAdres);
            this.gbOpcjeZdalne.Controls.Add(this.lPort);
            this.gbOpcjeZdalne.Controls.Add(this.lAdres);
            this.gbOpcjeZdalne.Location = new System.Drawing.Point(80, 240);
            this.gbOpcjeZdalne.Name = "gbOpcjeZdalne";
            this.gbOpcjeZdalne.Size = new System.Drawing.Size(360, 104);
            this.gbOpcjeZdalne.TabIndex = 2;
            this.gbOpcjeZdalne.Visible = false;
            // 
            // tbKlucz
            // 
            this.tbKlucz.CzyAkceptujeWartoscNull = true;
            this.tbKlucz.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbKlucz.EditValue = "";
            this.tbKlucz.EnterMoveNextControl = true;
            this.tbKlucz.KontrolkaEtykiety = null;
            this.tbKlucz.Location = new System.Drawing.Point(112, 71);
            this.tbKlucz.Name = "tbKlucz";
            this.tbKlucz.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbKlucz.Properties.Appearance.Options.UseFont = true;
            this.tbKlucz.Size = new System.Drawing.Size(240, 19);
            this.tbKlucz.TabIndex = 12;
            // 
            // lKlucz
            // 
            this.lKlucz.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lKlucz.Appearance.Options.UseFont = true;
            this.lKlucz.Appearance.Options.UseTextOptions = true;
            this.lKlucz.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lKlucz.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lKlucz.Location = new System.Drawing.Point(7, 73);
            this.lKlucz.Name = "lKlucz";
            this.lKlucz.Size = new System.Drawing.Size(97, 16);
            this.lKlucz.TabIndex = 11;
            this.lKlucz.Text = "Klucz";
            // 
            // numPort
            // 
            this.numPort.CzyAkceptujeWartoscNull = true;
            this.numPort.EditValue = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numPort.EnterMoveNextControl = true;
            this.numPort.KontrolkaEtykiety = null;
            this.numPort.Location = new System.Drawing.Point(112, 47);
            this.numPort.Name = "numPort";
            this.numPort.Obiekt = null;
            this.numPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numPort.Properties.IsFloatValue = false;
            this.numPort.Properties.Mask.EditMask = "N00";
            this.numPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numPort.Properties.MinValue = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numPort.Size = new System.Drawing.Size(48, 20);
            this.numPort.TabIndex = 10;
            // 
            // tbAdres
            // 
            this.tbAdres.CzyAkceptujeWartoscNull = true;
            this.tbAdres.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbAdres.EditValue = "";
            this.tbAdres.EnterMoveNextControl = true;
            this.tbAdres.KontrolkaEtykiety = null;
            this.tbAdres.Location = new System.Drawing.Point(112, 23);
            this.tbAdres.Name = "tbAdres";
            this.tbAdres.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbAdres.Properties.Appearance.Options.UseFont = true;
            this.tbAdres.Size = new System.Drawing.Size(240, 19);
            this.tbAdres.TabIndex = 8;
            // 
            // lPort
            // 
            this.lPort.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lPort.Appearance.Options.UseFont = true;
            this.lPort.Appearance.Options.UseTextOptions = true;
            this.lPort.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lPort.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lPort.Location = new System.Drawing.Point(7, 49);
            this.lPort.Name = "lPort";
            this.lPort.Size = new System.Drawing.Size(97, 15);
            this.lPort.TabIndex = 9;
            this.lPort.Text = "Port";
            // 
            // lAdres
            // 
            this.lAdres.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lAdres.Appearance.Options.UseFont = true;
            this.lAdres.Appearance.Options.UseTextOptions = true;
            this.lAdres.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lAdres.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lAdres.Location = new System.Drawing.Point(7, 25);
            this.lAdres.Name = "lAdres";
            this.lAdres.Size = new System.Drawing.Size(97, 16);
            this.lAdres.TabIndex = 8;
            this.lAdres.Text = "Adres";
            // 
            // gbOgolne
            // 
            this.gbOgolne.Controls.Add(this.cbeListaStanowisk);
            this.gbOgolne.Controls.Add(this.numStanowisko);
            this.gbOgolne.Controls.Add(this.lStanowisko);
            this.gbOgolne.Location = new System.Drawing.Point(8, 146);
            this.gbOgolne.Name = "gbOgolne";
            this.gbOgolne.Size = new System.Drawing.Size(420, 56);
            this.gbOgolne.TabIndex = 1;
            // 
            // cbeListaStanowisk
            // 
            this.cbeListaStanowisk.EnterPrzenosiFocus = true;
            this.cbeListaStanowisk.Location = new System.Drawing.Point(179, 24);
            this.cbeListaStanowisk.Name = "cbeListaStanowisk";
            this.cbeListaStanowisk.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeListaStanowisk.Size = new System.Drawing.Size(236, 20);
            this.cbeListaStanowisk.TabIndex = 12;
            this.cbeListaStanowisk.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeListaStanowisk_ButtonClick);
            this.cbeListaStanowisk.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cbeListaStanowisk_EditValueChanging);
            this.cbeListaStanowisk.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeListaStanowisk_ButtonPressed);
            // 
            // numStanowisko
            // 
            this.numStanowisko.CzyAkceptujeWartoscNull = true;
            this.numStanowisko.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStanowisko.EnterMoveNextControl = true;
            this.numStanowisko.KontrolkaEtykiety = null;
            this.numStanowisko.Location = new System.Drawing.Point(112, 24);
            this.numStanowisko.Name = "numStanowisko";
            this.numStanowisko.Obiekt = null;
            this.numStanowisko.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numStanowisko.Properties.IsFloatValue = false;
            this.numStanowisko.Properties.Mask.EditMask = "N00";
            this.numStanowisko.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numStanowisko.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStanowisko.Size = new System.Drawing.Size(61, 20);
            this.numStanowisko.TabIndex = 10;
            // 
            // lStanowisko
            // 
            this.lStanowisko.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lStanowisko.Appearance.Options.UseFont = true;
            this.lStanowisko.Appearance.Options.UseTextOptions = true;
            this.lStanowisko.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lStanowisko.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lStanowisko.Location = new System.Drawing.Point(10, 25);
            this.lStanowisko.Name = "lStanowisko";
            this.lStanowisko.Size = new System.Drawing.Size(96, 15);
            this.lStanowisko.TabIndex = 9;
            this.lStanowisko.Text = "Nr stanowiska";
            // 
            // btnPL
            // 
            this.btnPL.Image = global::Narzedzia.Properties.Resources.pl;
            this.btnPL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnPL.Location = new System.Drawing.Point(8, 208);
            this.btnPL.Name = "btnPL";
            this.btnPL.Size = new System.Drawing.Size(75, 23);
            this.btnPL.TabIndex = 14;
            this.btnPL.Click += new System.EventHandler(this.btnPL_Click);
            // 
            // btnEN
            // 
            this.btnEN.Image = global::Narzedzia.Properties.Resources.en;
            this.btnEN.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnEN.Location = new System.Drawing.Point(89, 208);
            this.btnEN.Name = "btnEN";
            this.btnEN.Size = new System.Drawing.Size(75, 23);
            this.btnEN.TabIndex = 15;
            this.btnEN.Click += new System.EventHandler(this.btnEN_Click);
            // 
            // FrmOpcjeSerwera
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(440, 236);
            this.Controls.Add(this.btnEN);
            this.Controls.Add(this.btnPL);
            this.Controls.Add(this.gbOgolne);
            this.Controls.Add(this.gbOpcjeLokalne);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.gbOpcjeZdalne);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOpcjeSerwera";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmOpcjeSerwera_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbOpcjeLokalne)).EndInit();
            this.gbOpcjeLokalne.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSerwer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbHaslo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUzytkownik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOpcjeZdalne)).EndInit();
            this.gbOpcjeZdalne.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbKlucz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAdres.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOgolne)).EndInit();
            this.gbOgolne.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbeListaStanowisk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStanowisko.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Operacje na polach formularza (właściwości)
		/// <summary>
		/// Numer stanowiska
		/// </summary>
		public int NrStanowiska
		{
			get
			{
				// The control uses an integer mask limited to 1..65535, so the cast to int keeps
				// the whole value.
				return (int) numStanowisko.Value;
			}
			set
			{
                numStanowisko.Value = value;
                                
                // The station group stays editable only for station 1, when serwis.sem exists next
                // to the executable, while the "ZALTARENSerwis" semaphore is set, or under a debugger.
                // Otherwise a station number passed in is locked. SprawdzZmianeParametrow repeats
                // this same condition.
                if (numStanowisko.Value == 1 || System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "serwis.sem")) || Semafory._CzySemafor("ZALTARENSerwis")
                    || System.Diagnostics.Debugger.IsAttached)
                    gbOgolne.Enabled = true;
                else
                    gbOgolne.Enabled = false;
			}
		}

		/// <summary>
		/// Serwer
		/// </summary>
		public string Serwer
		{
			get
			{
				// Reading requires a non-null EditValue, because ToString is called on it
				// directly; BazaDanych has the same rule.
				return cbeSerwer.EditValue.ToString();
			}
			set
			{
				cbeSerwer.EditValue = value;
			}
		}

		/// <summary>
		/// Użytkownik
		/// </summary>
		public string Uzytkownik
		{
			get
			{
				return tbUzytkownik.Text;
			}
			set
			{
				tbUzytkownik.Text = value;
			}
		}

		/// <summary>
		/// Haslo
		/// </summary>
		public string Haslo
		{
			get
			{
				return tbHaslo.Text;
			}
			set
			{
				tbHaslo.Text = value;
			}
		}

		/// <summary>
		/// Baza danych
		/// </summary>
		public string BazaDanych
		{
			get
			{
				return cbeBazaDanych.EditValue.ToString();
			}
			set
			{
				cbeBazaDanych.EditValue  = value;
			}
		}

		/// <summary>
		/// Adres
		/// </summary>
		public string Adres
		{
			get
			{
				return tbAdres.Text;
			}
			set
			{
				tbAdres.Text = value;
			}
		}
		
		/// <summary>
		/// Port
		/// </summary>
		public short Port
		{
			get
			{
				return (short) numPort.Value;
			}
			set
			{
				numPort.Value = value;
			}
		}

		/// <summary>
		/// Klucz
		/// </summary>
		public string Klucz
		{
			get
			{
				return tbKlucz.Text;
			}
			set
			{
				tbKlucz.Text = value;
			}
		}

		#endregion



		#region Wydarzenia wewnętrzne formularza
        /// <summary>
        /// The database list is loaded lazily: when the combo is still empty, or on the plus button
        /// to force a reload.
        /// </summary>
        private void cbeBazaDanych_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (cbeBazaDanych.Properties.Items.Count == 0 || (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus))
            {
                // Server and user are required before the server is queried; an empty password is
                // passed through.
                if (Serwer.Length == 0 || Uzytkownik.Length == 0)
                {         
                    MBox.Show(Napisy.Napis("Podaj nazwę serwera i użytkownika"));
                    return;
                }

                // Cleared before reloading so repeated plus presses do not duplicate entries.
                cbeBazaDanych.Properties.Items.Clear();

                sqlSerwer.UstawParametrySerwera(Serwer, Uzytkownik, Haslo);
                sqlSerwer.ZaladujListeBaz();

                for (int i = 0; i < sqlSerwer._BazySQL.Count; i++)
                {
                    cbeBazaDanych.Properties.Items.Add(sqlSerwer._BazySQL[i]);
                }
            }
        }

        /// <summary>
        /// Same lazy pattern as the database combo, but listing servers needs no credentials, so no
        /// parameters are set on sqlSerwer here.
        /// </summary>
        private void cbeSerwer_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (cbeSerwer.Properties.Items.Count == 0 || (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus))
            {
                cbeSerwer.Properties.Items.Clear();

                sqlSerwer.ZaladujListeSerwerow();

                for (int i = 0; i < sqlSerwer._PelneSerwerySQL.Count; i++)
                {
                    cbeSerwer.Properties.Items.Add(sqlSerwer._PelneSerwerySQL[i]);
                }
            }
        }

		private void btnPL_Click(object sender, System.EventArgs e)
		{
			UstawJezyk("PL");
		}

		private void btnEN_Click(object sender, System.EventArgs e)
		{
			UstawJezyk("EN");
		}
		#endregion

		#region Wydarzenia pochodzące z klasy nadrzędnej

		/// <summary>
		/// Wskazuje przycisk do zamknięcia okna
		/// </summary>
		protected override System.Windows.Forms.IButtonControl PrzyciskZamykajacyFormatke 
		{
			get 
			{
				return btnAnuluj;
			}
		}
		#endregion

        private void cbeListaStanowisk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            
        }

        /// <summary>
        /// Picking a station entry copies its number into numStanowisko by rebuilding each row's
        /// display text and testing whether the new value contains it; e.g. row Nazwa "Kasa", Numer
        /// 3 gives "Kasa  [ 3]" and sets the number to 3. The first matching row wins because of
        /// the break.
        /// </summary>
        private void cbeListaStanowisk_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (dsListaStanowisk != null  && dsListaStanowisk.Tables.Count > 0)
            {
                foreach (DataRow drWiersz in dsListaStanowisk.Tables[0].Rows)
                {
                    // This text must stay identical to the format built in
                    // cbeListaStanowisk_ButtonPressed, two spaces before the bracket and one after
                    // it, or no entry will match.
                    if (Convert.ToString(e.NewValue).Contains(Convert.ToString(drWiersz["Nazwa"]) + "  [ " + Convert.ToString(Convert.ToInt32(drWiersz["Numer"])) + "]"))
                    {
                        numStanowisko.Value = Convert.ToInt32(drWiersz["Numer"]);
                        break;
                    }
                }
            }
        }
        
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Parameters are refreshed so the station list is read with what is currently typed,
            // not with an earlier lookup's values.
            sqlSerwer.UstawParametrySerwera(Serwer, Uzytkownik, Haslo);

            PobierzListeStanowisk();

            #region Walidacja
            // A null result or one without tables is reported as a failed database connection and
            // the dialog stays open.
            if (dsListaStanowisk == null || dsListaStanowisk.Tables.Count == 0)
            {
                //Błąd przy pobieraniu listy stanowisk
                switch (m_strSymbolJezyka)
                {
                    case "EN":
                        System.Windows.Forms.MessageBox.Show("Incorrect connection to database.");
                        break;

                    default:
                        System.Windows.Forms.MessageBox.Show("Nieprawidłowe połączenie z bazą danych.");
                        break;
                }
                return;
            }
            else if (dsListaStanowisk.Tables[0].Rows.Count > 0 && !Semafory._CzySemafor("ZALTARENSerwis") && !System.Diagnostics.Debugger.IsAttached)
            {
                // The filter is built from an int, so it needs no quoting; station 3 gives "Numer
                // = 3".
                DataRow[] drWiersze = dsListaStanowisk.Tables[0].Select("Numer = " + this.NrStanowiska.ToString());

                if (drWiersze.Length == 0)
                {
                    //Błąd przy pobieraniu listy stanowisk - nie odnaleziono konfiguracji dla danego numeru stanowiska
                    switch (m_strSymbolJezyka)
                    {
                        case "EN":
                            System.Windows.Forms.MessageBox.Show("Incorrect station number.");
                            break;

                        default:
                            System.Windows.Forms.MessageBox.Show("Nieprawidłowy numer stanowiska.");
                            break;
                    }
                    return;
                }
            }
            #endregion

            // Reached only after validation passes; the dialog result is set before Close so the
            // caller sees OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        

        /// <summary>
        /// Asks for the station list with false first and, only if that returns a table with zero
        /// rows, asks again with true. A null or table-less first result is kept as it is for the
        /// callers to handle.
        /// </summary>
        private void PobierzListeStanowisk()
        {
            dsListaStanowisk = sqlSerwer.PodajListeStanowisk(cbeBazaDanych.Text.Trim(), false);
            
            if (dsListaStanowisk != null && dsListaStanowisk.Tables.Count != 0 && dsListaStanowisk.Tables[0].Rows.Count == 0)
            {
                dsListaStanowisk = sqlSerwer.PodajListeStanowisk(cbeBazaDanych.Text.Trim(), true);
            }
        }

        /// <summary>
        /// Runs on every server or database edit. Names are compared case-insensitively, so "srv"
        /// and "SRV" count as unchanged. A real change empties the station combo and unlocks the
        /// station group; returning to the starting pair restores the starting station number
        /// through the NrStanowiska setter and then applies the same lock rule again.
        /// </summary>
        private void SprawdzZmianeParametrow()
        {//odblokuj grupę podłączeniową jeśli zmianie ulega konfiguracja serwera

            if (m_strPierwotnaBazaDanych.Length == 0 || m_strPierwotnySerwer.Length == 0)
            {
                return;
            }

            if (m_strPierwotnaBazaDanych.ToUpper() != BazaDanych.ToUpper() || m_strPierwotnySerwer.ToUpper() != Serwer.ToUpper())
            {
                cbeListaStanowisk.Properties.Items.Clear();
                gbOgolne.Enabled = true;
            }
            else
            {
                // Going through the property rather than the control also re-runs the setter's
                // lock check.
                this.NrStanowiska = m_iPierwotnyNrStanowiska;

                if (numStanowisko.Value == 1 || System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "serwis.sem")) || Semafory._CzySemafor("ZALTARENSerwis")
                    || System.Diagnostics.Debugger.IsAttached)
                    gbOgolne.Enabled = true;
                else
                    gbOgolne.Enabled = false;

                return;
            }
            
        }

        private void FrmOpcjeSerwera_Load(object sender, EventArgs e)
        {
            // Runs after the caller has set the properties, so these are the values the dialog was
            // opened with; both getters need non-null combo values at this point.
            m_strPierwotnaBazaDanych = BazaDanych;
            m_strPierwotnySerwer = Serwer;
            m_iPierwotnyNrStanowiska = NrStanowiska;
        }

        private void cbeBazaDanych_EditValueChanged(object sender, EventArgs e)
        {
            SprawdzZmianeParametrow();
        }

        private void cbeSerwer_EditValueChanged(object sender, EventArgs e)
        {
            SprawdzZmianeParametrow();
        }

        private void cbeListaStanowisk_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Loaded on demand like the other combos; unlike them, the list is cleared only after
            // a usable result arrives.
            if (cbeListaStanowisk.Properties.Items.Count == 0 || (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus))
            {
                sqlSerwer.UstawParametrySerwera(Serwer, Uzytkownik, Haslo);

                PobierzListeStanowisk();

                // When the list comes back null or without tables, the combo is left as it was.
                if (dsListaStanowisk != null && dsListaStanowisk.Tables.Count > 0)
                {
                    cbeListaStanowisk.Properties.Items.Clear();
                    foreach (DataRow drWiersz in dsListaStanowisk.Tables[0].Rows)
                    {
                        // Display format "Nazwa  [ Numer]" that
                        // cbeListaStanowisk_EditValueChanging parses back into a station number.
                        cbeListaStanowisk.Properties.Items.Add(Convert.ToString(drWiersz["Nazwa"]) + "  [ " + Convert.ToString(Convert.ToInt32(drWiersz["Numer"])) + "]");
                    }
                    // The combo is shown, its text is emptied and focus moves to it, so the user
                    // picks from the freshly loaded entries.
                    cbeListaStanowisk.Visible = true;
                    cbeListaStanowisk.Text = "";
                    cbeListaStanowisk.Focus();
                }
            }
        }
    }
}
