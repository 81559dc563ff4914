/*
 * Wraps a DevExpress LookUpEdit so its value can be bound to a member of any object and its
 * drop-down can show one column from a DataSet table, a DataTable or a BindingSource. Each
 * configuration setter stores its value and then calls a rebuild. The rebuild does nothing until
 * every required value is present, so the properties may be set in any order and the lookup
 * appears when the last one arrives. The value is bound through EditValue or through Wartosc,
 * which reads 0 when empty, and only one of these bindings is kept at a time. A field that rejects
 * null gets a bold label and opens its list on entry while empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Data;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;

using Kontrolki.Interfejsy;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class CbComboBox : LookUpEdit, IWalidowalna
    {
        #region pola associated with podlaczania wlasnosci
        /// <summary>
        /// Name of the member of m_oObiekt that is bound to EditValue; when empty, no binding is
        /// made.
        /// </summary>
        string m_strPodlaczNazwaPola = "";
        /// <summary>
        /// Name of the member of m_oObiekt that is bound to Wartosc instead of EditValue.
        /// </summary>
        string m_strPodlaczWartoscNazwaPola = "";

        /// <summary>
        /// The one object shared by both bindings; the binding call made last replaces the other
        /// binding.
        /// </summary>
        object m_oObiekt = null;
        string m_strNazwaTabeli = "";
        DataSet m_dsDataSource = null;
        DataTable m_dtTabela = null;
        string m_strNazwaPolaWyswietlanego = "";
        string m_strNazwaPolaWartosci = "";
        /// <summary>
        /// Width of the single lookup column; 0 counts as not configured and stops both rebuilds.
        /// </summary>
        int m_iSzerokoscPola = 0;
        string m_strTekst = "";
        /// <summary>
        /// False marks the field as required: its label is bold and its list opens on entry.
        /// </summary>
        bool m_bCzyAkceptujeWartoscNull = true;
        Control m_ctrlKontrolkaEtykiety = null;
        bool m_CzySortowacAutomatycznie = false;

        /// <summary>
        /// Used as the source by mPowiazZKolumnaBindingSource; its DataMember is set from
        /// m_DataMember when the lookup is built.
        /// </summary>
        BindingSource m_bs = null;
        string m_DataMember = string.Empty;
        #endregion


        #region publiczne ustawienia
        /// <summary>
        /// Gives 0 in place of a null EditValue, so a member bound through Wartosc receives a boxed
        /// Int32 0, not null, when nothing is chosen.
        /// </summary>
        public object Wartosc
        {
            get
            {
                if (EditValue == null)
                { return 0; }
                return EditValue;
            }
            set { EditValue = value; }
        }

        /// <summary>
        /// Sets the object and member together, then binds EditValue at once and clears any earlier
        /// bindings of this control.
        /// </summary>
        public void Podlacz(object Obiekt, string NazwaPola)
        {
            m_oObiekt = Obiekt;
            m_strPodlaczNazwaPola = NazwaPola;
            mPodlacz();
        }

        /// <summary>
        /// Works like Podlacz but binds Wartosc, so an empty selection is written back as 0.
        /// </summary>
        public void PodlaczWartosc(object Obiekt, string NazwaPola)
        {
            m_oObiekt = Obiekt;
            m_strPodlaczWartoscNazwaPola = NazwaPola;
            mPodlaczWartosc();
        }
        #endregion


        #region wlasciwosci
        [DefaultValue(false)] //      default value of the property
        [Category("Data")]
        public bool CzySortowacAutomatycznie
        {
            get { return m_CzySortowacAutomatycznie; }
            set { m_CzySortowacAutomatycznie = value; }
        }

        [DefaultValue("")]
        [Category("Data")]
        public string PodlaczNazwaPola
        {
            get { return m_strPodlaczNazwaPola; }
            set
            {
                m_strPodlaczNazwaPola = value;
                // Binds again at once if an object is already set; otherwise Podlacz or the Obiekt
                // setter makes the binding later.
                mPodlacz();
            }
        }

        [DefaultValue("")]
        [Category("Data")]
        public string PodlaczWartoscNazwaPola
        {
            get { return m_strPodlaczWartoscNazwaPola; }
            set
            {
                m_strPodlaczWartoscNazwaPola = value;
                // Binds again at once if an object is set. The Obiekt setter does not redo this
                // binding, so set the object first or call PodlaczWartosc.
                mPodlaczWartosc();
            }
        }

        [Category("Data")]
        [DefaultValue("")]
        public string NazwaTabeli
        {
            get { return m_strNazwaTabeli; }
            set
            {
                m_strNazwaTabeli = value;
                // Setting NazwaTabeli before DataSource works: this call does nothing while
                // m_dsDataSource is null, and the DataSource setter rebuilds later.
                mPowiazZKolumnaDataSeta();
            }
        }

        [DefaultValue("")]
        [Category("Data")]
        public string NazwaPolaWyswietlanego
        {
            get { return m_strNazwaPolaWyswietlanego; }
            set 
            {
                m_strNazwaPolaWyswietlanego = value;
                mPowiazZKolumnaDataSeta();
            }
        }

        [DefaultValue("")]
        [Category("Data")]
        public string NazwaPolaWartosci
        {
            get { return m_strNazwaPolaWartosci; }
            set
            {
                m_strNazwaPolaWartosci = value;
                mPowiazZKolumnaDataSeta();
            }
        }

        [Category("Data")]
        [DefaultValue("")]
        public string Tekst
        {
            get { return m_strTekst; }
            set
            {
                m_strTekst = value;
                // Runs both rebuilds because the caption belongs to whichever source is
                // configured. If both kinds of source are complete, the BindingSource rebuild runs
                // second and its data source is the one kept.
                mPowiazZKolumnaDataSeta();
                mPowiazZKolumnaBindingSource();
            }
        }

        [DefaultValue("")]
        [Category("Data")]
        public int SzerokoscPola
        {
            get { return m_iSzerokoscPola; }
            set 
            { 
                m_iSzerokoscPola = value;
                mPowiazZKolumnaDataSeta();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object Obiekt
        {
            get { return m_oObiekt; }
            set 
            { 
                // Only the EditValue binding is made again here.
                m_oObiekt = value;
                mPodlacz();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataSet DataSource
        {
            get { return m_dsDataSource; }
            set 
            { 
                m_dsDataSource = value;
                mPowiazZKolumnaDataSeta();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable Tabela
        {
            get { return m_dtTabela; }
            set 
            { 
                m_dtTabela = value;
                mPowiazZKolumnaDataSeta();
            }
        }
        #endregion


        #region podlaczanie
        private void mPodlacz()
        {
            // A null or empty member name leaves any existing binding untouched.
            if (m_oObiekt != null && m_strPodlaczNazwaPola != null && m_strPodlaczNazwaPola != "")
            {
                // Clearing first stops a second EditValue binding from being added, which
                // DataBindings would reject. It also removes a Wartosc binding and every other
                // binding on this control.
                DataBindings.Clear();
                DataBindings.Add("EditValue", m_oObiekt, m_strPodlaczNazwaPola);
            }
        }

        private void mPodlaczWartosc()
        {
            if (m_oObiekt != null && m_strPodlaczWartoscNazwaPola != null && m_strPodlaczWartoscNazwaPola != "")
            {
                DataBindings.Clear();
                DataBindings.Add("Wartosc", m_oObiekt, m_strPodlaczWartoscNazwaPola);
            }
        }
        #endregion 


        #region nawiazanie wyglosu
        /// <summary>
        /// Needs a source, either a DataSet with a table name or a DataTable, plus non-empty
        /// display and value member names and a nonzero width. If any of these is missing, the
        /// current columns and data source stay as they are.
        /// </summary>
        private void mPowiazZKolumnaDataSeta() 
        {
            if ((m_dsDataSource != null && m_strNazwaTabeli != "") 
                || m_dtTabela != null)
            {
                if (m_strNazwaPolaWyswietlanego !="" && m_strNazwaPolaWartosci != ""
                    && m_iSzerokoscPola != 0)
                {
                    Properties.Columns.Clear();

                    // A DataSet with a table name takes precedence over m_dtTabela when both are
                    // set.
                    if (m_strNazwaTabeli != "" && m_dsDataSource != null)
                    { Properties.DataSource = m_dsDataSource.Tables[m_strNazwaTabeli]; }
                    else if (m_dtTabela != null)
                    { Properties.DataSource = m_dtTabela; }

                    Properties.DisplayMember = m_strNazwaPolaWyswietlanego;
                    Properties.ValueMember = m_strNazwaPolaWartosci;

                    // Only the display member is shown as a column; the value member supplies
                    // EditValue but is not shown.
                    Properties.Columns.Add(new LookUpColumnInfo(m_strNazwaPolaWyswietlanego, 
                        m_iSzerokoscPola, m_strTekst));
            
                    if (m_CzySortowacAutomatycznie)
                    {
                        // Sorting applies to column 0, the single column just added.
                        Properties.Columns[0].AllowSort = DefaultBoolean.True;
                        Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                        Properties.SortColumnIndex = 0;
                    }
                }
            }
        }

        public void PowiazZKolumnaDataSeta(DataTable Tabela, string
            NazwaPolaWyswietlanego, string NazwaPolaWartosci, int SzerokoscPola, string
            Tekst)
        {
            // Stores every value directly and rebuilds once, instead of once per property setter.
            // A DataSet with a table name that is already set still takes precedence over this
            // table.
            m_dtTabela = Tabela;

            m_strNazwaPolaWyswietlanego = NazwaPolaWyswietlanego;
            m_strNazwaPolaWartosci = NazwaPolaWartosci;
            
            m_iSzerokoscPola = SzerokoscPola;            

            m_strTekst = Tekst;
            mPowiazZKolumnaDataSeta();
        }

        public void PowiazZKolumnaBindingSource(BindingSource bsDane, string DataMember, string
                    NazwaPolaWyswietlanego, string NazwaPolaWartosci, int SzerokoscPola, string Tekst)
        {
            // Stores every value and rebuilds once; building the lookup modifies the BindingSource
            // that was passed in.
            m_bs = bsDane;
            m_DataMember = DataMember;
            m_strNazwaPolaWyswietlanego = NazwaPolaWyswietlanego;
            m_strNazwaPolaWartosci = NazwaPolaWartosci;
            m_iSzerokoscPola = SzerokoscPola;
            m_strTekst = Tekst;
            mPowiazZKolumnaBindingSource();
        }

        private void mPowiazZKolumnaBindingSource()
        {
            // Requires the BindingSource to already have a DataSource and a non-empty DataMember,
            // plus the same name and width conditions as the DataSet path.
            if (m_bs != null && m_bs.DataSource != null && m_DataMember != "" &&
                m_strNazwaPolaWyswietlanego != "" && m_strNazwaPolaWartosci != ""
                    && m_iSzerokoscPola != 0)
            {
                Properties.Columns.Clear();

                Properties.DataSource = m_bs;
                // Writes DataMember onto the caller's BindingSource, so other controls that share
                // it also see the changed member.
                m_bs.DataMember = m_DataMember;

                Properties.DisplayMember = m_strNazwaPolaWyswietlanego;
                Properties.ValueMember = m_strNazwaPolaWartosci;

                Properties.Columns.Add(new LookUpColumnInfo(m_strNazwaPolaWyswietlanego,
                    m_iSzerokoscPola, m_strTekst));

                if (m_CzySortowacAutomatycznie)
                {
                    Properties.Columns[0].AllowSort = DefaultBoolean.True;
                    Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    Properties.SortColumnIndex = 0;
                }
            }
        }
        #endregion



        #region AutoDisplayPopup
        /// <summary>
        /// Read only in OnEnter.
        /// </summary>
        protected bool m_bAutoDisplayPopup = true;

        [DefaultValue(true)]
        public virtual bool AutoDisplayPopup
        {
            get { return m_bAutoDisplayPopup; }
            set { m_bAutoDisplayPopup = value; }
        }
        #endregion

        public CbComboBox()
        {
            // Shows '---' while no value is selected; subclasses may replace it.
            this.Properties.NullText = "---";
            //--- ustawiamy EnterMoveNextControl
            EnterMoveNextControl = true;
        }

        //---- zliczamy wartosci jakie weszly w comboBoxie
        protected int miLiczbaWartosci()
        {
            // Stays 0 when the source is neither kind of list or when counting throws.
            int iLiczbaWartosci = 0;

            try
            {
                // Counts sources that implement IListSource, such as a DataTable, or IList, such as
                // a BindingSource. Any other source, or an exception, gives 0.
                System.ComponentModel.IListSource lsListaWartosci = Properties.DataSource as System.ComponentModel.IListSource;

                if (lsListaWartosci != null)
                {
                    iLiczbaWartosci = lsListaWartosci.GetList().Count;
                }
                else if (Properties.DataSource is System.Collections.IList)
                {
                    iLiczbaWartosci = ((System.Collections.IList)Properties.DataSource).Count;
                }
            }
            catch { } // nie musze nic zrobic, jak nie udalo sie podliczyc

            return iLiczbaWartosci;
        }

        
        //--- wybieramy pierwsza wartosc
        public void WybierzPierwszaWartosc()
        {
            try
            {
                // With an empty list nothing is selected and the current value stays.
                if (miLiczbaWartosci() > 0)
                {
                    ItemIndex = 0;
                }
            }
            catch { }
        }

        //--- jesli jedna wartosc to wybieramy pierwsza
        public void WybierzWartoscJesliJedyna()
        {
            try
            {
                // With exactly one row, that row is selected; with 0 or 2 rows the value is left
                // as it is.
                if (miLiczbaWartosci() == 1)
                {
                    WybierzPierwszaWartosc();
                }
            }
            catch { }
        }


        #region CzyAkceptujeWartoscNull
        public bool CzyAkceptujeWartoscNull 
        {
            get { return m_bCzyAkceptujeWartoscNull; }
            set { 
                // Restyles the label at once; the KontrolkaEtykiety setter does the same, so the
                // two can be set in either order.
                m_bCzyAkceptujeWartoscNull = value;
                mOnCzyAkceptujeWartoscNullChange();
            }
        }
        
        public Control KontrolkaEtykiety
        {
            get { return m_ctrlKontrolkaEtykiety; }
            set
            {
                m_ctrlKontrolkaEtykiety = value;
                mOnCzyAkceptujeWartoscNullChange();
            }
        }

        private void mOnCzyAkceptujeWartoscNullChange()
        {
            if (m_ctrlKontrolkaEtykiety != null)
            {
                if (m_bCzyAkceptujeWartoscNull)
                {
                    // Font(Font, FontStyle) replaces the whole style, so a label that was italic
                    // or underlined loses that too.
                    m_ctrlKontrolkaEtykiety.Font = new Font(m_ctrlKontrolkaEtykiety.Font, FontStyle.Regular);
                }
                else
                {
                    m_ctrlKontrolkaEtykiety.Font = new Font(m_ctrlKontrolkaEtykiety.Font, FontStyle.Bold);
                }
            }
        }
        #endregion

        #region OnEnter
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // All four conditions must hold. EditValue is tested here, not Wartosc, so a required
            // field that holds 0 does not open its list.
            if (m_bAutoDisplayPopup && CanShowPopup && !CzyAkceptujeWartoscNull && EditValue == null)
            {
                DoShowPopup();
            }
        }
        #endregion


        public void UstawWalidator(DXValidationProvider p_valProvider, ValidationRule p_vrRegula)
        {
            // Registers the rule for this control on the given provider; validation runs when the
            // provider validates.
            p_valProvider.SetValidationRule(this, p_vrRegula);
        }
    }
}
