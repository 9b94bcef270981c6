/*
 * Sends three Enters to 003_Demo05 up front and checks the states it reports until it exits with
 * code 0.
 */
using System;
using System.Linq;
using Xunit;

namespace Demos.Tests
{
    public class Part003Tests
    {
        [Fact]
        public void ThreeEntersAtOnceMoveTheDocumentToArchived()
        {
            using (ProgramRun run = new ProgramRun("003_Demo05"))
            {
                run.Enter();
                run.Enter();
                run.Enter();
                Assert.Equal(0, run.WaitForExit(30));
                string[] lines = run.Lines;
                // The first two lines are sorted before comparing because Start returns at once,
                // so the workflow thread's message can come before or after the program's prompt.
                Assert.Equal(new[] { "Press Enter Key", "WF Started!" }, lines.Take(2).OrderBy(line => line, StringComparer.Ordinal));
                Assert.StartsWith("Entering State Resolved - ", lines[2]);
                Assert.True(Guid.TryParse(lines[2].Substring("Entering State Resolved - ".Length), out _));
                Assert.Equal(new[] { "Press Enter Key", "Entering State Close", "Press Enter Key" }, lines.Skip(3));
            }
        }
    }
}
