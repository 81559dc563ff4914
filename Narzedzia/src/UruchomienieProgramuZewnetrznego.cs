/*
 * Starts an external program from a directory, waits a limited time for it to finish and kills it
 * if it is still running. Katalog and NazwaProgramu are set through the constructors or
 * properties, and the Wykonaj overloads funnel into the two-argument form with defaults of no
 * arguments and 300 seconds. Errors while starting or killing are shown in a message box rather
 * than thrown.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace Narzedzia
{
    public class UruchomienieProgramuZewnetrznego
    {
        public string Katalog
        {
            get
            {
                // The getter also stores the trimmed value and falls back to the current
                // directory, so it never returns an empty string.
                m_Katalog = m_Katalog.Trim();
                if (m_Katalog.Length == 0)
                {
                    return Environment.CurrentDirectory;
                }
                else
                {
                    return m_Katalog;
                }
            }
            set { m_Katalog = value.Trim(); }
        }
        public string NazwaProgramu
        {
            get { return m_NazwaProgramu.Trim(); }
            set { m_NazwaProgramu = value; }
        }
        //-------------------------------------------
        private string m_NazwaProgramu = string.Empty;
        private string m_Katalog = string.Empty;
        //-------------------------------------------
        public UruchomienieProgramuZewnetrznego()
        {
        }
        public UruchomienieProgramuZewnetrznego(string pNazwaProgramu)
        {
            this.NazwaProgramu = pNazwaProgramu;
            this.Katalog = string.Empty;
        }
        public UruchomienieProgramuZewnetrznego(string pKatalog, string pNazwaProgramu)
        {
            this.NazwaProgramu = pNazwaProgramu;
            this.Katalog = pKatalog;
        }
        public bool Wykonaj(string ParametryStartowe, int CzasZalozonyWSekundach)
        {
            int iCzasOczekiwania;
            Process MProces = new Process();
            try
            {
                string Prompt = this.Katalog.Trim();
                // A backslash is added only when missing, e.g. Katalog "C:\Prog" and NazwaProgramu
                // "app.exe" give "C:\Prog\app.exe".
                if ((Prompt.Length > 0) && Prompt.Substring(Prompt.Length - 1) != "\\")
                {
                    Prompt = Prompt + "\\";
                }
                Prompt = Prompt + this.NazwaProgramu;

                MProces.StartInfo.FileName = Prompt;
                MProces.StartInfo.WorkingDirectory = this.Katalog;
                if (ParametryStartowe.Length > 0)
                {
                    MProces.StartInfo.Arguments = ParametryStartowe;
                }
                MProces.StartInfo.CreateNoWindow = true;
                // Redirecting standard output requires UseShellExecute to be false;
                // BeginOutputReadLine then reads the output asynchronously, with no
                // OutputDataReceived handler attached here.
                MProces.StartInfo.UseShellExecute = false;
                MProces.StartInfo.RedirectStandardOutput = true;
                MProces.Start();
                MProces.BeginOutputReadLine();


            }
            catch (Exception ExmProces)
            {
                System.Windows.Forms.MessageBox.Show(ExmProces.Message);
                return false;
            }


            // The counter adds 300 per sleep rather than measuring time, so a limit of 1 second
            // allows four sleeps (1200 ms) and a limit of 0 or less checks only once.
            for (iCzasOczekiwania = 0; !MProces.HasExited && iCzasOczekiwania < CzasZalozonyWSekundach * 1000; iCzasOczekiwania = iCzasOczekiwania + 300)
            {
                Thread.Sleep(300);
            }

            if (MProces.HasExited)
            {
                return true;
            }

            try
            {
                // A failed Kill is reported, and the method still returns false.
                MProces.Kill();
            }
            catch (Exception ExmProces)
            {
                System.Windows.Forms.MessageBox.Show(ExmProces.Message);
            }
            return false;
        }
        public bool Wykonaj()
        {
            return this.Wykonaj(string.Empty);
        }
        public bool Wykonaj(string ParametryStartowe)
        {
            return this.Wykonaj(ParametryStartowe, 300);
        }
    }
}
