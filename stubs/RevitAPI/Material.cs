// Stand-in for the host CAD program's materials and appearance assets: a Material has a
// colour, a transparency and the id of its AppearanceAssetElement; an Asset holds the
// properties a caller gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Visual;

namespace Autodesk.Revit.DB
{
    public class Color : IDisposable
    {
        public Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }

        public void Dispose() { }
    }

    public class Material : Element
    {
        public Color Color { get; set; } = new Color(127, 127, 127);
        /// <summary>From 0 (opaque) to 100.</summary>
        public int Transparency { get; set; }
        public ElementId AppearanceAssetId { get; set; } = ElementId.InvalidElementId;
    }

    public class AppearanceAssetElement : Element
    {
        readonly Asset m_Asset;

        /// <summary>
        /// The host program gives this class no public constructor and makes these elements with
        /// AppearanceAssetElement.Create from a document and a name; this one takes its name from
        /// the asset.
        /// </summary>
        public AppearanceAssetElement(Asset asset)
        {
            m_Asset = asset;
            Name = asset.Name;
        }

        public Asset GetRenderingAsset() => m_Asset;
    }
}

namespace Autodesk.Revit.DB.Visual
{
    public enum AssetType { Appearance }

    public enum AssetPropertyType { APT_Unknown, APT_Integer, APT_Float, APT_Double, APT_String, APT_Enum }

    public abstract class AssetProperty
    {
        protected AssetProperty(string name, AssetPropertyType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public AssetPropertyType Type { get; }
    }

    public class AssetPropertyInteger : AssetProperty
    {
        public AssetPropertyInteger(string name, int value) : base(name, AssetPropertyType.APT_Integer) { Value = value; }
        public int Value { get; }
    }

    public class AssetPropertyEnum : AssetProperty
    {
        public AssetPropertyEnum(string name, int value) : base(name, AssetPropertyType.APT_Enum) { Value = value; }
        public int Value { get; }
    }

    public class AssetPropertyFloat : AssetProperty
    {
        public AssetPropertyFloat(string name, float value) : base(name, AssetPropertyType.APT_Float) { Value = value; }
        public float Value { get; }
    }

    public class AssetPropertyDouble : AssetProperty
    {
        public AssetPropertyDouble(string name, double value) : base(name, AssetPropertyType.APT_Double) { Value = value; }
        public double Value { get; }
    }

    public class AssetPropertyString : AssetProperty
    {
        public AssetPropertyString(string name, string value) : base(name, AssetPropertyType.APT_String) { Value = value; }
        public string Value { get; }
    }

    public class Asset
    {
        readonly List<AssetProperty> m_Properties;

        public Asset(string name, params AssetProperty[] properties)
        {
            Name = name;
            m_Properties = properties.ToList();
        }

        public string Name { get; }

        public AssetProperty FindByName(string name) => m_Properties.FirstOrDefault(p => p.Name == name);
    }
}
