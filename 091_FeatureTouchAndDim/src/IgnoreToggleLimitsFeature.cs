/*
 * Adds an ignore-toggle-limits flag on top of the brown-out level feature, kept in its own boolean
 * DataTable in FeatureData. The request methods clear that table and queue a read or write action.
 * When the read runs, it fetches one memory-bank byte, and the reply handler stores that byte as a
 * boolean row. The write sends a one-byte command entry holding 0 or 1.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using Utility;
using NetworkLayout;
using System;
using System.Data;
class IgnoreToggleLimitsFeature:BrownOutLevelFeature {
protected const byte TOUCH_AND_DIM_IGNORE_TOGGLE_LIMITS_CMD=120;
protected const byte IGNORE_TOGGLE_LIMITS_LEVEL_ADDR=5;
public IgnoreToggleLimitsFeature(ICommunicationManager commManager):base(commManager) {
{
// The base constructor has already registered the brown-out table, so both tables live side by
// side in FeatureData.
var table=new DataTable(FeatureSet.TouchAndDim.IgnoreToggleLimits);
table.Columns.Add(FeatureSet.TouchAndDim.IgnoreToggleLimits,typeof(bool));
FeatureData.Add(FeatureSet.TouchAndDim.IgnoreToggleLimits,table);
}
}
/// <summary>
/// Reads right away, without clearing the table or queuing; RequestReadIgnoreToggleLimits is the
/// queued path that does both.
/// </summary>
internal void ReadIgnoreToggleLimits(NetworkNode node) {
{
ReadMemoryBank((ushort)ProtocolConstants.nk(8),(byte)ProtocolConstants.nk(11),(byte)ProtocolConstants.nk(1),HandleIgnoreReadMessage,node);
}
}
internal void RequestReadIgnoreToggleLimits(NetworkNode node) {
FeatureData[FeatureSet.TouchAndDim.IgnoreToggleLimits].Clear();
QueueAction(()=>ReadIgnoreToggleLimits(node),FeatureSet.TouchAndDim.IgnoreToggleLimits,(ReadWriteStatus)ProtocolConstants.nk(2),node);
}
internal void RequestWriteIgnoreToggleLimits(bool ignoreToggleLimits,NetworkNode node) {
FeatureData[FeatureSet.TouchAndDim.IgnoreToggleLimits].Clear();
QueueAction(()=>OnWriteIgnoreToggleLimits(ignoreToggleLimits,node),FeatureSet.TouchAndDim.IgnoreToggleLimits,(ReadWriteStatus)ProtocolConstants.nk(4),node);
}
protected virtual void OnWriteIgnoreToggleLimits(bool ignoreToggleLimits,NetworkNode node) {
byte[]data=new byte[ProtocolConstants.nk(1)];
// Convert.ToByte maps true to 1 and false to 0.
data[ProtocolConstants.nk(0)]=Convert.ToByte(ignoreToggleLimits);
WriteCommandEntry((ushort)ProtocolConstants.nk(9),(byte)ProtocolConstants.nk(12),data,node,ProtocolConstants.nk(1)!=0);
}
protected void HandleIgnoreReadMessage(CommunicationMessage message) {
// Convert.ToBoolean treats any nonzero byte as true, so a reply byte of 2 is stored as true.
AddIgnoreRow(Convert.ToBoolean(message.Data[ProtocolConstants.nk(0)]));
}
protected void AddIgnoreRow(bool ignoreToggleLimits) {
var row=new object[ProtocolConstants.nk(1)];
row[ProtocolConstants.nk(0)]=ignoreToggleLimits;
FeatureData[FeatureSet.TouchAndDim.IgnoreToggleLimits].Rows.Add(row);
}}
