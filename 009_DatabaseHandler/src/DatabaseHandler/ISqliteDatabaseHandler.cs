namespace DatabaseHandler
{
    using System.Collections.Generic;
    using System.Data;
    using Utility;

    /// <summary>
    /// The driver database (database.db3): supported drivers, their features, access levels and
    /// parameters. SqliteDatabaseHandler.Instance hands it out.
    /// </summary>
    public interface ISqliteDatabaseHandler
    {
        void ValidateDatabaseConnection();

        DataTable GetDeviceIdAndDataContainerFile(string deviceName, string version, string protocol);

        void GetDeviceProperties(int deviceId, ref bool supportsTraceability, ref bool supportsOemReadoutProtection, ref bool supportsFirmwareUpdate);

        bool GetFirmwareUpdateAccessLevel(int deviceId, ref int firmwareUpdateLevelId, ref string firmwareUpdatePassword);

        DataTable GetFeaturesForDeviceEngineering(int deviceId, string protocol);

        DataTable GetFeaturesForDeviceExpert(int deviceId, string protocol);

        DataTable GetFeatureTypeByFeatures();

        string GetDiagnosticsFileForDevice(int deviceId);

        DataTable GetSupportedDrivers(ApplicationProfile profile);

        DataTable GetSupportedDriversAndItsSupportedFeatures(ApplicationProfile profile);

        DataTable GetSupportedDriversByProtocol(string protocol, ApplicationProfile profile, int[] profileVisibility);

        DataTable GetSupportedDriversAndItsFeaturesByProtocol(string protocol, ApplicationProfile profile);

        DataTable GetAccessLevelsForDevice(int deviceId);

        Dictionary<string, Dictionary<string, string>> GetFeatureParameters(int deviceId);

        Dictionary<string, string> GetDeviceParameters(int deviceId);

        bool IsDevicePresent(int deviceId);

        int GetDeviceIdByName(string deviceName);

        DatabaseDeviceInfo GetDeviceInformationByDeviceId(int deviceId);

        DatabaseDeviceInfo GetDeviceInformationByDeviceId(int deviceId, bool allProtocols);

        void Dispose();
    }
}
