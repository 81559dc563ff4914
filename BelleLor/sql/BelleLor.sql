-- Service tables of BelleLor's synchronisation (PolaczenieSerwer). Run once in every database
-- that MelleRa synchronises, local and remote.

-- Tables to synchronise (TabelaDoSynchronizacji). A table with TAM_TabelaUsunieteNazwa has a
-- deleted-rows table holding the key column (same name) of each deleted row.
CREATE TABLE TAM_TabeleMigracji (
    TAM_TabelaNazwa nvarchar(128) NOT NULL PRIMARY KEY,
    TAM_TabelaUsunieteNazwa nvarchar(128) NULL,
    TAM_CzyTabelaSlownikowa bit NOT NULL DEFAULT 0,
    TAM_CzyTabelaTransakcyjna bit NOT NULL DEFAULT 0,
    TAM_CzyWysylacDane bit NOT NULL DEFAULT 1,
    TAM_CzyBrakUsuwaniaDanych bit NOT NULL DEFAULT 0,
    TAM_CzyWspolnaTabelaUsunietych bit NOT NULL DEFAULT 0,
    TAM_CzyWysylkaDwukierunkowa bit NOT NULL DEFAULT 0,
    TAM_CzyTabelaNieusuwalna bit NOT NULL DEFAULT 0,
    TAM_CzyTabelaZNieusuwalnymID bit NOT NULL DEFAULT 0,
    TAM_CzyTriggerInsteadOfInsert bit NOT NULL DEFAULT 0,
    TAM_CzyTriggerInsteadOfUpdate bit NOT NULL DEFAULT 0,
    TAM_CzyTriggerInsteadOfDelete bit NOT NULL DEFAULT 0,
    TAM_CzyWlasnyTriggerInsteadOfInsert bit NOT NULL DEFAULT 0,
    TAM_CzyWlasnyTriggerInsteadOfUpdate bit NOT NULL DEFAULT 0,
    TAM_CzyWlasnyTriggerInsteadOfDelete bit NOT NULL DEFAULT 0,
    TAM_TNWID tinyint NOT NULL DEFAULT 1,
    TAM_CzyUnikalnaKolumnaNr bit NULL,
    TAM_CzyUnikalnaKolumnaNazwa bit NULL,
    TAM_CzyUnikalnaKolumnaSkrot bit NULL
);

-- Send status of each row (KST_StatusWiersza 1 existing, 2 deleted) per target station
-- (EnumStatusWysylki in KST_Status). Rows with status 1 or 6 are not sent again.
CREATE TABLE KST_KomunikacjaStatusy (
    KST_TabelaNazwa nvarchar(128) NOT NULL,
    KST_ID nvarchar(100) NOT NULL,
    KST_StatusWiersza int NOT NULL,
    KST_TypStanowiska int NOT NULL,
    KST_NrStanowiska int NOT NULL,
    KST_Status int NOT NULL,
    KST_Blad nvarchar(4000) NULL,
    KST_Data datetime NOT NULL,
    PRIMARY KEY (KST_TabelaNazwa, KST_ID, KST_StatusWiersza, KST_TypStanowiska, KST_NrStanowiska)
);

-- Event log (EnumKomunikacjaTypyZdarzen in KZD_TypZdarzenia).
CREATE TABLE KZD_KomunikacjaZdarzenia (
    KZD_Data datetime NOT NULL,
    KZD_TypZdarzenia int NOT NULL,
    KZD_Serwer nvarchar(200) NULL,
    KZD_TabelaNazwa nvarchar(128) NULL,
    KZD_ID nvarchar(100) NULL,
    KZD_Komunikat nvarchar(4000) NULL
);

-- Values put into a column when it is written (NOUPDATE: the column is left out of updates).
CREATE TABLE KMP_KomunikacjaPodstawienia (
    KMP_TabelaNazwa nvarchar(128) NOT NULL,
    KMP_KolumnaNazwa nvarchar(128) NOT NULL,
    KMP_Wartosc nvarchar(4000) NULL
);

-- Procedures that write a table's rows instead of INSERT/UPDATE (one parameter per column).
CREATE TABLE KMN_KomunikacjaNiestandardoweZapisy (
    KMN_TabelaNazwa nvarchar(128) NOT NULL PRIMARY KEY,
    KMN_Procedura nvarchar(128) NOT NULL
);
