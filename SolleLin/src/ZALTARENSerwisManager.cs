/*
 * Runs the service as a set of background workers. Start builds a fresh worker list, currently one
 * database synchronizer worker built from the shared configuration, and starts each worker with
 * the service arguments. CzyPracuje reports whether any worker is still busy, and Stop asks busy
 * workers to cancel. Start must run first because it creates the list the other two loop over.
 * Errors in Start and Stop are logged with codes from the enum below and are not rethrown.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using TorroVex;
using BelleLor;

namespace SolleLin
{


    public class ZALTARENSerwisManager
    {
        Narzedzia.Log m_log = new Narzedzia.Log("ZALTARENSerwis");

        private TorroVex.TorroVex m_konfiguracja;
        /// <summary>
        /// Null until Start runs. Each call to Start replaces it with a new list.
        /// </summary>
        private List<BackgroundWorker> m_lbwWorker;

        public ZALTARENSerwisManager(TorroVex.TorroVex p_konfiguracja)
        {
            m_konfiguracja = p_konfiguracja;
        }
        /// <summary>
        /// Funkcja odpowiada za uruchomienie serwisu
        /// </summary>
        public void Start(string[] args)
        {
            try
            {
                m_log.Start("Uruchomienie rozpoczęte");
                m_lbwWorker = new List<BackgroundWorker>();
                ZALTARENSynchronizatorBaz lSynchronizatorBaz = new ZALTARENSynchronizatorBaz(this.m_konfiguracja);
                m_lbwWorker.Add(lSynchronizatorBaz.UtworzBackgroundWorker());

                foreach (BackgroundWorker lwWorker in m_lbwWorker)
                {
                    // Stop depends on CancelAsync, which needs cancellation support, so a worker
                    // without it aborts startup. Workers started earlier in this loop keep
                    // running.
                    if (!lwWorker.WorkerSupportsCancellation)
                    {
                        throw new System.Exception("BackgroundWorker nie implementuje Cancellation");
                    }
                    lwWorker.RunWorkerAsync(args);
                }
                m_log.Start("Wszystkie zadania rozpoczęto poprawnie");
            }
            catch (Exception ex)
            {
                // The exception is logged under the startup code and swallowed, so the caller gets
                // no signal from Start about success.
                m_log.BladKrytyczny((int)EnumBledyZALTARENSerwisManagera.BladUruchomienia, ex);
                m_log.Debuggowanie((int)EnumBledyZALTARENSerwisManagera.BladUruchomienia, ex);
            }
        }

        public bool CzyPracuje()
        {
            bool lbPracuje = false;
            foreach (BackgroundWorker lwWorker in m_lbwWorker)
            {
                // Once a busy worker is found the flag stays true. The result is true if any
                // worker is busy, and false for an empty list.
                if (!lbPracuje)
                {
                    lbPracuje = lwWorker.IsBusy;
                }
            }
            return lbPracuje;
        }

        /// <summary>
        /// Funkcja odpowiada za zatrzymanie serwisu
        /// </summary>
        public void Stop()
        {
            try
            {
                m_log.Stop("Zatrzymanie działania");
                foreach (BackgroundWorker lwWorker in m_lbwWorker)
                {
                    if (lwWorker.IsBusy)
                    {
                        // CancelAsync only requests cancellation and the worker finishes on its
                        // own, so poll CzyPracuje to wait for it.
                        lwWorker.CancelAsync();
                    }
                }
                m_log.Stop("Zatrzymano poprawnie");
            }
            catch (Exception ex)
            {
                m_log.BladKrytyczny((int)EnumBledyZALTARENSerwisManagera.BladZatrzymania, ex);
                m_log.Debuggowanie((int)EnumBledyZALTARENSerwisManagera.BladZatrzymania, ex);
            }
        }

    }

    /// <summary>
    /// Passed to the log as integers. Startup codes are in the 1000s and stop codes in the 2000s.
    /// </summary>
    public enum EnumBledyZALTARENSerwisManagera
    {
        BladUruchomienia = 1000,
        BladUruchomieniaZadania = 1001,
        BladZatrzymania = 2000,
    }
}
