using System;
using System.Collections.Generic;

namespace DatabaseHandler.EcoFactoryLink
{
    /// <summary>
    /// The cloud database (cloud.db3): fixture types (component cloud) and luminaire types (Cpp).
    /// </summary>
    public interface ICloudDatabaseHandler
    {
        bool CleanUp();

        void SaveLuminaireTypes(List<LuminaireType> luminaires);

        List<LuminaireType> GetLuminaireTypes();

        void SaveFixtureTypes(List<FixtureType> fixtures);

        List<FixtureType> GetFixtureTypes();
    }
}
