using System;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.IO;
using System.Security.Cryptography;
using Path = System.IO.Path;
using Autodesk.Revit.Exceptions;

using System.IO.Compression;

class SheetProcessor
{
    public SheetProcessor()
    {
    }

    public void CreateTarGZ(string folderToZip, string fullFileOut)
    {
        // The streams are nested so that the tar writer is closed first, which flushes the archive
        // trailer into the gzip stream before the file closes.
        using (FileStream fsOut = File.Create(fullFileOut))
        using (GZipStream zipStream = new GZipStream(fsOut, CompressionMode.Compress))
        using (tar_cs.TarWriter tarWriter = new tar_cs.TarWriter(zipStream))
        {
            // Only the top-level files are packed, with subfolders ignored. Each file is stored
            // under its bare name.
            string[] files = Directory.GetFiles(folderToZip);
            for (int i = 0; i < files.Length; i++)
            {
                using (FileStream fs = new FileStream(files[i], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    tarWriter.Write(fs, fs.Length, Path.GetFileName(files[i]));
                }
            }
        }
    }

    /// <summary>
    /// Copies a width by height rectangle starting at (x, y) from a 32-bit locked source into a new
    /// 32bpp ARGB bitmap. Four bytes per pixel are assumed.
    /// </summary>
    private System.Drawing.Bitmap FastExtract(System.Drawing.Imaging.BitmapData rawOriginal, byte[] origBytes, int x, int y, int width, int height)
    {
        // Ex. extractRect = new Rectangle(200, 200, 200, 200);
        System.Drawing.Bitmap output;
        byte[] newBytes = new byte[width * height * 4];
        // For example, with a stride of 800 and a crop at (200, 200), the copy starts at byte
        // 800*200 + 200*4 = 160800.
        int origIndex = (rawOriginal.Stride * y) + (x * 4);
        int newBitmapIndex = 0;
        int chunkLength = width * 4;
        int imageHeight = height;
        // have to do ridiculous loop to deal with "padded" bitmaps (in terms of "raw" 
        // bitmap data, each line might contain slightly more bytes than are required 
        // to just hold the pixel contents; mostly due to then needing to occupy 
        // Int32s for each line; thus there is extra padding (hence the need for rawOriginal.Stride)
        if (height > 0)
        {
            // Copying row by row and advancing by the stride skips the padding at the end of each
            // source row. The target rows are packed tightly, at width*4 bytes each.
            do
            {
                System.Array.Copy(origBytes, origIndex, // "source index" is the beginning of the line of desired pixels in the original source
                                                        // note we need rawOriginal.Stride and not origBytes.Length here because there might be "extra" at the end
                                                        // of each line of pixel data
                                    newBytes, newBitmapIndex, // "target index" is the start of the current line in the new buffer
                                    chunkLength);
                origIndex += rawOriginal.Stride;
                newBitmapIndex += chunkLength;
            } while (--imageHeight > 0);
        }

        output = new System.Drawing.Bitmap(width, height);
        var rect = new System.Drawing.Rectangle(0, 0, width, height);
        System.Drawing.Imaging.BitmapData cloneRawData = output.LockBits(rect,
            System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        IntPtr scan = cloneRawData.Scan0;
        System.Runtime.InteropServices.Marshal.Copy(newBytes, 0, scan, newBytes.Length);

        output.UnlockBits(cloneRawData);

        return output;
    }
}
