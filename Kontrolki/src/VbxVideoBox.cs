using System.Drawing;
using System.Windows.Forms;


namespace Kontrolki
{
    /// <summary>
    /// Klasa obslugujaca Video Box
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(PictureBox))]
    public class VbxVideoBox : System.Windows.Forms.PictureBox
    {
        #region Zmienne i Obiekty

        /// <summary>
        /// Zmienne do blokady wywolania rekurencyjnego
        /// </summary>
        bool m_bLock = false;
        #endregion Zmienne i Obiekty

        #region Konstruktor

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public VbxVideoBox()
        {
        }
        #endregion Konstruktor

        #region Metody

        /// <summary>
        /// Funkcja ustawijaca semafor    
        /// </summary>
        /// <returns></returns>
        public bool Lock()
        {
            // Returns true only when the flag was clear, so only the outermost caller owns the
            // lock.
            if (!m_bLock)
            {
                m_bLock = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Funkcja zwalniajaca semafor
        /// </summary>
        public void UnLock()
        {
            m_bLock = false;
        }
        #endregion Metody

        #region Properties
        /// <summary>
        /// Überschreibung der Paint - Methode
        /// </summary>
        /// <param name="pe">PaintEventArgs</param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            if (Lock())//Jak jest wolny
            {
                // Unlock is not in a finally block. If this paint throws, the flag stays set and
                // later paints take the guarded branch.
                base.OnPaint(pe);
                UnLock();
            }
            else
            {
                // A nested paint while the lock is held still draws, but any exception it raises
                // is swallowed.
                try
                {
                    base.OnPaint(pe);
                }
                catch
                { };
            }
        }
        #endregion Properties
    }
}
