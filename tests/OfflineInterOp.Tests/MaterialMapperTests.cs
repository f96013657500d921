/*
 * Checks how MaterialMapper turns a Revit material's appearance asset into engine material values.
 * AddMaterial registers an asset carrying the properties with the application. It then adds an
 * AppearanceAssetElement whose asset carries only the same name, and a blue material pointing at
 * that element. The tests read the mapped values either from a full extraction or from direct
 * MapMaterial calls.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;
using Xunit;

namespace OfflineInterOp.Tests
{
    public unsafe class MaterialMapperTests
    {
        static Material AddMaterial(Model model, string assetName, params AssetProperty[] properties)
        {
            model.App.Assets.Add(new Asset(assetName, properties));
            var appearance = model.Doc.Add(new AppearanceAssetElement(new Asset(assetName)));
            return model.Doc.Add(new Material { Color = new Color(0, 0, 255), Transparency = 10, AppearanceAssetId = appearance.Id });
        }

        [Fact]
        public void AGlassWallIsExtractedUnderATransparentMaterial()
        {
            var model = new Model();
            // The glazing transparency of 0.8 is asserted as the material's transparency, with
            // reflectivity 0.15.
            var glass = AddMaterial(model, "Clear", new AssetPropertyString("category", "Glass"), new AssetPropertyFloat("glazing_transparency", 0.8f));
            model.Add(new Element(), Model.Box(1, 1, 1, glass.Id));

            using (var extents = new ExtentsMap())
            using (var extractor = new ModelExtractor(model.Doc, model.Options, extents, 0.01, 1000, 0.5))
            {
                extractor.ExtractAll(true);
                // One material group is expected, because every face of the box uses the glass
                // material.
                IMF.Material* material = (IMF.Material*)ModelExtractorTests.Triangles(extractor).Keys.Single();
                Assert.Equal(0.8f, material->m_Transparency);
                Assert.Equal(0.15f, material->m_Reflectivity);
            }
        }

        [Fact]
        public void TheCategoryHandlerDecidesTheFinishAndAMissingPropertyTakesTheDefault()
        {
            var model = new Model();
            var satin = AddMaterial(model, "Satin", new AssetPropertyString("category", "Metal"), new AssetPropertyEnum("metal_finish", 2));
            var polished = AddMaterial(model, "Polished", new AssetPropertyString("category", "Metal"));
            var unknown = AddMaterial(model, "Fabric", new AssetPropertyString("category", "Fabric"), new AssetPropertyEnum("metal_finish", 2));

            using (var mapper = new MaterialMapper(model.Doc))
            {
                // All three start as copies of the same struct, so the unknown category can be
                // checked for being left untouched.
                IMF.Material made = new IMF.Material { m_Blue = 1, m_Transparency = 0.1f };
                IMF.Material satinMaterial = made, polishedMaterial = made, unknownMaterial = made;
                mapper.MapMaterial(satin, &satinMaterial);
                mapper.MapMaterial(polished, &polishedMaterial);
                mapper.MapMaterial(unknown, &unknownMaterial);

                // A metal_finish of 2 gives gloss 0.4 and reflectivity 0.4 × 0.8 = 0.32. Without
                // the property, the gloss takes the default 0.95.
                Assert.Equal(0.4f, satinMaterial.m_Gloss);
                Assert.Equal(0.4f * 0.8f, satinMaterial.m_Reflectivity);
                Assert.Equal(0.95f, polishedMaterial.m_Gloss);
                Assert.Equal(made, unknownMaterial);
            }
        }

        [Fact]
        public void TwoAppearanceAssetsSharingANameStopTheMapper()
        {
            var model = new Model();
            model.App.Assets.Add(new Asset("Same"));
            model.App.Assets.Add(new Asset("Same"));

            // Two application assets named Same make the constructor throw before any mapping.
            Assert.Throws<ArgumentException>(() => new MaterialMapper(model.Doc));
        }
    }
}
