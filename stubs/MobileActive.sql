-- The stand-in database's table, kept to the mapping of dbo.MobileActive in src/MobileActive.cs.
-- SQLite ignores declared widths, so each VarChar(n) is held to n characters by a CHECK.
CREATE TABLE IF NOT EXISTS MobileActive (
    MobileActiveID INTEGER PRIMARY KEY,
    MOID INT,
    Telco VARCHAR(10) CHECK (length(Telco) <= 10),
    ServiceNum VARCHAR(10) CHECK (length(ServiceNum) <= 10),
    PhoneNumber VARCHAR(20) NOT NULL CHECK (length(PhoneNumber) <= 20),
    Syntax VARCHAR(50) CHECK (length(Syntax) <= 50),
    MessageRequest VARCHAR(160) CHECK (length(MessageRequest) <= 160),
    CreatedDate DATETIME,
    CreateDateInt BIGINT
);
