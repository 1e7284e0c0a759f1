/*
 * Tests clsSerialize: saving and reopening the binary format through a file and a stream, refusing
 * a foreign type in a stream, writing and reading the older plain-text layout, returning null for
 * a missing or unparseable file, and building the window title. Each test gets its own temporary
 * folder from the constructor, and Dispose deletes it afterwards. Inputs come from
 * ReportTests.Input with the pile list replaced, so the piles can be checked by position after
 * loading.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using ELMEDEX_Business;
using Xunit;

namespace ELMEDEXBusiness.Tests
{
    public class SerializeTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public SerializeTests()
        {
            // With the invariant culture, the written dates and decimals read as "12/14/2026
            // 00:00:00" and "200.00000000" on any machine, so the expected lines can be compared
            // exactly.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Pile i sits at (i, -i), so two piles are written as "0 0" and "1 -1", and the last
        /// pile's Y is -(piles - 1). NoPiles is set to match the list count.
        /// </summary>
        static clsSerialize Input(int piles)
        {
            var input = ReportTests.Input("FPS", ReportTests.Square(18), 18, 18, 200, 100, 100);
            input.ListPiles.Clear();
            for (int i = 0; i < piles; i++)
                input.ListPiles.Add(new clsSerialize.Piles { XCordinate = i, YCordinate = -i });
            input.NoPiles = (short)piles;
            return input;
        }

        static void AssertLoaded(clsSerialize loaded, int piles)
        {
            Assert.Equal("FPS", loaded.SystemOfUnit);
            Assert.Equal(200, loaded.WDeadLoad);
            Assert.Equal('y', loaded.IsCircular);
            Assert.Equal(piles, loaded.ListPiles.Count);
            Assert.Equal(-(piles - 1), loaded.ListPiles[piles - 1].YCordinate);
            // Input never sets editColumn, yet every loaded pile must come back with it true.
            Assert.All(loaded.ListPiles, p => Assert.True(p.editColumn));
        }

        [Fact]
        public void BinaryFile_SavesOpensAndOverwritesWhole()
        {
            string path = Path.Combine(folder, "cap.bin");
            Input(40).Serialize(path);
            Input(2).Serialize(path);
            AssertLoaded(new clsSerialize().DeSerialize(path), 2);

            // Saving over a longer file leaves no old bytes behind.
            string fresh = Path.Combine(folder, "fresh.bin");
            Input(2).Serialize(fresh);
            Assert.Equal(new FileInfo(fresh).Length, new FileInfo(path).Length);
        }

        [Fact]
        public void BinaryStream_SavesAndOpens()
        {
            var stream = new MemoryStream();
            Input(3).Serialize(stream);
            stream.Position = 0;
            AssertLoaded(new clsSerialize().DeSerialize(stream), 3);
        }

        [Fact]
        public void BinaryStream_RefusesATypeThatIsNotTheProjects()
        {
            var stream = new MemoryStream();
#pragma warning disable SYSLIB0011
            new BinaryFormatter().Serialize(stream, new ArrayList { "x" });
#pragma warning restore SYSLIB0011
            stream.Position = 0;
            Assert.Throws<SerializationException>(() => new clsSerialize().DeSerialize(stream));
        }

        [Fact]
        public void WriteFile_WritesTheOldLayoutThatReadFileReadsBack()
        {
            string path = Path.Combine(folder, "cap.txt");
            var input = Input(2);
            input.FileDate = new DateTime(2026, 12, 14);
            input.BXDeadLoad = 5;
            input.YColDimension = 20;
            input.WriteFile(path);

            // The load rows use eight decimals separated by two spaces. BXDeadLoad 5 opens the
            // second row, and YColDimension 20 follows XColDimension 18 on one line.
            Assert.Equal(new[] { "12/14/2026 00:00:00", "FPS", "2", "Cap", "2", "0 0", "1 -1",
                "200.00000000  100.00000000  0.00000000  0.00000000", "5.00000000  0.00000000  0.00000000  0.00000000", "0.00000000  0.00000000  0.00000000  0.00000000",
                "100", "0", "0", "y", "0", "0", "18  20", "0", "18" }, File.ReadAllLines(path));

            var loaded = new clsSerialize().ReadFile(path);
            AssertLoaded(loaded, 2);
            Assert.Equal(new[] { 100d, 5d, 18d, 20d, 18d }, new[] { loaded.WLiveLoad, loaded.BXDeadLoad, loaded.XColDimension, loaded.YColDimension, loaded.EdgeDistance });
        }

        [Fact]
        public void ReadFile_ReadsTheOldLayoutAndGivesNullForAMissingFile()
        {
            string path = Path.Combine(folder, "old.txt");
            // This older text has a date with no time, uneven spacing such as "18    0", and
            // whole-number load rows. ReadFile must accept all of these.
            File.WriteAllLines(path, new[] { "12/14/2026", "FPS", "2", "Old cap", "2", "-18  0", "18    0",
                "200.00000000  100.00000000  0.00000000  0.00000000", "0  0  0  0", "15  0  0  0",
                "100", "24", "12", "n", "4000", "60000", "18  20", "10", "18" }, Encoding.ASCII);

            var loaded = new clsSerialize().ReadFile(path);

            Assert.Equal(new DateTime(2026, 12, 14), loaded.FileDate);
            Assert.Equal("Old cap", loaded.Title);
            Assert.Equal(2, loaded.NoPiles);
            Assert.Equal(new[] { -18d, 18d }, new[] { loaded.ListPiles[0].XCordinate, loaded.ListPiles[1].XCordinate });
            Assert.Equal(new[] { 200d, 100d, 15d }, new[] { loaded.WDeadLoad, loaded.WLiveLoad, loaded.BYDeadLoad });
            Assert.Equal(new[] { 100d, 24d, 12d, 4000d, 60000d }, new[] { loaded.WCapacity, loaded.PileCap, loaded.PileDiameter, loaded.ConcreteStrength, loaded.SteelStrength });
            Assert.Equal('n', loaded.IsCircular);
            Assert.Equal(new[] { 18d, 20d, 10d, 18d }, new[] { loaded.XColDimension, loaded.YColDimension, loaded.RebarDistance, loaded.EdgeDistance });

            // A missing file gives null rather than an exception.
            Assert.Null(new clsSerialize().ReadFile(Path.Combine(folder, "missing.txt")));
        }

        [Fact]
        public void ReadOldFile_GivesNullForTextThatDoesNotParse()
        {
            // "not a date" fails at the first line, and ReadOldFile returns null instead of
            // throwing.
            var stream = new MemoryStream(Encoding.ASCII.GetBytes("not a date\nFPS\nx\n"));
            Assert.Null(new clsSerialize().ReadOldFile(stream));
        }

        [Fact]
        public void GetTitle_NamesTheFileOrUntitledWithTheDemoTag()
        {
            // The head ends in a space, so each title has two spaces before the dash. The EX1.TGPT
            // path is shown as "{Example File}" instead of its name.
            const string head = "SELROZA Pile Group Analysis and Pile Cap Design ";
            clsCommon.IsDemo = false;
            Assert.Equal(head + " - Untitled", clsSerialize.GetTitle(null));
            Assert.Equal(head + " - {Example File}", clsSerialize.GetTitle("C:\\EX1.TGPT"));
            clsCommon.IsDemo = true;
            Assert.Equal(head + "(Demo ) - cap.bin", clsSerialize.GetTitle("cap.bin"));
            // IsDemo is static, so it is set back to false so other tests are not affected.
            clsCommon.IsDemo = false;
        }
    }
}
