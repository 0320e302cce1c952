-- Localization database of the program (read by torronia.Toolkit.Localization.NlcLocalizationProvider).
-- The build makes the database file Fensanor.nlc from this text (sqlite3 Fensanor.nlc < Fensanor.sql).
-- Its cultures are the languages the program offers; its strings are the texts of the main window's title,
-- messages and warnings in each of them. A key missing here shows the program's own (English) text.

CREATE TABLE Locale (ID INTEGER PRIMARY KEY, LCID INTEGER);
CREATE TABLE ResourceKey (ID INTEGER PRIMARY KEY, Key TEXT, ResourceType TEXT);
CREATE TABLE StringResource (ResourceKeyID INTEGER, LocaleID INTEGER, Value TEXT);
CREATE TABLE BlobResource (ResourceKeyID INTEGER, LocaleID INTEGER, Value BLOB);

-- 1 English (United Kingdom), 2 German (Germany)
INSERT INTO Locale VALUES (1, 2057), (2, 1031);

INSERT INTO ResourceKey VALUES
 (1, 'General.FileNameNewProject', 'S'),
 (2, 'General.FileNameOrderList', 'S'),
 (3, 'General.LblProjectPosition', 'S'),
 (4, 'BusyMessage.Calculation', 'S'),
 (5, 'BusyMessage.Report', 'S'),
 (6, 'BusyMessage.DxfExport', 'S'),
 (7, 'MsgDialogCalculateAllConfirmation.Title', 'S'),
 (8, 'MsgDialogCalculateAllConfirmation.Msg', 'S'),
 (9, 'MsgDialogSaveChanges.Title', 'S'),
 (10, 'MsgDialogSaveChanges.Msg', 'S'),
 (11, 'ErrorMessage.InvalidProjectFileVersion', 'S'),
 (12, 'ErrorMessage.InvalidProjectFile', 'S'),
 (13, 'ErrorMessage.ProjectFileOpenError', 'S'),
 (14, 'ErrorMessage.ProjectFileSaveError', 'S'),
 (15, 'ErrorMessage.AppSettingsSaveError', 'S'),
 (16, 'ErrorMessage.ReportExportError', 'S'),
 (17, 'ErrorMessage.DxfExportError', 'S'),
 (18, 'WarningMessage.SpecialType', 'S'),
 (19, 'WarningMessage.UserDefinedDowelPositions', 'S'),
 (20, 'WarningMessage.JointSectionNoTransferOfLoads', 'S'),
 (21, 'WarningMessage.SlabToGirderReinforcement', 'S'),
 (22, 'WarningMessage.DeadLoadNotTakenIntoAccount', 'S');

INSERT INTO StringResource VALUES
 (1, 1, 'New Project'),
 (1, 2, 'Neues Projekt'),
 (2, 1, 'Order List'),
 (2, 2, 'Bestellliste'),
 (3, 1, 'Position'),
 (3, 2, 'Position'),
 (4, 1, 'Calculating. Please wait...'),
 (4, 2, 'Berechnung läuft. Bitte warten...'),
 (5, 1, 'Creating report. Please wait...'),
 (5, 2, 'Bericht wird erstellt. Bitte warten...'),
 (6, 1, 'Exporting to DXF. Please wait...'),
 (6, 2, 'DXF-Export läuft. Bitte warten...'),
 (7, 1, 'Calculate all positions'),
 (7, 2, 'Alle Positionen berechnen'),
 (8, 1, 'Do you really want to calculate all project positions? Manual element selections and custom dowel positions in project positions with calculated results will be lost.'),
 (8, 2, 'Wollen Sie wirklich alle Projektpositionen berechnen? Manuell gewählte Elemente und angepasste Dornpositionen in bereits berechneten Positionen gehen verloren.'),
 (9, 1, 'Save changes'),
 (9, 2, 'Änderungen speichern'),
 (10, 1, 'Do you wish to save the changes made to the current project?'),
 (10, 2, 'Wollen Sie die Änderungen am aktuellen Projekt speichern?'),
 (11, 1, 'The project file could not be opened. It was saved with a newer version of Fensanor.'),
 (11, 2, 'Die Projektdatei konnte nicht geöffnet werden. Sie wurde mit einer neueren Version von Fensanor gespeichert.'),
 (12, 1, 'The file is not a valid Fensanor project file.'),
 (12, 2, 'Die Datei ist keine gültige Fensanor-Projektdatei.'),
 (13, 1, 'The project file could not be opened.'),
 (13, 2, 'Die Projektdatei konnte nicht geöffnet werden.'),
 (14, 1, 'The project could not be saved.'),
 (14, 2, 'Das Projekt konnte nicht gespeichert werden.'),
 (15, 1, 'The application settings could not be saved.'),
 (15, 2, 'Die Programmeinstellungen konnten nicht gespeichert werden.'),
 (16, 1, 'The report could not be exported.'),
 (16, 2, 'Der Bericht konnte nicht exportiert werden.'),
 (17, 1, 'The DXF could not be exported.'),
 (17, 2, 'Die DXF-Datei konnte nicht exportiert werden.'),
 (18, 1, 'The selected element {0} is a special type. Please contact TELVOZO.'),
 (18, 2, 'Das gewählte Element {0} ist eine Sonderausführung. Bitte wenden Sie sich an TELVOZO.'),
 (19, 1, 'The dowel element spacings have to be checked.'),
 (19, 2, 'Die Abstände der Dornelemente sind zu prüfen.'),
 (20, 1, 'The loads on a joint section for which no solution is found are not automatically transmitted to other joint sections.'),
 (20, 2, 'Die Lasten eines Fugenabschnitts ohne Lösung werden nicht automatisch auf andere Fugenabschnitte übertragen.'),
 (21, 1, 'In the girder only the reinforcement for local load transmission is shown. The load transmission in the concrete element is to be verified by the structural engineer.'),
 (21, 2, 'Im Unterzug ist nur die Bewehrung für die örtliche Lasteinleitung dargestellt. Die Lastweiterleitung im Betonbauteil ist vom Tragwerksplaner nachzuweisen.'),
 (22, 1, 'The calculation will be based on the entered loads only. The dead load of the concrete elements cannot be determined by the software.'),
 (22, 2, 'Die Berechnung beruht nur auf den eingegebenen Lasten. Das Eigengewicht der Betonbauteile kann von der Software nicht ermittelt werden.');
