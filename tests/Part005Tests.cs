/*
 * Runs the built 005_Demo01 program, checks the order of its greetings, and checks that one Enter
 * ends it with exit code 0.
 */
using System;
using Xunit;

namespace Demos.Tests
{
    public class Part005Tests
    {
        [Fact]
        public void GreetingsRunInOrderAndEnterEndsTheProcess()
        {
            using (ProgramRun run = new ProgramRun("005_Demo01"))
            {
                Assert.True(run.WaitForLine("Hello everybody1!", 30));
                Assert.True(run.WaitForLine("Pls wait wait...", 5));
                string[] lines = run.Lines;
                // Checked separately because an index of -1 would also pass the ordering test
                // below.
                Assert.True(Array.IndexOf(lines, "Hello DDG!") >= 0);
                Assert.True(Array.IndexOf(lines, "Hello DDG!") < Array.IndexOf(lines, "Hello everybody1!"));
                run.Enter();
                Assert.Equal(0, run.WaitForExit(30));
            }
        }
    }
}
