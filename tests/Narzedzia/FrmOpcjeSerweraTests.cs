using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Narzedzia;
using Xunit;

namespace Tests.Narzedzia
{
    public class FrmOpcjeSerweraTests : IDisposable
    {
        private readonly string m_strSerwer = UtworzBaze();

        public void Dispose() => SqlServer.Serwer.Stop(int.Parse(m_strSerwer.Split(',')[1]));

        /// <summary>
        /// A database with the stations 1 and 3 on the SQL Server stand-in.
        /// </summary>
        private static string UtworzBaze()
        {
            string strSerwer = "127.0.0.1," + SqlServer.Serwer.Start(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            using (SqlConnection pol = new SqlConnection("Server=" + strSerwer + ";UID=sa;PWD=;Database=master"))
            {
                pol.Open();
                new SqlCommand("CREATE DATABASE Stanowiska", pol).ExecuteNonQuery();
                pol.ChangeDatabase("Stanowiska");
                new SqlCommand(@"CREATE TABLE LOK_Lokale (LOK_ID int PRIMARY KEY, LOK_Nazwa nvarchar(50));
CREATE TABLE SSG_StanowiskaSprzedazyGrupy (SSG_ID int PRIMARY KEY, SSG_LOKID int, SSG_Nazwa nvarchar(50));
CREATE TABLE SSP_StanowiskaSprzedazy (SSP_ID int PRIMARY KEY, SSP_SSGID int, SSP_Nazwa nvarchar(50));
CREATE TABLE STA_Stanowiska (STA_ID int PRIMARY KEY, STA_SSPID int, STA_Nr int, STA_Nazwa nvarchar(50));
CREATE TABLE LOG_LOG (LOG_ID int PRIMARY KEY, LOG_LOTID int, LOG_STAID int, LOG_OPRID int, LOG_Czas datetime);
INSERT INTO LOK_Lokale VALUES (1, N'Lokal');
INSERT INTO SSG_StanowiskaSprzedazyGrupy VALUES (1, 1, N'Sala');
INSERT INTO SSP_StanowiskaSprzedazy VALUES (1, 1, N'Bar');
INSERT INTO STA_Stanowiska VALUES (1, 1, 1, N'Serwer');
INSERT INTO STA_Stanowiska VALUES (2, 1, 3, N'Kasa');", pol).ExecuteNonQuery();
            }
            return strSerwer;
        }

        /// <summary>
        /// Opens the dialog with the station number, presses OK and closes any message it shows.
        /// </summary>
        private DialogResult Zatwierdz(int p_iNrStanowiska)
        {
            Srodowisko.Ustaw();
            using (FrmOpcjeSerwera frm = new FrmOpcjeSerwera())
            using (Timer timer = new Timer { Interval = 200 })
            {
                frm.Serwer = m_strSerwer;
                frm.Uzytkownik = "sa";
                frm.BazaDanych = "Stanowiska";
                frm.NrStanowiska = p_iNrStanowiska;
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != frm).ToList().ForEach(f => f.Close());
                frm.Shown += (s, e) => frm.BeginInvoke(new Action(() =>
                {
                    timer.Start();
                    ((IButtonControl)frm.AcceptButton).PerformClick();
                    if (frm.Visible)
                        frm.Close();
                }));
                return frm.ShowDialog();
            }
        }

        [Fact]
        public void NumerStanowiska_SprawdzanyWBazie()
        {
            Assert.Equal(DialogResult.OK, Zatwierdz(3));
            Assert.Equal(DialogResult.Cancel, Zatwierdz(7));
        }
    }
}
