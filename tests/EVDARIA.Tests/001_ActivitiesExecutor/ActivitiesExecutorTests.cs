using System;
using System.Collections.Generic;
using System.Threading;
using ActivitiesExecutor;
using ActivitiesInterface;
using EVDARIA.Tests.ActivitiesInterface;
using Xunit;

namespace EVDARIA.Tests.ActivitiesExecutor
{
    public class TestExecutor : Executor
    {
        public TestExecutor(StateMachine machine) : base(machine) { }
        protected override void SetExecutionDoneReason() { ExecutionDone = ExecutionDone.Done; }
    }

    public class ExecutorTests
    {
        private readonly TestContent _content = new TestContent();
        private readonly List<string> _ran = new List<string>();

        private StateMachine Machine(bool secondSucceeds, bool secondWaits = false)
        {
            var machine = new StateMachine();
            machine.AddTransition("start", new Transition(new StepActivity("Start", _content, true, log: _ran)) { OnSuccess = "check" });
            machine.AddTransition("check", new Transition(new StepActivity("Check", _content, secondSucceeds, secondWaits, _ran)) { OnSuccess = "end", OnFailure = "error" });
            machine.AddTransition("error", new Transition(new StepActivity("Error", _content, true, log: _ran)));
            machine.AddTransition("end", new Transition(new StepActivity("End", _content, true, log: _ran)));
            machine.StartActivityId = "start";
            machine.FinalActivitiesIds = new List<string> { "error", "end" };
            machine.ShutdownActivityId = "error";
            return machine;
        }

        private static ExecutorDoneEventArgs RunToEnd(Executor executor, Action afterStart = null)
        {
            ExecutorDoneEventArgs result = null;
            var done = new ManualResetEvent(false);
            executor.Done += (s, e) => { result = e; done.Set(); };
            executor.Start();
            afterStart?.Invoke();
            Assert.True(done.WaitOne(5000));
            return result;
        }

        [Fact]
        public void FailingActivityFollowsItsFailureTransitionAndIsTraced()
        {
            var executor = new TestExecutor(Machine(false));
            var messages = new List<string>();
            executor.LoggableEvent += (s, e) => { lock (messages) messages.Add(e.Message); };

            var result = RunToEnd(executor);

            Assert.Equal(ExecutionDone.Done, result.ExectionDoneReason);
            Assert.Equal(new[] { "Start", "Check", "Error" }, _ran);
            var trace = executor.ActivityTrace.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(6, trace.Length);
            Assert.EndsWith("start: started", trace[0]);
            Assert.EndsWith("check: failure", trace[3]);
            Assert.EndsWith("error: success", trace[5]);
            Assert.Contains("Check runs", messages);
            Assert.Contains("Activity Check (check) ended with failure.", messages);
        }

        [Fact]
        public void SucceedingRunEndsAtTheSuccessTarget()
        {
            var executor = new TestExecutor(Machine(true));
            Assert.Equal(ExecutionDone.Done, RunToEnd(executor).ExectionDoneReason);
            Assert.Equal(new[] { "Start", "Check", "End" }, _ran);
        }

        [Fact]
        public void ShutdownTerminatesTheCurrentActivityAndRunsTheShutdownActivity()
        {
            var executor = new TestExecutor(Machine(false, secondWaits: true));
            var result = RunToEnd(executor, () =>
            {
                SpinWait.SpinUntil(() => { lock (_ran) return _ran.Count == 2; }, 5000);
                executor.Shutdown();
            });
            Assert.Equal(ExecutionDone.ByShutdownRequest, result.ExectionDoneReason);
            Assert.Equal(new[] { "Start", "Check", "Error" }, _ran);
            Assert.EndsWith("check: ended", executor.ActivityTrace.Split(new[] { Environment.NewLine }, StringSplitOptions.None)[3]);
        }
    }

    public class StateMachineTests
    {
        private static StateMachine TwoSteps(TestContent content)
        {
            var machine = new StateMachine();
            machine.AddTransition("a", new Transition(new StepActivity("A", content, true)) { OnSuccess = "b", OnRetry = "a" });
            machine.AddTransition("b", new Transition(new StepActivity("B", content, true)));
            return machine;
        }

        [Fact]
        public void MachineRejectsUnknownIdsDuplicatesAndANonFinalShutdown()
        {
            var machine = TwoSteps(new TestContent());
            Assert.Throws<InvalidOperationException>(() => machine.AddTransition("a", new Transition(new StepActivity("A", new TestContent(), true))));
            Assert.Throws<ArgumentException>(() => machine.StartActivityId = "x");
            Assert.Throws<ArgumentException>(() => machine.FinalActivitiesIds = new List<string> { "x" });
            Assert.Throws<ArgumentException>(() => machine.ShutdownActivityId = "b");
            Assert.Throws<ArgumentException>(() => new TestExecutor(machine));
        }

        [Fact]
        public void NextActivityFollowsTheTransitionAndRemovalUnlinksIt()
        {
            var machine = TwoSteps(new TestContent());
            machine.FinalActivitiesIds = new List<string> { "b" };
            var next = machine.GetNextActivity("a", TransitionType.Success);
            Assert.Equal("b", next.ActivityId);
            Assert.True(next.IsFinalActivity);
            Assert.Equal("a", machine.GetNextActivity("a", TransitionType.OnRetry).ActivityId);
            Assert.Throws<ArgumentException>(() => machine.GetNextActivity("a", TransitionType.Failure));

            machine.ModifyTransition("a", TransitionType.Failure, "b");
            Assert.Equal("b", machine.GetNextActivity("a", TransitionType.OnFailure).ActivityId);

            machine.RemoveActivity("b");
            Assert.Throws<ArgumentException>(() => machine.GetNextActivity("a", TransitionType.Success));
            Assert.Throws<ArgumentException>(() => machine.GetNextActivity("a", TransitionType.Failure));
        }
    }
}
