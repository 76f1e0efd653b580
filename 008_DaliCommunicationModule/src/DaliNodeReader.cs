/*
 * Reads identity information from one DALI device over a communication interface and records it on
 * its DeviceNode. ReadDeviceInfo drives the sequence. It reads and stores the DALI version first,
 * because the version decides the memory bank type, which identification bank is used and whether
 * fallback readers run. It then queries the device type and appends it to node.DeviceType, and
 * finally chooses the identification bank and reads name, version, family and sub-family from it.
 * Memory bank layouts (offset and length of each named parameter) come from
 * IMemoryBanksDatabaseHandler, keyed by bank, bank type and bank version, while numeric codes
 * throughout come from ConstantTable.MapStatusCode.
 */
using DaliCommunicationModule;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NetworkLayout;
using DatabaseHandler;

internal static class DaliNodeReader
{
	private const ushort MB_207_001 = 0xCF01;

	private const ushort MB_000 = 0x0;

	private const ushort MB_110 = 0x6E00;

	private const ushort SUBMB_IDENTIFICATION = 0x6432;

	private const ushort MB_IDENTIFICATION = 0x3200;

	private const byte MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MAJOR_VERSION = 0x1;

	private const byte MB_CONTROLS_PRODUCT_IDENTIFICATION_INITIAL_MINOR_VERSION = 0x45;

	private const byte MB_VERSION_ADDR_MINOR = 0x0;

	private const byte MB_VERSION_ADDR_MAJOR = 0x3;

	private const byte MB_CONFIGURATION_TOOLING_PROPERTIES_ADDR = 0x0;

	private const byte MB_CONFIGURATION_TOOLING_PROPERTIES_OFFSET = 0x4;

	private const byte MB_CONFIGURATION_TOOLING_PROPERTIES_MAJOR_VERSION_POS = 0x3;

	private const byte MB_CONFIGURATION_TOOLING_PROPERTIES_MINOR_VERSION_POS = 0x0;

	private const int QUERY_DEVICE_TYPE = 0x99;

	private const int QUERY_TYPE_1 = 65791;

	private const int QUERY_TYPE_2 = 131327;

	private const int QUERY_TYPE_6 = 393471;

	private const int QUERY_TYPE_8 = 524543;

	private const int QUERY_VERSION_NUMBER = 0x97;

	internal static void ReadDeviceInfo(NetworkLayout.DeviceNode node, DaliCommunicationModule.IDaliCommunicationModule comm, DatabaseHandler.IMemoryBanksDatabaseHandler memoryBanksDatabaseHandler)
	{
		// Order matters: the stored major version is read afterwards by
		// GetIdentificationMemoryBank, ApplyIdentificationMemoryBank and the fallback check below,
		// while DetermineDeviceType fills the type list the fallback loop walks.
		ApplyDaliVersion(node, comm);
		DetermineDeviceType(node, comm, memoryBanksDatabaseHandler);
		ushort identificationMemoryBank = GetIdentificationMemoryBank(node, comm);
		ApplyIdentificationMemoryBank(node, identificationMemoryBank);
		// Fallback readers run only when identification reading reports failure and the stored
		// major version is below the threshold; a null major version makes the lifted int?
		// comparison false, so no fallback runs for it.
		if (!ReadIdentification(node, comm, memoryBanksDatabaseHandler, identificationMemoryBank))
		{
			int? supportedDaliVersionMajor = ((NetworkLayout.DaliNodeInfo)node.NodeInfo).SupportedDaliVersionMajor;
			int minimumVersion = ConstantTable.MapStatusCode(3);
			if (supportedDaliVersionMajor < minimumVersion)
			{
				// Walks every entry in node.DeviceType and dispatches on the type's offset from
				// the base code. With several entries, later readers can overwrite name and
				// version set by earlier ones. An unrecognised type sets both to resource strings.
				foreach (NetworkLayout.DeviceType deviceType in node.DeviceType)
				{
					switch ((int)deviceType - ConstantTable.MapStatusCode(1))
					{
					case 0:
						NodeInfoLoader.LoadNodeInfo(node, comm);
						break;
					case 1:
						NodeDetailsLoader.LoadNodeDetails(node, comm);
						break;
					case 2:
						IndoorOutdoorDeviceInfoReader.ProbeDevice(node, comm);
						break;
					case 3:
						DeviceInfoReader.ReadDeviceInfo(node, comm);
						break;
					default:
                            node.Name = ResourceStringTable.GetString(20698);
						node.Version = ResourceStringTable.GetString(20715);
						break;
					}
				}
			}
		}
		// Both flags come from the same constant expression on every path, independent of whether
		// identification or any fallback succeeded.
		node.NameRead = ConstantTable.MapStatusCode(1) != 0;
		node.VersionRead = ConstantTable.MapStatusCode(1) != 0;
	}

	internal static Tuple<int?, int?> ReadDaliVersion(NetworkLayout.DeviceNode node, DaliCommunicationModule.IDaliCommunicationModule comm)
	{
		// Sends one query command to the node's short address and treats the byte at the
		// configured index of the reply as a packed version value.
		DaliCommunicationModule.CommunicationData communicationData = comm.CommandSend(((NetworkLayout.DaliAddress)node.Address).Address, ConstantTable.MapStatusCode(78), (byte)ConstantTable.MapStatusCode(2));
		byte versionByte = communicationData.Data[ConstantTable.MapStatusCode(2)];
		// A byte above the lower threshold that is not the special marker value is split in two:
		// the shifted high part becomes the major version and the masked low part the minor.
		if (versionByte > ConstantTable.MapStatusCode(1) && versionByte != ConstantTable.MapStatusCode(16))
		{
			return new Tuple<int?, int?>(versionByte >> ConstantTable.MapStatusCode(3), versionByte & ConstantTable.MapStatusCode(11));
		}
		// The marker byte is passed on as the major version with no minor version, so later
		// HasValue checks on the major still see a value.
		if (versionByte == ConstantTable.MapStatusCode(16))
		{
			return new Tuple<int?, int?>(ConstantTable.MapStatusCode(16), null);
		}
		// Any other byte, including values at or below the threshold, yields a fixed default pair.
		return new Tuple<int?, int?>(ConstantTable.MapStatusCode(1), ConstantTable.MapStatusCode(2));
	}

	private static void ApplyDaliVersion(NetworkLayout.DeviceNode node, DaliCommunicationModule.IDaliCommunicationModule comm)
	{
		// The memory bank type set here from the major version is provisional;
		// ApplyIdentificationMemoryBank overwrites it unless its skip conditions apply.
		Tuple<int?, int?> tuple = ReadDaliVersion(node, comm);
		NetworkLayout.DaliNodeInfo daliNodeInfo = (NetworkLayout.DaliNodeInfo)node.NodeInfo;
		daliNodeInfo.SupportedDaliVersionMajor = tuple.Item1;
		daliNodeInfo.SupportedDaliVersionMinor = tuple.Item2;
        node.MemorybankType = MemoryBankMapper.ToMemorybankType(daliNodeInfo.SupportedDaliVersionMajor);
	}

	private static ushort GetIdentificationMemoryBank(NetworkLayout.DeviceNode node, DaliCommunicationModule.IDaliCommunicationModule comm)
	{
		int? supportedDaliVersionMajor = ((NetworkLayout.DaliNodeInfo)node.NodeInfo).SupportedDaliVersionMajor;
		int minimumVersion = ConstantTable.MapStatusCode(3);
		// True only when the major version is present and the less-than-threshold test, expressed
		// as 1 or 0, equals MapStatusCode(2). ApplyIdentificationMemoryBank uses the identical
		// test, so both agree on which nodes skip probing.
		bool useNewerMemoryBank = (supportedDaliVersionMajor.GetValueOrDefault() < minimumVersion ? 1 : 0) == ConstantTable.MapStatusCode(2) && supportedDaliVersionMajor.HasValue;
		if (useNewerMemoryBank)
		{
			// Nodes passing the test get the second candidate bank with no bus traffic at all.
			return (ushort)ConstantTable.MapStatusCode(79);
		}
		byte address = ((NetworkLayout.DaliAddress)node.Address).Address;
		// Otherwise each candidate bank is probed with a one-byte read, first the bank coded by
		// MapStatusCode(22), then the one coded by MapStatusCode(79); a result equal to OK or to
		// the numeric code MapStatusCode(3) counts as present.
		DaliCommunicationModule.CommunicationData communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(22), (byte)ConstantTable.MapStatusCode(2), (byte)ConstantTable.MapStatusCode(1));
		if ((int)communicationData.Result == ConstantTable.MapStatusCode(3) || communicationData.Result == DaliCommunicationModule.CommunicationResult.OK)
		{
			return (ushort)ConstantTable.MapStatusCode(22);
		}
		communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(79), (byte)ConstantTable.MapStatusCode(2), (byte)ConstantTable.MapStatusCode(1));
		if ((int)communicationData.Result == ConstantTable.MapStatusCode(3) || communicationData.Result == DaliCommunicationModule.CommunicationResult.OK)
		{
			return (ushort)ConstantTable.MapStatusCode(79);
		}
		// When neither probe is accepted, the first candidate bank is returned as the default.
		return (ushort)ConstantTable.MapStatusCode(22);
	}

	private static void ApplyIdentificationMemoryBank(NetworkLayout.DeviceNode node, ushort identificationMemoryBank)
	{
		// Soft cast: a NodeInfo of another type leaves MemorybankType as ApplyDaliVersion set it.
		NetworkLayout.DaliNodeInfo daliNodeInfo = node.NodeInfo as NetworkLayout.DaliNodeInfo;
		if (daliNodeInfo == null)
		{
			return;
		}
		int? supportedDaliVersionMajor = daliNodeInfo.SupportedDaliVersionMajor;
		int minimumVersion = ConstantTable.MapStatusCode(3);
		if ((supportedDaliVersionMajor.GetValueOrDefault() < minimumVersion ? 1 : 0) == ConstantTable.MapStatusCode(2) && supportedDaliVersionMajor.HasValue)
		{
			return;
		}
        // Maps the chosen bank to a memory bank type: the first candidate bank gives one type, any
        // other bank value gives the other.
        node.MemorybankType = (NetworkLayout.MemorybankType)((identificationMemoryBank == ConstantTable.MapStatusCode(22)) ? ConstantTable.MapStatusCode(1) : ConstantTable.MapStatusCode(3));
	}

	private static NetworkLayout.DeviceType QueryDeviceTypeByMemoryBank(byte address, DaliCommunicationModule.IDaliCommunicationModule comm)
	{
		// Presence is decided by a single one-byte read: OK gives one device type, any other
		// result the default type, and the returned data is not inspected.
		DaliCommunicationModule.CommunicationData communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(80), (byte)ConstantTable.MapStatusCode(2), (byte)ConstantTable.MapStatusCode(1));
		if (communicationData.Result == DaliCommunicationModule.CommunicationResult.OK)
		{
			return (NetworkLayout.DeviceType)ConstantTable.MapStatusCode(11);
		}
		return (NetworkLayout.DeviceType)ConstantTable.MapStatusCode(2);
	}

	private static NetworkLayout.DeviceType GetDeviceTypeFromCode(int value)
	{
		// Only two codes are recognised; every other value falls back to the default type.
		if (value == ConstantTable.MapStatusCode(1))
		{
			return (NetworkLayout.DeviceType)ConstantTable.MapStatusCode(1);
		}
		if (value == ConstantTable.MapStatusCode(25))
		{
			return (NetworkLayout.DeviceType)ConstantTable.MapStatusCode(4);
		}
		return (NetworkLayout.DeviceType)ConstantTable.MapStatusCode(2);
	}

	private static NetworkLayout.DeviceType QueryExtendedDeviceType(byte address, DaliCommunicationModule.IDaliCommunicationModule comm)
	{
		// All four commands are always sent, even after one succeeds, and each accepted command
		// appends its type in this fixed order.
		List<NetworkLayout.DeviceType> matchedTypes = new List<NetworkLayout.DeviceType>();
		if (comm.CommandSend(address, ConstantTable.MapStatusCode(81), (byte)ConstantTable.MapStatusCode(2)).Result == DaliCommunicationModule.CommunicationResult.OK)
		{
			matchedTypes.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(12));
		}
		if (comm.CommandSend(address, ConstantTable.MapStatusCode(82), (byte)ConstantTable.MapStatusCode(2)).Result == DaliCommunicationModule.CommunicationResult.OK)
		{
			matchedTypes.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(3));
		}
		if (comm.CommandSend(address, ConstantTable.MapStatusCode(83), (byte)ConstantTable.MapStatusCode(2)).Result == DaliCommunicationModule.CommunicationResult.OK)
		{
			matchedTypes.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(11));
		}
		if (comm.CommandSend(address, ConstantTable.MapStatusCode(84), (byte)ConstantTable.MapStatusCode(2)).Result == DaliCommunicationModule.CommunicationResult.OK)
		{
			matchedTypes.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(13));
		}
		if (matchedTypes.Any())
		{
			// From the matches, the entry at index MapStatusCode(2) is returned; with no matches
			// the default type is returned.
			return matchedTypes[ConstantTable.MapStatusCode(2)];
		}
		return (NetworkLayout.DeviceType)ConstantTable.MapStatusCode(2);
	}

	private static bool ReadIdentification(NetworkLayout.DeviceNode node, DaliCommunicationModule.IDaliCommunicationModule comm, DatabaseHandler.IMemoryBanksDatabaseHandler memoryBanksDatabaseHandler, ushort identificationMemorybank)
	{
		string versionText = null;
		byte address = ((NetworkLayout.DaliAddress)node.Address).Address;
		// Reads the bank's type byte and then its version byte; either failure returns
		// MapStatusCode(2) != 0 before anything on the node changes.
		DaliCommunicationModule.CommunicationData communicationData = comm.Read(address, identificationMemorybank, (byte)ConstantTable.MapStatusCode(11), (byte)ConstantTable.MapStatusCode(1));
		if (communicationData.Result != DaliCommunicationModule.CommunicationResult.OK)
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		byte memoryBankType = communicationData.Data[ConstantTable.MapStatusCode(2)];
		communicationData = comm.Read(address, identificationMemorybank, (byte)ConstantTable.MapStatusCode(2), (byte)ConstantTable.MapStatusCode(1));
		if (communicationData.Result != DaliCommunicationModule.CommunicationResult.OK)
		{
			return ConstantTable.MapStatusCode(2) != 0;
		}
		byte memoryBankVersion = communicationData.Data[ConstantTable.MapStatusCode(2)];
		// An unsupported type/version combination is replaced by a fixed fallback pair, so the
		// database lookups below use that layout instead of returning nothing.
		if (!memoryBanksDatabaseHandler.CheckIfMemoryBankIsSupported(identificationMemorybank, memoryBankType, memoryBankVersion))
		{
			memoryBankType = (byte)ConstantTable.MapStatusCode(1);
			memoryBankVersion = (byte)ConstantTable.MapStatusCode(23);
		}
		bool allReadsSucceeded = ConstantTable.MapStatusCode(1) != 0;
		// From here on the result checks compare the numeric result against MapStatusCode(2)
		// rather than against the OK enum member used in the checks above.
		communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(2), (byte)ConstantTable.MapStatusCode(77), (byte)ConstantTable.MapStatusCode(1));
		// allReadsSucceeded only accumulates failures through &=. A failed read does not stop the later reads,
		// and their values are still stored on the node.
		allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
		int versionMajor = communicationData.Data[ConstantTable.MapStatusCode(2)];
		int versionMinor;
		// Only nodes whose type list contains the MapStatusCode(4) type take the string path after
		// a failed version read; all others read the minor byte from the same bank.
		if (!allReadsSucceeded && node.DeviceType.Contains((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(4)))
		{
			allReadsSucceeded = ConstantTable.MapStatusCode(1) != 0;
			communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(85), (byte)ConstantTable.MapStatusCode(86), (byte)ConstantTable.MapStatusCode(1));
			allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
			// Encoding.Default decodes with the platform default code page, so non-ASCII bytes
			// decode differently per machine.
			versionText = Encoding.Default.GetString(communicationData.Data);
			if (allReadsSucceeded)
			{
				// The second chunk is read only when the first passed; its decoded bytes are
				// appended even if this second read fails.
				communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(85), (byte)ConstantTable.MapStatusCode(89), (byte)ConstantTable.MapStatusCode(24));
				allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
				versionText += Encoding.Default.GetString(communicationData.Data);
			}
			else
			{
				// When the first string bank fails, allReadsSucceeded is reset and a second bank is tried
				// instead. Its result alone then decides allReadsSucceeded for this path.
				allReadsSucceeded = ConstantTable.MapStatusCode(1) != 0;
				communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(87), (byte)ConstantTable.MapStatusCode(88), (byte)ConstantTable.MapStatusCode(1));
				allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
				versionText = Encoding.Default.GetString(communicationData.Data);
				if (allReadsSucceeded)
				{
					communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(87), (byte)ConstantTable.MapStatusCode(33), (byte)ConstantTable.MapStatusCode(24));
					allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
					versionText += Encoding.Default.GetString(communicationData.Data);
				}
			}
			// A new char array holds only '\0' characters, so this TrimEnd strips trailing NUL
			// padding from fixed-length fields.
			versionText = versionText.TrimEnd(new char[ConstantTable.MapStatusCode(1)]);
			Regex regex = new Regex(ResourceStringTable.GetString(20719));
			// Text that does not match the resource pattern is not parsed and both numbers get a
			// default value.
			if (!regex.IsMatch(versionText))
			{
				versionMajor = ConstantTable.MapStatusCode(2);
				versionMinor = ConstantTable.MapStatusCode(2);
			}
			else
			{
				// One element of the separator array is set to a code-derived character; any other
				// elements stay '\0' and also act as separators for Split.
				char[] separators = new char[ConstantTable.MapStatusCode(1)];
				separators[ConstantTable.MapStatusCode(2)] = (char)ConstantTable.MapStatusCode(46);
				string[] parts = versionText.Split(separators);
				// Major and minor come from the split parts at two fixed indices.
				versionMajor = int.Parse(parts[ConstantTable.MapStatusCode(2)]);
				versionMinor = int.Parse(parts[ConstantTable.MapStatusCode(1)]);
			}
		}
		else
		{
			communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(2), (byte)ConstantTable.MapStatusCode(10), (byte)ConstantTable.MapStatusCode(1));
			allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
			versionMinor = communicationData.Data[ConstantTable.MapStatusCode(2)];
		}
		int familyType = ConstantTable.MapStatusCode(2);
		// Family, sub-family and name follow one pattern: the database gives the offset and length
		// of a named parameter for this layout, one read fetches it, and a missing parameter sets
		// allReadsSucceeded to the same constant as an early failure without stopping later reads.
		DatabaseHandler.MemoryBanksDatabaseHandler.ParameterValues parameterValues = memoryBanksDatabaseHandler.GetParameterValues(identificationMemorybank, memoryBankType, memoryBankVersion, ResourceStringTable.GetString(20726));
		if (parameterValues != null)
		{
			communicationData = comm.Read(address, identificationMemorybank, Convert.ToByte(parameterValues.Offset), Convert.ToByte(parameterValues.BytesToRead));
			allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
			// Only one byte of the reply is kept, even if BytesToRead is larger.
			familyType = communicationData.Data[ConstantTable.MapStatusCode(2)];
		}
		else
		{
			allReadsSucceeded = ConstantTable.MapStatusCode(2) != 0;
		}
		int subFamilyType = ConstantTable.MapStatusCode(2);
		parameterValues = memoryBanksDatabaseHandler.GetParameterValues(identificationMemorybank, memoryBankType, memoryBankVersion, ResourceStringTable.GetString(21251));
		if (parameterValues != null)
		{
			communicationData = comm.Read(address, identificationMemorybank, Convert.ToByte(parameterValues.Offset), Convert.ToByte(parameterValues.BytesToRead));
			allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
			subFamilyType = communicationData.Data[ConstantTable.MapStatusCode(2)];
		}
		else
		{
			allReadsSucceeded = ConstantTable.MapStatusCode(2) != 0;
		}
		string name = string.Empty;
		parameterValues = memoryBanksDatabaseHandler.GetParameterValues(identificationMemorybank, memoryBankType, memoryBankVersion, ResourceStringTable.GetString(21277));
		if (parameterValues != null)
		{
			communicationData = comm.Read(address, identificationMemorybank, Convert.ToByte(parameterValues.Offset), Convert.ToByte(parameterValues.BytesToRead));
			allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
			// The name is decoded from every byte read, then trailing NULs are removed.
			name = Encoding.Default.GetString(communicationData.Data).TrimEnd(new char[ConstantTable.MapStatusCode(1)]);
		}
		else
		{
			allReadsSucceeded = ConstantTable.MapStatusCode(2) != 0;
		}
		bool supportsSubMemoryBanks = ConstantTable.MapStatusCode(2) != 0;
		// Sub memory bank support defaults to false. If this first read fails, allReadsSucceeded is left
		// untouched and the support stays false.
		communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(90), (byte)ConstantTable.MapStatusCode(2), (byte)ConstantTable.MapStatusCode(4));
		if (communicationData.Result == DaliCommunicationModule.CommunicationResult.OK)
		{
			// The sub-bank layout comes from this reply itself: the byte at index
			// MapStatusCode(11) is passed as the bank type and the byte at index MapStatusCode(2)
			// as the bank version.
			parameterValues = memoryBanksDatabaseHandler.GetParameterValues(ConstantTable.MapStatusCode(90), communicationData.Data[ConstantTable.MapStatusCode(11)], communicationData.Data[ConstantTable.MapStatusCode(2)], ResourceStringTable.GetString(21290));
			if (parameterValues != null)
			{
				communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(90), Convert.ToByte(parameterValues.Offset), Convert.ToByte(parameterValues.BytesToRead));
				allReadsSucceeded &= (int)communicationData.Result == ConstantTable.MapStatusCode(2);
				// Support is true only when the read byte equals MapStatusCode(1).
				supportsSubMemoryBanks = communicationData.Data[ConstantTable.MapStatusCode(2)] == ConstantTable.MapStatusCode(1);
			}
		}
        // Values are written whatever allReadsSucceeded is, so a failed read can still leave
        // partial or default data on the node; the version string joins major and minor with a
        // resource separator.
        node.Name = name;
		node.Version = versionMajor + ResourceStringTable.GetString(21305) + versionMinor;
        node.SupportsSubMemoryBanks = supportsSubMemoryBanks;
		((NetworkLayout.DaliNodeInfo)node.NodeInfo).FamilyType = familyType;
		((NetworkLayout.DaliNodeInfo)node.NodeInfo).SubFamilyType = subFamilyType;
		return allReadsSucceeded;
	}

	private static void DetermineDeviceType(NetworkLayout.DeviceNode node, DaliCommunicationModule.IDaliCommunicationModule comm, DatabaseHandler.IMemoryBanksDatabaseHandler memoryBanksDatabaseHandler)
	{
		byte address = ((NetworkLayout.DaliAddress)node.Address).Address;
		// Every path below appends exactly one type to node.DeviceType. The query's result code is
		// checked first: one code marks the node's state and gives the default type, another
		// defers to a memory bank probe.
		DaliCommunicationModule.CommunicationData communicationData = comm.CommandSend(address, ConstantTable.MapStatusCode(91), (byte)ConstantTable.MapStatusCode(2));
		if ((int)communicationData.Result == ConstantTable.MapStatusCode(3))
		{
            node.State = (NetworkLayout.NetworkState)ConstantTable.MapStatusCode(11);
			node.DeviceType.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(2));
			return;
		}
		if ((int)communicationData.Result == ConstantTable.MapStatusCode(11))
		{
			node.DeviceType.Add(QueryDeviceTypeByMemoryBank(address, comm));
			return;
		}
		// A reply of unexpected length is not decoded and gives the default type.
		if (communicationData.Data.Length != ConstantTable.MapStatusCode(1))
		{
			node.DeviceType.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(2));
			return;
		}
		byte deviceTypeCode = communicationData.Data[ConstantTable.MapStatusCode(2)];
		// Small codes: zero defers to memory bank contents, one specific code maps directly, and
		// the rest of the range gives the default type.
		if (deviceTypeCode <= (uint)ConstantTable.MapStatusCode(3))
		{
			if (deviceTypeCode == 0)
			{
				node.DeviceType.Add(ReadDeviceTypeFromMemoryBanks(address, comm, memoryBanksDatabaseHandler));
				return;
			}
			if (deviceTypeCode == ConstantTable.MapStatusCode(3))
			{
				node.DeviceType.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(3));
				return;
			}
			node.DeviceType.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(2));
			return;
		}
		// Larger codes are switched on their offset from a base code; offset 1 and unmatched codes
		// end at the default type after the switch.
		switch (deviceTypeCode - ConstantTable.MapStatusCode(12))
		{
		case 0:
			node.DeviceType.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(11));
			return;
		case 2:
			node.DeviceType.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(13));
			return;
		case 3:
			node.DeviceType.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(93));
			return;
		case 1:
			break;
		default:
			// Subtracting the range start and comparing as unsigned checks both bounds at once,
			// because codes below the start wrap to large unsigned values; with start s and span
			// n, only codes s through s+n match.
			if ((uint)(deviceTypeCode - ConstantTable.MapStatusCode(92)) <= (uint)ConstantTable.MapStatusCode(1))
			{
				node.DeviceType.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(4));
				return;
			}
			// This code can stand for several types, so they are probed one by one with separate
			// commands.
			if (deviceTypeCode == ConstantTable.MapStatusCode(16))
			{
				node.DeviceType.Add(QueryExtendedDeviceType(address, comm));
				return;
			}
			break;
		}
		node.DeviceType.Add((NetworkLayout.DeviceType)ConstantTable.MapStatusCode(2));
	}

	private static NetworkLayout.DeviceType ReadDeviceTypeFromMemoryBanks(byte address, DaliCommunicationModule.IDaliCommunicationModule comm, DatabaseHandler.IMemoryBanksDatabaseHandler memoryBanksDatabaseHandler)
	{
		// Reads from bank MapStatusCode(2) and assembles a code from two reply bytes with the
		// first as the high part: with shift k and bytes a, b the code is (a << k) + b.
		DaliCommunicationModule.CommunicationData communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(2), (byte)ConstantTable.MapStatusCode(69), (byte)ConstantTable.MapStatusCode(3));
		if (communicationData.Result == DaliCommunicationModule.CommunicationResult.OK)
		{
			byte first = communicationData.Data[ConstantTable.MapStatusCode(2)];
			byte second = communicationData.Data[ConstantTable.MapStatusCode(1)];
			int code = (first << ConstantTable.MapStatusCode(25)) + second;
			// A combined value above the limit is taken to be in the opposite byte order, so the
			// bytes are swapped and combined again; the swapped value is not checked a second
			// time.
			if (code > ConstantTable.MapStatusCode(7))
			{
				code = (second << ConstantTable.MapStatusCode(25)) + first;
			}
			return GetDeviceTypeFromCode(code);
		}
		// If the first read fails, the bank coded by MapStatusCode(22) is used: its type and
		// version bytes select a layout, with the same unsupported-combination fallback as
		// ReadIdentification.
		communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(22), (byte)ConstantTable.MapStatusCode(2), (byte)ConstantTable.MapStatusCode(4));
		byte memoryBankType = communicationData.Data[ConstantTable.MapStatusCode(11)];
		byte memoryBankVersion = communicationData.Data[ConstantTable.MapStatusCode(2)];
		if (!memoryBanksDatabaseHandler.CheckIfMemoryBankIsSupported(ConstantTable.MapStatusCode(22), memoryBankType, memoryBankVersion))
		{
			memoryBankType = (byte)ConstantTable.MapStatusCode(1);
			memoryBankVersion = (byte)ConstantTable.MapStatusCode(23);
		}
		DatabaseHandler.MemoryBanksDatabaseHandler.ParameterValues parameterValues = memoryBanksDatabaseHandler.GetParameterValues(ConstantTable.MapStatusCode(22), memoryBankType, memoryBankVersion, ResourceStringTable.GetString(21311));
		// A layout without the device type parameter, or a failed read of that parameter, gives
		// the default type.
		if (parameterValues == null)
		{
			return (NetworkLayout.DeviceType)ConstantTable.MapStatusCode(2);
		}
		communicationData = comm.Read(address, (ushort)ConstantTable.MapStatusCode(22), Convert.ToByte(parameterValues.Offset), Convert.ToByte(parameterValues.BytesToRead));
		if (communicationData.Result != DaliCommunicationModule.CommunicationResult.OK)
		{
			return (NetworkLayout.DeviceType)ConstantTable.MapStatusCode(2);
		}
		int bytesToRead = parameterValues.BytesToRead;
		// The parameter's stored length decides decoding: one length gives a two-byte code
		// combined high byte first, without the swap check above; any other length uses the single
		// byte at index MapStatusCode(2).
		if (bytesToRead == ConstantTable.MapStatusCode(3))
		{
			return GetDeviceTypeFromCode((communicationData.Data[ConstantTable.MapStatusCode(2)] << ConstantTable.MapStatusCode(25)) + communicationData.Data[ConstantTable.MapStatusCode(1)]);
		}
		return GetDeviceTypeFromCode(communicationData.Data[ConstantTable.MapStatusCode(2)]);
	}
}
