/*
 * Turns a DataSet into a string and back: the DataSet is binary-serialized, Deflate-compressed,
 * passed through m_szyfrowanieDES.SzyfrujBajt and turned into text by ZamianaStringiBajty, and the
 * reverse path undoes these steps in opposite order. The string methods only wrap the byte
 * methods, which report success as a bool and hand their result through a ref parameter.
 * Exceptions during (de)serialization go to Wyjatki.Obsluz, which shows a message box and logs
 * them.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;

namespace Narzedzia
{
    public class KonwersjeDataSet
    {
        public SzyfrowanieDES SzyfrowanieDES
        {
            get { return m_szyfrowanieDES; }
            set { m_szyfrowanieDES = value; }
        }

        private SzyfrowanieDES m_szyfrowanieDES = new SzyfrowanieDES();
        public string OpisBledu = "";
        public KonwersjeDataSet()
        {
            this.OpisBledu = "";
        }
        public string KonwDataSetString(DataSet Dane)
        {
            // A null DataSet yields an empty string, and so does any failure of the byte
            // conversion.
            if (Dane == null) return String.Empty;
            byte[] x = { };
            if (KonwDataSetByteNew(Dane, ref x))
            {
                return ZamianaStringiBajty.BajtyNaString(x);
            }
            return string.Empty;
        }
        public DataSet KonwStringDataSet(string Input)
        {
            // An empty input gives null, while a failed decode gives an empty DataSet, so callers
            // can tell the two cases apart.
            if (Input.Length == 0) return null;
            byte[] x;
            DataSet d = new DataSet();
            x = ZamianaStringiBajty.StringNaBajty(Input);

            if (KonwByteDataSetNew(x, ref d))
            {
                return d;
            }

            return new DataSet();
        }

        public bool KonwDataSetByteNew(DataSet dataSet, ref byte[] Wynik)
        {
            // A null DataSet becomes an empty array and counts as success without being encrypted;
            // KonwByteDataSetNew rejects an empty array, so a null DataSet does not round-trip.
            if (dataSet == null)
            {
                Wynik = new Byte[0] { };
                return true;
            }

            try
            {
                using (MemoryStream mem = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter(); // tworzenie obiektu BinaryFormatter
                    using (DeflateStream writer = new DeflateStream(mem, CompressionMode.Compress))
                    {
                        formatter.Serialize(writer, dataSet); // serializacja DataSet'u do obiektu Stream
                        writer.Flush();
                        // Closing the Deflate stream writes its final block, so the array is read
                        // only after Close; MemoryStream.ToArray still works once the stream is
                        // closed.
                        writer.Close();
                        Wynik = mem.ToArray(); // pobierz tablicę bitów
                    }
                }
            }
            catch (Exception e)
            {
                Wyjatki.Obsluz(e);
                return false;
            }
            // Encryption runs on the compressed bytes; a null result is treated as failure.
            Wynik = this.m_szyfrowanieDES.SzyfrujBajt(Wynik);
            if (Wynik != null) return true;
            return false;
        }
        /// <summary>
        /// Every failure path sets Wynik to a new empty DataSet before returning false, so the
        /// caller never receives null.
        /// </summary>
        public bool KonwByteDataSetNew(byte[] DaneWejsciowe, ref DataSet Wynik)
        {
            try
            {
                if (DaneWejsciowe == null)
                {
                    Wynik = new DataSet();
                    return false;
                }
            }
            catch
            {
                Wynik = new DataSet();
                return false;
            }
            if (DaneWejsciowe.Length == 0)
            {
                Wynik = new DataSet();
                return false;
            }
            byte[] x = this.m_szyfrowanieDES.OdSzyfrujBajt(DaneWejsciowe);

            if (x == null)
            {
                Wynik = new DataSet();
                return false;
            }
            try
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter(); // tworzenie obiektu BinaryFormatter
                using (MemoryStream dataStream = new MemoryStream(x)) // utworzenie strumienia MemoryStream na podstawie przekazanej tablicy byte
                {
                    using (DeflateStream r = new DeflateStream(dataStream, CompressionMode.Decompress))
                    {
                        Wynik = (DataSet)binaryFormatter.Deserialize(r); // deserializacja strumienia wejściowego
                    }
                }
            }
            catch (Exception e)
            {
                Wynik = new DataSet();
                Wyjatki.Obsluz(e);
                return false;
            }
            return true;
        }
    }
}
