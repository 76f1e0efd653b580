/*
 * Stores and reads fixture type records in a local password-protected SQLite file, and keeps an
 * older luminaire table path alongside them. Each public method gets a fresh connection from the
 * base class's ConnectToDatabase. On first use, that call creates the file and both schemas
 * through the two overrides here. Each method then works through the shared DatabaseGateway and
 * closes the connection itself. Save methods first pass a schema resource string to EnsureTable
 * and then insert one parameterized row per list item. Read methods run a resource query and map
 * each row by column name.
 */
using System;
using System.Collections.Generic;
using Utility;
using DatabaseHandler;
using System.Data.SQLite;

namespace DatabaseHandler.EcoFactoryLink
{
    public class CloudDatabaseHandler : CloudDatabaseHandlerBase, ICloudDatabaseHandler
    {
        /// <summary>
        /// Runs resource string three as one non-query on the connection the base class is
        /// building, and counts a gateway result greater than -1 as success. The base class calls
        /// this right after the component-cloud schema, and a false result makes it discard the new
        /// file.
        /// </summary>
        protected override bool CreateDatabaseSchemeCpp(SQLiteConnection connection)
        {
            var createDatabaseTable = Strings.ResourceString3;

            return _databaseHandler.ExecuteNonQuery(connection, createDatabaseTable) > -1;
        }

        /// <summary>
        /// The environment only selects which database file the base class opens, release or
        /// development.
        /// </summary>
        public CloudDatabaseHandler(DatabaseEnvironment environment) : base(environment)
        {
        }

        /// <summary>
        /// FixtureTypes name changes compatible to CPP
        /// </summary>
        private const string TABLE_NAME_CPP = "Luminaire";
        private const string LUMINAIRE_COLUMN_NAME = "Name";
        private const string LUMINAIRE_COLUMN_VERSION = "Version";
        private const string LUMINAIRE_COLUMN_TIMESTAMP = "Timestamp";

        /// <summary>
        /// These names serve three roles at once: column names in the insert, parameter names after
        /// an @ prefix, and reader keys in GetFixtureTypes. Editing one therefore keeps all three
        /// in step.
        /// </summary>
        private const string TABLE_NAME = "FixtureType";
        private const string COMMERCIAL_NAME = "commercialName";
        private const string MIN_LUMEN_OUTPUT = "minLumenOutput";
        private const string MAX_LUMEN_OUTPUT = "maxLumenOutput";
        private const string NOMINAL_POWER = "nominalPower";
        private const string NOMINAL_AOC = "nominalAoc";
        private const string VARIANT = "variant";
        private const string VERSION = "version";
        private const string OEM_CUSTOM_DATA_1 = "oemCustomData1";
        private const string OEM_CUSTOM_DATA_2 = "oemCustomData2";
        private const string OEM_CUSTOM_DATA_3 = "oemCustomData3";
        private const string UID_12_NC = "uid12Nc";

        /// <summary>
        /// Ensures the table from resource string one exists, then inserts each item as its own
        /// command. The target table's name is the fixed prefix followed directly by
        /// VersionInfo.MajorMinorPatchVersion. A null ID or version is stored as an empty string,
        /// and the timestamp comes from SQLite's CURRENT_TIMESTAMP at insert time rather than from
        /// the object.
        /// </summary>
        [Obsolete] public void SaveLuminaireTypes(List<LuminaireType> luminaires)
        {
            var sqliteConnection = ConnectToDatabase();
            var createDatabase = Strings.ResourceString1;
            _databaseHandler.EnsureTable(sqliteConnection, createDatabase);

            foreach (var luminaire in luminaires)
            {
                var insertLuminaireCommand = "INSERT INTO luminaireTypes_dev_" + VersionInfo.MajorMinorPatchVersion +
                                            "(\"luminaiteId\",\"luminaireVersion\", \"timestamp\") " +
                                            "VALUES (@luminaiteId, @luminaireVersion, CURRENT_TIMESTAMP);";
                using (var command = new SQLiteCommand(insertLuminaireCommand, sqliteConnection))
                {
                    command.Parameters.AddWithValue("@luminaiteId", luminaire.IdLuminaire12Nc ?? string.Empty);
                    command.Parameters.AddWithValue("@luminaireVersion", luminaire.LuminaireVersion ?? string.Empty);
                    command.ExecuteNonQuery();
                }
            }
            sqliteConnection.Close();
        }

        /// <summary>
        /// Runs resource string ten and builds one LuminaireType per row from three columns. Only
        /// the ID, version and creation date are filled; the other properties keep their defaults.
        /// Rows written by SaveLuminaireTypes hold empty strings instead of nulls in the two text
        /// columns.
        /// </summary>
        [Obsolete] public List<LuminaireType> GetLuminaireTypes()
        {
            var sqliteConnection = ConnectToDatabase();
            var fixtureTypesRetrieved = new List<LuminaireType>();
            var selectAllFixtrueTypesCommand = Strings.ResourceString10;

            var result = _databaseHandler.ExecuteReader(sqliteConnection, selectAllFixtrueTypesCommand);
            while (result.Read())
            {
                var luminaire = new LuminaireType
                {
                    IdLuminaire12Nc = (string)result["luminaiteId"],
                    LuminaireVersion = (string)result["luminaireVersion"],
                    CreateDate = (DateTime)result["timestamp"]
                };

                fixtureTypesRetrieved.Add(luminaire);
            }

            sqliteConnection.Close();

            return fixtureTypesRetrieved;

        }

        #region V2

        /// <summary>
        /// Passes resource string two, the same text CreateDatabaseSchemeComponentCloud executes,
        /// to EnsureTable, then inserts each fixture type as its own command.
        /// </summary>
        public void SaveFixtureTypes(List<FixtureType> fixtures)
        {
            var sqliteConnection = ConnectToDatabase();
            var createDatabase = Strings.ResourceString2;
            _databaseHandler.EnsureTable(sqliteConnection, createDatabase);


            foreach (var fixtuerType in fixtures)
            {
                // Expands to INSERT INTO FixtureType with the eleven quoted column names, then
                // VALUES with the matching @-prefixed parameters, in the same order on both sides.
                // FixtureTypeId and DeviceTypes are not stored.
                var insertFixtureTypeCommand =  "INSERT INTO " + TABLE_NAME + " (\"" + 
                                                    COMMERCIAL_NAME + "\",\"" + 
                                                    MIN_LUMEN_OUTPUT + "\",\"" +
                                                    MAX_LUMEN_OUTPUT + "\",\"" +
                                                    NOMINAL_POWER + "\",\"" +
                                                    NOMINAL_AOC + "\",\"" +
                                                    VARIANT + "\",\"" +
                                                    VERSION + "\",\"" + 
                                                    OEM_CUSTOM_DATA_1 + "\",\"" +
                                                    OEM_CUSTOM_DATA_2 + "\",\"" +
                                                    OEM_CUSTOM_DATA_3 + "\",\"" +
                                                    UID_12_NC + "\") " + 
                                              "VALUES (@" + 
                                                    COMMERCIAL_NAME + ", @" +
                                                    MIN_LUMEN_OUTPUT + ", @" +
                                                    MAX_LUMEN_OUTPUT + ", @" +
                                                    NOMINAL_POWER + ", @" +
                                                    NOMINAL_AOC + ", @" +
                                                    VARIANT + ", @" +
                                                    VERSION + ", @" +
                                                    OEM_CUSTOM_DATA_1 + ", @" +
                                                    OEM_CUSTOM_DATA_2 + ", @" +
                                                    OEM_CUSTOM_DATA_3 + ", @" +
                                                    UID_12_NC + ");";
                using (var command = new SQLiteCommand(insertFixtureTypeCommand, sqliteConnection))
                {
                    // Null text properties become empty strings, while the five int properties are
                    // passed unchanged, so a default object stores zeros.
                    command.Parameters.AddWithValue("@" + COMMERCIAL_NAME, fixtuerType.CommercialName ?? string.Empty);
                    command.Parameters.AddWithValue("@" + MIN_LUMEN_OUTPUT, fixtuerType.MinLumenOutput);
                    command.Parameters.AddWithValue("@" + MAX_LUMEN_OUTPUT, fixtuerType.MaxLumenOutput);
                    command.Parameters.AddWithValue("@" + NOMINAL_POWER, fixtuerType.NominalPower);
                    command.Parameters.AddWithValue("@" + NOMINAL_AOC, fixtuerType.NominalAoc);
                    command.Parameters.AddWithValue("@" + VARIANT, fixtuerType.Variant);
                    command.Parameters.AddWithValue("@" + VERSION, fixtuerType.Version ?? string.Empty);
                    command.Parameters.AddWithValue("@" + OEM_CUSTOM_DATA_1, fixtuerType.OemCustomData1 ?? string.Empty);
                    command.Parameters.AddWithValue("@" + OEM_CUSTOM_DATA_2, fixtuerType.OemCustomData2 ?? string.Empty);
                    command.Parameters.AddWithValue("@" + OEM_CUSTOM_DATA_3, fixtuerType.OemCustomData3 ?? string.Empty);
                    command.Parameters.AddWithValue("@" + UID_12_NC, fixtuerType.Uid12Nc ?? string.Empty);
                    command.ExecuteNonQuery();
                }
            }

            sqliteConnection.Close();
        }

        /// <summary>
        /// Runs resource string nine and maps each row into a FixtureType using the shared column
        /// constants. FixtureTypeId and DeviceTypes are not read and stay null, and the list is
        /// empty when no rows come back.
        /// </summary>
        public List<FixtureType> GetFixtureTypes()
        {
            var sqliteConnection = ConnectToDatabase();
            var fixtureTypesRetrieved = new List<FixtureType>();
            var selectAllLuminariesCommand = Strings.ResourceString9;

            var result = _databaseHandler.ExecuteReader(sqliteConnection, selectAllLuminariesCommand);
            while (result.Read())
            {
                var fixtureType = new FixtureType
                {
                    CommercialName = (string) result[COMMERCIAL_NAME], 
                    MinLumenOutput = (int) result[MIN_LUMEN_OUTPUT],
                    MaxLumenOutput = (int)result[MAX_LUMEN_OUTPUT],
                    NominalPower = (int) result[NOMINAL_POWER],
                    NominalAoc = (int) result[NOMINAL_AOC],
                    Variant = (int) result[VARIANT],
                    Version = (string) result[VERSION],
                    OemCustomData1 = (string) result[OEM_CUSTOM_DATA_1],
                    OemCustomData2 = (string) result[OEM_CUSTOM_DATA_2],
                    OemCustomData3 = (string) result[OEM_CUSTOM_DATA_3],
                    Uid12Nc = (string) result[UID_12_NC]
                };

                fixtureTypesRetrieved.Add(fixtureType);
            }

            sqliteConnection.Close();

            return fixtureTypesRetrieved;
        }

        /// <summary>
        /// Runs resource string two on the new database, the same text SaveFixtureTypes later hands
        /// to EnsureTable. The base class calls this first, before the CPP schema.
        /// </summary>
        protected override bool CreateDatabaseSchemeComponentCloud(SQLiteConnection connection)
        {
            var createDatabaseTable = Strings.ResourceString2;

            return _databaseHandler.ExecuteNonQuery(connection, createDatabaseTable) > -1;
        }

        #endregion
    }
}
