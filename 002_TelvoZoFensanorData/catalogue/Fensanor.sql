-- Catalogue of the dowel system elements, countries and materials that FensanorRepository reads.
-- The build makes the database file Fensanor.mdb from this text (sqlite3 Fensanor.mdb < Fensanor.sql).
-- Lengths in mm, strengths and moduli in N/mm², forces in N (as the calculation reads them), angles in degrees, prices in EUR.
-- Country.IsoCountryCode 'AS' is Australia, as the program compares it. The Sollabex link tables hold '' for "no
-- country-specific name": their reader takes CountrySpecificName as a plain string.
-- The design reads FrictionFactorSt* as factors on the dowel's steel shear resistance (sliding in the sleeve), the acoustic
-- box's SupportLength as an addition to the dowel's lever arm and its BearingCapacityElastomer as a cap on the element's load.

CREATE TABLE Material (ID INTEGER PRIMARY KEY, Name TEXT, Type TEXT, ModElasticity DOUBLE, UltTensileStrength DOUBLE, YieldStrength DOUBLE);
INSERT INTO Material VALUES
 (1, 'B500B', 'NS', 200000, 550, 500),
 (2, '1.4362', 'SS', 200000, 650, 400),
 (3, '1.4462', 'SS', 200000, 800, 650),
 (4, 'PE-HD', 'PL', 1000, 25, 20),
 (5, 'S355', 'NS', 210000, 490, 355);

CREATE TABLE ConcreteClass (ID INTEGER PRIMARY KEY, Name TEXT, MeanCylinderCompStrength DOUBLE, CharCylinderCompStrength DOUBLE, ModElasticity DOUBLE);
INSERT INTO ConcreteClass VALUES
 (1, 'C20/25', 28, 20, 30000),
 (2, 'C25/30', 33, 25, 31000),
 (3, 'C30/37', 38, 30, 33000),
 (4, 'C35/45', 43, 35, 34000),
 (5, 'C40/50', 48, 40, 35000),
 (6, 'N25', 33, 25, 26700),
 (7, 'N32', 40, 32, 30100),
 (8, 'N40', 48, 40, 32800);

CREATE TABLE Country (ID INTEGER PRIMARY KEY, Name TEXT, IsoCountryCode TEXT,
 MaterialSafetyFactorConcrete DOUBLE, MaterialSafetyFactorReinforcement DOUBLE, MaterialSafetyFactorSteel DOUBLE,
 CompStrutStressStateFactor DOUBLE, SafetyFactorPermLoad DOUBLE, ReductionFactorPermLoad DOUBLE, SafetyFactorVarLoad DOUBLE,
 ReductionFactorVarLoad DOUBLE, ShearCrackRedFactor DOUBLE, ShearCapacityReductionFactor DOUBLE, MaxLongReinfPercentage DOUBLE,
 ReductionFactorConcreteMaterial DOUBLE, BetaFactorPunchingOuterSupport DOUBLE, BetaFactorPunchingInnerSupport DOUBLE,
 ReinfBarDiameterFactorLe32 DOUBLE, ReinforcementMaterial INTEGER,
 MfoCompanyName TEXT, MfoContactPerson TEXT, MfoStreet TEXT, MfoPostalCode TEXT, MfoCity TEXT, MfoCountry TEXT,
 MfoPhoneNumber TEXT, MfoFaxNumber TEXT, MfoEmail TEXT, HomepageURL TEXT, TenderTextsURL TEXT, TechDocsURL TEXT,
 CharLongReinfShearResistanceConst DOUBLE, CharPunchingResistanceConst DOUBLE,
 FrictionFactorCoLongitudinal DOUBLE, FrictionFactorStLongitudinal DOUBLE, FrictionFactorCoLateral DOUBLE, FrictionFactorStLateral DOUBLE,
 BondConditionFactorGood DOUBLE, BondConditionFactorPoor DOUBLE, CompStrutAngle DOUBLE, MinShearResistanceFactor DOUBLE);
INSERT INTO Country VALUES
 (1, 'Germany', 'DE', 1.5, 1.15, 1.1, 1.0, 1.35, 1.0, 1.5, 1.0, 0.6, 1.0, 0.02, 0.85, 1.4, 1.15, 1.0, 1,
  'TelvoZo Deutschland GmbH', 'Technik', 'Industriestrasse 12', '70565', 'Stuttgart', 'Deutschland',
  '+49 711 000000', '+49 711 000001', 'technik@telvozo.example', 'https://www.telvozo.example/de', 'https://www.telvozo.example/de/ausschreibung', 'https://www.telvozo.example/de/technik',
  0.15, 0.18, 0.6, 0.9, 0.6, 0.8, 1.0, 0.7, 40, 0.035),
 (2, 'Austria', 'AT', 1.5, 1.15, 1.1, 1.0, 1.35, 1.0, 1.5, 1.0, 0.6, 1.0, 0.02, 1.0, 1.4, 1.15, 1.0, 1,
  'TelvoZo Austria GmbH', 'Technik', 'Gewerbepark 3', '1230', 'Wien', 'Österreich',
  '+43 1 0000000', '+43 1 0000001', 'technik@telvozo.example', 'https://www.telvozo.example/at', 'https://www.telvozo.example/at/ausschreibung', 'https://www.telvozo.example/at/technik',
  0.18, 0.18, 0.6, 0.9, 0.6, 0.8, 1.0, 0.7, 45, 0.035),
 (3, 'Switzerland', 'CH', 1.5, 1.15, 1.05, 1.0, 1.35, 1.0, 1.5, 1.0, 0.55, 1.0, 0.02, 1.0, 1.4, 1.15, 1.0, 1,
  'TelvoZo Schweiz AG', 'Technik', 'Bahnhofstrasse 5', '8001', 'Zürich', 'Schweiz',
  '+41 44 000 00 00', '+41 44 000 00 01', 'technik@telvozo.example', 'https://www.telvozo.example/ch', 'https://www.telvozo.example/ch/ausschreibung', 'https://www.telvozo.example/ch/technik',
  0.18, 0.18, 0.6, 0.9, 0.6, 0.8, 1.0, 0.7, 45, 0.035),
 (4, 'Australia', 'AS', 1.5, 1.15, 1.1, 1.0, 1.2, 1.0, 1.5, 1.0, 0.6, 0.7, 0.02, 1.0, 1.4, 1.15, 1.0, 1,
  'TelvoZo Australia Pty Ltd', 'Engineering', '1 Harbour Street', '2000', 'Sydney', 'Australia',
  '+61 2 0000 0000', '+61 2 0000 0001', 'engineering@telvozo.example', 'https://www.telvozo.example/au', 'https://www.telvozo.example/au/specifications', 'https://www.telvozo.example/au/technical',
  0.18, 0.18, 0.6, 0.9, 0.6, 0.8, 1.0, 0.7, 45, 0.035),
 (5, 'Hungary', 'HU', 1.5, 1.15, 1.1, 1.0, 1.35, 1.0, 1.5, 1.0, 0.6, 1.0, 0.02, 1.0, 1.4, 1.15, 1.0, 1,
  'TelvoZo Hungary Kft.', 'Műszaki', 'Fő utca 1', '1011', 'Budapest', 'Magyarország',
  '+36 1 000 0000', '+36 1 000 0001', 'technik@telvozo.example', 'https://www.telvozo.example/hu', 'https://www.telvozo.example/hu/kiiras', 'https://www.telvozo.example/hu/muszaki',
  0.18, 0.18, 0.6, 0.9, 0.6, 0.8, 1.0, 0.7, 45, 0.035),
 (6, 'Czech Republic', 'CZ', 1.5, 1.15, 1.1, 1.0, 1.35, 1.0, 1.5, 1.0, 0.6, 1.0, 0.02, 1.0, 1.4, 1.15, 1.0, 1,
  'TelvoZo CZ s.r.o.', 'Technika', 'Národní 1', '11000', 'Praha', 'Česko',
  '+420 200 000 000', '+420 200 000 001', 'technik@telvozo.example', 'https://www.telvozo.example/cz', 'https://www.telvozo.example/cz/rozpocty', 'https://www.telvozo.example/cz/technika',
  0.18, 0.18, 0.6, 0.9, 0.6, 0.8, 1.0, 0.7, 45, 0.035);

CREATE TABLE AvailableReinforcementDiameter (CountryID INTEGER, Diameter DOUBLE);
INSERT INTO AvailableReinforcementDiameter VALUES
 (1, 6), (1, 8), (1, 10), (1, 12), (1, 14), (1, 16), (1, 20), (1, 25),
 (2, 6), (2, 8), (2, 10), (2, 12), (2, 14), (2, 16), (2, 20), (2, 25),
 (3, 6), (3, 8), (3, 10), (3, 12), (3, 14), (3, 16), (3, 18), (3, 20), (3, 22), (3, 26),
 (4, 10), (4, 12), (4, 16), (4, 20), (4, 24),
 (5, 8), (5, 10), (5, 12), (5, 16), (5, 20),
 (6, 8), (6, 10), (6, 12), (6, 16), (6, 20);

CREATE TABLE Country_ConcreteClass (CountryID INTEGER, ConcreteClassID INTEGER);
INSERT INTO Country_ConcreteClass VALUES
 (1, 1), (1, 2), (1, 3), (1, 4), (1, 5),
 (2, 2), (2, 3), (2, 4), (2, 5),
 (3, 2), (3, 3), (3, 4),
 (4, 6), (4, 7), (4, 8),
 (5, 1), (5, 2), (5, 3),
 (6, 1), (6, 2), (6, 3);

CREATE TABLE JointWidthRange (ID INTEGER PRIMARY KEY, MinJointWidth DOUBLE, MaxJointWidth DOUBLE, MinJointWidthStandard DOUBLE, MaxJointWidthStandard DOUBLE);
INSERT INTO JointWidthRange VALUES
 (1, 0, 60, 10, 40),
 (2, 10, 60, 20, 40),
 (3, 0, 50, 10, 30),
 (4, 10, 40, 20, 30);

CREATE TABLE JointWidthRangeCountrySpecific (JointWidthRangeID INTEGER, CountryID INTEGER, MinJointWidth DOUBLE, MaxJointWidth DOUBLE, MinJointWidthStandard DOUBLE, MaxJointWidthStandard DOUBLE);
INSERT INTO JointWidthRangeCountrySpecific VALUES
 (1, 2, 10, 50, 20, 40),
 (1, 3, 10, 40, 20, 30),
 (3, 3, 10, 40, 10, 30);

CREATE TABLE AnchorBody (ID INTEGER PRIMARY KEY, MaterialID INTEGER, BarDiameter DOUBLE, EmbedmentLength DOUBLE, SupportWidth DOUBLE);
INSERT INTO AnchorBody VALUES
 (1, 1, 10, 200, 80),
 (2, 1, 12, 250, 100);

CREATE TABLE AcousticBox (ID INTEGER PRIMARY KEY, Name TEXT, MinSlabThicknessExc DOUBLE, AllowsUpliftForces BOOLEAN, BearingCapacityElastomer DOUBLE,
 MinDistance DOUBLE, MinEdgeDistance DOUBLE, MinSlabThickness DOUBLE, Length DOUBLE, SuspendedReinfDistance DOUBLE, SupportLength DOUBLE);
INSERT INTO AcousticBox VALUES
 (1, 'AK', 200, 0, 20000, 250, 150, 180, 300, 60, 30),
 (2, 'AK-U', 220, 1, 25000, 250, 150, 200, 300, 60, 40);

CREATE TABLE Fensanor (ID INTEGER PRIMARY KEY, Name TEXT, MaxSlabThickness DOUBLE, SleeveEmbedmentLength DOUBLE, AllowsLateralMovement BOOLEAN,
 AnchorBodyID INTEGER, SuspendedReinfMinDiameter DOUBLE, SuspendedReinfMinCount INTEGER, MinWallThickness DOUBLE, DowelDiameter DOUBLE,
 MinSlabThickness DOUBLE, AnchorBodyHeight DOUBLE, LoopMaxOuterSpacing DOUBLE, CapReinfDiameter DOUBLE, DowelCoreDiameter DOUBLE,
 CoatingMaterialID INTEGER, CoreMaterialID INTEGER, MinSlabThicknessOmitCapReinf DOUBLE, SuspendedReinfMaxDistance DOUBLE,
 MinEdgeDistanceOrtho DOUBLE, MinEdgeDistance DOUBLE, DowelEmbedmentLength DOUBLE, UnitPrice DECIMAL, JointWidthRangeID INTEGER);
INSERT INTO Fensanor VALUES
 (1, 'F 20', 400, 150, 0, 1, 10, 2, 160, 22, 160, 120, 150, 10, 20, 3, 3, 250, 100, 150, 80, 150, 38.50, 1),
 (2, 'F 20 Q', 400, 150, 1, 1, 10, 2, 160, 22, 160, 120, 150, 10, 20, 3, 3, 250, 100, 150, 80, 150, 45.90, 1),
 (3, 'F 30', 600, 200, 0, 2, 12, 2, 200, 30, 200, 160, 200, 12, 28, 3, 3, 300, 120, 200, 100, 200, 62.00, 1);

CREATE TABLE Fensanor_Country (FensanorID INTEGER, CountryID INTEGER, CountrySpecificName TEXT);
INSERT INTO Fensanor_Country VALUES
 (1, 1, NULL), (1, 2, NULL), (1, 3, 'F 20 CH'), (1, 4, NULL), (1, 5, NULL), (1, 6, NULL),
 (2, 1, NULL), (2, 2, NULL),
 (3, 1, NULL), (3, 3, NULL);

CREATE TABLE FensanorDnd (ID INTEGER PRIMARY KEY, Name TEXT, MinSlabThickness DOUBLE, RearMetalSheetLength DOUBLE, RearMetalSheetWidth DOUBLE,
 FrontMetalSheetThickness DOUBLE, RearMetalSheetConnectionHeight DOUBLE, RearMetalSheetThickness DOUBLE, DowelCoreDiameter DOUBLE,
 DowelDiameter DOUBLE, SuspendedReinfDistance DOUBLE, UnitPrice DECIMAL, JointWidthRangeID INTEGER);
INSERT INTO FensanorDnd VALUES
 (1, 'DND 20', 180, 150, 100, 4, 80, 3, 20, 22, 60, 54.00, 2),
 (2, 'DND 25', 220, 180, 120, 5, 100, 4, 25, 27, 70, 71.50, 2);

CREATE TABLE FensanorDndDesignValues (FensanorDndID INTEGER, JointWidth DOUBLE, ShearForceAmplitudeSteel DOUBLE, ShearForceBearingCapacitySteel DOUBLE);
INSERT INTO FensanorDndDesignValues VALUES
 (1, 20, 25000, 60000), (1, 40, 20000, 48000), (1, 60, 15000, 35000),
 (2, 20, 38000, 92000), (2, 40, 30000, 74000), (2, 60, 23000, 55000);

CREATE TABLE FensanorDnd_Country (FensanorDndID INTEGER, CountryID INTEGER, CountrySpecificName TEXT);
INSERT INTO FensanorDnd_Country VALUES (1, 1, NULL), (1, 2, NULL), (2, 1, NULL);

CREATE TABLE EgcodubelSleeve (ID INTEGER PRIMARY KEY, Name TEXT, AllowsLateralMovement BOOLEAN, MaterialID INTEGER);
INSERT INTO EgcodubelSleeve VALUES
 (1, 'H', 0, 2),
 (2, 'HQ', 1, 2),
 (3, 'K', 0, 4);

CREATE TABLE EgcodubelSleeve_Country (EgcodubelSleeveID INTEGER, CountryID INTEGER, CountrySpecificName TEXT);
INSERT INTO EgcodubelSleeve_Country VALUES (1, 1, NULL), (1, 2, NULL), (1, 3, 'H-CH'), (2, 1, NULL), (2, 2, NULL), (2, 3, NULL), (3, 1, NULL);

CREATE TABLE Egcodubel (ID INTEGER PRIMARY KEY, Name TEXT, DowelDiameter DOUBLE, DowelCoreDiameter DOUBLE, DowelLength DOUBLE, CoreMaterialID INTEGER,
 CoatingMaterialID INTEGER, MinSlabThickness DOUBLE, MinDowelDistance DOUBLE, SpallingFactor DOUBLE, SuspendedReinfDistance DOUBLE);
INSERT INTO Egcodubel VALUES
 (1, 'EG 20', 20, 20, 300, 3, 3, 160, 200, 1.0, 60),
 (2, 'EG 25', 25, 25, 350, 3, 3, 200, 250, 1.0, 70);

CREATE TABLE Egcodubel_EgcodubelSleeve (ID INTEGER PRIMARY KEY, EgcodubelID INTEGER, EgcodubelSleeveID INTEGER, SleeveLength DOUBLE, UnitPrice DECIMAL, JointWidthRangeID INTEGER);
INSERT INTO Egcodubel_EgcodubelSleeve VALUES
 (1, 1, 1, 160, 24.80, 3),
 (2, 1, 2, 160, 29.40, 3),
 (3, 1, 3, 160, 19.90, 3),
 (4, 2, 1, 185, 33.60, 3),
 (5, 2, 2, 185, 39.10, 3);

CREATE TABLE Egcodubel_Country (EgcodubelID INTEGER, CountryID INTEGER, CountrySpecificName TEXT);
INSERT INTO Egcodubel_Country VALUES (1, 1, NULL), (1, 2, NULL), (1, 3, NULL), (2, 1, NULL);

CREATE TABLE Sollabex (ID INTEGER PRIMARY KEY, Name TEXT, CoreMaterialID INTEGER, CoatingMaterialID INTEGER, AcousticBoxID INTEGER, DowelDiameter DOUBLE,
 DowelCoreDiameter DOUBLE, AnchorLoopCorrectionValue INTEGER, AnchorBodyHeight DOUBLE, DowelEmbedmentLength DOUBLE, LoopMaxOuterSpacing DOUBLE,
 MinDistance DOUBLE, MinSlabThickness DOUBLE, MaxSlabThickness DOUBLE, AnchorBodyID INTEGER, CapReinfDiameter DOUBLE, UnitPrice DECIMAL,
 ApplicationType TEXT, JointWidthRangeID INTEGER);
INSERT INTO Sollabex VALUES
 (1, 'SX 18', 3, 3, 1, 18, 18, 10, 140, 180, 150, 250, 180, 350, 2, 8, 89.00, 'I', 4),
 (2, 'SX 18 FT', 3, 3, 1, 18, 18, 10, 140, 180, 150, 250, 180, 350, 2, 8, 94.00, 'P', 4),
 (3, 'SX 18 U', 3, 3, 2, 18, 18, 10, 140, 180, 150, 250, 200, 350, 2, 8, 99.00, 'I', 4);

CREATE TABLE Sollabex_Country (SollabexID INTEGER, CountryID INTEGER, CountrySpecificName TEXT);
INSERT INTO Sollabex_Country VALUES (1, 1, ''), (1, 2, ''), (1, 3, ''), (2, 1, ''), (2, 2, ''), (3, 1, ''), (3, 3, '');

CREATE TABLE SollabexLight (ID INTEGER PRIMARY KEY, Name TEXT, AcousticBoxID INTEGER, ApplicationType TEXT, CoatingMaterialID INTEGER, CoreMaterialID INTEGER,
 DowelCoreDiameter DOUBLE, DowelDiameter DOUBLE, DowelLength DOUBLE, MinDistance DOUBLE, MinSlabThickness DOUBLE, MinSlabThicknessFire DOUBLE,
 SuspendedReinfDistance DOUBLE, UnitPrice DECIMAL, JointWidthRangeID INTEGER);
INSERT INTO SollabexLight VALUES
 (1, 'SXL 16', 1, 'I', 3, 3, 16, 16, 300, 250, 160, 200, 60, 59.00, 4),
 (2, 'SXL 16 FT', 1, 'P', 3, 3, 16, 16, 300, 250, 160, 200, 60, 63.00, 4);

CREATE TABLE SollabexLight_Country (SollabexLightID INTEGER, CountryID INTEGER, CountrySpecificName TEXT);
INSERT INTO SollabexLight_Country VALUES (1, 1, ''), (1, 2, ''), (2, 1, '');
