// Stand-in for the tar-cs library's TarWriter (not served as a package): the members that
// SheetProcessor calls, handing on to SharpZipLib's tar writer.
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Tar;

namespace tar_cs
{
    public class TarWriter : IDisposable
    {
        readonly TarOutputStream m_Tar;

        /// <summary>Writes a tar archive into the stream, which stays open after Dispose.</summary>
        public TarWriter(Stream writeTo)
        {
            m_Tar = new TarOutputStream(writeTo, Encoding.UTF8) { IsStreamOwner = false };
        }

        /// <summary>Stores dataSizeInBytes bytes of data under the name.</summary>
        public void Write(Stream data, long dataSizeInBytes, string name)
        {
            TarEntry entry = TarEntry.CreateTarEntry(name);
            entry.Size = dataSizeInBytes;
            entry.ModTime = DateTime.UtcNow;
            m_Tar.PutNextEntry(entry);
            data.CopyTo(m_Tar);
            m_Tar.CloseEntry();
        }

        /// <summary>Writes the archive's trailer.</summary>
        public void Dispose()
        {
            m_Tar.Dispose();
        }
    }
}
