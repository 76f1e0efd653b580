/*
 * Data holder for a fixture's production details. The constructor sets the code and location to
 * empty strings, while FixtureTypeId starts null and the date starts at DateTime's default.
 */
using System;

namespace DatabaseHandler.EcoFactoryLink
{
    public class FixturePayload
    {
        public FixturePayload()
        {
            ProductionCode = string.Empty;
            ProductionLocation = string.Empty;
        }
        public string ProductionCode { get; set; }
        public string ProductionLocation { get; set; }
        public DateTime ProductionDateTime { get; set; }
        public string FixtureTypeId { get; set; }
    }
}
