using System;
using System.Security.Cryptography;
using System.Text;

namespace Narzedzia
{
    /// <summary>
    /// Szyfrowanie DES (CBC, PKCS7) kluczem wyprowadzonym z tekstu: MD5 tekstu UTF-8 daje
    /// 8 bajtów klucza i 8 bajtów IV, więc ten sam tekst po obu stronach daje ten sam szyfr.
    /// </summary>
    public class SzyfrowanieDES
    {
        private byte[] m_tab_byKlucz;
        private byte[] m_tab_byIV;

        public string OpisBledu = "";

        public SzyfrowanieDES()
        {
            UstawKLucz("");
        }

        public void UstawKLucz(string p_strKlucz)
        {
            byte[] skrot;
            using (MD5 md5 = MD5.Create())
                skrot = md5.ComputeHash(Encoding.UTF8.GetBytes(p_strKlucz ?? ""));
            m_tab_byKlucz = new byte[8];
            m_tab_byIV = new byte[8];
            Array.Copy(skrot, 0, m_tab_byKlucz, 0, 8);
            Array.Copy(skrot, 8, m_tab_byIV, 0, 8);
        }

        public byte[] SzyfrujBajt(string p_strTekst)
        {
            return SzyfrujBajt(Encoding.UTF8.GetBytes(p_strTekst ?? ""));
        }

        public byte[] SzyfrujBajt(byte[] p_tab_byDane)
        {
            return mPrzetworz(p_tab_byDane, true);
        }

        /// <summary>
        /// Zwraca null, gdy dane nie dają się odszyfrować (np. inny klucz); opis w OpisBledu.
        /// </summary>
        public byte[] OdSzyfrujBajt(byte[] p_tab_byDane)
        {
            return mPrzetworz(p_tab_byDane, false);
        }

        private byte[] mPrzetworz(byte[] p_tab_byDane, bool p_bSzyfruj)
        {
            OpisBledu = "";
            try
            {
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                using (ICryptoTransform transformacja = p_bSzyfruj ? des.CreateEncryptor(m_tab_byKlucz, m_tab_byIV) : des.CreateDecryptor(m_tab_byKlucz, m_tab_byIV))
                    return transformacja.TransformFinalBlock(p_tab_byDane, 0, p_tab_byDane.Length);
            }
            catch (Exception ex)
            {
                OpisBledu = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Nowy klucz: 16 losowych liter i cyfr.
        /// </summary>
        public string GenerujKlucz()
        {
            const string ZNAKI = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789";
            byte[] losowe = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(losowe);
            StringBuilder klucz = new StringBuilder();
            foreach (byte b in losowe)
                klucz.Append(ZNAKI[b % ZNAKI.Length]);
            return klucz.ToString();
        }
    }
}
