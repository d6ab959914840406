/*
 * Checks that each Log4Debug level writes one pipe-separated line ending in level, title and
 * message to the .log files in the logs folder beside the test binaries.
 */
using CALDEFEN.LOG;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CALDEFEN.TESTS
{
    public class Log4DebugTests
    {
        [Fact]
        public void Calls_LandInTheLogFile_WithLevelTitleAndMessage()
        {
            // A fresh GUID tags every message, so only this run's lines pass the EndsWith filter,
            // even when the files hold older entries.
            string id = Guid.NewGuid().ToString("N");
            Log4Debug.ErrorLog("Upload failed " + id, "SaveAs");
            Log4Debug.InfoLog("Read back " + id, "ReadAllBytes");
            Log4Debug.TraceLog("Traced " + id, "Trace");
            Log4Debug.WarnLog("Kept {0} " + id);
            NLog.LogManager.Flush();

            string[] lines = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "logs"), "*.log")
                .SelectMany(f => File.ReadAllLines(f)).Where(l => l.EndsWith(id)).ToArray();
            Assert.Equal(4, lines.Length);
            Assert.EndsWith("|ERROR|SaveAs|Upload failed " + id, lines[0]);
            Assert.EndsWith("|INFO|ReadAllBytes|Read back " + id, lines[1]);
            Assert.EndsWith("|TRACE|Trace|Traced " + id, lines[2]);
            // WarnLog without a title leaves that field empty, and {0} stays literal.
            Assert.EndsWith("|WARN||Kept {0} " + id, lines[3]);
        }
    }
}
