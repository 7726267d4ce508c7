using System.Reflection;
using System.Threading;
using Xunit;

namespace Tests
{
    public class Detect64OSTests
    {
        [Fact]
        public void On64BitOnlyTheX86InstallerNamedStartsNothingAndShowsNothing()
        {
            Assert.Equal(8, System.IntPtr.Size);
            MethodInfo main = Assembly.Load("detect64OS").GetType("detect64OS.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // Any message box would block the thread: the launcher must return at once.
            var run = new Thread(() => main.Invoke(null, new object[] { new[] { "setup_x86.exe" } })) { IsBackground = true };
            run.Start();
            Assert.True(run.Join(5000));
        }
    }
}
