using System.Windows.Forms;

namespace Kontrolki.Interfejsy
{
    /// <summary>
    /// Forms or controls that handle shortcut keys only while ObslugaKlawiszySkrotuWlaczona returns
    /// true.
    /// </summary>
    internal interface IWspieraKlawiszeSkrotu
    {
        /// <summary>
        /// Czy obs³uga przycisków skrótów jest w³¹czona
        /// </summary>
        /// 
        /// <returns>True - w³¹czona, False - wy³¹czona</returns>
        bool ObslugaKlawiszySkrotuWlaczona();

        /// <summary>
        /// Obs³uga przycisków skrótu
        /// </summary>
        /// 
        /// <param name="e">Informacje o naciœniêtym klawiszu</param>
        void ObsluzKlawiszSkrotu(KeyEventArgs e);
    }
}
