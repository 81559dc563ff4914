namespace BelleLor
{

    /// <summary>
    /// Enum opisujacy rodzaj tabeli
    /// </summary>
    public enum EnumRodzajTabeli
    {
        /// <summary>
        /// Selects reference (Slownikowa) or transactional tables to synchronise.
        /// </summary>
        Slownikowa = 0,
        Transakcyjna = 1
    }
} 
