-- Driver database (database.db3) of EVDARIA in its plainest working form.
-- Schema taken from the queries of SqliteDatabaseHandler and MemoryBanksDatabaseHandler; rows
-- describe the simulated DALI devices (see /tmp/coord/db-devices.md / README). Built into the
-- output folder by DatabaseHandler.csproj (db/build_database.py).

CREATE TABLE protocol (
    protocolId INTEGER PRIMARY KEY,
    name TEXT NOT NULL
);

CREATE TABLE device (
    deviceId INTEGER PRIMARY KEY,
    name TEXT NOT NULL,
    deviceType TEXT,
    loaderType INTEGER,
    profile INTEGER,
    twelveNc INTEGER,
    dateAdded DATETIME,
    dataContainerFile BLOB,
    diagnosticsFile BLOB
);

-- One row per protocol a device speaks, with the device version for that protocol.
CREATE TABLE supportedDevice (
    deviceId INTEGER NOT NULL REFERENCES device(deviceId),
    protocolId INTEGER NOT NULL REFERENCES protocol(protocolId),
    protocol TEXT NOT NULL,
    version TEXT NOT NULL
);

CREATE TABLE supportedDeviceFirmwareUpdate (
    deviceId INTEGER NOT NULL REFERENCES device(deviceId),
    updateScript TEXT
);

CREATE TABLE feature (
    featureId INTEGER PRIMARY KEY,
    name TEXT NOT NULL,
    description TEXT,
    displayName TEXT,
    featureType TEXT,
    level INTEGER
);

CREATE TABLE featureType (
    featureType TEXT NOT NULL,
    featureId INTEGER NOT NULL,
    featureGroup TEXT
);

-- Features every device of a protocol has, and features tied to one device.
CREATE TABLE featureToProtocol (
    featureId INTEGER NOT NULL REFERENCES feature(featureId),
    protocolId INTEGER NOT NULL REFERENCES protocol(protocolId)
);

CREATE TABLE deviceToFeature (
    deviceId INTEGER NOT NULL REFERENCES device(deviceId),
    featureId INTEGER NOT NULL REFERENCES feature(featureId)
);

-- Visibility ('engineering' or 'expert') of a feature's input fields.
CREATE TABLE inputFieldToken (
    featureId INTEGER NOT NULL REFERENCES feature(featureId),
    visibility TEXT NOT NULL
);

CREATE TABLE deviceFeature (
    deviceId INTEGER NOT NULL REFERENCES device(deviceId),
    featureId INTEGER NOT NULL REFERENCES feature(featureId),
    providesFeature INTEGER NOT NULL
);

CREATE TABLE deviceAccessHistory (
    deviceId INTEGER NOT NULL REFERENCES device(deviceId),
    engineeringLevelId INTEGER NOT NULL,
    password TEXT,
    description TEXT
);

CREATE TABLE deviceFeatureAccessLevelCurrent (
    deviceId INTEGER NOT NULL REFERENCES device(deviceId),
    featureId INTEGER NOT NULL REFERENCES feature(featureId),
    engineeringLevelId INTEGER
);

CREATE TABLE deviceParameter (
    deviceId INTEGER NOT NULL REFERENCES device(deviceId),
    name TEXT NOT NULL,
    value TEXT
);

CREATE TABLE deviceFeatureParameter (
    deviceId INTEGER NOT NULL REFERENCES device(deviceId),
    featureId INTEGER NOT NULL REFERENCES feature(featureId),
    name TEXT NOT NULL,
    value TEXT
);

-- Layout of memory banks by bank id and major/minor version: where a named parameter lies.
CREATE TABLE MemoryBanksMap (
    MemoryBanksMapID INTEGER PRIMARY KEY,
    MemoryBankID INTEGER NOT NULL,
    MemoryBankMajorVersion INTEGER NOT NULL,
    MemoryBankMinorVersion INTEGER NOT NULL,
    Name TEXT NOT NULL,
    Offset INTEGER,
    Bytes INTEGER
);

CREATE VIEW supportedDeviceDetailsView AS
    SELECT device.deviceId, device.name, supportedDevice.version, supportedDevice.protocol,
           device.twelveNc, supportedDevice.protocolId
    FROM device INNER JOIN supportedDevice ON device.deviceId = supportedDevice.deviceId;

-- Rows ---------------------------------------------------------------------------------------

INSERT INTO protocol (protocolId, name) VALUES (1, 'DALI');

-- The data container file is the memory map (FileHandler.MemoryMap.MemoryBankDb XML) of the
-- device: bank 0 as IEC 62386-102 lays it out, bank 1 with the OEM fields. DALIMemoryBankID is the
-- data container code: bank << 8 | sub bank (bank 1 = 256).
INSERT INTO device (deviceId, name, deviceType, loaderType, profile, twelveNc, dateAdded, dataContainerFile, diagnosticsFile) VALUES
(1, 'SimLED 40W DALI', 'LED driver', 0, 1, 100000000001, '2024-01-15 00:00:00', CAST(
'<?xml version="1.0" encoding="utf-8"?>
<MemoryDatabase>
  <Settings><Endianness>BigEndian</Endianness></Settings>
  <SectionList>
    <DALIMemoryBankID>0</DALIMemoryBankID><MemoryBankID>0</MemoryBankID>
    <MainEntry><Identifier>MB0</Identifier><Name>Memory bank 0</Name><Type>bank</Type><Description>Identification</Description></MainEntry>
    <EntryList><Identifier>LastAccessibleMemoryLocation</Identifier><Name>Last accessible memory location</Name><Address>0</Address><Size>1</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>LastAccessibleMemoryBank</Identifier><Name>Last accessible memory bank</Name><Address>2</Address><Size>1</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>GTIN</Identifier><Name>GTIN</Name><Address>3</Address><Size>6</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>FirmwareVersionMajor</Identifier><Name>Firmware version (major)</Name><Address>9</Address><Size>1</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>FirmwareVersionMinor</Identifier><Name>Firmware version (minor)</Name><Address>10</Address><Size>1</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>IdentificationNumber</Identifier><Name>Identification number</Name><Address>11</Address><Size>8</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>Part102Version</Identifier><Name>IEC 62386-102 version</Name><Address>22</Address><Size>1</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
  </SectionList>
  <SectionList>
    <DALIMemoryBankID>256</DALIMemoryBankID><MemoryBankID>1</MemoryBankID>
    <MainEntry><Identifier>MB1</Identifier><Name>Memory bank 1</Name><Type>bank</Type><Description>OEM information</Description></MainEntry>
    <EntryList><Identifier>LockByte</Identifier><Name>Lock byte</Name><Address>2</Address><Size>1</Size><Count>1</Count><Type>uint</Type><Access>ReadWrite</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>OemGTIN</Identifier><Name>Luminaire GTIN</Name><Address>3</Address><Size>6</Size><Count>1</Count><Type>uint</Type><Access>ReadWrite</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>OemIdentificationNumber</Identifier><Name>Luminaire identification number</Name><Address>9</Address><Size>8</Size><Count>1</Count><Type>uint</Type><Access>ReadWrite</Access><ConversionFactor>1</ConversionFactor></EntryList>
  </SectionList>
</MemoryDatabase>' AS BLOB), NULL),
(2, 'SimLED 75W DALI', 'LED driver', 0, 2, 100000000002, '2024-03-01 00:00:00', CAST(
'<?xml version="1.0" encoding="utf-8"?>
<MemoryDatabase>
  <Settings><Endianness>BigEndian</Endianness></Settings>
  <SectionList>
    <DALIMemoryBankID>0</DALIMemoryBankID><MemoryBankID>0</MemoryBankID>
    <MainEntry><Identifier>MB0</Identifier><Name>Memory bank 0</Name><Type>bank</Type><Description>Identification</Description></MainEntry>
    <EntryList><Identifier>LastAccessibleMemoryLocation</Identifier><Name>Last accessible memory location</Name><Address>0</Address><Size>1</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>GTIN</Identifier><Name>GTIN</Name><Address>3</Address><Size>6</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>FirmwareVersionMajor</Identifier><Name>Firmware version (major)</Name><Address>9</Address><Size>1</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
    <EntryList><Identifier>FirmwareVersionMinor</Identifier><Name>Firmware version (minor)</Name><Address>10</Address><Size>1</Size><Count>1</Count><Type>uint</Type><Access>Read</Access><ConversionFactor>1</ConversionFactor></EntryList>
  </SectionList>
</MemoryDatabase>' AS BLOB), NULL);

INSERT INTO supportedDevice (deviceId, protocolId, protocol, version) VALUES
(1, 1, 'DALI', '1.0'),
(2, 1, 'DALI', '2.1');

INSERT INTO supportedDeviceFirmwareUpdate (deviceId, updateScript) VALUES
(1, 'SimLED40W_update.xml');

INSERT INTO feature (featureId, name, description, displayName, featureType, level) VALUES
(1, 'DeviceMemoryFeature', 'Device memory', 'DeviceMemory', 'Engineering', 1),
(2, 'TraceabilityFeatureEngineering', 'Traceability', 'Traceability', 'Engineering', 1),
(3, 'OemReadoutProtectionFeatureEngineering', 'OEM readout protection', 'OemReadoutProtection', 'Engineering', 1),
(4, 'MinDimLevel', 'Minimum dim level', 'MinDimLevel', 'Dimming', 1),
(5, 'Clo', 'Constant light output', 'Clo', 'Dimming', 1),
(6, 'InternalCalibration', 'Internal calibration', 'InternalCalibration', 'Internal', 0);

-- No feature types: GetFeatureTypeByFeatures (009) returns featureGroup, featureId (int), featureName, while its one
-- reader (083 AbstractFeatureFactory.GetFeaturesTypeFromDatabase) reads featureId (text), featureVersion and
-- featureDescription: the two come from different versions, so the table stays empty and no feature gets a type.

-- Every DALI device has the minimum dim level (expert); the others are tied to one device.
INSERT INTO featureToProtocol (featureId, protocolId) VALUES (4, 1);

-- Device 2 has no engineering feature rows (only expert ones).
INSERT INTO deviceToFeature (deviceId, featureId) VALUES
(1, 1), (1, 2), (1, 5),
(2, 3);

INSERT INTO inputFieldToken (featureId, visibility) VALUES
(1, 'engineering'),
(2, 'engineering'),
(3, 'expert'),
(4, 'expert'),
(5, 'engineering');

INSERT INTO deviceFeature (deviceId, featureId, providesFeature) VALUES
(1, 1, 1), (1, 2, 1), (1, 3, 0),
(2, 1, 0), (2, 2, 0), (2, 3, 1);

INSERT INTO deviceAccessHistory (deviceId, engineeringLevelId, password, description) VALUES
-- A password is 7 space-separated numbers (DeviceLayerInterface.AccessLevelPassword).
(1, 1, '1 1 1 1 1 1 1', 'Installer'),
(1, 2, '2 2 2 2 2 2 2', 'OEM');

INSERT INTO deviceFeatureAccessLevelCurrent (deviceId, featureId, engineeringLevelId) VALUES
(1, 1, 2),
(1, 5, 1);

INSERT INTO deviceParameter (deviceId, name, value) VALUES
(1, 'DaliMajorVersion', '2'),
(1, 'DaliMinorVersion', '0'),
(1, 'MinDimLevel', '10'),
(2, 'DaliMajorVersion', '1'),
(2, 'DaliMinorVersion', '0');

INSERT INTO deviceFeatureParameter (deviceId, featureId, name, value) VALUES
(1, 4, 'Min', '1'),
(1, 4, 'Max', '100'),
(1, 5, 'MaxPowerLevel', '100');

-- Bank 0 (IEC 62386-102) in versions 1.0 and 2.0, bank 1 (OEM) in version 1.0.
INSERT INTO MemoryBanksMap (MemoryBankID, MemoryBankMajorVersion, MemoryBankMinorVersion, Name, Offset, Bytes) VALUES
(0, 1, 0, 'LastAccessibleMemoryLocation', 0, 1),
(0, 1, 0, 'LastAccessibleMemoryBank', 2, 1),
(0, 1, 0, 'GTIN', 3, 6),
(0, 1, 0, 'FirmwareVersion', 9, 2),
(0, 1, 0, 'IdentificationNumber', 11, 8),
(0, 2, 0, 'LastAccessibleMemoryLocation', 0, 1),
(0, 2, 0, 'LastAccessibleMemoryBank', 2, 1),
(0, 2, 0, 'GTIN', 3, 6),
(0, 2, 0, 'FirmwareVersion', 9, 2),
(0, 2, 0, 'IdentificationNumber', 11, 8),
(0, 2, 0, 'HardwareVersion', 19, 2),
(1, 1, 0, 'LastAccessibleMemoryLocation', 0, 1),
(1, 1, 0, 'LockByte', 2, 1),
(1, 1, 0, 'OemGTIN', 3, 6),
(1, 1, 0, 'OemIdentificationNumber', 9, 8);
