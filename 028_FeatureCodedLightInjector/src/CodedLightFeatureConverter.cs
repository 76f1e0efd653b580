/*
 * Upgrades stored coded-light feature data to a newer version: ConversionPossible reports whether
 * a conversion applies, ConvertData picks the upgrade step, and ProcessUpgradeV1 raises the
 * version and rewrites the stored text as a fixed-length hex string.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using HEX = Utility.Conversion;
using Utility;

class CodedLightFeatureConverter : IFeatureConversion
{
  public bool ConversionPossible(FeatureData data, int targetVersion)
  {
    // Versions outside the pk(0) to pk(1) range get their answer from pk(2) alone, whatever the
    // target.
    if(data.FeatureVersion < ConfigValues.pk(0) || data.FeatureVersion > ConfigValues.pk(1))
      return ConfigValues.pk(2) != 0;
    return (targetVersion == ConfigValues.pk(0) ? 1 : 0) == ConfigValues.pk(2);
  }

  public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
  {
    if(data.FeatureVersion < targetVersion)
    {
      // Only data at version pk(0) is upgraded; other versions pass through unchanged.
      if(data.FeatureVersion == ConfigValues.pk(0) && targetVersion > ConfigValues.pk(0))
        ProcessUpgradeV1(data);
    }
  }
  
  static void ProcessUpgradeV1(FeatureData data)
  {
    data.FeatureVersion = ConfigValues.pk(1);

    FeatureItemData item = data.ItemData[FeatureSet.CodedLightInjector.CodedLightData];
    string raw = (string)item.FeatureData.Rows[ConfigValues.pk(2)][FeatureSet.CodedLightInjector.CodedLightData];
    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(raw);
    // Pads with zero bytes or truncates, so the hex output always encodes exactly pk(3) bytes.
    Array.Resize<byte>(ref bytes, ConfigValues.pk(3));
    item.FeatureData.Rows[ConfigValues.pk(2)][FeatureSet.CodedLightInjector.CodedLightData] =
      HEX.ParseByteArrayToHexString(bytes);
  }
}
