using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;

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
    private unsafe float GetApperancePropertyFloat(Autodesk.Revit.DB.Material aMaterial, sbyte* aName, float aDefault)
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

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
        if (A_0)
            ReleaseResources();
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
