namespace BelleLor
{

    /// <summary>
    /// Enum opisujacy kierunek przesylania danych
    /// </summary>
    public enum EnumKierunekPrzesylania
    {
        /// <summary>
        /// Direction of data transfer relative to the connection.
        /// </summary>
        Wysylaj = 0,
        Pobieraj = 1
    }
} 
