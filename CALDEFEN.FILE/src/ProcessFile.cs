/*
 * Applies a byte-wise XOR with key 7 to file contents, so the same step both encodes and decodes.
 * SaveAs stages an uploaded IFormFile in a temporary file and writes its encoded bytes to the
 * target path. ReadAllBytes decodes a stored file into a temporary file and returns that file's
 * bytes. Both work in 16 KiB chunks inside an INTRANETDraft folder under the system temp path.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.IO;
namespace CALDEFEN.FILE
{
    public class ProcessFile
    {
        public static byte[] ReadAllBytes(string PhysicalPath)
        {
            string tempLocalFolder = Path.GetTempPath() + @"\INTRANETDraft";

            if (!Directory.Exists(tempLocalFolder))
            {
                Directory.CreateDirectory(tempLocalFolder);
            }
            // The temporary name joins the source name without extension, a millisecond timestamp
            // and a random number from 1000 up to 99998, so concurrent reads of the same file
            // rarely collide.
            string FilePath = tempLocalFolder + @"\" + Path.GetFileNameWithoutExtension(PhysicalPath) + DateTime.Now.ToString("ddMMyyyyHHmmssfff") + new Random().Next(1000, 99999).ToString();
            try
            {
                // A missing PhysicalPath throws FileNotFoundException here, which reaches the
                // caller after the finally block runs.
                using (FileStream fs = new FileStream(PhysicalPath, FileMode.Open, FileAccess.Read))
                {
                    const int key = 7;
                    byte[] buffer = new byte[16*1024];

                    int read;
                    while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < read; i++) 
                        {
                            // Both operands are below 256, so the result always fits a byte and
                            // Convert.ToByte cannot overflow; for example 31 ^ 7 gives 24.
                            buffer[i] = Convert.ToByte(buffer[i] ^ key);
                        }
                        using (FileStream output = new FileStream(FilePath, FileMode.Append, FileAccess.Write))
                        {
                            output.Write(buffer, 0, read);
                        }
                    }
                }
                return File.ReadAllBytes(FilePath);

            }
            finally
            {
                // Runs after the bytes have been read for the return value, so the decoded copy
                // does not stay in the temp folder.
                File.Delete(FilePath);
            }
        }
        public static bool SaveAs(string FilePhysicalPath, IFormFile item)
        {
            try
            {
                string tempLocalFolder = Path.GetTempPath() + @"\INTRANETDraft";
                if (!Directory.Exists(tempLocalFolder))
                {
                    Directory.CreateDirectory(tempLocalFolder);
                }
                string FilePath = tempLocalFolder + @"\" + DateTime.Now.ToString("ddMMyyyyHHmmssfff") + new Random().Next(1000, 99999).ToString();
                using FileStream fs = File.Create(FilePath, (int)item.Length);
                using BinaryReader br = new BinaryReader(item.OpenReadStream());
                byte[] bytes = br.ReadBytes((Int32)item.Length);
                fs.Write(bytes, 0, bytes.Length);
                // Closing releases the exclusive handle that File.Create holds, so the file can be
                // reopened for reading below.
                fs.Close();
                using (FileStream fss = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                {
                    const int key = 7;
                    byte[] buffer = new byte[16 * 1024];

                    int read;
                    while ((read = fss.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < read; i++)
                        {
                            buffer[i] = Convert.ToByte(buffer[i] ^ key);
                        }
                        // Append mode adds each chunk after any content already at
                        // FilePhysicalPath, and a missing target directory throws here.
                        using (FileStream output = new FileStream(FilePhysicalPath, FileMode.Append, FileAccess.Write))
                        {
                            output.Write(buffer, 0, read);
                        }
                    }
                }
                File.Delete(FilePath);
                return true;
            }
            catch (Exception)
            {
                // Every failure, including a missing target directory, is reported to the caller
                // only as false.
                return false;
            }
        }
    }
}
