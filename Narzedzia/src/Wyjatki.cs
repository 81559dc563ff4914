/*
 * Reports problems to the user in a message box whose title goes through Napisy.Napis, and writes
 * them to a log at Katalogi.DebugLog. The log object is created once by the static constructor,
 * before any Obsluz overload first runs.
 */
using System; 
using System.Windows.Forms;
using System.Diagnostics; 



namespace Narzedzia
{
	public static class Wyjatki
	{
        private static Logowanie _log;
        static Wyjatki()
        {
            _log = new Logowanie(Katalogi.DebugLog);
        }

        public static void Obsluz(string p_strOpis)
        {
            Kontrolki.MBox.Show(p_strOpis, Napisy.Napis("Wystąpił problem"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            _log.Zapisz(p_strOpis);
        }
        public static void Obsluz(Exception p_ex)
        {
            Kontrolki.MBox.Show(p_ex.Message, Napisy.Napis("Wystąpił problem"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            _log.ZapiszZWewnetrznymi(p_ex);
        }
        public static void Obsluz(Exception p_ex, string p_strKomentarz)
        {
            // Each line of the message is passed separately through Napisy.Napis, so multi-line
            // messages are handled line by line.
            string[] x = p_ex.Message.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string w = "";
            for (int i = 0; i < x.Length; i++) w += "\r\n" + Napisy.Napis(x[i]);
            Kontrolki.MBox.Show(p_strKomentarz + "\n" + Napisy.Napis("Szczegóły") + ": \n" + w, Napisy.Napis("Wystąpił problem"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            _log.Zapisz(p_strKomentarz);
            _log.ZapiszZWewnetrznymi(p_ex);
        }

        public static void ObsluzZWewnetrznymi(Exception p_ex, string p_strKomentarz)
        {
            // Splits on Environment.NewLine, while Obsluz splits on a literal CRLF.
            string[] x = { Environment.NewLine };
            string w = "";
            bool pK = true;
            // Walks the InnerException chain, collecting the message lines of every level;
            // afterwards p_ex refers to the innermost exception, so the stack trace shown and the
            // exception logged are those of the innermost one.
            while (pK)
            {
                var f = p_ex.Message.Split(x, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < f.Length; i++) w += "\r\n" + Napisy.Napis(f[i]);
                if (p_ex.InnerException != null) p_ex = p_ex.InnerException;
                else pK = false;
            }
            Kontrolki.MBox.Show(p_strKomentarz + "\n" + Napisy.Napis("Szczegóły") + ": \n" + w + "\n ------------------------------------ \n" + p_ex.StackTrace, Napisy.Napis("Wystąpił problem"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            _log.Zapisz(p_strKomentarz);
            _log.ZapiszZWewnetrznymi(p_ex);
        }
	}
}
