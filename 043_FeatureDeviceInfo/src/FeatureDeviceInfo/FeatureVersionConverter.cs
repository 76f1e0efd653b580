/*
 * Brings device info feature data from version 1 to version 2, the only version step handled; any
 * other version pair leaves the data untouched. That step forces the stored order code to the
 * default order code's length.
 */
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using System.Collections.Generic;
using Utility;

namespace FeatureDeviceInfo
{
    class FeatureVersionConverter : IFeatureConversion
    {
        /// <summary>
        /// Reports every version pair as convertible, even pairs ConvertData does nothing for.
        /// </summary>
        public bool ConversionPossible(FeatureData data, int targetVersion)
        {
            return true;
        }

        public void ConvertData(FeatureData data, int targetVersion, List<string> warnings)
        {
            if (data.FeatureVersion == targetVersion)
            {
                // Don't have to do anything for the version to stay the same.
            }
            else if (data.FeatureVersion == 1 && targetVersion == 2)
            {
                ConvertOne2Two(data);
            }
        }

        /// <summary>
        /// Pads short codes with the default code's first character: with a five-character default
        /// starting 'X', "AB" becomes "ABXXX", and longer codes keep only their first five
        /// characters.
        /// </summary>
        private static void ConvertOne2Two(FeatureData data)
        {
            FeatureItemData itemData = data.ItemData[FeatureSet.DeviceInfo.OrderCode];
            string orderCode = (string)itemData.FeatureData.Rows[0][FeatureSet.DeviceInfo.OrderCode];
            char orderCodeChr = DeviceInfoViewModelDefaults.OrderCode[0];
            int orderCodeLen = DeviceInfoViewModelDefaults.OrderCode.Length;
            string newOrderCode = string.Empty;

            if (string.IsNullOrEmpty(orderCode))
            {
                newOrderCode = new string(orderCodeChr, orderCodeLen);
            }
            else if (orderCode.Length == orderCodeLen)
            {
                // Don't have to do anything, the size is correct
            }
            else if (orderCode.Length > orderCodeLen)
            {
                newOrderCode = orderCode.Substring(0, orderCodeLen);
            }
            else
            {
                newOrderCode = orderCode;
                newOrderCode += new string(orderCodeChr, orderCodeLen - orderCode.Length);
            }

            // An empty result marks the already-correct-length case, so the stored row keeps its
            // value.
            if (newOrderCode != string.Empty)
            {
                data.ItemData[FeatureSet.DeviceInfo.OrderCode].FeatureData.Rows[0][FeatureSet.DeviceInfo.OrderCode] = newOrderCode;
            }
        }
    }

}
