/*
 * Describes how one table takes part in synchronization, as a name, an optional name for its
 * deleted-rows table, a key-assignment mode and a set of independent flags. The static converter
 * reads the first table of a DataSet one row at a time, builds one object per row from columns
 * named exactly like the properties, and returns them in a dictionary keyed by table name. The
 * properties only store values: none validates input or reads another, so keeping the flags
 * consistent falls to whoever sets them.
 */
using System;
using System.Collections.Generic;
using System.Data;

#pragma warning disable 1591  // ergo eliminates warnings about summaries not being provided for public members

namespace BelleLor
{
    /// <summary>
    /// klasa przechowująca informacje o tabelach wysyłanych i otrzymywanych, informacje o tabelach transakcyjnych
    /// </summary>
    public class TabelaDoSynchronizacji
    {
         #region fieldy
        /// <summary>
        /// Both names start empty rather than null, and the converter also turns a database null
        /// into an empty string, so a converted object never holds a null name.
        /// </summary>
        private string m_TAM_TabelaNazwa="";
        private string m_strTAM_TabelaUsunieteNazwa="";
        /// <summary>
        /// Every flag defaults to false and the key mode to Autoincrement; the converter sets each
        /// of them from its row, so these defaults only matter for objects built by hand.
        /// </summary>
        private bool m_TAM_CzyTabelaSlownikowa = false;
        private bool m_TAM_CzyTabelaTransakcyjna = false;
        private bool m_TAM_CzyWysylacDane = false;
        private bool m_TAM_CzyBrakUsuwaniaDanych = false;
        private bool m_TAM_CzyWspolnaTabelaUsunietych = false;
        private bool m_TAM_CzyWysylkaDwukierunkowa = false;
        private bool m_TAM_CzyTabelaNieusuwalna = false;
        private bool m_TAM_CzyTabelaZNieusuwalnymID = false;
        private bool m_TAM_CzyTriggerInsteadOfInsert = false;
        private bool m_TAM_CzyTriggerInsteadOfUpdate = false;
        private bool m_TAM_CzyTriggerInsteadOfDelete = false;
        private bool m_TAM_CzyWlasnyTriggerInsteadOfInsert = false;
        private bool m_TAM_CzyWlasnyTriggerInsteadOfUpdate = false;
        private bool m_TAM_CzyWlasnyTriggerInsteadOfDelete = false;
        /// <summary>
        /// The converter always overwrites this value, even when the row's column holds zero, so
        /// Autoincrement survives only on objects that are never converted.
        /// </summary>
        private TNW_TabeleNadawanieWartosciKlucza m_TAM_TNWID = TNW_TabeleNadawanieWartosciKlucza.Autoincrement;
        /// <summary>
        /// These three uniqueness flags are the only flag columns the converter allows to be null,
        /// where null becomes false.
        /// </summary>
        private bool m_TAM_CzyUnikalnaKolumnaNr = false;
        private bool m_TAM_CzyUnikalnaKolumnaNazwa = false;
        private bool m_TAM_CzyUnikalnaKolumnaSkrot = false;
        #endregion
        #region propki
        /// <summary>
        /// w razie potrzeby można zmienić nazwę tabeli na taką, która będzie używana na serwerze docelowym
        /// </summary>
        public string TAM_TabelaNazwa
        {
            get { return m_TAM_TabelaNazwa; }
            set { m_TAM_TabelaNazwa = value; }
        }
        
        /// <summary>
        /// w razie potrzeby można zmienić nazwę tabeli usuniętych na taką, która będzie używana na serwerze docelowym
        /// </summary>
        public string TAM_TabelaUsunieteNazwa
        {
            get { return m_strTAM_TabelaUsunieteNazwa; }
            set { m_strTAM_TabelaUsunieteNazwa = value; }
        }

        public bool TAM_CzyTabelaSlownikowa
        {
            get { return m_TAM_CzyTabelaSlownikowa; }
            set { m_TAM_CzyTabelaSlownikowa = value; }
        }

        public bool TAM_CzyTabelaTransakcyjna
        {
            get { return m_TAM_CzyTabelaTransakcyjna; }
            set { m_TAM_CzyTabelaTransakcyjna = value; }
        }

        public bool TAM_CzyWysylacDane
        {
            get { return m_TAM_CzyWysylacDane; }
            set { m_TAM_CzyWysylacDane = value; }
        }

        public bool TAM_CzyBrakUsuwaniaDanych
        {
            get { return m_TAM_CzyBrakUsuwaniaDanych; }
            set { m_TAM_CzyBrakUsuwaniaDanych = value; }
        }

        public bool TAM_CzyWspolnaTabelaUsunietych
        {
            get { return m_TAM_CzyWspolnaTabelaUsunietych; }
            set { m_TAM_CzyWspolnaTabelaUsunietych = value; }
        }

        public bool TAM_CzyWysylkaDwukierunkowa
        {
            get { return m_TAM_CzyWysylkaDwukierunkowa; }
            set { m_TAM_CzyWysylkaDwukierunkowa = value; }
        }

        public bool TAM_CzyTabelaNieusuwalna
        {
            get { return m_TAM_CzyTabelaNieusuwalna; }
            set { m_TAM_CzyTabelaNieusuwalna = value; }
        }

        public bool TAM_CzyTabelaZNieusuwalnymID
        {
            get { return m_TAM_CzyTabelaZNieusuwalnymID; }
            set { m_TAM_CzyTabelaZNieusuwalnymID = value; }
        }

        /// <summary>
        /// The InsteadOf flags and the Wlasny flags below are six separate booleans, each read from
        /// its own column; nothing links one to another.
        /// </summary>
        public bool TAM_CzyTriggerInsteadOfInsert
        {
            get { return m_TAM_CzyTriggerInsteadOfInsert; }
            set { m_TAM_CzyTriggerInsteadOfInsert = value; }
        }

        public bool TAM_CzyTriggerInsteadOfUpdate
        {
            get { return m_TAM_CzyTriggerInsteadOfUpdate; }
            set { m_TAM_CzyTriggerInsteadOfUpdate = value; }
        }

        public bool TAM_CzyTriggerInsteadOfDelete
        {
            get { return m_TAM_CzyTriggerInsteadOfDelete; }
            set { m_TAM_CzyTriggerInsteadOfDelete = value; }
        }

        public bool TAM_CzyWlasnyTriggerInsteadOfInsert
        {
            get { return m_TAM_CzyWlasnyTriggerInsteadOfInsert; }
            set { m_TAM_CzyWlasnyTriggerInsteadOfInsert = value; }
        }

        public bool TAM_CzyWlasnyTriggerInsteadOfUpdate
        {
            get { return m_TAM_CzyWlasnyTriggerInsteadOfUpdate; }
            set { m_TAM_CzyWlasnyTriggerInsteadOfUpdate = value; }
        }

        public bool TAM_CzyWlasnyTriggerInsteadOfDelete
        {
            get { return m_TAM_CzyWlasnyTriggerInsteadOfDelete; }
            set { m_TAM_CzyWlasnyTriggerInsteadOfDelete = value; }
        }

        /// <summary>
        /// opisuje sposób nadawania wartości kluczowej dla tabeli
        /// </summary>
        public TNW_TabeleNadawanieWartosciKlucza TAM_TNWID
        {
            get { return m_TAM_TNWID; }
            set { m_TAM_TNWID = value; }
        }

        public bool TAM_CzyUnikalnaKolumnaNr
        {
            get { return m_TAM_CzyUnikalnaKolumnaNr; }
            set { m_TAM_CzyUnikalnaKolumnaNr = value; }
        }

        public bool TAM_CzyUnikalnaKolumnaNazwa
        {
            get { return m_TAM_CzyUnikalnaKolumnaNazwa; }
            set { m_TAM_CzyUnikalnaKolumnaNazwa = value; }
        }

        public bool TAM_CzyUnikalnaKolumnaSkrot
        {
            get { return m_TAM_CzyUnikalnaKolumnaSkrot; }
            set { m_TAM_CzyUnikalnaKolumnaSkrot = value; }
        }
        #endregion

        #region metody publiczne klasy Tabela
        /// <summary>
        /// Requires at least one table in the DataSet, and that table must have every column named
        /// below, or the DataRow indexer throws. An empty table yields an empty dictionary. Any
        /// exception ends the call, and nothing partial is returned.
        /// </summary>
        public static Dictionary<string, TabelaDoSynchronizacji> KonwertujDoSlownikaTabelDoSynchronizacji(DataSet tabele)
        {
            // Keys use the default ordinal, case-sensitive string comparer, so names that differ
            // only in letter case are stored as different entries.
            Dictionary<string, TabelaDoSynchronizacji> tabele2 = new Dictionary<string, TabelaDoSynchronizacji>();
            // Only the first table is read; any other tables in the DataSet are ignored.
            for (int i = 0; i < tabele.Tables[0].Rows.Count; i++)
            {
                DataRow rekord = tabele.Tables[0].Rows[i];
                TabelaDoSynchronizacji t = new TabelaDoSynchronizacji();
                // Convert.ToBoolean accepts a bool, a number (any non-zero value is true) or the
                // text "True"/"False"; a database null throws InvalidCastException, so these
                // columns must not be null.
                t.TAM_CzyBrakUsuwaniaDanych = Convert.ToBoolean(rekord["TAM_CzyBrakUsuwaniaDanych"]);
                t.TAM_CzyTabelaSlownikowa = Convert.ToBoolean(rekord["TAM_CzyTabelaSlownikowa"]);
                t.TAM_CzyTabelaTransakcyjna = Convert.ToBoolean(rekord["TAM_CzyTabelaTransakcyjna"]);
                t.TAM_CzyWspolnaTabelaUsunietych = Convert.ToBoolean(rekord["TAM_CzyWspolnaTabelaUsunietych"]);
                t.TAM_CzyWysylacDane = Convert.ToBoolean(rekord["TAM_CzyWysylacDane"]);
                t.TAM_CzyWysylkaDwukierunkowa = Convert.ToBoolean(rekord["TAM_CzyWysylkaDwukierunkowa"]);
                // A database null here yields an empty string, because DBNull converts to string
                // as empty, so this name has no explicit null check.
                t.TAM_TabelaNazwa = Convert.ToString(rekord["TAM_TabelaNazwa"]);
                // The explicit DBNull test makes the empty-string result clear; it ends the same
                // way as a plain Convert.ToString would.
                t.TAM_TabelaUsunieteNazwa = (!Convert.IsDBNull(rekord["TAM_TabelaUsunieteNazwa"])) ? Convert.ToString(rekord["TAM_TabelaUsunieteNazwa"]) : "";
                t.TAM_CzyTabelaNieusuwalna = Convert.ToBoolean(rekord["TAM_CzyTabelaNieusuwalna"]);
                t.TAM_CzyTabelaZNieusuwalnymID = Convert.ToBoolean(rekord["TAM_CzyTabelaZNieusuwalnymID"]);
                t.TAM_CzyTriggerInsteadOfInsert = Convert.ToBoolean(rekord["TAM_CzyTriggerInsteadOfInsert"]);
                t.TAM_CzyTriggerInsteadOfUpdate = Convert.ToBoolean(rekord["TAM_CzyTriggerInsteadOfUpdate"]);
                t.TAM_CzyTriggerInsteadOfDelete = Convert.ToBoolean(rekord["TAM_CzyTriggerInsteadOfDelete"]);
                t.TAM_CzyWlasnyTriggerInsteadOfInsert = Convert.ToBoolean(rekord["TAM_CzyWlasnyTriggerInsteadOfInsert"]);
                t.TAM_CzyWlasnyTriggerInsteadOfUpdate = Convert.ToBoolean(rekord["TAM_CzyWlasnyTriggerInsteadOfUpdate"]);
                t.TAM_CzyWlasnyTriggerInsteadOfDelete = Convert.ToBoolean(rekord["TAM_CzyWlasnyTriggerInsteadOfDelete"]);
                // The byte is cast to the enum with no check that a matching member exists: a
                // stored 7 is kept as (TNW_TabeleNadawanieWartosciKlucza)7 even if no member has
                // that value, while 300 throws OverflowException and a database null throws
                // InvalidCastException.
                t.TAM_TNWID = (TNW_TabeleNadawanieWartosciKlucza)Convert.ToByte(rekord["TAM_TNWID"]);
                // Null is tested first because Convert.ToBoolean would throw on DBNull; for
                // example, a null column gives false and a stored 1 gives true.
                t.TAM_CzyUnikalnaKolumnaNr = (Convert.IsDBNull(rekord["TAM_CzyUnikalnaKolumnaNr"])) ? false : Convert.ToBoolean(rekord["TAM_CzyUnikalnaKolumnaNr"]);
                t.TAM_CzyUnikalnaKolumnaNazwa = (Convert.IsDBNull(rekord["TAM_CzyUnikalnaKolumnaNazwa"])) ? false : Convert.ToBoolean(rekord["TAM_CzyUnikalnaKolumnaNazwa"]);
                t.TAM_CzyUnikalnaKolumnaSkrot = (Convert.IsDBNull(rekord["TAM_CzyUnikalnaKolumnaSkrot"])) ? false : Convert.ToBoolean(rekord["TAM_CzyUnikalnaKolumnaSkrot"]);
                // Add throws ArgumentException on a repeated key, so two rows with the same name,
                // or two rows whose names are both null and so both read as empty, stop the whole
                // conversion.
                tabele2.Add(t.TAM_TabelaNazwa, t);
            }
            // The dictionary is new on each call, so callers own it and can change it without
            // touching the DataSet.
            return tabele2;
        }
        #endregion
    }
}
