using System;

namespace Kontrolki.ChartGrid.Components
{
    /// <summary>
    /// Komponent zawierajacy informacje o goscie.
    /// </summary>
    public class ChartGridGuest
    {
        #region Pola prywatne
        /// <summary>
        /// Immutable guest record; every field is set once in the constructor and exposed through
        /// getters only.
        /// </summary>
        private readonly int _guestId;
        /// <summary>
        /// GuestType is a byte, so type ids are limited to 0–255.
        /// </summary>
        private readonly byte _guestType;
        private readonly DateTime _checkInDate;
        private readonly DateTime _checkOutDate;
        private readonly bool _isCheckIn;
        /// <summary>
        /// These string.Empty initializers are overwritten by the constructor, so a null name
        /// passed in stays null and the getters can return null.
        /// </summary>
        private readonly string _companyName= string.Empty;
        private readonly string _firstName= string.Empty;
        private readonly string _lastName = string.Empty;
        #endregion

        #region Konstruktory
        /// <summary>
        /// Tworzy obiekt klasy ChartGridGuest.
        /// </summary>
        /// <param name="guestId">Id goscia.</param>
        /// <param name="guestType">Id typu goscia</param>
        /// <param name="firstName">Imie</param>
        /// <param name="lastName">Nazwisko</param>
        /// <param name="companyName">Firma</param>
        /// <param name="isCheckIn">Czy incheckowany</param>
        /// <param name="checkInDate">Data tworzenia goscia.</param>
        /// <param name="checkOutDate">Data plannedZdeparture</param>
        public ChartGridGuest(int guestId, byte guestType, string firstName, string lastName,
            string companyName, bool isCheckIn, DateTime checkInDate, DateTime checkOutDate)
        {
            _companyName = companyName;
            _guestId = guestId;
            _guestType = guestType;
            _firstName = firstName;
            _lastName = lastName;
            _isCheckIn = isCheckIn;
            // Any pair of dates is accepted; nothing here requires check-out to follow check-in.
            _checkInDate = checkInDate;
            _checkOutDate = checkOutDate;
        }
        #endregion

        #region Publiczne

        /// <summary>
        /// Zwraca czy jest zainkowany.
        /// </summary>
        public bool IsCheckIn
        {
            get { return _isCheckIn; }
        }

        /// <summary>
        /// Zwraca czy plannedArrival.
        /// </summary>
        public DateTime CheckInDate
        {
            get { return _checkInDate; }
        }

        /// <summary>
        /// Zwraca datę plannedZdeparture.
        /// </summary>
        public DateTime CheckOutDate
        {
            get { return _checkOutDate; }
        }

        /// <summary>
        /// Zwraca nazwe firmy.
        /// </summary>
        public string CompanyName 
        {
            get { return _companyName; }
        }

        /// <summary>
        /// Zwraca imie.
        /// </summary>
        public string FirstName 
        {
            get { return _firstName; }
        }

        /// <summary>
        /// Zwraca naziwsko.
        /// </summary>
        public string LastName 
        {
            get { return  _lastName; }
        }

        /// <summary>
        /// Zwraca typ goscia.
        /// </summary>
        public byte GuestType 
        {
            get { return _guestType; }
        }

        /// <summary>
        /// Zwraca id goscia.
        /// </summary>
        public int GuestId
        {
            get { return _guestId; }
        }      
        #endregion
    }
}
