using System.Collections.Generic;
using System.IO;

namespace Narzedzia
{
    /// <summary>
    /// Texts of the programs, written in Polish. A translation table Napisy.txt in
    /// Katalogi.DaneAplikacji (lines "text TAB translation") gives them in another language.
    /// </summary>
    public static class Napisy
    {
        private static Dictionary<string, string> m_dictTlumaczenia;

        public static string Napis(string p_strNapis)
        {
            if (m_dictTlumaczenia == null)
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                string strPlik = Path.Combine(Katalogi.DaneAplikacji, "Napisy.txt");
                if (File.Exists(strPlik))
                    foreach (string strLinia in File.ReadAllLines(strPlik))
                    {
                        string[] aCzesci = strLinia.Split('\t');
                        if (aCzesci.Length == 2)
                            dict[aCzesci[0]] = aCzesci[1];
                    }
                m_dictTlumaczenia = dict;
            }
            string strTlumaczenie;
            if (p_strNapis != null && m_dictTlumaczenia.TryGetValue(p_strNapis, out strTlumaczenie))
                return strTlumaczenie;
            return p_strNapis;
        }
    }
}
