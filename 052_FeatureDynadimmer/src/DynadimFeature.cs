/*
 * Reads and writes a node's dimming feature settings: an enabled flag, a midnight line, a
 * time-based flag, a minimum dim level and a list of timed scenes. Each device operation is
 * wrapped in an Action and handed to base-class queues together with a FeatureSet.Dynadim key and
 * a read or write status. Replies come back through callbacks that decode message bytes and pass
 * the values to base setters or to FeatureData tables. Scene reads are chained: a count read
 * queues one detail read per scene, and the list is published only after that many replies have
 * arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Utility;
using NetworkLayout;
using FeatureDynadimmer;
using CommLayerInterface;
using FeatureGenerics;

internal class DynadimFeature : DeviceFeatureBase
{
	/// <summary>
	/// Registers one-column tables for the enabled flag and the midnight line; AddEnabledRow later
	/// fills the Enabled table.
	/// </summary>
	public DynadimFeature(CommLayer.ICommunicationManager commManager): base(commManager) {
		DataTable featureEnabled = new DataTable(FeatureSet.Dynadim.Enabled);
		DataTable midnightLineData = new DataTable(FeatureSet.Dynadim.MidnightLine);

		featureEnabled.Columns.Add("Enabled", typeof(System.Boolean));

		midnightLineData.Columns.Add("Minutes past midnight", typeof(System.Int32));

		FeatureData.Add(FeatureSet.Dynadim.Enabled, featureEnabled);
		FeatureData.Add(FeatureSet.Dynadim.MidnightLine, midnightLineData);
	}

	override public List<UInt16> UsedMemoryBanks() {
		// Reports one bank, the same ConstantSource.Get(99) bank that the midnight line,
		// time-based flag and scene reads use.
		return new List<UInt16>(new UInt16[] {(UInt16)ConstantSource.Get(99)});
	}

	/// <summary>
	/// Builds one batch: a sync command first, then every scene in time order, then filler scenes
	/// up to ConstantSource.Get(4) slots. The batch is queued once under Scenes as DIRTY, and
	/// validation runs while it is built, so a single out-of-range scene throws before anything is
	/// queued.
	/// </summary>
	public override void WriteScenes(List<DynadimScriptScene> scenes, NetworkNode node, int maxNumberOfScenes) {
		FeatureData[FeatureSet.Dynadim.Scenes].Rows.Clear();
		var actions = new List<Action>();
		actions.Add(
			new Action(
				delegate() {
					StartSceneSync(node);
				}
			)
		);
		// Slot numbers follow time of day. For example, scenes at 22:30 and 06:00 are written as
		// 06:00 to slot 0 and 22:30 to slot 1.
		var sortedScenes = scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();
		int sceneIndex = 0;
		foreach (DynadimScriptScene scene in sortedScenes) {
			ValidateSceneRange(scene);
			// The delegate runs later, after sceneIndex has moved on. This snapshot fixes the
			// scene and slot each delegate writes; without it, every delegate would read the
			// loop's final index.
			var writeSceneAction = new { sceneToWrite = scene, index = sceneIndex };
			actions.Add(
				new Action(
					delegate() {
						WriteScene(writeSceneAction.sceneToWrite, writeSceneAction.index, node, maxNumberOfScenes);
					}
				)
			);
			sceneIndex++;
		}

		// clear out any additional scenes

		while (sceneIndex < ConstantSource.Get(4)) {
			// Each leftover slot gets a scene whose hour and minute are ConstantSource.Get(105).
			// ParseSceneMessage treats that value as an empty slot, so it is dropped on read-back.
			// If there are already that many scenes, nothing is added.
			var clearSceneAction = new { index = sceneIndex };
			actions.Add(
				new Action(
					delegate() {
						WriteScene(new DynadimScriptScene(0, 0, ConstantSource.Get(105), ConstantSource.Get(105)), clearSceneAction.index, node, maxNumberOfScenes);
					}
				)
			);
			sceneIndex++;
		}

		QueueActions(actions, FeatureSet.Dynadim.Scenes, ReadWriteStatus.DIRTY, node);
	}

	public override void WriteSceneCommand(DynadimScriptScene scene, int sceneNumber, NetworkNode node, int maxNumberOfScenes) {
		// Fade and the dim level are each split into a high byte (shifted right by
		// ConstantSource.Get(14)) and a low byte. The dim level is first multiplied by
		// ConstantSource.Get(86), and ParseSceneMessage divides by the same value.
		byte[] data = new byte[ConstantSource.Get(15)];
		data[0] = (byte)(scene.Fade >> ConstantSource.Get(14) & ConstantSource.Get(90));
		data[1] = (byte)(scene.Fade & ConstantSource.Get(90));
		data[ConstantSource.Get(2)] = (byte)(scene.DimLevel * ConstantSource.Get(86) >> ConstantSource.Get(14) & ConstantSource.Get(90));
		data[ConstantSource.Get(6)] = (byte)(scene.DimLevel * ConstantSource.Get(86) & ConstantSource.Get(90));
		data[ConstantSource.Get(3)] = (byte)(scene.Minute & ConstantSource.Get(90));
		data[ConstantSource.Get(4)] = (byte)(scene.Hour & ConstantSource.Get(90));
		data[ConstantSource.Get(13)] = (byte)(sceneNumber & ConstantSource.Get(90));
		WriteCommandEntry((ushort)ConstantSource.Get(100), (byte)ConstantSource.Get(101), data, node, true);
	}

	internal void QueueBankReadRequest(NetworkNode node) {
		// Empties the table so that the row ApplyEnabledState adds is the only one.
		FeatureData[FeatureSet.Dynadim.Enabled].Clear();
		QueueAction(
			new Action(
					delegate() {
						ReadEnabledState(node);
					}
			),
			FeatureSet.Dynadim.Enabled,
			ReadWriteStatus.READING,
			node
		);
	}

	internal void QueueEnabledWrite(bool enabled, NetworkNode node) {
		// Drops the old row before the write is queued; the new value is only sent, not stored
		// here.
		FeatureData[FeatureSet.Dynadim.Enabled].Rows.Clear();
		QueueAction(
			new Action(
					delegate() {
						WriteEnabledCommand(enabled, node);
					}
			),
			FeatureSet.Dynadim.Enabled,
			ReadWriteStatus.DIRTY,
			node
		);
	}

	protected void ValidateSceneRange(DynadimScriptScene scene) {
		// Each field must lie between zero and a ConstantSource limit. The first field that fails
		// throws, and the message names that field and its range.
		if (scene.Fade < 0 || scene.Fade > ConstantSource.Get(90)) throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Fade Time", "256K steps"));
		if (scene.DimLevel < 0 || scene.DimLevel > ConstantSource.Get(86)) throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Dim Level", "0 to 3"));
		if (scene.Hour < 0 || scene.Hour > ConstantSource.Get(35)) throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Hour", "0 to 23"));
		if (scene.Minute < 0 || scene.Minute > ConstantSource.Get(78)) throw new ArgumentException(string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, "Minute", "0 to 59"));
	}

	protected void AddEnabledRow(bool enabled) {
		FeatureData[FeatureSet.Dynadim.Enabled].Rows.Add(new object[]{enabled});
	}

	protected virtual void ReadEnabledState(NetworkNode node) {
		ReadMemoryBank((ushort)ConstantSource.Get(102), (byte)ConstantSource.Get(4), (byte)1, new Action<CommunicationMessage>(ApplyEnabledState), node);
	}

	protected override void ReadMinDimCommand(NetworkNode node) {
		// The command reply goes to ApplyMinDimResponse, which can fall back to a memory-bank
		// read.
		ReadCommand(ConstantSource.Get(98), new Action<CommunicationMessage>(delegate(CommunicationMessage response) {ApplyMinDimResponse(response, node);}), node);
	}

	protected override void ReadMidnightLine(NetworkNode node) {
		ReadMemoryBank((ushort)ConstantSource.Get(99), (byte)ConstantSource.Get(3), (byte)ConstantSource.Get(2), new Action<CommunicationMessage>(ApplyMidnightLine), node);
	}

	protected override void ReadTimeBasedFlag(NetworkNode node) {
		ReadMemoryBank((ushort)ConstantSource.Get(99), (byte)ConstantSource.Get(26), (byte)1, new Action<CommunicationMessage>(ApplyTimeBasedFlag), node);
	}

	protected override void InitializeScenes(NetworkNode node, int maxNumberOfScenes) {
		// ParseSceneMessage decides the list is complete by comparing its retrieved count with the
		// expected count. Stale counters from an earlier read would end the list too early or
		// never.
		_scenes = new List<DynadimScriptScene>();
		_numberOfScenesRetrieved = 0;
		_numberOfScenes = 0;
		ReadSceneList(node, maxNumberOfScenes);
	}

	protected virtual void WriteEnabledCommand(bool enabled, NetworkNode node) {
		// The flag goes in the first byte; the second byte is fixed at ConstantSource.Get(6).
		byte[] data = new byte[ConstantSource.Get(2)];
		data[1] = (byte)ConstantSource.Get(6);
		data[0] = (byte)(enabled ? 1 : 0);
		WriteCommandEntry((ushort)ConstantSource.Get(100), (byte)1, data, node, true);
	}

	protected override void WriteMidnightLine(int midnightLine, NetworkNode node) {
		// The cast to byte keeps only the lowest 8 bits, so the low byte needs no mask.
		// ApplyMidnightLine puts the two bytes back together.
		byte VALUE_MSB = (byte)(midnightLine >> ConstantSource.Get(14) & ConstantSource.Get(90));
		byte VALUE_LSB = (byte)midnightLine;
		WriteCommandEntry((ushort)ConstantSource.Get(100), (byte)ConstantSource.Get(103), (new byte[] {VALUE_MSB, VALUE_LSB}), node, true);
	}

	protected override void WriteTimeBasedFlag(bool timeBased, NetworkNode node) {
		byte[] data = timeBased ? new byte[] {1} : new byte[] {0};
		WriteCommandEntry((ushort)ConstantSource.Get(100), (byte)ConstantSource.Get(104), data, node, true);
	}

	protected virtual void ApplyEnabledState(CommunicationMessage message) {
		// The flag is true when Data[0] shares any set bit with ConstantSource.Get(14).
		AddEnabledRow((message.Data[0] & ConstantSource.Get(14)) > 0);
	}

	protected override void ApplyMidnightLine(CommunicationMessage message) {
		// Data[0] is the high byte. The swap lets BitConverter, which reads in the platform's byte
		// order, build the right value on little-endian machines.
		byte[] data = new byte[ConstantSource.Get(2)];
		data[1] = message.Data[0];
		data[0] = message.Data[1];
		SetMidnightLine(BitConverter.ToInt16(data, 0));
	}

	protected override void ApplyTimeBasedFlag(CommunicationMessage message) {
		// Any nonzero byte gives true.
		SetTimeBased(Convert.ToBoolean(message.Data[0]));
	}

	protected override void ParseSceneMessage(CommunicationMessage message, int maxNumberOfScenes) {
		// Empty slots are counted too, so completion still fires when some slots hold no scene.
		_numberOfScenesRetrieved++;
		int sceneIndex = message.Data[1];
		int hour = message.Data[0];
		int minute = message.Data[ConstantSource.Get(2)];
		int fade = (message.Data[ConstantSource.Get(4)] << ConstantSource.Get(14)) + message.Data[ConstantSource.Get(13)];
		int dimLevel = ((message.Data[ConstantSource.Get(6)] << ConstantSource.Get(14)) + message.Data[ConstantSource.Get(3)]) / ConstantSource.Get(86);
		// A slot is dropped when either its hour or its minute equals the filler value.
		if (hour != ConstantSource.Get(105) && minute != ConstantSource.Get(105)) {
			_scenes.Add(new DynadimScriptScene(fade, dimLevel, hour, minute, sceneIndex));
		}
		// For example, scenes tagged with slots 1 and 0 that sort by time as slot 1 first give
		// inOrder false, because the first scene does not carry index 0.
		if (_numberOfScenesRetrieved == _numberOfScenes) {
			_scenes = _scenes.OrderBy(x => x.Hour).ThenBy(x => x.Minute).ToList();
			int expectedIndex = 0;
			bool inOrder = true;
			foreach (DynadimScriptScene scene in _scenes) {
				if (scene.SceneIndex != expectedIndex) {
					inOrder = false;
					break;
				}
				expectedIndex++;
			}
			SetScene(_scenes, inOrder);
		}
	}

	protected virtual void RequestSceneReads(CommunicationMessage message, NetworkNode node, int maxNumberOfScenes) {
		// When the count is zero, no reads are queued, so ParseSceneMessage never runs and this
		// path never calls SetScene.
		_numberOfScenes = message.Data[0];
		SetNumberOfScenes(_numberOfScenes);
		var readSceneActions = new List<Action>();
		int numberOfScenesSeen = 0;
		while (numberOfScenesSeen < _numberOfScenes) {
			readSceneActions.Add(
				new Action(
					delegate() {
						ReadSceneDetails(node, ConstantSource.Get(4));
					}
				)
			);
			numberOfScenesSeen++;
		}
		QueueActionsToExistingSubQueue(readSceneActions, FeatureSet.Dynadim.Scenes, ReadWriteStatus.READING, node);
	}

	protected override void ApplyMinDimResponse(CommunicationMessage message, NetworkNode node) {
		// A failed command reply triggers a memory-bank read, and its reply comes back into this
		// same method.
		if ((int)message.Result != 1 && message.Type == MessageType.COMMAND) {
			SetReadWriteStatus(true);
			QueueActionsToExistingSubQueue(
				new List<Action>() {
					new Action(
						delegate() {
							ReadMinDimLevel(node);
						}
					)
				},
				FeatureSet.Dynadim.MinDimLevel,
				ReadWriteStatus.READING,
				node
			);
			return;
		}
		int level = message.Data[0];
		// Only command replies are converted from arc power; memory-bank values are used as read.
		if (message.Type == MessageType.COMMAND) {
			level = Dali.ArcPowerToLightLevel(level);
		}
		SetMinDimLevel(level);
	}

	protected virtual void ReadMinDimLevel(NetworkNode node) {
		ReadMemoryBank((ushort)ConstantSource.Get(106), (byte)ConstantSource.Get(107), (byte)1, new Action<CommunicationMessage>(delegate(CommunicationMessage response) {ApplyMinDimResponse(response, node);}), node);
	}

	protected virtual void ReadSceneList(NetworkNode node, int maxNumberOfScenes) {
		// The reply goes to RequestSceneReads, which starts the per-scene reads.
		ReadMemoryBank((ushort)ConstantSource.Get(99), (byte)ConstantSource.Get(15), (byte)0, new Action<CommunicationMessage>(delegate(CommunicationMessage response) {RequestSceneReads(response, node, maxNumberOfScenes);}), node);
	}

	protected virtual void ReadSceneDetails(NetworkNode node, int maxNumberOfScenes) {
		ReadMemoryBank((ushort)ConstantSource.Get(99), (byte)ConstantSource.Get(14), (byte)ConstantSource.Get(15), new Action<CommunicationMessage>(delegate(CommunicationMessage response) {ParseSceneMessage(response, maxNumberOfScenes);}), node);
	}

	protected void StartSceneSync(NetworkNode node) {
		// WriteScenes queues this one-byte command ahead of every scene write.
		WriteCommandEntry((ushort)ConstantSource.Get(100), (byte)ConstantSource.Get(108), new byte[1], node, true);
	}
}
