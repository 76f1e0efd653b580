using System;
using System.Collections.Generic;
using System.Threading;
using ActivitiesInterface;
using Xunit;

namespace EVDARIA.Tests.ActivitiesInterface
{
    public class TestContent : IActivityContent
    {
        public event EventHandler StorageChangedEvent;
        public ExitCode LastExitCode { get; set; }
        private UserAction _userAction;
        public UserAction UserAction
        {
            get { return _userAction; }
            set { _userAction = value; StorageChangedEvent?.Invoke(this, EventArgs.Empty); }
        }
        public bool EarlierActivityFailed { get; set; }
    }

    /// <summary>An activity that ends with success or as unsuccessful, as told.</summary>
    public class StepActivity : Activity
    {
        private readonly string _name;
        public bool Succeed;
        public readonly List<string> Log;

        public StepActivity(string name, IActivityContent content, bool succeed, bool waitForUserInput = false, List<string> log = null)
            : base(content, waitForUserInput)
        {
            _name = name;
            Succeed = succeed;
            Log = log ?? new List<string>();
        }

        public override string Name => _name;
        protected override void ResetActivity() { }

        protected override void RunActivity()
        {
            lock (Log) Log.Add(_name);
            InvokeLoggableEvent(_name + " runs", LoggableEventArgs.Levels.Info);
            if (Succeed) InvokeDone(new SuccessPurpose());
            else FinishAsUnsuccessful();
        }
    }

    public class ActivityTests
    {
        private static IMessagePurpose RunAndWait(StepActivity activity, Action whileRunning = null)
        {
            IMessagePurpose purpose = null;
            var done = new ManualResetEvent(false);
            activity.Done += (s, e) => { purpose = e.Purpose; done.Set(); };
            var thread = new Thread(activity.Run);
            thread.Start();
            whileRunning?.Invoke();
            Assert.True(done.WaitOne(5000));
            return purpose;
        }

        [Fact]
        public void FailureWithoutUserInputReportsFailureAndMarksTheContent()
        {
            var content = new TestContent();
            var messages = new List<LoggableEventArgs>();
            var activity = new StepActivity("a", content, false);
            activity.LoggableEvent += (s, e) => messages.Add(e);
            Assert.IsType<FailurePurpose>(RunAndWait(activity));
            Assert.True(content.EarlierActivityFailed);
            Assert.Equal("a runs", messages[0].Message);
            Assert.Equal(LoggableEventArgs.Type.Default, messages[0].LogType);

            activity.Succeed = true;
            Assert.IsType<SuccessPurpose>(RunAndWait(activity));
            Assert.True(content.EarlierActivityFailed);
        }

        [Theory]
        [InlineData(UserAction.Skip, typeof(SkipPurpose))]
        [InlineData(UserAction.Retry, typeof(RetryPurpose))]
        [InlineData(UserAction.Abort, typeof(CancelPurpose))]
        [InlineData(UserAction.Continue, typeof(FailurePurpose))]
        public void FailureWithUserInputWaitsForTheUsersChoice(UserAction choice, Type expected)
        {
            var content = new TestContent();
            var activity = new StepActivity("a", content, false, waitForUserInput: true);
            var purpose = RunAndWait(activity, () =>
            {
                Thread.Sleep(100);
                content.UserAction = choice;
            });
            Assert.IsType(expected, purpose);
        }

        [Fact]
        public void TerminateReleasesTheWaitAndReportsTerminated()
        {
            var content = new TestContent();
            var activity = new StepActivity("a", content, false, waitForUserInput: true);
            var purpose = RunAndWait(activity, () =>
            {
                Thread.Sleep(100);
                activity.Terminate();
            });
            Assert.IsType<TerminatedPurpose>(purpose);
        }
    }
}
