-- Record locks of SqlBlokady (spBlokadaZaloz, spBlokadaZdejmij) and of
-- SqlKomendy.BlokadaNazwaHosta. Run once in the application's database; GO ends each batch.

-- One row per lock held: the locked resource ("<id>_<EnumTypBlokadySQL>") and the host holding it.
CREATE TABLE BLO_Blokady (BLO_Zasob varchar(50) PRIMARY KEY, BLO_NazwaHosta nvarchar(128))
GO

-- Returns 0 when the lock is taken, -1 when it is already held.
CREATE PROCEDURE spBlokadaZaloz @p_strZasob varchar(50) AS
BEGIN
    IF EXISTS (SELECT 1 FROM BLO_Blokady WHERE BLO_Zasob = @p_strZasob) RETURN -1
    INSERT INTO BLO_Blokady (BLO_Zasob, BLO_NazwaHosta) VALUES (@p_strZasob, HOST_NAME())
    RETURN 0
END
GO

-- Returns 0 when the lock is released, -1 when it was not held.
CREATE PROCEDURE spBlokadaZdejmij @p_strZasob varchar(50) AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM BLO_Blokady WHERE BLO_Zasob = @p_strZasob) RETURN -1
    DELETE FROM BLO_Blokady WHERE BLO_Zasob = @p_strZasob
    RETURN 0
END
GO
