-- Stand-in for the EB_Basis database: the tables the stand-in library reads and writes, and a few rows.
CREATE TABLE kunde (kunde_gln TEXT NOT NULL, kunde_nr TEXT NOT NULL, kunde_mitg TEXT, kunde_ecc INTEGER NOT NULL DEFAULT 0,
    kunde_sabu INTEGER NOT NULL DEFAULT 0, kunde_bte INTEGER NOT NULL DEFAULT 0, kunde_lief_ergaenzung INTEGER NOT NULL DEFAULT 0,
    PRIMARY KEY (kunde_gln, kunde_nr));
CREATE TABLE lieferant (lief_key INTEGER PRIMARY KEY, lief_gln TEXT NOT NULL, lief_name TEXT NOT NULL);
CREATE TABLE zast (zast_key_wart INTEGER NOT NULL, zast_key_wkat INTEGER NOT NULL, zast_bestnr TEXT, zast_bezeichnung TEXT,
    zast_ean TEXT, zast_lief_gln TEXT, zast_herst_gln TEXT, zast_country_id TEXT, zast_handelsmarke TEXT, zast_saison TEXT,
    zast_ausfuehrung TEXT, zast_memtab INTEGER NOT NULL DEFAULT 0, zast_verfuegbar_bis DATE, zast_geaendert TEXT,
    zast_stkz TEXT, zast_stkz_geaendert TEXT, PRIMARY KEY (zast_key_wart, zast_key_wkat));
CREATE TABLE schaufenster (sf_kunde_nr TEXT NOT NULL, sf_key_wart INTEGER NOT NULL, sf_key_wkat INTEGER NOT NULL, sf_datum TEXT NOT NULL);
CREATE TABLE bild (bild_ean TEXT NOT NULL, bild_daten BLOB, bild_ecc INTEGER NOT NULL DEFAULT 0);
CREATE TABLE manueller_artikel (ma_kunde_nr TEXT NOT NULL, ma_kunde_gln TEXT, ma_ean TEXT NOT NULL, ma_bestnr TEXT, ma_bezeichnung TEXT);
CREATE TABLE lanvoro_benutzer (lb_kunde_nr TEXT NOT NULL, lb_benutzer TEXT NOT NULL, PRIMARY KEY (lb_kunde_nr, lb_benutzer));

INSERT INTO kunde VALUES ('4000000000001', '10001', 'M-501', 1, 0, 0, 0);
INSERT INTO kunde VALUES ('4000000000002', '10002', 'M-502', 0, 1, 1, 1);
INSERT INTO lieferant VALUES (1, '4300000000011', 'Textil Nord GmbH');
INSERT INTO lieferant VALUES (2, '4300000000022', 'Schuhwerk Sued AG');
INSERT INTO zast VALUES (101, 1, 'ABC-1234', 'Herrenhemd blau', '4012345000017', '4300000000011', '4300000000011', 'DE', 'Nordwind', 'FS27', 'blau', 0,
    '2027-03-31', datetime('now', 'localtime', '-100 days'), 'A', datetime('now', 'localtime', '-100 days'));
INSERT INTO zast VALUES (101, 2, 'ABC-1234', 'Herrenhemd blau', '4012345000017', '4300000000011', '4300000000011', 'DE', 'Nordwind', 'HW27', 'blau', 1,
    '2027-09-30', datetime('now', 'localtime', '-1 days'), 'A', datetime('now', 'localtime', '-2 days'));
INSERT INTO zast VALUES (102, 1, 'ABC-5678', 'Damenbluse weiss', '4012345000024', '4300000000011', '4300000000022', 'DE', 'Nordwind', 'FS27', 'weiss', 0,
    '2027-03-31', datetime('now', 'localtime', '-30 days'), 'B', datetime('now', 'localtime', '-200 days'));
INSERT INTO zast VALUES (103, 2, 'SH-200', 'Sneaker schwarz', '4012345000031', '4300000000022', '4300000000022', 'AT', 'Laufwerk', 'HW27', 'schwarz', 1,
    '2027-09-30', datetime('now', 'localtime', '-10 days'), 'C', datetime('now', 'localtime', '-5 days'));
INSERT INTO zast VALUES (104, 2, 'SH-200', 'Sneaker weiss', '4012345000048', '4300000000022', '4300000000022', 'AT', 'Laufwerk', 'HW27', 'weiss', 0,
    '2027-09-30', datetime('now', 'localtime', '-10 days'), 'C', datetime('now', 'localtime', '-90 days'));
INSERT INTO schaufenster VALUES ('10001', 101, 2, datetime('now', 'localtime', '-1 days'));
INSERT INTO schaufenster VALUES ('10001', 102, 1, datetime('now', 'localtime', '-40 days'));
INSERT INTO bild VALUES ('4012345000017', X'89504E470D0A1A0A', 0);
INSERT INTO bild VALUES ('4012345000031', X'FFD8FFE0', 1);
INSERT INTO lanvoro_benutzer VALUES ('10001', 'anna');
