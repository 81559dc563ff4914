/*
 * Runs the server-options dialog against a real database and checks that it accepts or rejects a
 * station number depending on what the database holds. xUnit builds a new instance for each test,
 * so every test starts its own local server in a fresh temp folder, creates the example database
 * there, and stops the server in Dispose. Zatwierdz drives the modal dialog without a user: it
 * fills the connection fields, presses the accept button once the dialog is shown, and lets a
 * timer close any message boxes that appear.
 */
using System;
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
        /// The example's database with the stations 1 and 3 on the SQL Server stand-in.
        /// </summary>
        private static string UtworzBaze()
        {
            string strSerwer = "127.0.0.1," + SqlServer.Serwer.Start(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            NarzedziaPrzyklad.Program.UtworzBaze(strSerwer);
            return strSerwer;
        }

        /// <summary>
        /// Opens the dialog with the station number, presses OK and closes any message it shows.
        /// </summary>
        private DialogResult Zatwierdz(int p_iNrStanowiska)
        {
            using (FrmOpcjeSerwera frm = new FrmOpcjeSerwera())
            using (Timer timer = new Timer { Interval = 200 })
            {
                frm.Serwer = m_strSerwer;
                frm.Uzytkownik = "sa";
                frm.BazaDanych = "Przyklad";
                frm.NrStanowiska = p_iNrStanowiska;
                // Each tick closes every visible form except the dialog. A message box raised by
                // the click runs its own modal loop, so PerformClick does not return until the
                // timer closes it.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != frm).ToList().ForEach(f => f.Close());
                // BeginInvoke queues the click until after Shown returns, so it runs inside the
                // message loop of ShowDialog.
                frm.Shown += (s, e) => frm.BeginInvoke(new Action(() =>
                {
                    timer.Start();
                    ((IButtonControl)frm.AcceptButton).PerformClick();
                    // If the click left the dialog open, closing a modal form here gives Cancel,
                    // so ShowDialog always returns.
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
            // Station 7 is not in the database, so the dialog stays open and ends as Cancel.
            Assert.Equal(DialogResult.Cancel, Zatwierdz(7));
        }
    }
}
