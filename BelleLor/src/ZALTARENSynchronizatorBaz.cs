/*
 * Drives periodic data sending on a background thread. UtworzBackgroundWorker creates one
 * cancellable worker, and its DoWork reads string options and builds a task list from the
 * configuration. It then loops: on each pass, every unblocked task receives the immediate-start
 * and local-network flags, is asked CzyUruchomic, and runs if that returns true. A failing task is
 * logged without stopping the others. Every pass ends with a Stale.CZASBEZCZYNNOSCIWATKU sleep,
 * and the loop ends on a cancellation request or after one pass in run-once mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using TorroVex;

namespace BelleLor
{
    public class ZALTARENSynchronizatorBaz
    {
        #region Pola klasy

        private global::Narzedzia.Log m_log = new global::Narzedzia.Log(Stale.NAZWALOGU);
        private TorroVex.TorroVex m_konfiguracja;

        private BackgroundWorker m_bwWorker;
        private List<ZadanieWysylkaDanych> m_lzZadania;
        /// <summary>
        /// Only ever set to true inside DoWork, by the marker file or the -S/SIEC option. It is
        /// copied to every task before each check.
        /// </summary>
        public bool m_bCzySiecLokali = false;

        #endregion
        #region Konstruktory

        public ZALTARENSynchronizatorBaz(TorroVex.TorroVex konfiguracja)
        {
            if (konfiguracja == null)
            {
                throw new ArgumentNullException();
            }
            m_konfiguracja = konfiguracja;
        }

        #endregion

        #region Metody klasy ZALTARENSynchronizatorBaz

        /// <summary>
        /// The worker is created once; later calls return the same instance, so the DoWork handler
        /// is attached only once. Start it with a string[] argument, or null for no options.
        /// </summary>
        public BackgroundWorker UtworzBackgroundWorker()
        {
            if (m_bwWorker == null)
            {
                m_bwWorker = new BackgroundWorker();
                m_bwWorker.WorkerSupportsCancellation = true;
                m_bwWorker.DoWork += new DoWorkEventHandler(m_bwWorker_DoWork);
            }
            return m_bwWorker;
        }

        private void m_bwWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool lcCzyUruchomienieNatychmiast = false;
            bool lcCzyOnce = false;
            List<int> llNrLokalizacjiOminietych = new List<int>();
            List<int> llNrSerweraOminietych = new List<int>();


            // A TorroVexKopia.dat file in the application data folder turns on local-network mode
            // whatever the arguments say.
            if (File.Exists(Path.Combine(global::Narzedzia.Katalogi.DaneAplikacji, "TorroVexKopia.dat")))
            {
                m_bCzySiecLokali = true;
            }

            if (e.Argument != null)
            {
                // A non-null argument must be a string[], or the cast throws.
                foreach (string lcPar in (string[])e.Argument)
                {
                    // Matching is by substring on the upper-cased text. "-i", "natychmiast" or
                    // "-i-o" are all recognised, and one argument can set several flags.
                    string lcOpcja = lcPar.ToUpper();

                    if (lcOpcja.Contains("-I") || lcOpcja.Contains("NATYCHMIAST"))
                    {
                        lcCzyUruchomienieNatychmiast = true;
                    }
                    if (lcOpcja.Contains("-O") || lcOpcja.Contains("RAZ"))
                    {
                        lcCzyOnce = true;
                    }
                    if (lcOpcja.Contains("-S") || lcOpcja.Contains("SIEC"))
                    {
                        m_bCzySiecLokali = true;
                    }

                    if (lcOpcja.Contains("-RL"))
                    {
                        int llLokalizacja = 0;
                        try
                        {
                            // The number is read after the first three characters, so "-RL12"
                            // gives 12. Text such as "-RL" or "-RLx" fails to convert, the error
                            // is swallowed and 0 remains.
                            llLokalizacja = Convert.ToInt32(lcOpcja.Substring(3));
                        }
                        catch { }

                        // Zero, negative and repeated numbers are dropped, so the list holds
                        // distinct positive station numbers.
                        if (llLokalizacja > 0 && !llNrLokalizacjiOminietych.Contains(llLokalizacja))
                        {
                            llNrLokalizacjiOminietych.Add(llLokalizacja);
                        }
                    }
                    if (lcOpcja.Contains("-RS"))
                    {
                        int llSerwer = 0;
                        try
                        {
                            llSerwer = Convert.ToInt32(lcOpcja.Substring(3));
                        }
                        catch { }

                        if (llSerwer > 0 && !llNrSerweraOminietych.Contains(llSerwer))
                        {
                            llNrSerweraOminietych.Add(llSerwer);
                        }
                    }
                }
            }

            // Tasks are rebuilt from the configuration each time DoWork starts; nothing is kept
            // between runs.
            m_lzZadania = mlzUtworzListeZadan(m_konfiguracja);

            #region Obsługa zablokowanych

            // Once any number is given, every task is first blocked and only matching ones are
            // unblocked, so the lists choose which servers run. For example, -RL3 leaves only the
            // Lokal task with NrStanowiska 3 active and keeps every Centrala task blocked.
            if (llNrLokalizacjiOminietych.Count > 0 || llNrSerweraOminietych.Count > 0)
            {
                foreach (var zadanie in m_lzZadania)
                {
                    zadanie.SerwerZdalny.CzyZablokowany = true;
                    switch (zadanie.SerwerZdalny.TypStanowiska)
                    {
                        case EnumTypStanowiska.Lokal:
                            if (llNrLokalizacjiOminietych.Contains(zadanie.SerwerZdalny.NrStanowiska))
                            {
                                zadanie.SerwerZdalny.CzyZablokowany = false;
                            }
                            break;

                        case EnumTypStanowiska.Centrala:
                            if (llNrSerweraOminietych.Contains(zadanie.SerwerZdalny.NrStanowiska))
                            {
                                zadanie.SerwerZdalny.CzyZablokowany = false;
                            }
                            break;
                    }
                }
            }
            #endregion

            #region Główna pętla

            while (true)
            {
                try
                {
                    // Cancellation is seen only at the start of a pass. The break passes through
                    // finally, so one more sleep happens before the worker ends.
                    if (m_bwWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    foreach (ZadanieWysylkaDanych zadanie in m_lzZadania)
                    {
                        if (zadanie.SerwerZdalny.CzyZablokowany)
                        {
                            continue;
                        }

                        try
                        {
                            // Both flags are reapplied on every pass before CzyUruchomic decides
                            // whether the task is due.
                            zadanie.UruchomNatychmiast = lcCzyUruchomienieNatychmiast;
                            zadanie.CzySiecLokali = m_bCzySiecLokali;

                            if (zadanie.CzyUruchomic())
                            {
                                zadanie.Uruchom();
                            }
                        }
                        catch (Exception bladog)
                        {
                            // The per-task catch lets the remaining tasks in the pass still run.
                            // Each error is written twice with code 1, as critical and as debug.
                            m_log.BladKrytyczny(1, bladog);
                            m_log.Debuggowanie(1, bladog);
                        }
                    }
                    // Run-once mode ends after a single pass and reports itself as cancelled. The
                    // return still runs the finally sleep.
                    if (lcCzyOnce)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                catch (Exception bladog)
                {
                    // The outer catch keeps the loop alive after any error outside the per-task
                    // handling.
                    m_log.BladKrytyczny(1, bladog);
                    m_log.Debuggowanie(1, bladog);
                }
                finally
                {
                    System.Threading.Thread.Sleep(Stale.CZASBEZCZYNNOSCIWATKU);
                }
            }

            #endregion

        }

        /// <summary>
        /// Adds at most one transactional task for SerwerWysylajDaneTransakcyjne, placed first,
        /// then one dictionary task per configured server. Each task's first run time comes from
        /// Zegar, using that server's communication hour and frequency. When both sending options
        /// are off, the list is empty and the loop only sleeps.
        /// </summary>
        private List<ZadanieWysylkaDanych> mlzUtworzListeZadan(TorroVex.TorroVex p_S4HskKonfiguracja)
        {
            List<ZadanieWysylkaDanych> llZadania = new List<ZadanieWysylkaDanych>();
           
            if (p_S4HskKonfiguracja.WysylajDaneTransakcyjne)
            {
                ZadanieWysylkaDanychTransakcyjnych lcZadanieWysylajDaneTransakcyjne = new ZadanieWysylkaDanychTransakcyjnych(p_S4HskKonfiguracja.SerwerLokalny, p_S4HskKonfiguracja.SerwerWysylajDaneTransakcyjne);
                lcZadanieWysylajDaneTransakcyjne.CzasNastepnegoUruchomienia = Zegar.PodajCzasNastepnejKomunikacji(p_S4HskKonfiguracja.SerwerWysylajDaneTransakcyjne.GodzinaKomunikacji, p_S4HskKonfiguracja.SerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji);
                llZadania.Add(lcZadanieWysylajDaneTransakcyjne);
            }

            if (p_S4HskKonfiguracja.WysylajDaneSlownikowe)
            {
                foreach (TorroVex.KonfiguracjaSerwera lcKonfiguracja in p_S4HskKonfiguracja.SerweryWysylajDaneSlownikowe)
                {
                    ZadanieWysylkaDanychSlownikowych lcZadanieWysylajDaneSlownikowe = new ZadanieWysylkaDanychSlownikowych(p_S4HskKonfiguracja.SerwerLokalny, lcKonfiguracja);
                    lcZadanieWysylajDaneSlownikowe.CzasNastepnegoUruchomienia = Zegar.PodajCzasNastepnejKomunikacji(lcKonfiguracja.GodzinaKomunikacji, lcKonfiguracja.CzestotliwoscKomunikacji);
                    llZadania.Add(lcZadanieWysylajDaneSlownikowe);
                }
            }
            return llZadania;
        }

        #endregion
    }
} 
