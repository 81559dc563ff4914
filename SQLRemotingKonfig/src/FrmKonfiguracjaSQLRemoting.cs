/*
 * Edits one KonfigSQLRemoting settings object through a Windows Forms dialog. Its port, server,
 * user, password, database and key fields are data-bound to that object, and the save button calls
 * its Zapisz. Other buttons do the following: fill the server and database combo boxes from a
 * SQLServer helper, generate a new DES key, print the key and port, and switch the captions
 * between Polish and English. A timer polls the "RemotingSQL" service every 3 seconds and sets
 * CzyStop and the start button caption, which btStart_Click later reads to choose between starting
 * and stopping.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using Kontrolki;
using Narzedzia;

namespace SQLRemotingKonfig
{
	public class FrmKonfiguracjaSQLRemoting : Kontrolki.FrmForm
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The single settings object that every binding, key generation, language switch and
		/// printout reads or writes.
		/// </summary>
		KonfigSQLRemoting DaneKonfiguracyjne = new KonfigSQLRemoting();
		private Kontrolki.SpSplitContainer spSplitContainer1;
		private Kontrolki.BtnButton btnAnuluj;
		private Kontrolki.LLabel lbNazwaSerwera;
		private Kontrolki.TbTextBox tbNumerPortu;
		private Kontrolki.LLabel lbNumerPortu;
		private Kontrolki.BtnButton btnZapisz;
		private Kontrolki.LLabel lbBazaDanych;
		private Kontrolki.TbTextBox tbHaslo;
		private Kontrolki.LLabel lbHaslo;
		private Kontrolki.TbTextBox tbUzytkownik;
		private Kontrolki.LLabel lbUzytkownik;
		private Kontrolki.BtnButton btKlucz;
		private Kontrolki.TbTextBox tbKlucz;
		private Kontrolki.LLabel lbKLucz;
		private Kontrolki.BtnButton btDrukujKlucz;
		private Kontrolki.BtnButton btAngielski;
		private Kontrolki.BtnButton btPolski;
		/// <summary>
		/// Holds the server and database lists. WpiszItem must give it connection parameters before
		/// it can load databases.
		/// </summary>
		SQLServer Serwery = new SQLServer();
		private System.ServiceProcess.ServiceController KontrolerSerwisu;
		private Kontrolki.BtnButton btStart;
		/// <summary>
		/// Set by each timer tick and read by btStart_Click. It starts true, so a click before the
		/// first tick tries to start the service.
		/// </summary>
		bool CzyStop = true;
		private System.Windows.Forms.Timer TimerGlowny;
		private Kontrolki.BtnButton btnOdczytajBazy;
		private Kontrolki.BtnButton btnWyszukajSerwery;
		private Kontrolki.CbeComboBoxEdit cbeSerwery;
		private Kontrolki.CbeComboBoxEdit cbeBazaDanych;

		public FrmKonfiguracjaSQLRemoting()
		{
			InitializeComponent();

			// A key shorter than 10 characters after trimming, such as an empty one, is replaced
			// before the bindings exist. That is why the text box is also set directly here.
			if (DaneKonfiguracyjne.Klucz.Trim().Length < 10)
			{
				DaneKonfiguracyjne.Klucz = new SzyfrowanieDES().GenerujKlucz();
				tbKlucz.Text = DaneKonfiguracyjne.Klucz;
				tbKlucz.Refresh();
			}

			WpiszNapisy();

			// Each binding ties a control property to the settings property named beside it, so
			// edits reach DaneKonfiguracyjne without explicit copying. The combo boxes bind
			// EditValue rather than Text.
			tbNumerPortu.DataBindings.Add("Text", DaneKonfiguracyjne, "PortStr");
			cbeSerwery.DataBindings.Add("EditValue", DaneKonfiguracyjne, "NazwaSerwera");
			tbUzytkownik.DataBindings.Add("Text", DaneKonfiguracyjne, "Uzytkownik");
			tbHaslo.DataBindings.Add("Text", DaneKonfiguracyjne, "Haslo");
			cbeBazaDanych.DataBindings.Add("EditValue", DaneKonfiguracyjne, "BazaDanych");
			tbKlucz.DataBindings.Add("Text", DaneKonfiguracyjne, "Klucz");
		}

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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmKonfiguracjaSQLRemoting));
			this.spSplitContainer1 = new Kontrolki.SpSplitContainer();
			this.cbeBazaDanych = new Kontrolki.CbeComboBoxEdit();
			this.cbeSerwery = new Kontrolki.CbeComboBoxEdit();
			this.btnWyszukajSerwery = new Kontrolki.BtnButton();
			this.btnOdczytajBazy = new Kontrolki.BtnButton();
			this.btKlucz = new Kontrolki.BtnButton();
			this.tbKlucz = new Kontrolki.TbTextBox();
			this.lbKLucz = new Kontrolki.LLabel();
			this.lbBazaDanych = new Kontrolki.LLabel();
			this.tbHaslo = new Kontrolki.TbTextBox();
			this.lbHaslo = new Kontrolki.LLabel();
			this.tbUzytkownik = new Kontrolki.TbTextBox();
			this.lbUzytkownik = new Kontrolki.LLabel();
			this.lbNazwaSerwera = new Kontrolki.LLabel();
			this.tbNumerPortu = new Kontrolki.TbTextBox();
			this.lbNumerPortu = new Kontrolki.LLabel();
			this.btStart = new Kontrolki.BtnButton();
			this.btDrukujKlucz = new Kontrolki.BtnButton();
			this.btnZapisz = new Kontrolki.BtnButton();
			this.btnAnuluj = new Kontrolki.BtnButton();
			this.btAngielski = new Kontrolki.BtnButton();
			this.btPolski = new Kontrolki.BtnButton();
			this.KontrolerSerwisu = new System.ServiceProcess.ServiceController();
			this.TimerGlowny = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).BeginInit();
			this.spSplitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeSerwery.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbKlucz.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbHaslo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbUzytkownik.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbNumerPortu.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// spSplitContainer1
			// 
			spSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			spSplitContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			spSplitContainer1.Horizontal = false;
			spSplitContainer1.Location = new System.Drawing.Point(0, 0);
			spSplitContainer1.Name = "spSplitContainer1";
			// 
			// spSplitContainer1.Panel1
			// 
			spSplitContainer1.Panel1.Controls.Add(cbeBazaDanych);
			spSplitContainer1.Panel1.Controls.Add(cbeSerwery);
			spSplitContainer1.Panel1.Controls.Add(btnWyszukajSerwery);
			spSplitContainer1.Panel1.Controls.Add(btnOdczytajBazy);
			spSplitContainer1.Panel1.Controls.Add(btKlucz);
			spSplitContainer1.Panel1.Controls.Add(tbKlucz);
			spSplitContainer1.Panel1.Controls.Add(lbKLucz);
			spSplitContainer1.Panel1.Controls.Add(lbBazaDanych);
			spSplitContainer1.Panel1.Controls.Add(tbHaslo);
			spSplitContainer1.Panel1.Controls.Add(lbHaslo);
			spSplitContainer1.Panel1.Controls.Add(tbUzytkownik);
			spSplitContainer1.Panel1.Controls.Add(lbUzytkownik);
			spSplitContainer1.Panel1.Controls.Add(lbNazwaSerwera);
			spSplitContainer1.Panel1.Controls.Add(tbNumerPortu);
			spSplitContainer1.Panel1.Controls.Add(lbNumerPortu);
			spSplitContainer1.Panel1.Text = "Panel1";
			// 
			// spSplitContainer1.Panel2
			// 
			spSplitContainer1.Panel2.Controls.Add(btStart);
			spSplitContainer1.Panel2.Controls.Add(btDrukujKlucz);
			spSplitContainer1.Panel2.Controls.Add(btnZapisz);
			spSplitContainer1.Panel2.Controls.Add(btnAnuluj);
			spSplitContainer1.Panel2.Controls.Add(btAngielski);
			spSplitContainer1.Panel2.Controls.Add(btPolski);
			spSplitContainer1.Panel2.Text = "Panel2";
			spSplitContainer1.Size = new System.Drawing.Size(755, 530);
			spSplitContainer1.SplitterPosition = 75;
			spSplitContainer1.TabIndex = 0;
			spSplitContainer1.Text = "spSplitContainer1";
			// 
			// cbeBazaDanych
			// 
			cbeBazaDanych.EnterPrzenosiFocus = true; ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(cbeBazaDanych.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																					new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbeBazaDanych.Properties.Buttons")))),
																																					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			cbeBazaDanych.Location = new System.Drawing.Point(159, 114);
			cbeBazaDanych.Name = "cbeBazaDanych";
			cbeBazaDanych.Size = new System.Drawing.Size(364, 20);
			cbeBazaDanych.TabIndex = 10;
			// 
			// cbeSerwery
			// 
			cbeSerwery.EnterPrzenosiFocus = true; ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(cbeSerwery.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																				 new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbeSerwery.Properties.Buttons")))),
																																				 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			cbeSerwery.Location = new System.Drawing.Point(159, 36);
			cbeSerwery.Name = "cbeSerwery";
			cbeSerwery.Size = new System.Drawing.Size(364, 20);
			cbeSerwery.TabIndex = 3;
			// 
			// btnWyszukajSerwery
			// 
			btnWyszukajSerwery.Location = new System.Drawing.Point(548, 33);
			btnWyszukajSerwery.Name = "btnWyszukajSerwery";
			btnWyszukajSerwery.Size = new System.Drawing.Size(148, 23);
			btnWyszukajSerwery.TabIndex = 4;
			btnWyszukajSerwery.Text = "Wyszukaj serwery";
			btnWyszukajSerwery.Click += new System.EventHandler(this.btnWyszukajSerwery_Click);
			// 
			// btnOdczytajBazy
			// 
			btnOdczytajBazy.Location = new System.Drawing.Point(548, 111);
			btnOdczytajBazy.Name = "btnOdczytajBazy";
			btnOdczytajBazy.Size = new System.Drawing.Size(148, 23);
			btnOdczytajBazy.TabIndex = 11;
			btnOdczytajBazy.Text = "Odczytaj bazy";
			btnOdczytajBazy.Click += new System.EventHandler(this.btnOdczytajBazy_Click);
			// 
			// btKlucz
			// 
			btKlucz.Location = new System.Drawing.Point(548, 140);
			btKlucz.Name = "btKlucz";
			btKlucz.Size = new System.Drawing.Size(148, 23);
			btKlucz.TabIndex = 14;
			btKlucz.Text = "Generuj klucz";
			btKlucz.Click += new System.EventHandler(this.btKlucz_Click);
			// 
			// tbKlucz
			// 
			tbKlucz.CzyAkceptujeWartoscNull = true;
			tbKlucz.CzyDomyslniePrzechodzicNaEnter = true;
			tbKlucz.EnterMoveNextControl = true;
			tbKlucz.KontrolkaEtykiety = null;
			tbKlucz.Location = new System.Drawing.Point(159, 140);
			tbKlucz.Name = "tbKlucz";
			tbKlucz.Properties.ReadOnly = true;
			tbKlucz.Size = new System.Drawing.Size(364, 20);
			tbKlucz.TabIndex = 13;
			// 
			// lbKLucz
			// 
			lbKLucz.Appearance.Options.UseTextOptions = true;
			lbKLucz.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lbKLucz.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			lbKLucz.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lbKLucz.Location = new System.Drawing.Point(38, 143);
			lbKLucz.Name = "lbKLucz";
			lbKLucz.Size = new System.Drawing.Size(100, 13);
			lbKLucz.TabIndex = 12;
			lbKLucz.Text = "Klucz";
			// 
			// lbBazaDanych
			// 
			lbBazaDanych.Appearance.Options.UseTextOptions = true;
			lbBazaDanych.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lbBazaDanych.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			lbBazaDanych.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lbBazaDanych.Location = new System.Drawing.Point(38, 117);
			lbBazaDanych.Name = "lbBazaDanych";
			lbBazaDanych.Size = new System.Drawing.Size(100, 13);
			lbBazaDanych.TabIndex = 9;
			lbBazaDanych.Text = "Nazwa bazy danych";
			// 
			// tbHaslo
			// 
			tbHaslo.CzyAkceptujeWartoscNull = true;
			tbHaslo.CzyDomyslniePrzechodzicNaEnter = true;
			tbHaslo.EnterMoveNextControl = true;
			tbHaslo.KontrolkaEtykiety = null;
			tbHaslo.Location = new System.Drawing.Point(159, 88);
			tbHaslo.Name = "tbHaslo";
			tbHaslo.Properties.PasswordChar = '*';
			tbHaslo.Size = new System.Drawing.Size(148, 20);
			tbHaslo.TabIndex = 8;
			// 
			// lbHaslo
			// 
			lbHaslo.Appearance.Options.UseTextOptions = true;
			lbHaslo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lbHaslo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			lbHaslo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lbHaslo.Location = new System.Drawing.Point(38, 91);
			lbHaslo.Name = "lbHaslo";
			lbHaslo.Size = new System.Drawing.Size(100, 13);
			lbHaslo.TabIndex = 7;
			lbHaslo.Text = "Hasło";
			// 
			// tbUzytkownik
			// 
			tbUzytkownik.CzyAkceptujeWartoscNull = true;
			tbUzytkownik.CzyDomyslniePrzechodzicNaEnter = true;
			tbUzytkownik.EditValue = "sa";
			tbUzytkownik.EnterMoveNextControl = true;
			tbUzytkownik.KontrolkaEtykiety = null;
			tbUzytkownik.Location = new System.Drawing.Point(159, 62);
			tbUzytkownik.Name = "tbUzytkownik";
			tbUzytkownik.Size = new System.Drawing.Size(148, 20);
			tbUzytkownik.TabIndex = 6;
			// 
			// lbUzytkownik
			// 
			lbUzytkownik.Appearance.Options.UseTextOptions = true;
			lbUzytkownik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lbUzytkownik.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			lbUzytkownik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lbUzytkownik.Location = new System.Drawing.Point(38, 65);
			lbUzytkownik.Name = "lbUzytkownik";
			lbUzytkownik.Size = new System.Drawing.Size(100, 13);
			lbUzytkownik.TabIndex = 5;
			lbUzytkownik.Text = "Nazwa użytkownika";
			// 
			// lbNazwaSerwera
			// 
			lbNazwaSerwera.Appearance.Options.UseTextOptions = true;
			lbNazwaSerwera.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lbNazwaSerwera.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			lbNazwaSerwera.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lbNazwaSerwera.Location = new System.Drawing.Point(38, 39);
			lbNazwaSerwera.Name = "lbNazwaSerwera";
			lbNazwaSerwera.Size = new System.Drawing.Size(100, 13);
			lbNazwaSerwera.TabIndex = 2;
			lbNazwaSerwera.Text = "Nazwa serwera SQL";
			// 
			// tbNumerPortu
			// 
			tbNumerPortu.CzyAkceptujeWartoscNull = true;
			tbNumerPortu.CzyDomyslniePrzechodzicNaEnter = true;
			tbNumerPortu.EditValue = "9001";
			tbNumerPortu.EnterMoveNextControl = true;
			tbNumerPortu.KontrolkaEtykiety = null;
			tbNumerPortu.Location = new System.Drawing.Point(159, 10);
			tbNumerPortu.Name = "tbNumerPortu";
			tbNumerPortu.Size = new System.Drawing.Size(48, 20);
			tbNumerPortu.TabIndex = 1;
			// 
			// lbNumerPortu
			// 
			lbNumerPortu.Appearance.Options.UseTextOptions = true;
			lbNumerPortu.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			lbNumerPortu.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			lbNumerPortu.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lbNumerPortu.Location = new System.Drawing.Point(38, 13);
			lbNumerPortu.Name = "lbNumerPortu";
			lbNumerPortu.Size = new System.Drawing.Size(100, 13);
			lbNumerPortu.TabIndex = 0;
			lbNumerPortu.Text = "Numer portu";
			// 
			// btStart
			// 
			btStart.Appearance.Options.UseTextOptions = true;
			btStart.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			btStart.Dock = System.Windows.Forms.DockStyle.Right;
			btStart.Location = new System.Drawing.Point(455, 0);
			btStart.Name = "btStart";
			btStart.Size = new System.Drawing.Size(75, 75);
			btStart.TabIndex = 2;
			btStart.Text = "Start serwisu";
			btStart.Click += new System.EventHandler(this.btStart_Click);
			// 
			// btDrukujKlucz
			// 
			btDrukujKlucz.Appearance.Options.UseTextOptions = true;
			btDrukujKlucz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			btDrukujKlucz.Dock = System.Windows.Forms.DockStyle.Right;
			btDrukujKlucz.Location = new System.Drawing.Point(530, 0);
			btDrukujKlucz.Name = "btDrukujKlucz";
			btDrukujKlucz.Size = new System.Drawing.Size(75, 75);
			btDrukujKlucz.TabIndex = 3;
			btDrukujKlucz.Text = "Drukuj konfigurację";
			btDrukujKlucz.Click += new System.EventHandler(this.btDrukujKlucz_Click);
			// 
			// btnZapisz
			// 
			btnZapisz.Dock = System.Windows.Forms.DockStyle.Right;
			btnZapisz.Location = new System.Drawing.Point(605, 0);
			btnZapisz.Name = "btnZapisz";
			btnZapisz.Size = new System.Drawing.Size(75, 75);
			btnZapisz.TabIndex = 4;
			btnZapisz.Text = "Zapisz";
			btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
			// 
			// btnAnuluj
			// 
			btnAnuluj.Dock = System.Windows.Forms.DockStyle.Right;
			btnAnuluj.Location = new System.Drawing.Point(680, 0);
			btnAnuluj.Name = "btnAnuluj";
			btnAnuluj.Size = new System.Drawing.Size(75, 75);
			btnAnuluj.TabIndex = 5;
			btnAnuluj.Text = "Anuluj";
			btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
			// 
			// btAngielski
			// 
			btAngielski.Dock = System.Windows.Forms.DockStyle.Left;
			btAngielski.Image = SQLRemotingKonfig.Properties.Resources.en;
			btAngielski.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			btAngielski.Location = new System.Drawing.Point(75, 0);
			btAngielski.Name = "btAngielski";
			btAngielski.Size = new System.Drawing.Size(75, 75);
			btAngielski.TabIndex = 1;
			btAngielski.Click += new System.EventHandler(this.btAngielski_Click);
			// 
			// btPolski
			// 
			btPolski.Dock = System.Windows.Forms.DockStyle.Left;
			btPolski.Image = SQLRemotingKonfig.Properties.Resources.pl;
			btPolski.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			btPolski.Location = new System.Drawing.Point(0, 0);
			btPolski.Name = "btPolski";
			btPolski.Size = new System.Drawing.Size(75, 75);
			btPolski.TabIndex = 0;
			btPolski.Click += new System.EventHandler(this.btPolski_Click);
			// 
			// KontrolerSerwisu
			// 
			// Mono: ServiceController is not implemented (README.md); TimerGlowny_Tick reports it.
			try { KontrolerSerwisu.ServiceName = "RemotingSQL"; }
			catch (NotImplementedException) { }
			// 
			// TimerGlowny
			// 
			TimerGlowny.Enabled = true;
			TimerGlowny.Interval = 3000;
			TimerGlowny.Tick += new System.EventHandler(this.TimerGlowny_Tick);
			// 
			// FrmKonfiguracjaSQLRemoting
			// 
			this.ClientSize = new System.Drawing.Size(755, 530);
			this.Controls.Add(spSplitContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmKonfiguracjaSQLRemoting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Konfiguracja serwisu zdalnego SQL Serwera";
			((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).EndInit();
			this.spSplitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeSerwery.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbKlucz.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbHaslo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbUzytkownik.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbNumerPortu.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Passes the current server, user and password to Serwery and loads its database list,
		/// which callers then read from Serwery._BazySQL.
		/// </summary>
		void WpiszItem()
		{
			Serwery.UstawParametrySerwera(DaneKonfiguracyjne.NazwaSerwera, DaneKonfiguracyjne.Uzytkownik, DaneKonfiguracyjne.Haslo);
			Serwery.ZaladujListeBaz();
		}

		void WpiszNapisy()
		{
			// Jezyk is an int compared with enum casts. Any value other than Angielski, including
			// unknown ones, gets the Polish texts. The start button caption is not set here; the
			// timer tick sets it.
			switch (DaneKonfiguracyjne.Jezyk)
			{
				case (int)KonfigSQLRemoting.JezykAplikacji.Angielski :
					lbBazaDanych.Text = "Database name";
					lbHaslo.Text = "Password";
					lbUzytkownik.Text = "User name";
					lbNazwaSerwera.Text = "SQL server name";
					lbNumerPortu.Text = "Port number";
					btnZapisz.Text = "Save";
					btnAnuluj.Text = "Cancel";
					lbKLucz.Text = "Key";
					btKlucz.Text = "Generate key";
					btDrukujKlucz.Text = "Print configuration";
					this.Text = "Remote SQL server service configuration";
					btnOdczytajBazy.Text = "Read databases";
					btnWyszukajSerwery.Text = "Look for servers";
					break;
				default:
					lbBazaDanych.Text = "Nazwa bazy danych";
					lbHaslo.Text = "Hasło";
					lbUzytkownik.Text = "Nazwa użytkownika";
					lbNazwaSerwera.Text = "Nazwa serwera SQL";
					lbNumerPortu.Text = "Numer portu";
					btnZapisz.Text = "Zapisz";
					btnAnuluj.Text = "Anuluj";
					lbKLucz.Text = "Klucz";
					btKlucz.Text = "Generuj klucz";
					btDrukujKlucz.Text = "Drukuj konfigurację";
					this.Text = "Konfiguracja serwisu zdalnego SQL Serwera";
					btnOdczytajBazy.Text = "Odczytaj bazy";
					btnWyszukajSerwery.Text = "Wyszukaj serwery";
					break;
			}
		}

		private void btnAnuluj_Click(object sender, System.EventArgs e)
		{
			// Only hides the form. It does not undo values the bindings have already written into
			// DaneKonfiguracyjne.
			this.Hide();
		}

		private void btKlucz_Click(object sender, System.EventArgs e)
		{
			// The new key is written both to the settings and to the read-only box, so the box
			// shows it at once.
			DaneKonfiguracyjne.Klucz = new SzyfrowanieDES().GenerujKlucz();
			tbKlucz.Text = DaneKonfiguracyjne.Klucz;
			tbKlucz.Refresh();
		}

		private void tbUzytkownik_Leave(object sender, System.EventArgs e)
		{
			WpiszItem();
		}

		private void tbHaslo_Leave(object sender, System.EventArgs e)
		{
			WpiszItem();
		}

		private void btnZapisz_Click(object sender, System.EventArgs e)
		{
			// On a false result the form stays open with the user's values.
			if (DaneKonfiguracyjne.Zapisz())
				this.Hide();
		}

		private void btPolski_Click(object sender, System.EventArgs e)
		{
			DaneKonfiguracyjne.Jezyk = (int) KonfigSQLRemoting.JezykAplikacji.Polski;
			WpiszNapisy();
		}

		private void btAngielski_Click(object sender, System.EventArgs e)
		{
			DaneKonfiguracyjne.Jezyk = (int) KonfigSQLRemoting.JezykAplikacji.Angielski;
			WpiszNapisy();
		}

		private void btDrukujKlucz_Click(object sender, System.EventArgs e)
		{
			// Prints one page through Drukuj. The document name is the key label's current
			// caption, so it depends on the chosen language.
			PrintDocument Dokument = new PrintDocument();
			Dokument.DocumentName = lbKLucz.Text;
			Dokument.PrintPage +=new PrintPageEventHandler(Drukuj);
			Dokument.Print();
		}

		/// <summary>
		/// Draws four lines at x=10, each 2 × font size below the last. With size 10 they sit at y
		/// = 10, 30, 50 and 70. The key and port are printed as plain text.
		/// </summary>
		void Drukuj(Object sender, PrintPageEventArgs ev)
		{
			int WielkoscCzcionki = 10;
			Font fCzcionka = new Font("Arial", WielkoscCzcionki);
			ev.HasMorePages = false;
			ev.Graphics.DrawString("Key  - Klucz", fCzcionka, Brushes.Black, 10, 10, new StringFormat());
			ev.Graphics.DrawString(DaneKonfiguracyjne.Klucz, fCzcionka, Brushes.Black, 10, 10 + (WielkoscCzcionki * 2), new StringFormat());
			ev.Graphics.DrawString("Port ", fCzcionka, Brushes.Black, 10, 10 + (WielkoscCzcionki * 4), new StringFormat());
			ev.Graphics.DrawString(DaneKonfiguracyjne.PortStr, fCzcionka, Brushes.Black, 10, 10 + (WielkoscCzcionki * 6), new StringFormat());
		}

		private void TimerGlowny_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// Refresh is needed because ServiceController keeps the Status it last read.
				KontrolerSerwisu.Refresh();

				if (KontrolerSerwisu.Status == ServiceControllerStatus.Running)
				{
					CzyStop = false;
					btStart.Text = (DaneKonfiguracyjne.Jezyk == (int)KonfigSQLRemoting.JezykAplikacji.Polski) ? (String)"Zatrzymaj serwis" : (String)"Stop the service";
				}
				else
				{
					CzyStop = true;
					btStart.Text = (DaneKonfiguracyjne.Jezyk == (int)KonfigSQLRemoting.JezykAplikacji.Polski) ? (string)"Uruchom serwis" : (string)"Start the service";
				}
			}
			catch(Exception exc)
			{
				// After any exception, such as a missing service, polling stops for good and the
				// button stays hidden, so the message appears only once.
				btStart.Visible = false;
				TimerGlowny.Stop();
				TimerGlowny.Enabled = false;
				MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK);
			}
		}

		private void btStart_Click(object sender, System.EventArgs e)
		{
			// Uses the state from the last tick, which can be up to 3 seconds old. The call does
			// not wait for the service, and the next tick updates the caption.
			if (CzyStop)
			{
				try
				{
					KontrolerSerwisu.Start();
				}
				catch(Exception exc)
				{
					MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK);
				}
			}
			else
			{
				try
				{
					KontrolerSerwisu.Stop();
				}
				catch(Exception exc)
				{
					MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK);
				}
			}
		}

		private void btnOdczytajBazy_Click(object sender, System.EventArgs e)
		{
			// Reloads databases with the current server and credentials first. The combo's item
			// list is then cleared and refilled in the order of _BazySQL.
			WpiszItem();
			((DevExpress.XtraEditors.ComboBoxEdit) cbeBazaDanych).Properties.Items.Clear();

			for(int i=0;i<Serwery._BazySQL.Count;i++)
				((DevExpress.XtraEditors.ComboBoxEdit) cbeBazaDanych).Properties.Items.Add( Serwery._BazySQL[i]);
		}

		private void btnWyszukajSerwery_Click(object sender, System.EventArgs e)
		{
			// Each click reloads the server list and replaces the combo's items with
			// _PelneSerwerySQL in order.
			Serwery.ZaladujListeSerwerow();
			((DevExpress.XtraEditors.ComboBoxEdit) cbeSerwery).Properties.Items.Clear();

			for(int i =0; i<Serwery._PelneSerwerySQL.Count; i++)
				((DevExpress.XtraEditors.ComboBoxEdit) cbeSerwery).Properties.Items.Add( Serwery._PelneSerwerySQL[i]);
		}

		/// <summary>
		/// Gives the base form the cancel button as its closing button.
		/// </summary>
		protected override System.Windows.Forms.IButtonControl PrzyciskZamykajacyFormatke
		{
			get { return btnAnuluj; }
		}
	}
}
