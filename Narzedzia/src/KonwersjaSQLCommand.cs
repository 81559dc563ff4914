/*
 * Turns a SqlCommand into XML text and back again. KonwComString writes a Komenda root carrying
 * the type and timeout, a Tekst element, and one Parametr element per parameter with its metadata,
 * plus the .NET type name and text of any non-empty value. KonwStringCom reads that same layout
 * into a new SqlCommand. Numbers and dates use the invariant culture on both sides, so the text
 * reads back the same under any regional settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Narzedzia
{
    /// <summary>
    /// SqlCommand jako tekst XML (tekst, typ, czas, parametry z kierunkiem i wartością) i z powrotem,
    /// tak by parametry wyjściowe wróciły do wywołującego.
    /// </summary>
    public static class KonwersjaSQLCommand
    {
        public static string KonwComString(SqlCommand com)
        {
            XmlDocument dok = new XmlDocument();
            XmlElement komenda = dok.CreateElement("Komenda");
            dok.AppendChild(komenda);
            komenda.SetAttribute("Typ", com.CommandType.ToString());
            komenda.SetAttribute("Czas", com.CommandTimeout.ToString(CultureInfo.InvariantCulture));
            // A null CommandText is written as empty, so it reads back as "" rather than null.
            komenda.AppendChild(dok.CreateElement("Tekst")).InnerText = com.CommandText ?? "";
            foreach (SqlParameter p in com.Parameters)
            {
                XmlElement par = dok.CreateElement("Parametr");
                komenda.AppendChild(par);
                par.SetAttribute("Nazwa", p.ParameterName);
                par.SetAttribute("SqlDbType", p.SqlDbType.ToString());
                par.SetAttribute("Kierunek", p.Direction.ToString());
                par.SetAttribute("Rozmiar", p.Size.ToString(CultureInfo.InvariantCulture));
                par.SetAttribute("Precyzja", p.Precision.ToString(CultureInfo.InvariantCulture));
                par.SetAttribute("Skala", p.Scale.ToString(CultureInfo.InvariantCulture));
                par.SetAttribute("Nullable", p.IsNullable.ToString());
                object wartosc = p.Value;
                // A null or DBNull value leaves the element with no Typ attribute and no text.
                // KonwStringCom reads the missing Typ as empty, so either value comes back as
                // DBNull.
                if (wartosc == null || wartosc == DBNull.Value)
                    continue;
                par.SetAttribute("Typ", wartosc.GetType().FullName);
                // Byte arrays go as Base64, since raw bytes cannot be XML text. DateTime uses the
                // round-trip "o" format, which keeps its full precision and Kind.
                if (wartosc is byte[])
                    par.InnerText = Convert.ToBase64String((byte[])wartosc);
                else if (wartosc is DateTime)
                    par.InnerText = ((DateTime)wartosc).ToString("o", CultureInfo.InvariantCulture);
                else
                    par.InnerText = TypeDescriptor.GetConverter(wartosc.GetType()).ConvertToInvariantString(wartosc);
            }
            using (StringWriter sw = new StringWriter(CultureInfo.InvariantCulture))
            {
                dok.Save(sw);
                return sw.ToString();
            }
        }

        public static SqlCommand KonwStringCom(string tekst)
        {
            XmlDocument dok = new XmlDocument();
            // LoadXml throws on malformed text. A missing Tekst element makes the indexer return
            // null, and the next line then throws.
            dok.LoadXml(tekst);
            XmlElement komenda = dok.DocumentElement;
            SqlCommand com = new SqlCommand(komenda["Tekst"].InnerText);
            // Enum.Parse reads back the names that ToString wrote, so both sides must use the same
            // enum names.
            com.CommandType = (CommandType)Enum.Parse(typeof(CommandType), komenda.GetAttribute("Typ"));
            com.CommandTimeout = int.Parse(komenda.GetAttribute("Czas"), CultureInfo.InvariantCulture);
            // Parameters are returned in document order, which is the order they were written.
            foreach (XmlElement par in komenda.GetElementsByTagName("Parametr"))
            {
                SqlParameter p = new SqlParameter();
                p.ParameterName = par.GetAttribute("Nazwa");
                p.SqlDbType = (SqlDbType)Enum.Parse(typeof(SqlDbType), par.GetAttribute("SqlDbType"));
                p.Direction = (ParameterDirection)Enum.Parse(typeof(ParameterDirection), par.GetAttribute("Kierunek"));
                p.Size = int.Parse(par.GetAttribute("Rozmiar"), CultureInfo.InvariantCulture);
                p.Precision = byte.Parse(par.GetAttribute("Precyzja"), CultureInfo.InvariantCulture);
                p.Scale = byte.Parse(par.GetAttribute("Skala"), CultureInfo.InvariantCulture);
                p.IsNullable = bool.Parse(par.GetAttribute("Nullable"));
                string typ = par.GetAttribute("Typ");
                if (typ.Length == 0)
                    p.Value = DBNull.Value;
                else if (typ == typeof(byte[]).FullName)
                    p.Value = Convert.FromBase64String(par.InnerText);
                else if (typ == typeof(DateTime).FullName)
                    p.Value = DateTime.Parse(par.InnerText, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                else
                    p.Value = TypeDescriptor.GetConverter(Type.GetType(typ, true)).ConvertFromInvariantString(par.InnerText);
                com.Parameters.Add(p);
            }
            // The new command has no Connection; the caller attaches one before running it.
            return com;
        }
    }
}
