namespace DatabaseHandler
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using Utility;

    /// <summary>
    /// Wraps one SQLite connection to the driver database, opened by ValidateDatabaseConnection.
    /// Each query builds its own command and reader and closes the reader before returning.
    /// </summary>
    public sealed class SqliteDatabaseHandler : ISqliteDatabaseHandler, IDisposable
    {
        private const string DATABASE = "database.db3";
        private static SqliteDatabaseHandler _instance;
        private readonly DatabaseGateway _databaseHandler;
        private System.Data.SQLite.SQLiteConnection _connection;
        private SqliteDatabaseHandler()
        {
            _databaseHandler = new DatabaseGateway();
        }

        /// <summary>
        /// Gets database's singleton instance.
        /// </summary>
        public static ISqliteDatabaseHandler Instance => _instance ?? (_instance = new SqliteDatabaseHandler());

        /// <summary>
        /// Validates database connection.
        /// </summary>
        public void ValidateDatabaseConnection()
        {
            // DatabaseFolder is joined by plain concatenation, so it must already end with a
            // directory separator.
            string databasePath = _databaseHandler.DatabaseFolder + DATABASE;
            if (!File.Exists(databasePath))
            {
                // Checking for the file first gives a FileNotFoundException naming the path,
                // instead of letting the open create or reject a missing database.
                throw new FileNotFoundException(Strings.ResourceString9, databasePath);
            }

            string connectionString =
                string.Format(CultureInfo.InvariantCulture, DatabaseGateway.DATABASE_CONNECTION_FORMAT, databasePath, DatabaseGateway.DATABASE_PASSWORD);
            // Every query method relies on this connection, so this must run before them.
            // CheckDatabaseConnection guards most of them.
            _connection = _databaseHandler.OpenConnection(connectionString);
        }

        /// <summary>
        /// Gets the device id and the data container file of the first device matching the given values.
        /// </summary>
        /// <param name="deviceName">Device name.</param>
        /// <param name="version">Version.</param>
        /// <param name="protocol">Protocol.</param>
        /// <returns>Device information in DataTable type.</returns>
        public DataTable GetDeviceIdAndDataContainerFile(string deviceName, string version, string protocol)
        {

            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);

            StringBuilder commandText = new StringBuilder();
            commandText.Append("SELECT device.deviceId, device.dataContainerFile, supportedDevice.protocolId FROM device");
            commandText.Append(" INNER JOIN supportedDevice ON device.deviceId = supportedDevice.deviceId");
            commandText.Append(" WHERE device.name = @deviceName");

            commandText.Append(" AND  supportedDevice.version = @version");

            commandText.Append(" AND supportedDevice.protocol = @protocol");

            // COLLATE NOCASE here binds to the last comparison only. The protocol match ignores
            // case while the name and version matches stay case-sensitive.
            commandText.Append(" COLLATE NOCASE");

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);
            cmd.Parameters.Add("@deviceName", DbType.String).Value = deviceName;
            cmd.Parameters.Add("@version", DbType.String).Value = version;
            cmd.Parameters.Add("@protocol", DbType.String).Value = protocol;

            var dataTable = new DataTable();
            dataTable.Locale = CultureInfo.InvariantCulture;
            
                dataTable.Columns.Add("deviceId", typeof(int));
  
                dataTable.Columns.Add("dataContainerFile", typeof(string));

                dataTable.Columns.Add("protocolId", typeof(int));


            System.Data.SQLite.SQLiteDataReader dataReader = cmd.ExecuteReader();
            
            // Only the first matching row is copied, so the table holds either one row or none
            // when nothing matches.
            if (dataReader.Read())
            {
                
                    int deviceId = Convert.ToInt32(dataReader["deviceId"], CultureInfo.InvariantCulture);
  
                // The cast expects a BLOB. ASCII decoding turns any byte above 127 into '?', so
                // the container must be plain 7-bit text.
                var container = System.Text.Encoding.ASCII.GetString((byte[])dataReader["dataContainerFile"]);
                    dataTable.Rows.Add(deviceId, container, dataReader["protocolId"]);
  
            }

            dataReader.Close();
                return dataTable;
        }

        /// <summary>
        /// For a given deviceid, method returns whether the device supports traceability,
        /// oem read out protection and firmware update.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="supportsTraceability">OUT: if true, the device supports traceability feature in engineering access level.</param>
        /// <param name="supportsOemReadoutProtection">OUT: if true, the device supports oem read out protection feature in engineering access level.</param>
        /// <param name="supportsFirmwareUpdate">OUT: if true, the device supports firmware upgrade function.</param>
        public void GetDeviceProperties(int deviceId, ref bool supportsTraceability, ref bool supportsOemReadoutProtection, ref bool supportsFirmwareUpdate)
        {
            // Each flag is a separate query; a feature missing for the device reads as false.
            supportsTraceability = this.Find(deviceId, ConstantsUtility.TraceabilityFeatureEngineering);
            supportsOemReadoutProtection = this.Find(deviceId, ConstantsUtility.OemReadoutProtectionFeatureEngineering);
            supportsFirmwareUpdate = this.Find(deviceId, ConstantsUtility.DeviceMemoryFeature);
        }

        /// <summary>
        /// For the given device id the method determines if it supports firmware update and
        /// if firmware update feature requires any password and level.
        /// </summary>
        /// <param name="deviceId">Specifies device for which check needs to be performed.</param>
        /// <param name="firmwareUpdateLevelId">Specifies the level id the device requires
        /// for firmware update.</param>
        /// <param name="firmwareUpdatePassword">Specifies password the device requires for
        /// firmware updated.</param>
        /// <returns>True if device supports firmware update; otherwise false.</returns>
        public bool GetFirmwareUpdateAccessLevel(
            int deviceId,
            ref int firmwareUpdateLevelId,
            ref string firmwareUpdatePassword)
        {
            // Firmware update counts as available only when the memory feature is provided and has
            // both a level and a password.
            return this.Find(deviceId, ConstantsUtility.DeviceMemoryFeature, out firmwareUpdateLevelId, out firmwareUpdatePassword);
        }

        /// <summary>
        /// For the given device id returns the engineering features and
        /// properties (editable, min, max, and default) if any.
        /// </summary>
        /// <param name="deviceId">Specifies the device for features are requested.</param>
        /// <param name="protocol">Specifies the protocol for which features are requested.</param>
        /// <returns>DataTable containing list of engineering features along
        /// with properties (editable, min, max, default) if any.</returns>
        public DataTable GetFeaturesForDeviceEngineering(int deviceId, string protocol)
        {
            return this.Find(deviceId, protocol, "engineering");
        }

        /// <summary>
        /// For the given device id returns the expert features and
        /// properties (editable, min, max, and default) if any.
        /// </summary>
        /// <param name="deviceId">Specifies the device for features are requested.</param>
        /// <param name="protocol">Specifies the protocol for which features are requested.</param>
        /// <returns>DataTable containing list of expert features along
        /// with properties (editable, min, max, default) if any.</returns>
        public DataTable GetFeaturesForDeviceExpert(int deviceId, string protocol)
        {
            return this.Find(deviceId, protocol, "expert");
        }

        /// <summary>
        /// Returns the feature type of the features.
        /// </summary>
        /// <returns>DataTable containing feature type of the features.</returns>
        public DataTable GetFeatureTypeByFeatures()
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            StringBuilder query = new StringBuilder();
            
            // DISTINCT collapses repeats produced when several features share one featureType.
            query.Append("SELECT DISTINCT featureType.featureId, featureType.featureGroup, feature.description as featureName FROM featureType");
            
            query.Append(" INNER JOIN feature");
            
            query.Append(" ON featureType.featureType = feature.featureType");
            
            // Features with level 0 or below, or a NULL level, are left out.
            query.Append(" WHERE feature.level > 0");

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(query.ToString(), _connection);

            System.Data.DataTable dt = new System.Data.DataTable();

            dt.Columns.Add(new System.Data.DataColumn("featureGroup", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("featureId", typeof(int)));

            dt.Columns.Add(new System.Data.DataColumn("featureName", typeof(string)));

            System.Data.SQLite.SQLiteDataReader sqlReader = cmd.ExecuteReader();

            while (sqlReader.Read())
            {
                dt.Rows.Add(sqlReader["featureGroup"], sqlReader["featureId"], sqlReader["featureName"]);
            }

            sqlReader.Close();
            return dt;
        }

        /// <summary>
        /// For the given device id returns an XML structure corresponding to the device diagnostics.
        /// </summary>
        /// <param name="deviceId">Specifies id of the device for which diagnostics is required.</param>
        /// <returns>An XML structure corresponding to the device diagnostics.</returns>
        public string GetDiagnosticsFileForDevice(int deviceId)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);

            StringBuilder commandText = new StringBuilder();
            commandText.Append("SELECT diagnosticsFile FROM device WHERE deviceId = @deviceId");
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);
            cmd.Parameters.Add("@deviceId", DbType.Int32).Value = deviceId;

            System.Data.SQLite.SQLiteDataReader dataReader = cmd.ExecuteReader();

            string diagnosticsFileContents = null;

            if (dataReader.Read())
                if (!(dataReader["diagnosticsFile"] is DBNull))
                    diagnosticsFileContents = Encoding.UTF8.GetString((byte[])dataReader["diagnosticsFile"]);

            dataReader.Close();

            return diagnosticsFileContents;
        }

        /// <summary>
        /// Returns all supported drivers from database.
        /// </summary>
        /// <param name="profile">Current loaded profile.</param>
        /// <returns>Datatable containing all supported drivers.</returns>
        public DataTable GetSupportedDrivers(ApplicationProfile profile)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            StringBuilder query = new StringBuilder();
            
            query.Append("SELECT device.deviceId, supportedDevice.protocolId, device.name AS driverName, supportedDevice.version, device.deviceType, device.loaderType, supportedDevice.protocol, device.profile, device.twelveNc, device.dateAdded");
            
            query.Append(" FROM device");
            
            query.Append(" INNER JOIN supportedDevice ON device.deviceId = supportedDevice.deviceId");
            
            if (profile == ApplicationProfile.All)
            {
                // This condition matches every device whose profile is not NULL; other profiles
                // keep only devices with profile 1 or higher.
                query.Append(" WHERE device.profile >= device.profile");
            }
            else
            {
                query.Append(" WHERE device.profile >= 1");
            }

            query.Append(" ORDER BY device.name COLLATE NOCASE");

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(query.ToString(), _connection);
            System.Data.DataTable dt = new System.Data.DataTable();

            dt.Columns.Add(new System.Data.DataColumn("deviceId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("protocolId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("driverName", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("version", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("deviceType", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("loaderType", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("protocol", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("profile", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("twelveNc", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("dateAdded", typeof(DateTime)));

            System.Data.SQLite.SQLiteDataReader sqlReader = cmd.ExecuteReader();

            while (sqlReader.Read())
            {
                System.Data.DataRow newRow = dt.NewRow();
                newRow["deviceId"] = sqlReader["deviceId"];
                newRow["protocolId"] = sqlReader["protocolId"];
                newRow["driverName"] = sqlReader["driverName"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["driverName"];
                newRow["version"] = sqlReader["version"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["version"];
                newRow["deviceType"] = sqlReader["deviceType"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["deviceType"];
                newRow["loaderType"] = sqlReader["loaderType"];
                // Devices stored under "LPC80x" are shown as "LPC". The protocol queries map "LPC"
                // back, so the two spellings must stay in step.
                newRow["protocol"] = sqlReader["protocol"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : (sqlReader["protocol"].Equals("LPC80x") ? "LPC" : sqlReader["protocol"]);
                newRow["profile"] = sqlReader["profile"];
                newRow["twelveNc"] = sqlReader["twelveNc"];
                // Convert.ToDateTime throws if dateAdded is NULL or not a parseable date, which
                // aborts the whole listing.
                newRow["dateAdded"] = Convert.ToDateTime(sqlReader["dateAdded"]);
                dt.Rows.Add(newRow);
            }

            sqlReader.Close();

            return dt;
        }

        /// <summary>
        /// Returns all supported drivers from database along with supported features.
        /// </summary>
        /// <param name="profile">Current loaded profile.</param>
        /// <returns>Datatable containing all supported drivers with supported features.</returns>
        public DataTable GetSupportedDriversAndItsSupportedFeatures(ApplicationProfile profile)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            StringBuilder query = new StringBuilder();
            
            query.Append("SELECT device.deviceId, supportedDevice.protocolId, supportedDevice.version, device.deviceType, supportedDeviceFirmwareUpdate.updateScript, device.loaderType, supportedDevice.protocol, deviceFeatureAccessLevelCurrent.featureId, deviceFeatureAccessLevelCurrent.engineeringLevelId, device.dateAdded, device.name");
            
            query.Append(" FROM device");
            
            query.Append(" INNER JOIN supportedDevice ON device.deviceId = supportedDevice.deviceId");
            
            // The two LEFT JOINs can multiply rows. A device appears once per combination of
            // firmware-update script and feature access level row, and once with NULLs when
            // neither exists.
            query.Append(" LEFT JOIN supportedDeviceFirmwareUpdate ON device.deviceId = supportedDeviceFirmwareUpdate.deviceId");

            query.Append(" LEFT JOIN deviceFeatureAccessLevelCurrent ON device.deviceId = deviceFeatureAccessLevelCurrent.deviceId");
            
            if (profile == ApplicationProfile.All)
            {
                // Same as in GetSupportedDrivers: the All profile matches every device with a
                // non-NULL profile.
                query.Append(" WHERE device.profile >= device.profile");
            }
            else
            {
                query.Append(" WHERE device.profile >= 1");
            }

            query.Append(" ORDER BY device.name");

            query.Append(" COLLATE NOCASE");

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(query.ToString(), _connection);
            System.Data.DataTable dt = new System.Data.DataTable();

            dt.Columns.Add(new System.Data.DataColumn("DeviceId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("ProtocolId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("Version", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("DeviceType", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("UpdateScript", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("LoaderType", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("Protocol", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("FeatureId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("EngineeringLevelId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("DateAdded", typeof(DateTime)));

            dt.Columns.Add(new System.Data.DataColumn("DriverName", typeof(string)));
            System.Data.SQLite.SQLiteDataReader sqlReader = cmd.ExecuteReader();

            while (sqlReader.Read())
            {
                System.Data.DataRow newRow = dt.NewRow();
                newRow["DeviceId"] = sqlReader["DeviceId"];
                newRow["ProtocolId"] = sqlReader["ProtocolId"];
                newRow["Version"] = sqlReader["Version"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["Version"];
                newRow["DeviceType"] = sqlReader["DeviceType"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["DeviceType"];
                newRow["UpdateScript"] = sqlReader["UpdateScript"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["UpdateScript"];
                newRow["LoaderType"] = sqlReader["LoaderType"];
                newRow["Protocol"] = sqlReader["Protocol"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : (sqlReader["Protocol"].Equals("LPC80x") ? "LPC" : sqlReader["Protocol"]);
                // FeatureId and EngineeringLevelId come from a LEFT JOIN, so they may be DBNull;
                // the long columns accept that as a null cell.
                newRow["FeatureId"] = sqlReader["FeatureId"];
                newRow["EngineeringLevelId"] = sqlReader["EngineeringLevelId"];
                newRow["DateAdded"] = Convert.ToDateTime(sqlReader["DateAdded"]);
                // The reader column is "name"; the lookup by "Name" works because SQLite column
                // names are matched without regard to case here.
                newRow["DriverName"] = sqlReader["Name"];

                dt.Rows.Add(newRow);
            }

            sqlReader.Close();

            return dt;
        }

        /// <summary>
        /// Gets all supported device that supports the given protocol.
        /// </summary>
        /// <param name="protocol">Protocol for which drivers are requested.</param>
        /// <param name="profile">Current loaded profile.</param>
        /// <param name="profileVisibility">Current profile visibility.</param>
        /// <returns>Datatable containing supported drivers and its information.</returns>
        public DataTable GetSupportedDriversByProtocol(string protocol, ApplicationProfile profile, int[] profileVisibility)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);

            StringBuilder query = new StringBuilder();

            query.Append("SELECT device.deviceId, supportedDevice.protocolId, device.name AS driverName, supportedDevice.version, device.deviceType, device.loaderType, supportedDevice.protocol, device.profile, device.twelveNc");

            query.Append(" FROM device");

            query.Append(" INNER JOIN supportedDevice");

            query.Append(" ON device.deviceId = supportedDevice.deviceId");

            query.Append(" WHERE supportedDevice.protocol = @protocol");

            if (profile == ApplicationProfile.All)
            {
                // The comparison "device.profile >= device.profile" holds for every row whose
                // profile is not NULL, so the All profile applies no real profile restriction.
                query.Append(" AND device.profile >= device.profile");
            }
            else
            {
                query.Append(" AND device.profile >= 1");
            }

            // The visibility numbers are written straight into the SQL text as a comma-separated
            // list, for example {1, 3} becomes "IN(1,3)". A null or empty array gives "IN()",
            // which SQLite accepts and which matches no row, so the result is empty.
            query.Append(" AND device.profile IN(");
            query.Append(this.GetProfilesVisibility(profileVisibility));
            query.Append(")");

            query.Append(" COLLATE NOCASE");

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(query.ToString(), _connection);
            System.Data.DataTable dt = new System.Data.DataTable();

            dt.Columns.Add(new System.Data.DataColumn("DeviceId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("ProtocolId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("DriverName", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("Version", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("DeviceType", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("LoaderType", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("Protocol", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("Profile", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("TwelveNc", typeof(long)));
            cmd.Parameters.Add("@protocol", DbType.String);
            // The caller passes "LPC" while the database stores "LPC80x". Here protocol must not
            // be null, because Equals is called on it.
            cmd.Parameters["@protocol"].Value = (protocol.Equals("LPC") ? "LPC80x" : protocol);
            System.Data.SQLite.SQLiteDataReader sqlReader = cmd.ExecuteReader();

            while (sqlReader.Read())
            {
                System.Data.DataRow newRow = dt.NewRow();
                newRow["DeviceId"] = sqlReader["DeviceId"];
                newRow["ProtocolId"] = sqlReader["ProtocolId"];
                newRow["DriverName"] = sqlReader["DriverName"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["DriverName"];
                newRow["Version"] = sqlReader["Version"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["Version"];
                newRow["DeviceType"] = sqlReader["DeviceType"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["DeviceType"];
                newRow["LoaderType"] = sqlReader["LoaderType"];
                newRow["Protocol"] = sqlReader["Protocol"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : (sqlReader["Protocol"].Equals("LPC80x") ? "LPC" : sqlReader["Protocol"]);
                newRow["Profile"] = sqlReader["Profile"];
                newRow["TwelveNc"] = sqlReader["TwelveNc"];
                dt.Rows.Add(newRow);
            }

            sqlReader.Close();

            return dt;
        }

        /// <summary>
        /// Gets all supported device that supports the given protocol along with supported features.
        /// </summary>
        /// <param name="protocol">Protocol for which drivers are requested.</param>
        /// <param name="profile">Current loaded profile.</param>
        /// <returns>Datatable containing supported drivers and its information.</returns>
        public DataTable GetSupportedDriversAndItsFeaturesByProtocol(string protocol, ApplicationProfile profile)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            StringBuilder query = new StringBuilder();
            query.Append("SELECT device.deviceId, supportedDevice.protocolId, supportedDevice.version, device.deviceType, supportedDeviceFirmwareUpdate.updateScript, device.loaderType, supportedDevice.protocol, deviceFeatureAccessLevelCurrent.featureId, deviceFeatureAccessLevelCurrent.engineeringLevelId, device.name");
            query.Append(" FROM device");
            query.Append(" INNER JOIN supportedDevice ON device.deviceId = supportedDevice.deviceId");
            query.Append(" LEFT JOIN supportedDeviceFirmwareUpdate ON device.deviceId = supportedDeviceFirmwareUpdate.deviceId");
            query.Append(" LEFT JOIN deviceFeatureAccessLevelCurrent ON device.deviceId = deviceFeatureAccessLevelCurrent.deviceId");
            query.Append(" WHERE supportedDevice.protocol = @protocol");
            if (profile == ApplicationProfile.All)
            {
                query.Append(" AND device.profile >= device.profile");
            }
            else
            {
                query.Append(" AND device.profile >= 1");
            }

            query.Append(" COLLATE NOCASE");

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(query.ToString(), _connection);
            cmd.Parameters.Add("@protocol", DbType.String);
            // Same "LPC" to "LPC80x" translation as the other protocol queries; protocol must not
            // be null.
            cmd.Parameters["@protocol"].Value = (protocol.Equals("LPC") ? "LPC80x" : protocol);
            System.Data.SQLite.SQLiteDataReader sqlReader = cmd.ExecuteReader();
            System.Data.DataTable dt = new System.Data.DataTable();

            dt.Columns.Add(new System.Data.DataColumn("DeviceId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("ProtocolId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("Version", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("DeviceType", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("UpdateScript", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("LoaderType", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("Protocol", typeof(string)));

            dt.Columns.Add(new System.Data.DataColumn("FeatureId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("EngineeringLevelId", typeof(long)));

            dt.Columns.Add(new System.Data.DataColumn("DriverName", typeof(string)));

            while (sqlReader.Read())
            {
                System.Data.DataRow newRow = dt.NewRow();
                newRow["DeviceId"] = sqlReader["DeviceId"];
                newRow["ProtocolId"] = sqlReader["ProtocolId"];
                newRow["Version"] = sqlReader["Version"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["Version"];
                newRow["DeviceType"] = sqlReader["DeviceType"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["DeviceType"];
                newRow["UpdateScript"] = sqlReader["UpdateScript"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : sqlReader["UpdateScript"];
                newRow["LoaderType"] = sqlReader["LoaderType"];
                newRow["Protocol"] = sqlReader["Protocol"].Equals(DBNull.Value) ? ConstantsUtility.NotAvailable : (sqlReader["Protocol"].Equals("LPC80x") ? "LPC" : sqlReader["Protocol"]);
                newRow["FeatureId"] = sqlReader["FeatureId"];
                newRow["EngineeringLevelId"] = sqlReader["EngineeringLevelId"];
                newRow["DriverName"] = sqlReader["Name"];
                dt.Rows.Add(newRow);
            }

            sqlReader.Close();

            return dt;
        }

        /// <summary>
        /// Gets all access levels for the given device id.
        /// </summary>
        /// <param name="deviceId">Device id for fetching access levels.</param>
        /// <returns>Datatable containing the access levels for device.</returns>
        public DataTable GetAccessLevelsForDevice(int deviceId)
        {

            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);

            System.Data.DataTable dt = new System.Data.DataTable("deviceAccessHistory");
            dt.Columns.Add("deviceId", typeof(int));
            dt.Columns.Add("engineeringLevelId", typeof(int));
            dt.Columns.Add("password", typeof(string));
            dt.Columns.Add("description", typeof(string));

            StringBuilder commandText = new StringBuilder();
            commandText.Append("SELECT * FROM deviceAccessHistory WHERE deviceAccessHistory.deviceId = @deviceId ORDER BY deviceAccessHistory.engineeringLevelId");

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);

            cmd.Parameters.Add("@deviceId", DbType.Int32);
            cmd.Parameters["@deviceId"].Value = deviceId;

            System.Data.SQLite.SQLiteDataReader sqlReader = cmd.ExecuteReader();

            while (sqlReader.Read())
            {
                System.Data.DataRow newRow = dt.NewRow();
                newRow["deviceId"] = sqlReader["deviceId"];
                newRow["engineeringLevelId"] = sqlReader["engineeringLevelId"];
                newRow["password"] = sqlReader["password"];
                newRow["description"] = sqlReader["description"];
                dt.Rows.Add(newRow);
            }

            sqlReader.Close();

            return dt;
        }

        /// <summary>
        /// Returns feature parameters for a device.
        /// </summary>
        /// <param name="deviceId">Device Id.</param>
        /// <returns>Dictionary keyed by feature display name, holding the name and value of each parameter.</returns>
        public Dictionary<string, Dictionary<string, string>> GetFeatureParameters(int deviceId)
        {
            StringBuilder commandText = new StringBuilder();
            System.Data.SQLite.SQLiteCommand cmd;
            System.Data.SQLite.SQLiteDataReader dataReader;
            string name;
            string key;
            string value;
            Dictionary<string, Dictionary<string, string>> featureParameters = new Dictionary<string, Dictionary<string, string>>();

            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            commandText.Append("SELECT displayName, dfp.name, dfp.value from deviceFeatureParameter dfp join feature f");
            commandText.Append(" on dfp.featureId = f.featureId");
            commandText.Append(" WHERE deviceId = @deviceId");
            cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);
            cmd.Parameters.Add("@deviceId", DbType.Int32);
            cmd.Parameters["@deviceId"].Value = deviceId;
            dataReader = cmd.ExecuteReader();

            while (dataReader.Read())
            {
                name = dataReader["displayName"].ToString();
                key = dataReader["name"].ToString();
                value = dataReader["value"].ToString();

                // Parameters are grouped by feature display name, for example two rows for "Clock"
                // give one inner dictionary with two keys.
                if (!featureParameters.ContainsKey(name))
                {
                    featureParameters.Add(name, new Dictionary<string, string>());
                }

                // Dictionary.Add throws ArgumentException if the same parameter name occurs twice
                // under one display name.
                featureParameters[name].Add(key, value);
            }

            dataReader.Close();
            return featureParameters;
        }

        /// <summary>
        /// Returns parameter name and value for a given device id.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Dictionary containing name and value of device parameter.</returns>
        public Dictionary<string, string> GetDeviceParameters(int deviceId)
        {
            var dict = new Dictionary<string, string>();

            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            StringBuilder commandText = new StringBuilder();
            commandText.Append("SELECT name, value FROM deviceParameter");
            commandText.Append(" WHERE deviceId = @deviceId");

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);
            cmd.Parameters.Add("@deviceId", DbType.Int32);
            cmd.Parameters["@deviceId"].Value = deviceId;
            System.Data.SQLite.SQLiteDataReader dataReader = cmd.ExecuteReader();
            while (dataReader.Read())
            {
                string key = dataReader["name"].ToString();
                string value = dataReader["value"].ToString();
                // A parameter name repeated for the device makes Dictionary.Add throw
                // ArgumentException, so the name must be unique per device.
                dict.Add(key, value);
            }

            dataReader.Close();
            return dict;
        }

        /// <summary>
        /// Dispose device connection.
        /// </summary>
        public void Dispose()
        {
            // Closing first and then disposing releases the file handle. Clearing the singleton
            // means the next Instance access builds a new handler, which needs
            // ValidateDatabaseConnection again before any query.
            if (_connection != null && _connection.State != ConnectionState.Closed)
            {
                _connection.Close();
            }

            _connection?.Dispose();
            _instance = null;
        }

        /// <summary>
        /// Checks whether a diagnostics file is present in the database for the device.
        /// </summary>
        /// <param name="deviceId">Device id to check in database.</param>
        /// <returns>True if the device has a diagnostics file in database, else false.</returns>
        public bool IsDevicePresent(int deviceId)
        {
            bool isFilePresent = false;

            System.Data.SQLite.SQLiteCommand cmd = null;

            System.Data.SQLite.SQLiteDataReader dataReader;
            StringBuilder commandText = new StringBuilder();
            commandText.Append("SELECT device.diagnosticsFile FROM device");
            commandText.Append(" WHERE device.deviceId = @deviceId");
            cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);
            cmd.Parameters.Add("@deviceId", DbType.Int32);
            cmd.Parameters["@deviceId"].Value = deviceId;
            dataReader = cmd.ExecuteReader();

            if (dataReader.Read())
            {
                // True only when a device row exists and its diagnosticsFile is not NULL. An
                // unknown id and a device without a file both give false.
                isFilePresent = dataReader["diagnosticsFile"].Equals(DBNull.Value) ? false : true;
            }

            dataReader.Close();
            return isFilePresent;
        }

        /// <summary>
        /// Gets the device id for a given device.
        /// </summary>
        /// <param name="deviceName">The name of the device.</param>
        /// <returns>Device id of the device.</returns>
        public int GetDeviceIdByName(string deviceName)
        {
            // -1 is returned when no device has this name, so valid ids are assumed to be
            // non-negative.
            int deviceId = -1;
            System.Data.SQLite.SQLiteCommand cmd = null;

            System.Data.SQLite.SQLiteDataReader dataReader;
            StringBuilder commandText = new StringBuilder();
            commandText.Append("SELECT DISTINCT device.deviceId FROM device");
            commandText.Append(" WHERE device.name = @deviceName");
            cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);
            // The name is bound as AnsiString and compared with the column's default collation, so
            // the match is case-sensitive.
            cmd.Parameters.Add("@deviceName", DbType.AnsiString);
            cmd.Parameters["@deviceName"].Value = deviceName;
            dataReader = cmd.ExecuteReader();

            if (dataReader.Read())
            {
                deviceId = dataReader["deviceId"].Equals(DBNull.Value) ? deviceId : Convert.ToInt32(dataReader["deviceId"]);
            }

            dataReader.Close();
            return deviceId;
        }

        /// <summary>
        /// Gets the device information for the specified device id.
        /// </summary>
        /// <param name="deviceId">Specifies device id for which device information needs to be retrieved.</param>
        /// <returns>A structure containing device information for a device corresponding to the specified device id.</returns>
        public DatabaseDeviceInfo GetDeviceInformationByDeviceId(int deviceId)
        {
            return GetDeviceInformationByDeviceId(deviceId, true);
        }

        /// <summary>
        /// Gets the device information for the specified device id.
        /// </summary>
        /// <param name="deviceId">Specifies device id for which device information needs to be retrieved.</param>
        /// <param name="allProtocols">When true, returns all supported protocols for the specified device id,
        /// when false, returns the first protocol read from the database.</param>
        /// <returns>A structure containing device information for a device corresponding to the specified device id.</returns>
        public DatabaseDeviceInfo GetDeviceInformationByDeviceId(int deviceId, bool allProtocols)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(_connection);
            StringBuilder commandText = new StringBuilder();

            commandText.Append("SELECT deviceId, name, version, protocol, twelveNc ");
            commandText.Append("FROM supportedDeviceDetailsView WHERE deviceId = @deviceId ");

            DatabaseDeviceInfo deviceInformation = new DatabaseDeviceInfo();
            // Ordering by protocolId makes the LIMIT 1 choice deterministic: the lowest protocolId
            // wins. Only the first row is read even when allProtocols is true.
            string command = "ORDER BY protocolId";
            if (!allProtocols)
            {
                command += " LIMIT 1";
            }

            commandText.Append(command);

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);
            cmd.Parameters.Add("@deviceId", DbType.Int32);
            cmd.Parameters["@deviceId"].Value = deviceId;
            System.Data.SQLite.SQLiteDataReader dataReader = cmd.ExecuteReader();

            // When no row matches, or deviceId is NULL, the returned DatabaseDeviceInfo keeps its
            // default field values. Callers cannot tell a missing device apart by an exception.
            if (dataReader.Read() && !dataReader["deviceId"].Equals(DBNull.Value))
            {
                deviceInformation.Name = dataReader["name"].ToString();
                deviceInformation.Version = dataReader["version"].ToString();
                // Stored "LPC80x" is reported as "LPC", the same mapping the driver-list queries
                // apply.
                deviceInformation.Protocol = dataReader["protocol"].ToString().Equals("LPC80x") ? "LPC" : dataReader["Protocol"].ToString();
                deviceInformation.TwelveNc = dataReader["twelveNc"].ToString();
            }

            // A twelveNc that reads back as exactly six characters is widened to twelve by
            // prefixing six copies of the ConstantsUtility.Zero character. For example, "123456"
            // becomes the zero character six times followed by "123456". Values of any other
            // length are left as read.
            if (!string.IsNullOrEmpty(deviceInformation.TwelveNc) && deviceInformation.TwelveNc.Length == 6)
            {
                // Convert.ToChar on a string requires exactly one character, so
                // ConstantsUtility.Zero must be a single-character string.
                deviceInformation.TwelveNc = string.Empty.PadLeft(6, Convert.ToChar(ConstantsUtility.Zero)) + deviceInformation.TwelveNc;
            }

            dataReader.Close();
            return deviceInformation;
        }

        /// <summary>
        /// Returns data table containing val of the data reader.
        /// </summary>
        /// <param name="commandText">Sql command containing query.</param>
        /// <param name="connection">Connection instance.</param>
        /// <param name="parameters">Parameters used by the query.</param>
        /// <returns>DataTable containing result of executing the sql command.</returns>
        private static DataTable GetDataTable(string commandText, System.Data.SQLite.SQLiteConnection connection, params System.Data.SQLite.SQLiteParameter[] parameters)
        {
            DatabaseHandlerUtility.CheckDatabaseConnection(connection);
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(commandText, connection);
            cmd.Parameters.AddRange(parameters);
            System.Data.SQLite.SQLiteDataReader dataReader = cmd.ExecuteReader();
            // The column order here must match the argument order of the Rows.Add call below,
            // because the values are placed by position.
            dt.Columns.Add(new System.Data.DataColumn("version", typeof(string)));
            dt.Columns.Add(new System.Data.DataColumn("protocol", typeof(string)));
            dt.Columns.Add(new System.Data.DataColumn("deviceId", typeof(int)));
            dt.Columns.Add(new System.Data.DataColumn("featureId", typeof(int)));
            dt.Columns.Add(new System.Data.DataColumn("protocolId", typeof(int)));
            dt.Columns.Add(new System.Data.DataColumn("visibility", typeof(string)));

            while (dataReader.Read())
            {
                dt.Rows.Add(dataReader["version"], dataReader["protocol"], dataReader["deviceId"], dataReader["featureId"], dataReader["protocolId"], dataReader["visibility"]);
            }

            dataReader.Close();
            return dt;
        }

        /// <summary>
        /// Checks whether the device provides the given feature.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="feature">Feature.</param>
        /// <returns>True if the device provides the feature else false.</returns>
        private bool Find(int deviceId, string feature)
        {
            bool isFound = false;
            System.Data.SQLite.SQLiteCommand cmd;
            System.Data.SQLite.SQLiteDataReader dataReader;
            StringBuilder commandText;
            commandText = new StringBuilder();
            commandText.Append(
                "SELECT deviceFeature.providesFeature FROM deviceFeature JOIN feature" +
                " ON deviceFeature.featureId = feature.featureId" +
                " WHERE deviceFeature.deviceId = @deviceId AND feature.name = @featureName");
            cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);
            cmd.Parameters.Add("@deviceId", DbType.Int32);
            cmd.Parameters["@deviceId"].Value = deviceId;
            cmd.Parameters.Add("@featureName", DbType.String);
            cmd.Parameters["@featureName"].Value = feature;

            dataReader = cmd.ExecuteReader();
            if (dataReader.Read())
            {
                // Any nonzero providesFeature counts as provided. If the column is NULL,
                // Convert.ToInt32 throws instead of returning false. When no row exists, the
                // result is false.
                isFound = Convert.ToInt32(dataReader["providesFeature"]) == 0 ? false : true;
            }

            dataReader.Close();
            return isFound;
        }

        /// <summary>
        /// Checks whether the device provides the given feature and reads the level id
        /// and password the feature requires.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="feature">Feature.</param>
        /// <param name="levelId">When the function returns specifies if feature exists,
        /// the associated level id.</param>
        /// <param name="password">When the function returns specifies if feature exists,
        /// the associated password.</param>
        /// <returns>True if the feature is provided and its level id and password were found else false.</returns>
        private bool Find(int deviceId, string feature, out int levelId, out string password)
        {
            // The outputs are set before any early return, so callers always get 0 and an empty
            // string when the result is false.
            levelId = 0;
            password = string.Empty;
            // The access level is only read for a feature the device provides. A feature with a
            // level row but providesFeature 0 yields false.
            bool providesFeature = this.Find(deviceId, feature);
            if (!providesFeature)
            {
                return false;
            }

            bool isFound;
            System.Data.SQLite.SQLiteCommand cmd;
            System.Data.SQLite.SQLiteDataReader dataReader;
            StringBuilder commandText = new StringBuilder();
            // The LEFT JOIN to deviceAccessHistory keeps a current level whose history row is
            // missing, but its password is then NULL. The check below treats that case as not
            // found.
            commandText.Append("SELECT deviceFeatureAccessLevelCurrent.engineeringLevelId, deviceAccessHistory.password FROM deviceFeatureAccessLevelCurrent");
            commandText.Append(" JOIN feature ON deviceFeatureAccessLevelCurrent.featureId = feature.featureId");
            commandText.Append(" LEFT JOIN deviceAccessHistory ON deviceFeatureAccessLevelCurrent.deviceId = deviceAccessHistory.deviceId");
            commandText.Append(" AND deviceFeatureAccessLevelCurrent.engineeringLevelId = deviceAccessHistory.engineeringLevelId");
            commandText.Append(" WHERE deviceFeatureAccessLevelCurrent.deviceId = @deviceId");
            commandText.Append(" AND feature.name = @featureName");
            cmd = new System.Data.SQLite.SQLiteCommand(commandText.ToString(), _connection);
            cmd.Parameters.Add("@deviceId", DbType.Int32);
            cmd.Parameters["@deviceId"].Value = deviceId;
            cmd.Parameters.Add("@featureName", DbType.String);
            cmd.Parameters["@featureName"].Value = feature;
            isFound = false;

            dataReader = cmd.ExecuteReader();
            // Only the first matching row is used, and both the level id and the password must be
            // present. A feature the device provides but whose level has no stored password
            // returns false, with levelId 0 and an empty password.
            if (dataReader.Read()
                && !dataReader["engineeringLevelId"].Equals(DBNull.Value)
                && !dataReader["password"].Equals(DBNull.Value))
            {
                levelId = Convert.ToInt32(dataReader["engineeringLevelId"]);
                password = dataReader["password"].ToString();
                isFound = true;
            }

            dataReader.Close();
            return isFound;
        }

        /// <summary>
        /// Gets device list with supported features.
        /// </summary>
        /// <param name="deviceId">Device Id.</param>
        /// <param name="protocol">Protocol.</param>
        /// <param name="visibility">Return only engineering or expert features.</param>
        /// <returns>DataTable containing device's supported features and its properties if any.</returns>
        private DataTable Find(int deviceId, string protocol, string visibility)
        {
            // The caller's "LPC" is stored in the database as "LPC80x", so it is translated back
            // before querying. This makes the "LPC" shown in driver lists round-trip into the
            // feature lookup.
            if (protocol.Equals("LPC"))
            {
                protocol = "LPC80x";
            }

            StringBuilder commandText;

            commandText = new StringBuilder();
            commandText.Append(
                    @"SELECT device.deviceId, featureToProtocol.featureId, supportedDevice.protocolId, supportedDevice.version, supportedDevice.protocol, ift.visibility FROM featureToProtocol
                        JOIN supportedDevice
                            ON featureToProtocol.protocolId = supportedDevice.protocolId
                        JOIN device
                            ON supportedDevice.deviceId = device.deviceId
                        LEFT JOIN inputFieldToken ift
                            ON featureToProtocol.featureId = ift.featureId");

            // Filtering on ift.visibility in the WHERE clause drops every row whose LEFT JOIN
            // found no inputFieldToken, because NULL never equals @visibility. Only features with
            // a token of the requested visibility come back.
            commandText.Append(
                " WHERE device.deviceId = @deviceId AND supportedDevice.protocol = @protocol AND ift.visibility = @visibility");

            // The first branch collects features tied to the protocol and this branch collects
            // features tied directly to the device. UNION, rather than UNION ALL, removes rows
            // that appear in both branches, so a feature listed both ways is returned once.
            commandText.Append(@" UNION
   SELECT device.deviceId, deviceToFeature.featureId, protocol.protocolId, supportedDevice.version, supportedDevice.protocol, ift.visibility FROM deviceToFeature
                    JOIN supportedDevice
                        ON deviceToFeature.deviceId = supportedDevice.deviceId
                    JOIN protocol
                        ON supportedDevice.protocolId = protocol.protocolId
                    JOIN device
                        ON supportedDevice.deviceId = device.deviceId
                    LEFT JOIN inputFieldToken ift
                        ON deviceToFeature.featureId = ift.featureId");

            commandText.Append(
                " WHERE device.deviceId = @deviceId AND supportedDevice.protocol = @protocol AND ift.visibility = @visibility");

            // The six selected columns must keep the names GetDataTable reads by name: version,
            // protocol, deviceId, featureId, protocolId and visibility.
            return GetDataTable(
                commandText.ToString(),
                _connection,
                new System.Data.SQLite.SQLiteParameter("@deviceId", deviceId),
                new System.Data.SQLite.SQLiteParameter("@protocol", protocol),
                new System.Data.SQLite.SQLiteParameter("@visibility", visibility));
        }

        /// <summary>
        /// Gets profile visibility based on the profile visibility requested.
        /// </summary>
        /// <param name="profileVisibility">New profiles to be displayed.</param>
        /// <returns>Comma separated list of the profile numbers.</returns>
        private string GetProfilesVisibility(int[] profileVisibility)
        {
            StringBuilder profileList = new StringBuilder();

            // A null array is treated as empty, so the result is an empty string rather than an
            // exception.
            profileList.Append(string.Join(",", profileVisibility ?? new int[0]));

            return profileList.ToString();
        }
    }
}
