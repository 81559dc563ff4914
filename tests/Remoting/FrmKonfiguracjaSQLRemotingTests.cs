/*
 * Drives the SQL remoting configuration window against the shared "Remoting" fixture. Private
 * controls are reached by reflection, the selected database is changed and saved, and a query
 * through SQLRemotingUser then shows that the service uses the new database. A second test checks
 * the list of databases loaded from the server.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SQLDostep;
using SQLRemotingKonfig;
using Xunit;

namespace Tests.Remoting
{
    [Collection("Remoting")]
    public class FrmKonfiguracjaSQLRemotingTests
    {
        private readonly SerwisSQLRemoting m_serwis;

        public FrmKonfiguracjaSQLRemotingTests(SerwisSQLRemoting p_serwis)
        {
            m_serwis = p_serwis;
        }

        private static T Pole<T>(Form p_okno, string p_strNazwa)
        {
            // This finds only instance fields on the form's runtime type. A wrong name makes
            // GetField return null, and GetValue then throws a NullReferenceException.
            return (T)p_okno.GetType().GetField(p_strNazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_okno);
        }

        [Fact]
        public void Zapisz_SerwisCzytaBazeWybranaWOknie()
        {
            using (FrmKonfiguracjaSQLRemoting okno = new FrmKonfiguracjaSQLRemoting())
            {
                okno.Show();
                global::Kontrolki.CbeComboBoxEdit cbeBaza = Pole<global::Kontrolki.CbeComboBoxEdit>(okno, "cbeBazaDanych");
                Assert.Equal("RemotingTest", cbeBaza.EditValue);
                cbeBaza.Focus();
                cbeBaza.EditValue = "RemotingDruga";
                // ValidateChildren raises Validating on the child controls, so the new value goes
                // through validation before the save button is pressed.
                okno.ValidateChildren();
                Pole<global::Kontrolki.BtnButton>(okno, "btnZapisz").PerformClick();
                // A successful save hides the window.
                Assert.False(okno.Visible);
            }
            try
            {
                // Reading "Druga" shows that the query went to RemotingDruga and not to
                // RemotingTest.
                Assert.Equal("Druga", SQLRemotingUser.ZapytanieSQL("SELECT Nazwa FROM Towar", "T").Tables["T"].Rows[0][0]);
            }
            finally
            {
                // The finally block writes RemotingTest back, so later tests in the collection
                // start with the original database even if the assert fails.
                KonfigSQLRemoting konfig = new KonfigSQLRemoting();
                konfig.BazaDanych = "RemotingTest";
                konfig.Zapisz();
            }
        }

        [Fact]
        public void OdczytajBazy_ListaBazZSerwera()
        {
            using (FrmKonfiguracjaSQLRemoting okno = new FrmKonfiguracjaSQLRemoting())
            {
                okno.Show();
                Pole<global::Kontrolki.BtnButton>(okno, "btnOdczytajBazy").PerformClick();
                List<object> bazy = Pole<global::Kontrolki.CbeComboBoxEdit>(okno, "cbeBazaDanych").Properties.Items.Cast<object>().ToList();
                Assert.Contains("RemotingTest", bazy);
                Assert.Contains("RemotingDruga", bazy);
                // The server's system database must be left out of the list.
                Assert.DoesNotContain("master", bazy);
            }
        }
    }
}
