/*
 * Binding a listener to port 0 makes the system assign a free port. Once the listener stops,
 * nothing answers there, so Open(false) throws a SqlException numbered 53 instead of returning
 * false.
 */
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using Narzedzia;
using Xunit;

namespace Tests.Narzedzia
{
    public class SqlPolaczenieTests
    {
        [Fact]
        public void OpenFalse_NieosiagalnySerwerRzucaBlad53()
        {
            TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            int iPort = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            SqlPolaczenie polaczenie = new SqlPolaczenie();
            polaczenie.mSerwer = "127.0.0.1," + iPort;
            polaczenie.mCzasPolaczenia = 2;

            Assert.Equal(53, Assert.Throws<SqlException>(() => polaczenie.Open(false)).Number);
        }
    }
}
