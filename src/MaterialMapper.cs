using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;

/// <summary>
/// Sets an engine material's finish from the scalar properties of a Revit material's appearance.
/// </summary>
unsafe delegate void DoMaterial(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial);

partial class MaterialMapper : IDisposable
{
    private Dictionary<string, DoMaterial> m_FunctionMap;
    private Dictionary<string, Asset> m_AssetMap;

    public unsafe MaterialMapper(Document aDocument)
    {
        this.m_FunctionMap = new Dictionary<string, DoMaterial>();
        this.m_AssetMap = new Dictionary<string, Asset>();
        // Keys are matched exactly against appearance category names; a category with no key gets
        // no handler.
        this.m_FunctionMap.Add("Ceramic", new DoMaterial(this.DoCeramic));
        this.m_FunctionMap.Add("Concrete", new DoMaterial(this.DoConcrete));
        this.m_FunctionMap.Add("Glass", new DoMaterial(this.DoGlass));
        this.m_FunctionMap.Add("Masonry", new DoMaterial(this.DoMasonry));
        this.m_FunctionMap.Add("Metal", new DoMaterial(this.DoMetal));
        this.m_FunctionMap.Add("Paint/Cloating", new DoMaterial(this.DoPaint));
        this.m_FunctionMap.Add("Plastic", new DoMaterial(this.DoPlastic));
        this.m_FunctionMap.Add("Stone", new DoMaterial(this.DoStone));
        // Stucco reuses the concrete handler, and Vinyl (below) reuses the plastic handler.
        this.m_FunctionMap.Add("Stucco", new DoMaterial(this.DoConcrete));
        this.m_FunctionMap.Add("Vinyl", new DoMaterial(this.DoPlastic));
        this.m_FunctionMap.Add("Wood", new DoMaterial(this.DoWood));
        // Dictionary.Add throws ArgumentException on a duplicate key, so two appearance assets
        // sharing a name stop construction.
        foreach (Asset asset in aDocument.Application.get_Assets(AssetType.Appearance))
            this.m_AssetMap.Add(asset.Name, asset);
    }

    private void ReleaseResources()
    {
    }

    /// <summary>
    /// Runs the handler registered for the category of the material's appearance on the engine
    /// material. A material with no appearance, or a category with no handler, is left as it is.
    /// </summary>
    public unsafe void MapMaterial(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        fixed (sbyte* name = Ascii("category"))
        {
            if (FindAppearanceProperty(aMaterial, name) is AssetPropertyString category
                && category.Value != null && this.m_FunctionMap.TryGetValue(category.Value, out DoMaterial handler))
                handler(aMaterial, aEngineMaterial);
        }
    }

    /// <summary>
    /// The property of that name in the material's appearance asset, the asset being found in
    /// m_AssetMap by the name of the material's AppearanceAssetElement; null when there is none.
    /// </summary>
    private unsafe AssetProperty FindAppearanceProperty(Autodesk.Revit.DB.Material aMaterial, sbyte* aName)
    {
        if (aMaterial.Document.GetElement(aMaterial.AppearanceAssetId) is AppearanceAssetElement appearance
            && this.m_AssetMap.TryGetValue(appearance.Name, out Asset asset))
            return asset.FindByName(new string(aName));
        return null;
    }

    private unsafe void DoCeramic(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        // ceramic_finish: high gloss, satin, unfinished.
        SetGlossFromFinish(aMaterial, aEngineMaterial, "ceramic_finish", 0.9f, 0.5f, 0.1f);
    }

    private unsafe void DoConcrete(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        // concrete_sealant: none, epoxy, acrylic.
        SetGlossFromFinish(aMaterial, aEngineMaterial, "concrete_sealant", 0.1f, 0.7f, 0.4f);
    }

    private unsafe void DoGlass(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        // Glass keeps the transparency made from the material's colour unless its asset has one.
        fixed (sbyte* transparency = Ascii("glazing_transparency"))
        fixed (sbyte* reflectance = Ascii("glazing_reflectance"))
        {
            aEngineMaterial->m_Transparency = GetAppearancePropertyFloat(aMaterial, transparency, aEngineMaterial->m_Transparency);
            aEngineMaterial->m_Reflectivity = GetAppearancePropertyFloat(aMaterial, reflectance, 0.15f);
            aEngineMaterial->m_Gloss = 0.95f;
        }
    }

    private unsafe void DoMasonry(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        // masonry_finish: glossy, matte.
        SetGlossFromFinish(aMaterial, aEngineMaterial, "masonry_finish", 0.6f, 0.1f);
    }

    private unsafe void DoMetal(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        // metal_finish: polished, semi-polished, satin, brushed; the shinier, the more it reflects.
        SetGlossFromFinish(aMaterial, aEngineMaterial, "metal_finish", 0.95f, 0.6f, 0.4f, 0.25f);
        aEngineMaterial->m_Reflectivity = aEngineMaterial->m_Gloss * 0.8f;
    }

    private unsafe void DoPaint(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        // paint_finish: flat, eggshell, platinum, pearl, semi-gloss, gloss.
        SetGlossFromFinish(aMaterial, aEngineMaterial, "paint_finish", 0.05f, 0.2f, 0.35f, 0.5f, 0.7f, 0.9f);
    }

    private unsafe void DoPlastic(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        // plasticvinyl_finish: polished, glossy, matte.
        SetGlossFromFinish(aMaterial, aEngineMaterial, "plasticvinyl_finish", 0.9f, 0.6f, 0.2f);
    }

    private unsafe void DoStone(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        // stone_finish: polished, glossy, matte, unfinished.
        SetGlossFromFinish(aMaterial, aEngineMaterial, "stone_finish", 0.9f, 0.6f, 0.3f, 0.1f);
    }

    private unsafe void DoWood(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial)
    {
        // wood_finish: glossy, semi-gloss, satin, unfinished.
        SetGlossFromFinish(aMaterial, aEngineMaterial, "wood_finish", 0.8f, 0.6f, 0.4f, 0.1f);
    }

    /// <summary>
    /// Sets the gloss listed for the finish that the integer property names, the first one when the
    /// property is missing; a finish past the list takes the last.
    /// </summary>
    private unsafe void SetGlossFromFinish(Autodesk.Revit.DB.Material aMaterial, IMF.Material* aEngineMaterial, string aProperty, params float[] aGlossByFinish)
    {
        fixed (sbyte* name = Ascii(aProperty))
        {
            int finish = GetAppearancePropertyInt(aMaterial, name, 0);
            aEngineMaterial->m_Gloss = aGlossByFinish[Math.Max(0, Math.Min(finish, aGlossByFinish.Length - 1))];
        }
    }

    /// <summary>The name as the null-terminated characters that the property getters take.</summary>
    private static sbyte[] Ascii(string aName)
    {
        return (sbyte[])(Array)System.Text.Encoding.ASCII.GetBytes(aName + "\0");
    }

    /// <summary>
    /// Returns aDefault when the property is missing or is neither an enum nor an integer; enum
    /// values are read as their integer value.
    /// </summary>
    private unsafe int GetAppearancePropertyInt(Autodesk.Revit.DB.Material aMaterial, sbyte* aName, int aDefault)
    {
        int num = aDefault;
        AssetProperty propertyByName = FindAppearanceProperty(aMaterial, aName);
        if (propertyByName != null)
        {
            if (propertyByName.Type == AssetPropertyType.APT_Enum)
                num = (propertyByName as AssetPropertyEnum).Value;
            else if (propertyByName.Type == AssetPropertyType.APT_Integer)
                num = (propertyByName as AssetPropertyInteger).Value;
        }
        return num;
    }

    /// <summary>
    /// Accepts float or double properties, narrowing doubles to float; any other type, or a missing
    /// property, returns aDefault.
    /// </summary>
    private unsafe float GetAppearancePropertyFloat(Autodesk.Revit.DB.Material aMaterial, sbyte* aName, float aDefault)
    {
        float d = aDefault;
        AssetProperty propertyByName = FindAppearanceProperty(aMaterial, aName);
        if (propertyByName != null)
        {
            if (propertyByName.Type == AssetPropertyType.APT_Float)
                d = (propertyByName as AssetPropertyFloat).Value;
            else if (propertyByName.Type == AssetPropertyType.APT_Double)
                d = (float)(propertyByName as AssetPropertyDouble).Value;
        }
        return d;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            ReleaseResources();
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
