/*
 * Checks that walking text through Program prints one line per tag boundary, in order. It does
 * this by capturing console output while Program processes the whole string, and by requiring
 * processText to end with null.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace HtmlValidation
{
    public class ProgramTests
    {
        // Runs the text through Program as Main joins it, and returns what it printed.
        // Main itself is not called: its Console.ReadKey throws when input is redirected.
        private static string[] Walk(string text)
        {
            // Program is looked up by name in the assembly holding PlainTextState, and its
            // constructor taking the text is reached with NonPublic binding.
            Type programType = typeof(PlainTextState).Assembly.GetType("HtmlValidation.Program");
            IState program = (IState)Activator.CreateInstance(programType,
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { text }, null);

            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Null(program.processText());
            }
            finally
            {
                // Restoring in finally keeps a failed assertion from leaving later output going
                // into this writer.
                Console.SetOut(original);
            }
            // RemoveEmptyEntries drops the empty piece after the final newline.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void PrintsEachTagBoundaryInOrder()
        {
            // Indices count from zero: the '<' of <b> is at 2, its '>' at 4, the '<' of </b> at 6,
            // and its '>' at 9.
            Assert.Equal(new[]
            {
                "PlainText Index was 2, char=<",
                "HtmlTag Index was 4, char=>",
                "PlainText Index was 6, char=<",
                "HtmlTag Index was 9, char=>",
            }, Walk("a <b>c</b> d"));
        }

        [Fact]
        public void UnclosedTagEndsTheWalkAfterItsOpening()
        {
            // With no '>' after the '<' at 2, no HtmlTag line is printed.
            Assert.Equal(new[] { "PlainText Index was 2, char=<" }, Walk("a <b c"));
        }
    }
}
