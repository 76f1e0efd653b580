using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ActivitiesInterface;
using CommLayer;
using DeviceLayerInterface;
using FileHandler;
using Scheduler;
using Scheduler.Activity;
using Xunit;
using ItemType = Scheduler.Schedule.ScheduleItemType;

namespace EVDARIA.Tests.Scheduler
{
    [Collection("CommunicationManager")]
    public class SchedulerTests
    {
        private sealed class Content : ICheckScheduleFileActivityContent, IExecuteScheduleActivityContent
        {
            public event EventHandler StorageChangedEvent { add { } remove { } }
            public ExitCode LastExitCode { get; set; }
            public UserAction UserAction { get; set; }
            public bool EarlierActivityFailed { get; set; }
            public Dictionary<ScheduleFileTypes, Schedule> Schedules { get; set; }
            public Tuple<string, string> StepAndGuiMessage { get; set; }
            public void SetCurrentStep(string step) { }
            public ICommunicationManager CommunicationManager { get; set; }
            public IDeviceLayer DevLayer => null;
            public bool ScheduleOutputEnabled => true;
        }

        private static readonly Dictionary<int, string> Commands = new Dictionary<int, string> { { 0, "OFF" }, { 0xa0, "QUERY_ACTUAL_LEVEL" } };

        private static IMessagePurpose Run(global::ActivitiesInterface.Activity activity, List<string> log = null)
        {
            var done = new ManualResetEventSlim();
            IMessagePurpose purpose = null;
            activity.Done += (s, e) => { purpose = e.Purpose; done.Set(); };
            activity.LoggableEvent += (s, e) => log?.Add(e.Message);
            new Thread(activity.Run) { IsBackground = true }.Start();
            Assert.True(done.Wait(20000), "activity not done");
            return purpose;
        }

        /// <summary>Runs the activity to its end and returns the purposes it reported done with.</summary>
        private static string[] RunToEnd(global::ActivitiesInterface.Activity activity)
        {
            var purposes = new List<string>();
            activity.Done += (s, e) => { lock (purposes) purposes.Add(e.Purpose.GetType().Name); };
            var thread = new Thread(activity.Run) { IsBackground = true };
            thread.Start();
            Assert.True(thread.Join(10000), "activity still running");
            SpinWait.SpinUntil(() => purposes.Count > 1, 1000);
            return purposes.ToArray();
        }

        [Fact]
        public void BuildsSavesLoadsAndChecksSchedule()
        {
            var schedule = new Schedule(false, Commands);
            schedule.Add(ItemType.Command);
            schedule.Add(ItemType.ForLoop);
            schedule.InsertAfter(ItemType.MemoryBank, 1);
            schedule.InsertAfter(ItemType.Command, 3);
            // Command, begin, DC, end, command: the last command moves up into the loop, the first down past the begin.
            schedule.MoveUpTheList(4);
            schedule.MoveDownTheList(0);
            Assert.Equal(new[] { "BeginForItem", "CmdItem", "DcItem", "CmdItem", "EndForItem" }, schedule.Items.Select(i => i.GetType().Name));
            schedule.InsertAfter(ItemType.ForLoop, 4);
            schedule.MoveUpTheList(6); // an end can't pass its own begin
            Assert.IsType<BeginForItem>(schedule.Items[5]);
            schedule.Remove(6); // and takes it with it
            Assert.Equal(5, schedule.Items.Length);
            ((BeginForItem)schedule.Items[0]).MaxCount = 3;
            ((CmdItem)schedule.Items[3]).CmdId = 0xa0;
            ((DcItem)schedule.Items[2]).Data = "1 2";

            var files = new ScheduleFileHandler(new NonStaticFileAccessor());
            foreach (var extension in new[] { ScheduleFileHandler.FileExtension.Xml, ScheduleFileHandler.FileExtension.Mos })
            {
                var path = Path.Combine(Path.GetTempPath(), "schedule-" + Guid.NewGuid().ToString("N") + "." + extension.ToString().ToLowerInvariant());
                files.SaveToFile(path, schedule, extension);
                Assert.Equal(extension == ScheduleFileHandler.FileExtension.Xml, File.ReadAllText(path).Contains("BeginForItem"));
                var loaded = files.Load(path, false, Commands);
                File.Delete(path);
                Assert.Equal(schedule.Items.Select(i => i.GetType()), loaded.Items.Select(i => i.GetType()));
                Assert.Equal(3, ((BeginForItem)loaded.Items[0]).MaxCount);
                Assert.Equal("QUERY_ACTUAL_LEVEL", ((CmdItem)loaded.Items[3]).CmdName);
                Assert.Equal("1 2", ((DcItem)loaded.Items[2]).Data);
            }

            var content = new Content { Schedules = new Dictionary<ScheduleFileTypes, Schedule> { { ScheduleFileTypes.Schedule, schedule } } };
            Assert.IsType<SuccessPurpose>(Run(new CheckSchedulerActivity(content, false)));
            ((BeginForItem)schedule.Items[0]).MaxCount = 0;
            Assert.IsType<FailurePurpose>(Run(new CheckSchedulerActivity(content, false)));
            Assert.Equal(ExitCode.CheckScheduleCheckInfiniteLoopScriptException, content.LastExitCode);
        }

        [Fact]
        public void ExecutesScheduleOnSimulatedDevice()
        {
            using (var bus = new global::EVDARIA.Tests.FeatureAlo.SimulatedDaliBus("<Bank number=\"1\" data=\"08 00 00 00 00 00 00 00 00\" />"))
            {
                // Loop twice: unlock bank 1, write two bytes, query the level; the items go to the node the schedule
                // starts on (the layout root).
                var schedule = new Schedule(false, Commands);
                schedule.Add(ItemType.ForLoop);
                schedule.InsertAfter(ItemType.MemoryBank, 0);
                schedule.InsertAfter(ItemType.MemoryBank, 1);
                schedule.InsertAfter(ItemType.Command, 2);
                ((BeginForItem)schedule.Items[0]).MaxCount = 2;
                var unlock = (DcItem)schedule.Items[1];
                unlock.DC = 0x0100; unlock.Addr = 2; unlock.Write = true; unlock.Data = "85";
                var write = (DcItem)schedule.Items[2];
                write.DC = 0x0100; write.Addr = 3; write.Write = true; write.Data = "7 9";
                ((CmdItem)schedule.Items[3]).CmdId = 0xa0;

                var log = new List<string>();
                var content = new Content { CommunicationManager = bus.Manager, Schedules = new Dictionary<ScheduleFileTypes, Schedule> { { ScheduleFileTypes.Schedule, schedule } } };
                Assert.IsType<SuccessPurpose>(Run(new ExecuteScheduleActivity(content, false), log));
                Assert.Equal(2, log.Count);
                Assert.Equal(new byte[] { 7, 9 }, bus.Read(0x0100, 3, 2));
            }
        }

        [Fact]
        public void ScheduleRunReportsDoneOnceAndEndsAlsoWhenItCannotStart()
        {
            using (var bus = new global::EVDARIA.Tests.FeatureAlo.SimulatedDaliBus(""))
            {
                var schedule = new Schedule(false, Commands);
                schedule.Add(ItemType.Command);
                var content = new Content { CommunicationManager = bus.Manager, Schedules = new Dictionary<ScheduleFileTypes, Schedule> { { ScheduleFileTypes.Schedule, schedule } } };
                Assert.Equal(new[] { "SuccessPurpose" }, RunToEnd(new ExecuteScheduleActivity(content, false)));

                // Without a communication manager the schedule cannot start.
                content.CommunicationManager = null;
                Assert.Equal(new[] { "FailurePurpose" }, RunToEnd(new ExecuteScheduleActivity(content, false)));
            }
        }
    }
}
