// Stand-in for the host CAD program's parameters: a Parameter has a Definition (name, group,
// parameter type, data type) and a stored value.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    public enum BuiltInParameterGroup { INVALID = -1, PG_CONSTRAINTS, PG_MATERIALS }

    public enum ParameterType { Invalid, Material }

    public enum BuiltInParameter { INVALID = -1, ALL_MODEL_TYPE_NAME }

    public enum BuiltInCategory { INVALID = -1 }

    public class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public ForgeTypeId() : this("") { }

        public ForgeTypeId(string typeId) { TypeId = typeId; }

        public string TypeId { get; }

        public bool Equals(ForgeTypeId other) => !(other is null) && other.TypeId == TypeId;

        public override bool Equals(object obj) => Equals(obj as ForgeTypeId);

        public override int GetHashCode() => TypeId.GetHashCode();

        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);
    }

    public class Definition
    {
        readonly ForgeTypeId m_DataType;

        public Definition(string name, ForgeTypeId dataType)
        {
            Name = name;
            m_DataType = dataType;
        }

        public string Name { get; }
        public BuiltInParameterGroup ParameterGroup { get; set; } = BuiltInParameterGroup.INVALID;
        public ParameterType ParameterType { get; set; }
        public BuiltInParameter BuiltInParameter { get; set; } = BuiltInParameter.INVALID;

        public ForgeTypeId GetDataType() => m_DataType;
    }

    public class Parameter
    {
        readonly object m_Value;

        /// <summary>The storage type follows the value: double, int, string or ElementId.</summary>
        public Parameter(Definition definition, object value)
        {
            Definition = definition;
            m_Value = value;
            // Unlike the host program, whose storage type does not follow the value held, here it
            // is read from the value's run-time type, so null, or a value such as a float, gives
            // StorageType.None.
            StorageType = value is double ? StorageType.Double : value is int ? StorageType.Integer
                : value is string ? StorageType.String : value is ElementId ? StorageType.ElementId : StorageType.None;
        }

        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public bool HasValue => m_Value != null;

        public double AsDouble() => m_Value is double d ? d : 0;

        public int AsInteger() => m_Value is int i ? i : 0;

        public string AsString() => m_Value as string;

        public ElementId AsElementId() => m_Value as ElementId ?? ElementId.InvalidElementId;
    }

    public class ParameterSet : List<Parameter> { }
}
