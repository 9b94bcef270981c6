/*
 * Checks the 001_Demo01 program's console output and exit through ProgramRun, and runs
 * Demo01.MyTrxActivity on a WorkflowRuntime expecting completion, not termination.
 */
using System;
using System.Threading;
using System.Workflow.Runtime;
using Xunit;

namespace Demos.Tests
{
    public class Part001Tests
    {
        [Fact]
        public void ProgramRunsBothStepsThenWaitsForEnter()
        {
            using (ProgramRun run = new ProgramRun("001_Demo01"))
            {
                Assert.True(run.WaitForLine("Doing the job!Doing the job!Workflow Terminated!", 30));
                // No exit code yet: the program must still be waiting for Enter.
                Assert.Null(run.WaitForExit(1));
                run.Enter();
                Assert.Equal(0, run.WaitForExit(30));
                Assert.Equal(new[] { "Doing the job!Doing the job!Workflow Terminated!" }, run.Lines);
            }
        }

        [Fact]
        public void MyTrxActivityRunsItsTransactionScopeAndCompletes()
        {
            using (WorkflowRuntime runtime = new WorkflowRuntime())
            {
                string ended = null;
                ManualResetEventSlim done = new ManualResetEventSlim();
                // Start returns at once and the root runs on a background thread, so the test
                // blocks on done, which either runtime event sets after recording ended.
                runtime.WorkflowCompleted += (sender, e) => { ended = "completed"; done.Set(); };
                runtime.WorkflowTerminated += (sender, e) => { ended = "terminated: " + e.Exception; done.Set(); };
                runtime.CreateWorkflow(typeof(Demo01.MyTrxActivity)).Start();
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal("completed", ended);
            }
        }
    }
}
