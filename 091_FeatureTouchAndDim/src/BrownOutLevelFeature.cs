/*
 * Reads and writes a node's brown-out level through a single-column integer DataTable stored in
 * FeatureData under the feature's name. Public requests clear that table and queue an action with
 * a read or write status. When the action runs, the concrete class either reads one byte from a
 * memory bank or sends a two-byte command entry. A read reply reaches HandleLevelReadMessage,
 * which appends the value as a row through AddRow.
 */
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using Utility;
using NetworkLayout;
using System.Collections.Generic;
using System;
using System.Data;
abstract class BrownOutFeatureBase:FeatureScript {
internal BrownOutFeatureBase(ICommunicationManager commManager):base(commManager) {
{
// ReadLevel, WriteLevel and AddRow all index FeatureData by this key, so the table is registered
// here before any of them runs.
var table=new DataTable(FeatureSet.TouchAndDim.BrownOutLevel);
table.Columns.Add(FeatureSet.TouchAndDim.BrownOutLevel,typeof(int));
FeatureData.Add(FeatureSet.TouchAndDim.BrownOutLevel,table);
}
}
internal void ReadLevel(NetworkNode node) {
// Clearing first leaves the table holding only the result of this request once the queued read
// answers.
FeatureData[FeatureSet.TouchAndDim.BrownOutLevel].Clear();
QueueAction(()=>OnReadLevel(node),FeatureSet.TouchAndDim.BrownOutLevel,(ReadWriteStatus)ProtocolConstants.nk(2),node);
}
internal void WriteLevel(int brownOutLevel,NetworkNode node) {
// Out-of-range values throw before the table is cleared or anything is queued, so earlier data
// stays intact.
if(brownOutLevel>ProtocolConstants.nk(6)||brownOutLevel<ProtocolConstants.nk(0))throw new ArgumentException(String.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange,FormatStrings.nh(27490),FormatStrings.nh(27500)));
FeatureData[FeatureSet.TouchAndDim.BrownOutLevel].Clear();
// Nothing is sent now; OnWriteLevel runs only when the queued action executes.
QueueAction(()=>OnWriteLevel(brownOutLevel,node),FeatureSet.TouchAndDim.BrownOutLevel,(ReadWriteStatus)ProtocolConstants.nk(4),node);
}
protected void AddRow(int brownOutLevel) {
var row=new object[ProtocolConstants.nk(1)];
row[ProtocolConstants.nk(0)]=brownOutLevel;
FeatureData[FeatureSet.TouchAndDim.BrownOutLevel].Rows.Add(row);
}
protected abstract void OnReadLevel(NetworkNode node);
protected abstract void OnWriteLevel(int brownOutLevel,NetworkNode node);
}
class BrownOutLevelFeature:BrownOutFeatureBase {
protected const ushort FEATURE_MB=25617;
protected const byte BROWN_OUT_LEVEL_ADDR=4;
protected const ushort CONTROLS_CMD_MB=25602;
protected const byte TOUCH_AND_DIM_CMD=117;
public BrownOutLevelFeature(ICommunicationManager commManager):base(commManager) {
}
public override List<ushort>UsedMemoryBanks() {
return new List<ushort>{(ushort)ProtocolConstants.nk(8)};
}
protected override void OnReadLevel(NetworkNode node) {
// Requests a single byte, and the reply is delivered to HandleLevelReadMessage.
ReadMemoryBank((ushort)ProtocolConstants.nk(8),(byte)ProtocolConstants.nk(4),(byte)ProtocolConstants.nk(1),HandleLevelReadMessage,node);
}
protected override void OnWriteLevel(int brownOutLevel,NetworkNode node) {
byte[]data=new byte[ProtocolConstants.nk(2)];
// The cast keeps only the low byte, which relies on the range check in WriteLevel having run
// first.
data[ProtocolConstants.nk(0)]=(byte)brownOutLevel;
data[ProtocolConstants.nk(1)]=(byte)ProtocolConstants.nk(0);
WriteCommandEntry((ushort)ProtocolConstants.nk(9),(byte)ProtocolConstants.nk(10),data,node,ProtocolConstants.nk(1)!=0);
}
protected void HandleLevelReadMessage(CommunicationMessage message) {
// The reply's first byte is widened to int for the integer column, e.g. byte 3 becomes row value
// 3.
AddRow(message.Data[ProtocolConstants.nk(0)]);
}
}
