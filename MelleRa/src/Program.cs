/*
 * Points relative file-based trace listener paths at the application data folder, then starts the
 * service manager if its configuration loads. The config file is fixed, saved and reloaded first,
 * so listeners created afterwards write under that folder. The main thread then polls the manager
 * until it stops working.
 */
using SolleLin;
using Narzedzia;
using System;
using System.IO;
using System.Net.Mail;
using System.Runtime.Remoting.Contexts;
using System.Timers;
using System.Linq;
using System.Threading;
using System.ServiceProcess;
using System.Configuration;
using TorroVex;

namespace MelleRa
{
    class Program
    {

        static void Main(string[] args)
        {
            Thread.CurrentThread.Name = "ZALTARENSerwis";//żeby logger wiedział w jakim wątku wystartował           
            
            Configuration exeConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            
            ConfigurationSection section = exeConfig.Sections.Get("system.diagnostics");
            ConfigurationElementCollection elementCollection = section.ElementInformation.Properties["sharedListeners"].Value as ConfigurationElementCollection;
            foreach (ConfigurationElement elem in elementCollection)
            {
                // Only listeners whose name contains "File" and whose initializeData lacks ":\"
                // are changed, so "log.txt" becomes Katalogi.DaneAplikacji combined with
                // "log.txt", while "C:\logs\x.txt" stays as it is.
                if ((elem.ElementInformation.Properties["name"].Value.ToString().Contains("File")) &&
                    (!elem.ElementInformation.Properties["initializeData"].Value.ToString().Contains(":\\")))
                    elem.ElementInformation.Properties["initializeData"].Value = Path.Combine(Katalogi.DaneAplikacji, elem.ElementInformation.Properties["initializeData"].Value.ToString());
            }
            // The new paths are written back to the exe's config file; Mono's Modified mode drops
            // the sharedListeners section, so the whole section is written.
            exeConfig.Save(ConfigurationSaveMode.Full);
            
            // Drops the cached section so later reads of system.diagnostics use the file just
            // saved.
            ConfigurationManager.RefreshSection("system.diagnostics");

            //startujemy ZALTARENSerwis
            TorroVex.TorroVex konfiguracja = new TorroVex.TorroVex();
            // If reading the configuration fails, Main returns without starting the manager.
            if (konfiguracja.CzytajKonfiguracje())
            {
                ZALTARENSerwisManager zaltarenSerwisManager = new SolleLin.ZALTARENSerwisManager(konfiguracja);

                zaltarenSerwisManager.Start(args);

                // Checks CzyPracuje every 2000 ms; this loop keeps the process alive while the
                // manager runs.
                while (zaltarenSerwisManager.CzyPracuje())
                {
                    System.Threading.Thread.Sleep(2000);
                }
                System.Threading.Thread.Sleep(1000);

            }
        }
    }
}
