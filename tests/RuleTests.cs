/*
 * Calls the demo libraries in-process and checks what they write to Console. Capture swaps
 * Console.Out for a StringWriter and returns the captured text.
 */
using System;
using System.IO;
using GenericMethodDemo;
using IDisposableDemo;
using Xunit;

namespace Demos.Tests
{
    /// <summary>
    /// In-process tests of the rules the demos' comments state; one class, so their Console captures never overlap.
    /// </summary>
    public class RuleTests
    {
        static string Capture(Action action)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // Restoring the previous writer in finally keeps a throwing action from leaving
                // later output redirected.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void MyAlgorithms_EmptyCollectionSumsToZero_NullElementPrintsEmptyLine()
        {
            Assert.Equal(0m, MyAlgorithms.Accumulate(new Account[0]));
            string nl = Environment.NewLine;
            // A null element is written as an empty line, so the expected text is "Anna" followed
            // by two newlines.
            Assert.Equal("Anna" + nl + nl, Capture(() => MyAlgorithms.DisplayArray(new[] { "Anna", null })));
        }

        [Fact]
        public void MyResource_SecondDisposeDoesNothing()
        {
            // IntPtr.Zero serves as the unmanaged handle. Only the printed messages are checked.
            var resource = new MyResource(7, IntPtr.Zero);
            string nl = Environment.NewLine;
            Assert.Equal("disposing manged resources: id=7" + nl + "disposing unmanged resources: id=7" + nl, Capture(resource.Dispose));
            // After the first Dispose, a second call prints nothing, which shows that the cleanup
            // runs only once.
            Assert.Equal("", Capture(resource.Dispose));
        }
    }
}
