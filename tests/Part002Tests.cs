/*
 * Runs the 002_Demo01 program, presses Enter once it reports termination, and checks its exit code
 * and complete output.
 */
using Xunit;

namespace Demos.Tests
{
    public class Part002Tests
    {
        [Fact]
        public void LocalHandlerRethrowsTheBoundExceptionToTheGlobalHandler()
        {
            using (ProgramRun run = new ProgramRun("002_Demo01"))
            {
                Assert.True(run.WaitForLine("Workflow Terminated - Press Enter to continue", 30));
                run.Enter();
                Assert.Equal(0, run.WaitForExit(30));
                // Lines must match exactly and in order: the local handler's message before the
                // global handler's, then the exception message and the prompt.
                Assert.Equal(new[]
                {
                    "Hello World Again!",
                    "Gotcha the Exception in the Activity!",
                    "Entering the Global Exception Handler",
                    "Exception was My personal exception",
                    "Workflow Terminated - Press Enter to continue",
                }, run.Lines);
            }
        }
    }
}
