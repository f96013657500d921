/*
 * Checks the JSON that MetadataGenerator and the Json builders produce. It covers the metadata
 * header, views converted to metres with Revit's z axis written as y, and sheets as static images.
 * It also checks that a nested builder still renders after some of its owners are disposed.
 */
using Autodesk.Revit.DB;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OfflineInterOp.Tests
{
    public class MetadataTests
    {
        [Fact]
        public void ViewsAndSheetsAreWrittenInMetresWithYUp()
        {
            string text;
            using (var meta = new MetadataGenerator("1.0", "Model", 7))
            {
                meta.AddViewToMeta("Front", new XYZ(10, 20, 30), new XYZ(1, 2, 3));
                // A null name is kept as a null name field. Origin 0 with direction (0, 0, 1)
                // gives a direction y of −0.3048.
                meta.AddViewToMeta(null, new XYZ(0, 0, 0), new XYZ(0, 0, 1));
                meta.AddStaticSheetToMeta("A101 - Ground Floor", "5", "Sheet_A101_150.png");
                text = meta.GetMetadata();
            }
            JObject json = JObject.Parse(text);

            Assert.Equal("1.0", (string)json["version"]);
            Assert.Equal("Model", (string)json["name"]);
            Assert.Equal("7", (string)json["episodeId"]);
            Assert.Empty(json["plans"]);
            Assert.Empty(json["planClips"]);
            var views = (JArray)json["views"];
            Assert.Equal(2, views.Count);
            Assert.Equal("Front", (string)views[0]["name"]);
            // Position (10, 20, 30) ft becomes x 3.048, y 9.144 taken from z, and z 6.096 taken
            // from y.
            var position = views[0]["camera"]["position"];
            Assert.Equal(3.048, (double)position["x"], 5);
            Assert.Equal(9.144, (double)position["y"], 5);
            Assert.Equal(6.096, (double)position["z"], 5);
            // Direction holds the origin minus the view direction, with y and z swapped: (10, 20,
            // 30) − (1, 2, 3) = (9, 18, 27) ft, written as (9, 27, 18) × 0.3048.
            var target = views[0]["camera"]["direction"];
            Assert.Equal(9 * 0.3048, (double)target["x"], 5);
            Assert.Equal(27 * 0.3048, (double)target["y"], 5);
            Assert.Equal(18 * 0.3048, (double)target["z"], 5);
            Assert.Null(views[1]["name"]);
            Assert.Equal(-0.3048, (double)views[1]["camera"]["direction"]["y"], 5);
            var sheet = json["sheets"][0];
            Assert.Equal("A101 - Ground Floor", (string)sheet["name"]);
            Assert.Equal("5", (string)sheet["id"]);
            Assert.Equal("Sheet_A101_150.png", (string)sheet["fileName"]);
            Assert.Equal("staticImage", (string)sheet["format"]);
        }

        [Fact]
        public void ABuilderSharedByTwoContainersOutlivesAllButTheLastOwner()
        {
            using (var array = new JsonArrayBuilder())
            using (var first = new JsonBuilder())
            {
                // shared is disposed together with second at the end of this block, yet first, and
                // the array through second, still render its content.
                using (var second = new JsonBuilder())
                using (var shared = new JsonBuilder())
                {
                    shared.AddToJson("id", "x");
                    first.AddToJson("child", shared);
                    second.AddToJson("child", shared);
                    array.AppendToArray(second);
                }
                first.AddToJson("list", array);
                // Spaces and newlines are stripped, so only the structure is compared.
                Assert.Equal("{\"child\":{\"id\":\"x\"},\"list\":[{\"child\":{\"id\":\"x\"}}]}",
                    first.Stringify().Replace(" ", "").Replace("\n", ""));
            }
        }
    }
}
