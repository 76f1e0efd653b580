/*
 * Picks which IComponentCloud implementation callers get, based on one flag, so callers depend
 * only on the interface.
 */
using DatabaseHandler.EcoFactoryLink;
using Logging;

namespace ComponentCloud
{
    public static class ComponentCloudFactory
    {
        public static IComponentCloud CreateComponentCloud(ILogging logger, ICloudDatabaseHandler cloudDatabaseHandler, string username, string password, string authToken, string customApiLocation, bool debug = false)
        {
            // When debug is true, the logger, database handler, credentials, token and API
            // location are all ignored.
            if (debug)
            {
                return new ComponentCloudMock();
            }
            else
            {
                return new ComponentCloud(logger, cloudDatabaseHandler, username, password, authToken, customApiLocation);
            }
        }
    }
}
