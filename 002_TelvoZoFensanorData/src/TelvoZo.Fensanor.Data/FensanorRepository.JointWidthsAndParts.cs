using System;
using System.Data;
using System.Data.OleDb;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Collections;
using DbReaderHelpers;

namespace TelvoZo.Fensanor.Data
{
    /// <summary>
    /// Provides read-only access to the DowelSytemElementBank as well as read and write access to profiles.
    /// </summary>
    public partial class FensanorRepository : ICountryRepository, IMaterialRepository, IDowelSystemElementRepository
    {
        #region Hilfsmethoden zum lesen der Daten aus der Datenbank

        /// <summary>
        /// Erlaubte Maulweitenbereiche sowie die Montageabstände aus der Datenbank ziehen
        /// </summary>
        /// <param name="dbConnection">Verbindung zur Datenbank</param>
        /// <param name="id">ID der Maulweite aus der DB(aus DowelSystemElementJointWidthRange)</param>
        /// <param name="dowelSystemElement">Auszufüllendes DSE, an dem die JointWidths dann gesetzt werden sollen</param>
        protected void LoadJointWidthRangeData(OleDbConnection dbConnection, int id, DowelSystemElement dowelSystemElement)
        {
            OleDbCommand dbCountryCommand;
            Range<double> jointWidthRange, stdJointWidthRange;

            // Verbindung öffnen, falls sie noch geschlossen ist
            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }

            // zugehöriges DB-Kommando erstellen
            using (OleDbCommand dbCommand = (OleDbCommand)dbConnection.CreateCommand())
            {
                // SQL-Statement und DSE-ID festlegen
                dbCommand.CommandText = "SELECT * FROM JointWidthRange WHERE ID = @Id";
                dbCommand.Parameters.AddWithValue("@ID", id);

                // SQL ausführen
                using (OleDbDataReader dbReader = (OleDbDataReader)dbCommand.ExecuteReader())
                {
                    // Ausgelesene Kombinationen hinzufügen
                    if (dbReader.Read())
                    {
                        jointWidthRange = new Range<double>(
                            dbReader.GetDoubleOrNaN("MinJointWidth", double.NaN),
                            dbReader.GetDoubleOrNaN("MaxJointWidth", double.NaN));
                        stdJointWidthRange = new Range<double>(
                            dbReader.GetDoubleOrNaN("MinJointWidthStandard", double.NaN), 
                            dbReader.GetDoubleOrNaN("MaxJointWidthStandard", double.NaN));
                        dowelSystemElement.SetJointWidthRange(jointWidthRange);
                        dowelSystemElement.SetStandardJointWidthRange(stdJointWidthRange);
                    }
                }
            }
            
            // SQL-Kommando anhand der dbConnection erstellen
            dbCountryCommand = (OleDbCommand)dbConnection.CreateCommand();

            try
            {
                // SQL-Statement und DSE-ID festlegen
                dbCountryCommand.CommandText = "SELECT * FROM JointWidthRangeCountrySpecific WHERE JointWidthRangeID = @Id";
                dbCountryCommand.Parameters.AddWithValue("@ID", id);

                // SQL ausführen
                using (OleDbDataReader dbReader = (OleDbDataReader)dbCountryCommand.ExecuteReader())
                {
                    // Ausgelesene Kombinationen hinzufügen
                    while (dbReader.Read())
                    {
                        Country country = GetCountry(dbReader.GetIntOrDefault("CountryID", -1));

                        jointWidthRange = new Range<double>(
                            dbReader.GetDoubleOrNaN("MinJointWidth", double.NaN),
                            dbReader.GetDoubleOrNaN("MaxJointWidth", double.NaN));
                        stdJointWidthRange = new Range<double>(
                            dbReader.GetDoubleOrNaN("MinJointWidthStandard", double.NaN),
                            dbReader.GetDoubleOrNaN("MaxJointWidthStandard", double.NaN));



                        dowelSystemElement.SetJointWidthRange(country, jointWidthRange);
                        dowelSystemElement.SetStandardJointWidthRange(country, stdJointWidthRange);

                    }
                }

            }
            finally
            {
                dbCountryCommand.Dispose();
            }
        }

        /// <summary>
        /// Erstellt ein AnchorBody-Objekt aus den DB-Werten
        /// </summary>
        /// <param name="dbConnection"> Verbindung zur Datenbank</param>
        /// <param name="id">ID des Ankerkörpers aus der DB</param>
        /// <returns>AnchorBody-Objekt</returns>
        protected AnchorBody ReadAnchorBody(OleDbConnection dbConnection, int id)
        {
            AnchorBody result;

            // Verbindung öffnen, falls sie noch geschlossen ist
            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }

            // zugehöriges DB-Kommando erstellen
            using (OleDbCommand dbCommand = (OleDbCommand)dbConnection.CreateCommand())
            {
                // SQL-Statement und ID festlegen
                dbCommand.CommandText = "SELECT * FROM AnchorBody WHERE ID = @Id";
                dbCommand.Parameters.AddWithValue("@ID", id);

                // SQL ausführen
                using (OleDbDataReader dbReader = (OleDbDataReader)dbCommand.ExecuteReader())
                {
                    // Ausgelesenen Ankerkörper erstellen
                    if (dbReader.Read())
                    {
                        result = new AnchorBody();
                        result.Id = dbReader.GetIntOrDefault("ID", -1);
                        result.Material = GetMaterial(dbReader.GetIntOrDefault("MaterialID", -1));
                        result.BarDiameter = dbReader.GetDoubleOrNaN("BarDiameter", double.NaN);
                        result.EmbedmentLength = dbReader.GetDoubleOrNaN("EmbedmentLength", double.NaN);
                        result.SupportWidth = dbReader.GetDoubleOrNaN("SupportWidth", double.NaN);
                    }

                    // im Fehlerfall null zurückliefern
                    else
                    {
                        result = null;
                    }
                }
            }

            // den erstellten Ankerkörper zurückliefern.
            return result;
        }

        /// <summary>
        /// Erstellt ein Betonklasse-Objekt mit Hilfe der DB-Werte
        /// </summary>
        /// <param name="dbConnection">DB-Connection</param>
        /// <param name="id">Betonklassen-ID</param>
        /// <returns>Betonklasse-Objekt</returns>
        protected ConcreteClass ReadConcreteClass(OleDbConnection dbConnection, int id)
        {
            ConcreteClass result;

            // Verbindung öffnen, falls sie noch geschlossen ist
            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }

            // zugehöriges DB-Kommando erstellen
            using (OleDbCommand dbCommand = (OleDbCommand)dbConnection.CreateCommand())
            {
                // SQL-Statement und ID festlegen
                dbCommand.CommandText = "SELECT * FROM ConcreteClass WHERE ID = @Id";
                dbCommand.Parameters.AddWithValue("@ID", id);

                // SQL ausführen
                using (OleDbDataReader dbReader = (OleDbDataReader)dbCommand.ExecuteReader())
                {
                    // Ausgelesene Betonklasse erstellen
                    if (dbReader.Read())
                    {
                        result = new ConcreteClass();
                        result.Id = dbReader.GetIntOrDefault("ID", -1);
                        result.Name = dbReader.GetStringOrDefault("Name");
                        result.MeanCylinderCompressiveStrength = dbReader.GetDoubleOrNaN("MeanCylinderCompStrength", double.NaN);
                        result.CharCylinderCompressiveStrength = dbReader.GetDoubleOrNaN("CharCylinderCompStrength", double.NaN);
                        result.ModulusOfElasticity = dbReader.GetDoubleOrNaN("ModElasticity", double.NaN);
                    }

                    // im Fehlerfall null zurückliefern
                    else
                    {
                        result = null;
                    }
                }
            }

            // die erstellte Betonklasse zurückliefern.
            return result;
        }
        #endregion
    }
}
