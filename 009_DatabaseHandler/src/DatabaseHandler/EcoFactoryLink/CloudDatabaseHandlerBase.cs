/*
 * Manages the location and lifecycle of the password-protected SQLite file used by the derived
 * handler. ConnectToDatabase calls CreateDatabase on every use. When the file is absent,
 * CreateDatabase deletes legacy database files, creates the new file, sets its password and asks
 * the subclass for both schemas through CreateDatabaseScheme. If any of those steps fails, the
 * file is deleted again. The environment chosen at construction fixes the file name, and the
 * DatabaseGateway built in the constructor is shared with subclasses for all statements.
 */
using System.Data.SQLite;
using System;
using System.Globalization;
using System.IO;
using Utility;

namespace DatabaseHandler.EcoFactoryLink
{
    public abstract class CloudDatabaseHandlerBase
    {
        /// <summary>
        /// Internal so derived handlers can run statements through it; built once per instance in
        /// the constructor.
        /// </summary>
        internal readonly DatabaseGateway _databaseHandler;

        private const string OLD_DATABASE = "luminaires.db3";
        private const string OLD_DATABASE_DEV = "luminaires_dev.db3";

        //The Database used in release version
        private const string DATABASE = "cloud.db3";
        // This database would be used in development
        private const string DATABASE_DEV = "cloud_dev.db3";

        private readonly DatabaseEnvironment _environment;

        protected CloudDatabaseHandlerBase(DatabaseEnvironment environment)
        {
            _environment = environment;
            _databaseHandler = new DatabaseGateway();
        }

        /// <summary>
        /// Deletes legacy database files and reports false instead of throwing when a deletion
        /// fails.
        /// </summary>
        public bool CleanUp()
        {
            return TryRemoveOldDatabases();
        }

        /// <summary>
        /// Each call checks for the file first, so the first connection may also create it. The
        /// returned connection belongs to the caller, which closes it.
        /// </summary>
        protected SQLiteConnection ConnectToDatabase()
        {
            if (!CreateDatabase())
            {
                throw new DatabaseException("Unable to Create Database", null);
            }
            // The password is supplied here because CreateDatabase set it on the file with
            // ChangePassword.
            var connectionString = string.Format(CultureInfo.InvariantCulture, "Data Source={0};Version=3;Pooling=True;Password={1};", GetDatabaseDirectory(), DatabaseGateway.DATABASE_PASSWORD);
            return _databaseHandler.OpenConnection(connectionString);
        }

        /// <summary>
        /// Create Database if does not exist in the specified location
        /// </summary>
        /// <returns>returns success status of create db</returns>
        protected bool CreateDatabase()
        {
            var applicationDataPathFolderExists = Directory.Exists(GetApplicationDataDirectory());

            if (!applicationDataPathFolderExists)
            {
                // App Data Folder inside ProgramData is expected to be created on windows installation process. So if it is not existing, and we are unable to create should return program from executing.
                var directoryInfo = Directory.CreateDirectory(GetApplicationDataDirectory());
                if (directoryInfo == null)
                {
                    return false;
                }
            }

            // An existing file is accepted as it is, and its schema is not checked again.
            var storagePath = GetDatabaseDirectory();
            var fileExists = File.Exists(storagePath);
            if (fileExists)
            {
                return true;
            }
            // Legacy files are removed only when a new database is about to be created.
            RemoveOldDatabases();
            // Create New Database File
            SQLiteConnection.CreateFile(storagePath);
            var created = false;
            try
            {
                // This first connection omits the password because the freshly created file has
                // none yet.
                using (var connection = _databaseHandler.OpenConnection(string.Format(CultureInfo.InvariantCulture, "Data Source={0};Version=3;Pooling=True;", storagePath)))
                {
                    connection.ChangePassword(DatabaseGateway.DATABASE_PASSWORD);
                    // On failure the new file is deleted, so a later call builds it again.
                    if (!CreateDatabaseScheme(connection))
                        return false;
                    connection.Close();
                }
                created = true;
            }
            catch (Exception exception)
            {
                // A failure while opening, setting the password or creating schemas is rethrown
                // wrapped in DatabaseException, after the finally block has removed the partial
                // file.
                throw new DatabaseException("Error Creating Database", exception);
            }
            finally
            {
                if (!created)
                {
                    DeleteUnfinishedDatabase(storagePath);
                }
            }
            // Reached only once the schema was built and the connection closed.
            FilePermissions.GrantEveryoneAccess(storagePath);
            return true;
        }

        /// <summary>
        /// Both overrides are always invoked, component cloud first, even when the first one fails,
        /// and the result is true only if both succeed.
        /// </summary>
        protected bool CreateDatabaseScheme(SQLiteConnection connection)
        {
            var componentCloudCreated = CreateDatabaseSchemeComponentCloud(connection);
            var cppCreated = CreateDatabaseSchemeCpp(connection);

            return cppCreated && componentCloudCreated;
        }

        protected abstract bool CreateDatabaseSchemeComponentCloud(SQLiteConnection connection);

        protected abstract bool CreateDatabaseSchemeCpp(SQLiteConnection connection);

        private bool TryRemoveOldDatabases()
        {
            try
            {
                RemoveOldDatabases();
                if (File.Exists(Utility.AssemblyInfo.GetApplicationDataPath() + OLD_DATABASE))
                {
                    File.Delete(Utility.AssemblyInfo.GetApplicationDataPath() + OLD_DATABASE);
                }
                if (File.Exists(Utility.AssemblyInfo.GetApplicationDataPath() + OLD_DATABASE_DEV))
                {
                    File.Delete(Utility.AssemblyInfo.GetApplicationDataPath() + OLD_DATABASE_DEV);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds each path with a separator appended, matching GetDatabaseDirectory. Missing files
        /// are skipped, and deletion errors propagate to the caller.
        /// </summary>
        private void RemoveOldDatabases()
        {
            var path = Utility.AssemblyInfo.GetApplicationDataPath() + Path.DirectorySeparatorChar;
            if (File.Exists(path + OLD_DATABASE))
            {
                File.Delete(path + OLD_DATABASE);
            }
            if (File.Exists(path + OLD_DATABASE_DEV))
            {
                File.Delete(path + OLD_DATABASE_DEV);
            }
        }

        /// <summary>
        /// An IOException during deletion is swallowed, so a file that cannot be deleted stays
        /// behind and CreateDatabase keeps its own outcome.
        /// </summary>
        private static void DeleteUnfinishedDatabase(string storagePath)
        {
            try
            {
                // Pooled connections keep the file open, so they are released before deleting.
                SQLiteConnection.ClearAllPools();
                if (File.Exists(storagePath))
                {
                    File.Delete(storagePath);
                }
            }
            catch (IOException)
            {
            }
        }

        private string GetApplicationDataDirectory()
        {
            return Utility.AssemblyInfo.GetApplicationDataPath();
        }

        /// <summary>
        /// Returns the full file path. For example, Release gives the data path plus a separator
        /// plus cloud.db3, and any other enum value gives an empty string.
        /// </summary>
        private string GetDatabaseDirectory()
        {
            // GetApplicationDataPath has no trailing separator, so one is added before the file name.
            var path = Utility.AssemblyInfo.GetApplicationDataPath() + Path.DirectorySeparatorChar;
            switch (_environment)
            {
                case DatabaseEnvironment.Release:
                    return path + DATABASE;
                case DatabaseEnvironment.Development:
                    return path + DATABASE_DEV;
                default:
                    return string.Empty;
            }
        }
    }
}
