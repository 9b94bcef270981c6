/*
 * Three xUnit tests check the furnace demo. Two of them launch the built 004_Demo01 program
 * through ProgramRun and drive it with Enter keystrokes, judging it by the exact lines it prints;
 * they differ only in whether an Enter arrives before or after the listen's delay. The third hosts
 * Workflow1 in this process, in a WorkflowRuntime whose ExternalDataExchangeService carries a
 * FurnaceControlTrigger, and reads what the instance writes to a redirected Console. Each test
 * sits in its own class, which xUnit treats as a separate collection by default, so the long waits
 * can run side by side.
 */
extern alias Furnace;

using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Workflow.Activities;
using System.Workflow.Runtime;
using Furnace::Demo01;
using Xunit;

namespace Demos.Tests
{
    public class Part004ProfileTests
    {
        [Fact]
        public void ProfileSignalEndsTheListenAndNoTimerFiresLater()
        {
            // Started before launch, so both the 55-second mark and the 50-second check count from
            // process start.
            Stopwatch clock = Stopwatch.StartNew();
            using (ProgramRun run = new ProgramRun("004_Demo01"))
            {
                Assert.True(run.WaitForLine("What about the furnace?", 30));
                run.Enter();
                Assert.True(run.WaitForLine("Terminated", 30));
                // Outlast the 50-second delay of the branch that lost.
                Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, 55 - clock.Elapsed.TotalSeconds)));
                // If the losing delay still fired, "Timeout Expired!" would now appear in Lines;
                // the exact list on the next assert rules that out.
                run.Enter();
                Assert.Equal(0, run.WaitForExit(30));
                // Example: "Terminated" seen 4 s after launch gives a 51 s sleep; Math.Max turns a
                // negative remainder into no sleep.
                Assert.Equal(new[] { "What about the furnace?", "200", "Demo01.FurnaceControlTrigger", "Terminated" }, run.Lines);
            }
        }
    }

    public class Part004TimeoutTests
    {
        [Fact]
        public void DelayEndsTheListenAndTheLateSignalIsDropped()
        {
            Stopwatch clock = Stopwatch.StartNew();
            using (ProgramRun run = new ProgramRun("004_Demo01"))
            {
                // 80 seconds leaves room past the 50-second delay for the build-free startup.
                Assert.True(run.WaitForLine("Timeout Expired!", 80));
                Assert.True(clock.Elapsed >= TimeSpan.FromSeconds(50));
                // The expected list below has no "200" or trigger line, so this Enter must produce
                // neither.
                run.Enter();
                Assert.True(run.WaitForLine("Terminated", 30));
                run.Enter();
                Assert.Equal(0, run.WaitForExit(30));
                Assert.Equal(new[] { "What about the furnace?", "Timeout Expired!", "Terminated" }, run.Lines);
            }
        }
    }

    public class Part004AlarmTests
    {
        [Fact]
        public void HeatAlarmReachesOnlyItsOwnInstance()
        {
            using (WorkflowRuntime workflowRuntime = new WorkflowRuntime())
            {
                ExternalDataExchangeService dataService = new ExternalDataExchangeService();
                workflowRuntime.AddService(dataService);
                // Registering the trigger with the exchange service lets workflow instances in
                // this runtime receive its events.
                FurnaceControlTrigger furnaceControl = new FurnaceControlTrigger();
                dataService.AddService(furnaceControl);
                ManualResetEventSlim completed = new ManualResetEventSlim();
                // Raised on a runtime thread; the event lets the test block until the instance
                // finishes.
                workflowRuntime.WorkflowCompleted += (sender, e) => completed.Set();

                // Redirected before the instance exists, so everything it writes lands in output.
                TextWriter console = Console.Out;
                StringWriter output = new StringWriter();
                Console.SetOut(output);
                WorkflowInstance instance = workflowRuntime.CreateWorkflow(typeof(Workflow1));
                try
                {
                    instance.Start();
                    // Meant for no instance of this runtime: dropped without an error.
                    furnaceControl.SetHeatAlarmSignal(Guid.NewGuid(), "999");
                    furnaceControl.SetHeatAlarmSignal(instance.InstanceId, "1500");
                    Assert.True(completed.Wait(TimeSpan.FromSeconds(10)));
                }
                finally
                {
                    // Restored even when the wait assertion throws, so later code in this process
                    // writes to the real console.
                    Console.SetOut(console);
                }
                // Replace strips "\r" from Windows line ends; the absence of "999" shows that the
                // stray alarm wrote nothing.
                Assert.Equal(instance.InstanceId + "\n1500\n", output.ToString().Replace("\r", ""));
            }
        }
    }
}
