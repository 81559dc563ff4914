// Stands in for a window manager's _NET_ACTIVE_WINDOW under Xvfb (no window manager): Mono takes
// the active window (SendKeys' target, Form.ActiveForm, Activated/Deactivate) from that root
// window property, which only a window manager sets. Environment only; the project's code is not
// changed for it, and with a window manager (or on Windows) this class does nothing.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace KontrolkiPrzyklad
{
    /// <summary>
    /// While it lives, the last visible open form is the active window, as a window manager would
    /// make it: marked when the application is idle, and at once when the active form is hidden,
    /// so a dialog gets Deactivate before ShowDialog returns, as on Windows.
    /// </summary>
    public sealed class AktywneOkno : IDisposable
    {
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr d);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr d, string n, bool tylkoIstniejacy);
        [DllImport("libX11.so.6")] static extern int XChangeProperty(IntPtr d, IntPtr w, IntPtr p, IntPtr t, int f, int tryb, ref IntPtr dane, int n);
        [DllImport("libX11.so.6")] static extern int XGetWindowProperty(IntPtr d, IntPtr w, IntPtr p, IntPtr o, IntPtr l, bool usun, IntPtr t,
            out IntPtr typ, out int f, out IntPtr n, out IntPtr reszta, out IntPtr dane);
        [DllImport("libX11.so.6")] static extern int XDeleteProperty(IntPtr d, IntPtr w, IntPtr p);
        [DllImport("libX11.so.6")] static extern int XSync(IntPtr d, bool odrzuc);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr p);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);

        readonly IntPtr m_display, m_root, m_atom;
        readonly HashSet<Form> m_formy = new HashSet<Form>();
        IntPtr m_okno = (IntPtr)(-1);
        bool m_bDeaktywowana;

        public AktywneOkno()
        {
            if (Type.GetType("Mono.Runtime") == null || Environment.OSVersion.Platform != PlatformID.Unix
                || (m_display = XOpenDisplay(IntPtr.Zero)) == IntPtr.Zero)
                return;
            m_root = XDefaultRootWindow(m_display);
            m_atom = XInternAtom(m_display, "_NET_ACTIVE_WINDOW", false);
            if (Jest("_NET_SUPPORTING_WM_CHECK") || Jest("_NET_ACTIVE_WINDOW"))
            {
                XCloseDisplay(m_display);
                m_display = IntPtr.Zero;
                return;
            }
            Application.Idle += Oznacz;
        }

        /// <summary>True when the root window has the property (set by a window manager).</summary>
        bool Jest(string wlasciwosc)
        {
            IntPtr atom = XInternAtom(m_display, wlasciwosc, true), typ, n, reszta, dane;
            int f;
            if (atom == IntPtr.Zero || XGetWindowProperty(m_display, m_root, atom, IntPtr.Zero, (IntPtr)1, false, IntPtr.Zero,
                out typ, out f, out n, out reszta, out dane) != 0)
                return false;
            if (dane != IntPtr.Zero) XFree(dane);
            return typ != IntPtr.Zero;
        }

        /// <summary>Marks the last visible open form (none: 0) as the active window.</summary>
        void Oznacz(object sender, EventArgs e)
        {
            Form[] formy = Application.OpenForms.Cast<Form>().ToArray();
            foreach (Form f in formy.Where(m_formy.Add))
            {
                f.VisibleChanged += Ukryta;
                f.Deactivate += Zdeaktywowana;
                f.Disposed += (s, a) => m_formy.Remove(f);
            }
            Form ostatnia = formy.LastOrDefault(f => f.Visible && f.IsHandleCreated);
            IntPtr okno = ostatnia == null ? IntPtr.Zero : ostatnia.Handle;
            if (okno == m_okno) return;
            m_okno = okno;
            XChangeProperty(m_display, m_root, m_atom, (IntPtr)33 /* XA_WINDOW */, 32, 0 /* Replace */, ref okno, 1);
            XSync(m_display, false);
        }

        void Zdeaktywowana(object sender, EventArgs e) => m_bDeaktywowana = true;

        /// <summary>The active form hidden: the next one is marked, and Mono's events are let through
        /// until the hidden form has had Deactivate (at most 1 s).</summary>
        void Ukryta(object sender, EventArgs e)
        {
            Form f = (Form)sender;
            if (f.Visible || !f.IsHandleCreated || f.Handle != m_okno) return;
            m_bDeaktywowana = false;
            Oznacz(sender, e);
            for (Stopwatch sw = Stopwatch.StartNew(); !m_bDeaktywowana && sw.ElapsedMilliseconds < 1000; System.Threading.Thread.Sleep(1))
                Application.DoEvents();
        }

        public void Dispose()
        {
            if (m_display == IntPtr.Zero) return;
            Application.Idle -= Oznacz;
            foreach (Form f in m_formy)
            {
                f.VisibleChanged -= Ukryta;
                f.Deactivate -= Zdeaktywowana;
            }
            XDeleteProperty(m_display, m_root, m_atom);
            XCloseDisplay(m_display);
        }
    }
}
