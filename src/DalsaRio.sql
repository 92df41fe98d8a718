-- Schema of the DalsaRio database, as mapped in DalsaRioDataContext.cs.
-- Run once on SQL Server: sqlcmd -S localhost -E -i src/DalsaRio.sql
CREATE DATABASE DalsaRio;
GO
USE DalsaRio;
GO
CREATE TABLE Konobar
(
    ID int NOT NULL PRIMARY KEY,
    Username nvarchar(50) NOT NULL
);
CREATE TABLE Artikal
(
    ID int NOT NULL PRIMARY KEY,
    NazivArtikla nvarchar(100) NOT NULL,
    Cena float NOT NULL
);
CREATE TABLE Racun
(
    ID int NOT NULL PRIMARY KEY,
    IDKonobara int NOT NULL REFERENCES Konobar(ID),
    DatumIzdavanja datetime NOT NULL
);
CREATE TABLE StavkaRacuna
(
    IDRacuna int NOT NULL REFERENCES Racun(ID),
    IDArtikla int NOT NULL REFERENCES Artikal(ID),
    Kolicina int NOT NULL,
    PRIMARY KEY (IDRacuna, IDArtikla)
);
GO
