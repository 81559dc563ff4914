using System;

namespace Narzedzia
{
    /// <summary>
    /// Enum przechowujacy mozliwe do prypisania klawisze do przyspieszaczy w TabControl
    /// </summary>
    public enum EnumKlawiszSkrotuTabControl
    {
        /// <summary>
        /// W rejestrze programu w polu klawiszy nie zostal dopuszczalny przysxpieszacz
        /// </summary>
        Brak = -1,
        /// <summary>
        /// Z1 to Z9 are zero-based tab indexes, so Z1 is tab 0.
        /// </summary>
        Z1 = 0,
        Z2 = 1,
        Z3 = 2,
        Z4 = 3,
        Z5 = 4,
        Z6 = 5,
        Z7 = 6,
        Z8 = 7,
        Z9 = 8
    }
}
