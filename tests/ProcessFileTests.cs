/*
 * Tests the XOR-7 encoding of ProcessFile in both directions, plus how it fails on missing paths.
 */
using CALDEFEN.FILE;
using Microsoft.AspNetCore.Http;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CALDEFEN.TESTS
{
    public class ProcessFileTests
    {
        /// <summary>
        /// Over 16 KiB, so the 16 KiB chunk loops run more than once.
        /// </summary>
        private static readonly byte[] source = Enumerable.Range(0, 40000).Select(i => (byte)(i * 31)).ToArray();

        /// <summary>
        /// Each call returns a unique name in the temp folder, so tests never share a file.
        /// </summary>
        private static string NewPath()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void SaveAs_StoresEachByteXor7()
        {
            string target = NewPath();
            using (Stream stream = new MemoryStream(source))
            {
                Assert.True(ProcessFile.SaveAs(target, new FormFile(stream, 0, stream.Length, "file", "source.bin")));
            }
            // Each stored byte must equal the source byte XOR 7; for example, source[1] is 31 and
            // is stored as 24.
            Assert.Equal(source.Select(b => (byte)(b ^ 7)), File.ReadAllBytes(target));
            File.Delete(target);
        }

        [Fact]
        public void ReadAllBytes_ReturnsDecodedBytes()
        {
            string target = NewPath();
            // Writes already encoded bytes directly, so this test does not depend on SaveAs.
            File.WriteAllBytes(target, source.Select(b => (byte)(b ^ 7)).ToArray());
            Assert.Equal(source, ProcessFile.ReadAllBytes(target));
            File.Delete(target);
        }

        [Fact]
        public void MissingPaths_FailAsTheCallerExpects()
        {
            using (Stream stream = new MemoryStream(source))
            {
                IFormFile file = new FormFile(stream, 0, stream.Length, "file", "source.bin");
                // The target's directory does not exist, so SaveAs fails when it opens the output
                // and returns false instead of throwing.
                Assert.False(ProcessFile.SaveAs(Path.Combine(NewPath(), "target.bin"), file));
            }
            // ReadAllBytes catches nothing, so a missing source surfaces as an exception.
            Assert.Throws<FileNotFoundException>(() => ProcessFile.ReadAllBytes(NewPath()));
        }
    }
}
