/*
 * Event kinds for the synchronisation event log, stored as a byte. Only the first member has an
 * explicit value, so the rest count up from 1; WysylkaBlad is 11.
 */
namespace BelleLor
{

    /// <summary>
    /// Typ zdarzenia do zapisania na liście zdarzeń. (Zgodne z ZALTARENSerwisSynchronizacja.EnumKomunikacjaTypyZdarzen)
    /// </summary>
    public enum EnumKomunikacjaTypyZdarzen : byte
        {
            WysylkaRozpoczecie = 1,
            WysylkaSprawdzenieZgodnosciStrukturBaz,
            WysylkaSprawdzonoZgodnoscStrukturBaz,
            WysylkaZnalezionoNiezgodneStrukturyBaz,
            WysylkaPobieranieListyTabel,
            WysylkaPobranoListeTabel,
            WysylkaPobieranieRekordow,
            WysylkaPobranoRekordy,
            WysylkaUstawienieHarmonogramu,
            WysylkaZakonczona,
            WysylkaBlad,

            /// <summary>
            /// Implicit numbering continues here, so this member is 12 and RekordWysylkaZakonczona
            /// is 17.
            /// </summary>
            RekordRozpoczecieWysylki,
            RekordZapisanoPoprawnie,
            RekordBladZapisu,
            RekordZaktualizowanoStatus,
            RekordBladAktualizacjiStatusu,
            RekordWysylkaZakonczona,

            TabelaRozpoczecieWysylki,
            TabelaWysylkaZakonczona,

            /// <summary>
            /// These two come after the table events as 20 and 21. Inserting a member anywhere
            /// above shifts every later value.
            /// </summary>
            WysylkaPobieranieRekordowOdroczonyStatus,
            WysylkaPobranoRekordyOdroczonyStatus
        }
} 
