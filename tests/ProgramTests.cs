/*
 * Runs each demo as a separate mono process from the test output directory and checks its printed
 * lines, exit code and error text. Start sets up redirected input, output and error streams and
 * can set a locale. Run waits for the process to end and returns only the non-empty output lines.
 * The async test uses Start directly, so it can read output while the process is still running and
 * then send input to it.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Demos.Tests
{
    /// <summary>
    /// Starts each program, built beside the tests, under mono as a user does, and reads what it prints.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// When locale is null, the child inherits the test runner's environment unchanged.
        /// </summary>
        static Process Start(string program, string locale = null)
        {
            // Appending ".exe" to the name resolves the program relative to the working directory,
            // which is where the demos are built.
            var info = new ProcessStartInfo("mono", program + ".exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            if (locale != null)
                info.EnvironmentVariables["LC_ALL"] = locale;
            return Process.Start(info);
        }

        static string[] Run(string program, out int exitCode, out string error, string locale = null)
        {
            using (var process = Start(program, locale))
            {
                string output = process.StandardOutput.ReadToEnd();
                error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
                // Splitting on Environment.NewLine with RemoveEmptyEntries drops blank lines, so
                // "a\n\nb\n" becomes ["a", "b"] on a "\n" platform.
                return output.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        [Fact]
        public void TryFinallyDemo_RunsFinallyThoughTheExceptionGoesUncaught()
        {
            string[] lines = Run("TryFinallyDemo", out int exitCode, out string error);
            Assert.Equal(new[] { "In FINALLY block" }, lines);
            // The exception that escapes Main shows up as a non-zero exit code, with its message
            // on standard error.
            Assert.NotEqual(0, exitCode);
            Assert.Contains("some Exception not caught here", error);
        }

        [Fact]
        public void AsyncCallbackDemo_CallbackPrintsTheSineAndEnterEndsIt()
        {
            using (var process = Start("AsyncCallbackDemo"))
            {
                // Two lines are read before any input is sent, because the program keeps running
                // until Enter.
                var lines = new[] { process.StandardOutput.ReadLine(), process.StandardOutput.ReadLine() };
                // The two lines may arrive in either order, so they are sorted ordinally. "Result:
                // 1" comes first because 'R' (0x52) sorts before 'd' (0x64).
                Assert.Equal(new[] { "Result: 1", "delegate invoked" }, lines.OrderBy(line => line, StringComparer.Ordinal));
                // An empty line acts as the Enter press that lets the program exit.
                process.StandardInput.WriteLine();
                // WaitForExit returns false if the process is still running after 10000 ms.
                Assert.True(process.WaitForExit(10000));
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void GenericMethodDemo_PrintsNamesTwiceThenTheSumAsCurrency()
        {
            // LC_ALL makes mono format currency the same way as the en-US culture used below.
            string[] lines = Run("GenericMethodDemo", out int exitCode, out _, "en_US.UTF-8");
            string[] names = { "Anna", "Beth", "Carla" };
            // The expected last line is 60m in en-US currency format, that is "$60.00".
            Assert.Equal(names.Concat(names).Concat(new[] { 60m.ToString("c", new CultureInfo("en-US")) }), lines);
            Assert.Equal(0, exitCode);
        }

        [Fact]
        public void IDisposableDemo_DisposesExplicitlyAndInUsingBlock_FinalizerFreesOnlyUnmanaged()
        {
            string[] lines = Run("IDisposableDemo", out int exitCode, out _);
            Assert.Equal(0, exitCode);
            Assert.Equal(new[]
            {
                "no reference to MyResource object with id = 1",
                "calling Dispose on MyResource object with id = 2",
                "disposing manged resources: id=2",
                "disposing unmanged resources: id=2",
                "in using block for MyResource object with id = 3",
                "disposing manged resources: id=3",
                "disposing unmanged resources: id=3",
                "after using block for MyResource object with id = 3"
            }, lines.Where(line => !line.EndsWith("id=1")));
            // Object 1 is cleaned up only by its finalizer, if a collection runs before the process ends.
            string[] finalized = lines.Where(line => line.EndsWith("id=1")).ToArray();
            if (finalized.Length > 0)
                Assert.Equal(new[] { "destructor called: id=1", "disposing unmanged resources: id=1" }, finalized);
        }
    }
}
