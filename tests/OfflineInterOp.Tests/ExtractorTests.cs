/*
 * Runs the full export through Extractor and checks the folder it fills and the gzipped tar
 * archive built from that folder. A second test runs SheetProcessor.CreateTarGZ on its own.
 * Entries reads an archive back as a map from entry name to text, so the tests can compare it with
 * the folder's files.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OfflineInterOp.Tests
{
    public class ExtractorTests
    {
        /// <summary>
        /// Each call gets a fresh, randomly named folder under the temp path, so tests do not see
        /// each other's files.
        /// </summary>
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        static Dictionary<string, string> Entries(string archive)
        {
            var entries = new Dictionary<string, string>();
            using (var tar = new TarInputStream(new GZipInputStream(File.OpenRead(archive)), System.Text.Encoding.UTF8))
            {
                // GetNextEntry returns null after the last entry. Dictionary.Add throws on a
                // repeated name, so an archive with duplicate entries fails the test.
                for (TarEntry entry = tar.GetNextEntry(); entry != null; entry = tar.GetNextEntry())
                {
                    var content = new MemoryStream();
                    tar.CopyEntryContents(content);
                    entries.Add(entry.Name, System.Text.Encoding.UTF8.GetString(content.ToArray()));
                }
            }
            return entries;
        }

        [Fact]
        public void AViewIsExportedWithItsCameraAndSheetImagesIntoAnArchive()
        {
            var model = new Model();
            model.Add(new Element { Name = "Wall" }, Model.Box(10, 1, 3));
            model.Doc.Add(new ViewSheet { SheetNumber = "A101", Name = "Ground Floor" });
            model.Doc.Add(new ViewSheet { SheetNumber = "A102", Name = "First Floor" });
            string folder = Path.Combine(NewFolder(), "export");

            string archive;
            using (var extractor = new Extractor(model.Doc, model.Options, folder, "Model", 3, 0.01, 1000, 0.5))
            {
                archive = extractor.Extract();
                // The extents map is read inside the using block, while the extractor is still
                // alive.
                Assert.NotNull(extractor.GetExtentsMap().GetCSharpExtent(2));
            }

            // Each sheet gets an image named from its sheet number.
            Assert.True(File.Exists(Path.Combine(folder, "Sheet_A101_150.png")));
            Assert.True(File.Exists(Path.Combine(folder, "Sheet_A102_150.png")));
            JObject meta = JObject.Parse(File.ReadAllText(Path.Combine(folder, "metadata.json")));
            // The only view is the model's active 3D view, and its 10 ft origin x is written as
            // 3.048 m.
            Assert.Equal("3D", (string)meta["views"].Single()["name"]);
            Assert.Equal(3.048, (double)meta["views"][0]["camera"]["position"]["x"], 5);
            Assert.Equal(new[] { "A101 - Ground Floor", "A102 - First Floor" }, meta["sheets"].Select(s => (string)s["name"]));
            Assert.Equal(new[] { "Sheet_A101_150.png", "Sheet_A102_150.png" }, meta["sheets"].Select(s => (string)s["fileName"]));
            // The archive holds exactly the files left in the export folder, compared by bare name
            // in sorted order.
            Assert.Equal(Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n), Entries(archive).Keys.OrderBy(n => n));
        }

        [Fact]
        public void TheArchiveHoldsTheTopLevelFilesUnderTheirBareNames()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "a.txt"), "first");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "sub", "b.txt"), "nested");
            string archive = folder + ".tar.gz";

            // Only a.txt ends up in the archive: the file in sub is left out, and the entry name
            // carries no folder path.
            new SheetProcessor().CreateTarGZ(folder, archive);

            Assert.Equal(new Dictionary<string, string> { { "a.txt", "first" } }, Entries(archive));
        }
    }
}
