/*
 * Runs a Windows service that publishes Zapytanie over .NET Remoting on a TCP port. OnStart reads
 * the configuration, registers a TcpServerChannel on the configured port and exposes Zapytanie as
 * a single-call well-known object; OnStop unregisters that channel. Every exception is logged to
 * Log and m_log and then swallowed.
 */
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Threading;
using SQLRemotingKonfig;
using Narzedzia;

namespace SQLRemoting
{ 
  #region RemotingSQL
  public class RemotingSQL : ServiceBase
  {
    /// <summary>
    /// NazwaSerwera, BazaDanych and Port only hold read values after Odczytaj has returned true in
    /// OnStart.
    /// </summary>
    KonfigSQLRemoting Konfiguracja = new KonfigSQLRemoting();
    Logowanie Log = new Logowanie(System.Environment.SystemDirectory+@"\LOGSQLRemoting");
    Log m_log = new Log("SQLRemoting");

    System.Data.SqlClient.SqlConnection Polaczenie = new System.Data.SqlClient.SqlConnection();
    /// <summary>
    /// Created and registered only on OnStart's success path, and unregistered in OnStop.
    /// </summary>
    System.Runtime.Remoting.Channels.Tcp.TcpServerChannel Kanal;
    System.Runtime.Remoting.Channels.ChannelDataStore Dane;

    private IContainer components;

    public RemotingSQL()
    {
      InitializeComponent();
    }

    protected override void OnStart(string[] args)
    {
      try
      {
        m_log.Start("Start");
        Log.ZapiszEventLog("Start serwisu SQLRemoting");

        // A thread's Name can be set only once, so a second assignment would throw into the outer
        // catch.
        System.Threading.Thread.CurrentThread.Name = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;

        // A failed read is only logged, and OnStart still returns normally, so Windows reports the
        // service as running with no channel open.
        if (!Konfiguracja.Odczytaj())
        {
          m_log.Blad(0, "Błąd odczytu konfiguracji " + Konfiguracja.OpisBledu);
          Log.ZapiszEventLog("Błąd odczytu konfiguracji " + Konfiguracja.OpisBledu);
        }
        else
        {
          Log.ZapiszEventLog("Serwer " + Konfiguracja.NazwaSerwera + " Baza danych " + Konfiguracja.BazaDanych+" Port "+Konfiguracja.PortStr);
          Kanal = new System.Runtime.Remoting.Channels.Tcp.TcpServerChannel("SQLRemotingSerwer", Konfiguracja.Port);

          // Passing false registers the channel without asking for security, so the channel
          // applies no encryption or authentication.
          try { System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(Kanal, false); }
          catch(Exception Wyjatek)
          {
            m_log.BladKrytyczny(0, Wyjatek);
            m_log.Debuggowanie(0, Wyjatek);
            Log.ZapiszEventLog("Błąd rejestracji kanału " +Wyjatek.Message);
            return;
          }
          Dane = (System.Runtime.Remoting.Channels.ChannelDataStore)Kanal.ChannelData;
          // SingleCall makes the runtime create a new Zapytanie for every incoming call, so no
          // server-object state survives between requests.
          try { System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(Zapytanie), DaneStale.NazwaSerwisuZdalnego, System.Runtime.Remoting.WellKnownObjectMode.SingleCall); }
          catch(Exception Wyjatek)
          {
            m_log.BladKrytyczny(0, Wyjatek);
            m_log.Debuggowanie(0, Wyjatek);
            Log.ZapiszEventLog("Błąd rejestracji zapytania jako usługi zdalnej " +Wyjatek.Message);
            return;
          }
          Log.ZapiszEventLog("Start udany "+Kanal.ChannelName);
          m_log.Start("Uruchomiono poprawnie");
        }
      }
      catch(Exception Wyjatek)
      {
        // The exception is not rethrown, so the start is never reported to Windows as failed.
        m_log.BladKrytyczny(0, Wyjatek);
        m_log.Debuggowanie(0, Wyjatek);
      }
    }

    protected override void OnStop()
    {
      try
      {
        m_log.Stop("Zatrzymywanie serwisu");
        Log.ZapiszEventLog("Koniec pracy serwisu SQLRemoting");
        System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(Kanal);
        m_log.Stop("Zatrzymano poprawnie");
      }
      catch(Exception Wyjatek)
      {
        m_log.BladKrytyczny(0, Wyjatek);
        m_log.Debuggowanie(0, Wyjatek);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// With AutoLog off, start and stop entries in the event log come only from the ZapiszEventLog
    /// calls in OnStart and OnStop.
    /// </summary>
    private void InitializeComponent()
    {
      // 
      // RemotingSQL
      // 
      this.AutoLog = false;
      this.CanShutdown = true;
      this.ServiceName = "RemotingSQL";
    }
  }
  #endregion
}
