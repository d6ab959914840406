/*
 * Runs a command-line round trip: it wraps the first argument's file as an IFormFile, encodes it
 * to the second path with SaveAs, then decodes that path with ReadAllBytes and reports whether the
 * bytes match the original.
 */
using CALDEFEN.FILE;
using CALDEFEN.LOG;
using Microsoft.AspNetCore.Http;
using System;
using System.IO;
using System.Linq;

namespace CALDEFEN.EXAMPLE
{
    /// <summary>
    /// Saves a source file through ProcessFile.SaveAs and reads it back: example &lt;source&gt; &lt;target&gt;
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            byte[] source = File.ReadAllBytes(args[0]);
            using (Stream stream = new MemoryStream(source))
            {
                IFormFile file = new FormFile(stream, 0, stream.Length, "file", Path.GetFileName(args[0]));
                bool saved = ProcessFile.SaveAs(args[1], file);
                Console.WriteLine("SaveAs: " + saved);
                if (!saved)
                {
                    Log4Debug.ErrorLog("SaveAs failed for " + args[1], "example");
                    return;
                }
            }
            // SaveAs has already copied every byte, so the stream can be disposed first; equal is
            // true only when decoding exactly reverses the encoding.
            byte[] read = ProcessFile.ReadAllBytes(args[1]);
            Console.WriteLine("ReadAllBytes: " + read.Length + " bytes, equal: " + read.SequenceEqual(source));
            Log4Debug.InfoLog("Saved " + args[0] + " as " + args[1], "example");
        }
    }
}
