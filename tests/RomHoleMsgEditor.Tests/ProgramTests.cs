/*
 * Runs the program through its entry point, as a user does, on a .dsc file and an output file in a
 * temp folder, then reads the output file and the printed messages back. The tests share the
 * console, so they stay in this one class, whose tests xunit runs one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace RomHoleMsgEditor.Tests
{
    /// <summary>
    /// xunit builds a new instance for each test, so every test gets its own temp folder and fresh
    /// files, and Dispose removes the folder afterwards.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        readonly string _dir = Directory.CreateTempSubdirectory("RomHoleMsgEditor").FullName;

        string In => Path.Combine(_dir, "in.dsc");
        string Out => Path.Combine(_dir, "out.h");
        /// <summary>
        /// The file is read again on each access, so a copy taken before a run keeps the old lines
        /// for comparison.
        /// </summary>
        string[] Output => File.ReadAllLines(Out);

        public ProgramTests()
        {
            // The tests expect PcdMsg's value to come out as ID: Hello, with the quotes gone,
            // while PcdOther only sits beside it as a second entry.
            File.WriteAllLines(In, new[]
            {
                "[PcdsFixedAtBuild]",
                "  gTokenSpaceGuid.PcdMsg|\"ID: Hello\"|VOID*|0x10",
                "  gTokenSpaceGuid.PcdOther|\"x\"|VOID*|0x4",
            });
            // The token appears twice on the second line to show that every occurrence is
            // replaced, and the first and last lines are the anchors that append and clean keep.
            File.WriteAllLines(Out, new[] { "first", "msg = @M@; // @M@", "middle", "last" });
        }

        public void Dispose() => Directory.Delete(_dir, true);

        // Arguments starting with ~/ name files in the temp folder.
        string Run(params string[] args)
        {
            // For example, ~/out.h becomes out.h inside the temp folder, while missing.dsc stays
            // relative and so names a file that does not exist.
            args = args.Select(a => a.StartsWith("~/") ? Path.Combine(_dir, a.Substring(2)) : a).ToArray();
            var console = Console.Out;
            var printed = new StringWriter();
            // The console is shared, so output is captured here and the old writer is put back in
            // finally, even when the entry point throws.
            Console.SetOut(printed);
            try
            {
                // Main is static, so the target is null, and the args array is passed as its one
                // parameter.
                Assembly.Load("RomHoleMsgEditor").EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            return printed.ToString();
        }

        [Fact]
        public void Replace_SwapsTokenOnEveryLine()
        {
            // An empty string means a successful run prints nothing.
            Assert.Equal("", Run("~/in.dsc", "~/out.h", "PcdMsg", "-r", "@M@"));
            Assert.Equal(new[] { "first", "msg = ID: Hello; // ID: Hello", "middle", "last" }, Output);
        }

        [Fact]
        public void Append_InsertsValueBeforeLastLine()
        {
            Run("~/in.dsc", "~/out.h", "PcdMsg", "-a");
            Assert.Equal(new[] { "first", "msg = @M@; // @M@", "middle", "ID: Hello", "last" }, Output);
        }

        [Fact]
        public void Clean_KeepsFirstLineValueEmptyLineLastLine()
        {
            Run("~/in.dsc", "~/out.h", "PcdMsg", "-c");
            // The middle lines are dropped.
            Assert.Equal(new[] { "first", "ID: Hello", "", "last" }, Output);
        }

        [Fact]
        public void StartToken_KeepsValueFromTokenOn()
        {
            Run("~/in.dsc", "~/out.h", "PcdMsg", "-r", "@M@", "-s", "Hello");
            Assert.Equal("msg = Hello; // Hello", Output[1]);
        }

        [Theory]
        [InlineData("Format: RomHoleMsgEditor.exe", "~/in.dsc", "~/out.h", "PcdMsg")]
        [InlineData("missing.dsc is not found.", "missing.dsc", "~/out.h", "PcdMsg", "-r", "@M@")]
        [InlineData("missing.h is not found.", "~/in.dsc", "missing.h", "PcdMsg", "-r", "@M@")]
        [InlineData("Fatal error: Unknown input file type.", "~/in.txt", "~/out.h", "PcdMsg", "-r", "@M@")]
        [InlineData("Specified argument was out of the range", "~/in.dsc", "~/out.h", "PcdNone", "-r", "@M@")]
        [InlineData("Specified argument was out of the range", "~/in.dsc", "~/out.h", "gTokenSpaceGuid", "-r", "@M@")]
        [InlineData("startIndex", "~/in.dsc", "~/out.h", "PcdMsg", "-r", "@M@", "-s", "Absent")]
        public void Errors_PrintMessageAndLeaveOutputAsItWas(string message, params string[] args)
        {
            // Only the in.txt case uses this copy.
            File.Copy(In, Path.Combine(_dir, "in.txt"));
            var before = Output;
            // Contains is used because the printed text can hold more than the expected fragment.
            Assert.Contains(message, Run(args));
            Assert.Equal(before, Output);
        }

        [Fact]
        public void UpperCaseDscInput_IsRead()
        {
            // Once moved, only the upper-case name exists, so the check passes only if the
            // extension is matched regardless of case.
            File.Move(In, Path.Combine(_dir, "IN.DSC"));
            Run("~/IN.DSC", "~/out.h", "PcdMsg", "-r", "@M@");
            Assert.Equal("msg = ID: Hello; // ID: Hello", Output[1]);
        }

        [Fact]
        public void RepeatedActions_LastOneWins()
        {
            // -c follows -r, so the result matches clean alone.
            Run("~/in.dsc", "~/out.h", "PcdMsg", "-r", "@M@", "-c");
            Assert.Equal(new[] { "first", "ID: Hello", "", "last" }, Output);
        }
    }
}
