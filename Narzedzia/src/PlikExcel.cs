/*
 * Reads every sheet of an Excel workbook through the Jet OLE DB provider into a DataSet, with one
 * DataTable per entry in the connection's Tables schema, named after that entry. The connection is
 * built once in the constructor from the file path, and each Pobierz call opens and closes it.
 */
using System.Data.OleDb;
using System.Data;

namespace Narzedzia
{
    public class PlikExcel
    {
        OleDbConnection Polaczenie;
        string StringPolaczenia = string.Empty;

        public PlikExcel(string NazwaPliku)
        {
            StringPolaczenia = "Provider=Microsoft.Jet.OLEDB.4.0;" +
            "Data Source=" + NazwaPliku +";" +
            "Extended Properties=Excel 8.0;";
            Polaczenie = new OleDbConnection(StringPolaczenia);
        }

        public DataSet Pobierz()
        {
            DataSet dsWynik = new DataSet();
            try
            {
                if (Polaczenie.State == ConnectionState.Closed)
                {
                    Polaczenie.Open();
                }
                else
                {
                    Polaczenie.Open();
                }

                //pobranie listy Tabel
                DataTable TableList = Polaczenie.GetSchema("Tables");

                //załadowanie tabel do DataSeta
                foreach (DataRow TableRow in TableList.Rows)
                {
                    //załadowanie zakładki Arkusza do DataSeta
                    OleDbCommand SelectCommand = new OleDbCommand(
                        "SELECT * FROM [" + WalkaZNullami.String2String(
                        TableRow["TABLE_NAME"]) + "]", Polaczenie);
                    OleDbDataAdapter adapt = new OleDbDataAdapter();
                    adapt.SelectCommand = SelectCommand;
                    // The table is added under the schema name first, so Fill can look it up by
                    // that name and load the sheet's rows into it.
                    dsWynik.Tables.Add(new DataTable(WalkaZNullami.String2String(
                            TableRow["TABLE_NAME"])));

                    adapt.Fill(dsWynik.Tables[WalkaZNullami.String2String(
                        TableRow["TABLE_NAME"])]);
                }

                return dsWynik;
            }
            catch
            {
                // Any failure, even partway through the workbook, yields a new empty DataSet
                // instead of an exception; the finally block closes the connection on both paths.
                dsWynik = new DataSet();
            }
            finally
            {
                Polaczenie.Close();
            }
            return dsWynik;
        }

    }
}
