// Stand-in for the native engine's web property database (ElviLix.Web), not rebuilt here: a
// BIMDatabase keeps its elements and phases in managed lists behind GCHandles, and each
// element keeps its properties in a native array of 96-byte values with the Property 8 bytes
// in, as PropDBExtractor.FindParent reads them. Nothing is written to a file.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ElviLix.Web
{
    /// <summary>The unit of a property's value; the values are the quantity codes of the converter.</summary>
    public enum SIUnit
    {
        unitless = 0,
        text = 1,
        number = 2,
        meters = 3,
        squaremeters = 4,
        cubicmeters = 5,
        degrees = 6,
        newton = 7,
        newtonpermeter = 8,
        newtonpersquaremeter = 9,
        newtonmeter = 10,
        kilogrampermeteroncubic = 11,
        joules = 12,
        pascalspermeter = 13,
        wattspersquaremeter = 14,
        pascals = 15,
        kelvin = 16,
        metersperminute = 17,
        cubicmetersperminute = 18,
        amperes = 19,
        volts = 20,
        hertz = 21,
        lux = 22,
        lumens = 23,
        voltamperes = 24,
        squaremeterpersecond = 25,
        kilogramforcepermeteroncubic = 26,
        kelvinmeters = 27,
        kilogramforcemeperradian = 28,
        cubicmeterperkilogramforce = 30,
        wattspersquaremeterkelvin = 31,
        kilogramforcepersecondoncubic = 32,
        joulespercubicmeter = 33,
        oundspercubicfeet = 34,
        cubicmeterspersecondperhour = 35,
        squaremetersperkilogramforce = 36,
        lumensperwatt = 37,
        candela = 38,
        percent = 39,
        rvalues = 40,
        joulespercubiccelsiusdegree = 41,
        metersperminuteonpersecond = 42,
        energy = 43,
        kilograms = 44,
        kilogrampermeter = 45,
        meterskilograms = 46,
        seconds = 47,
        radianspersecond = 48,
        perimeters = 49,
        metersquards = 50,
        btuperhourfootfahrenheit = 51,
        ohmmeters = 52
    }

    public unsafe struct Property
    {
        public SIUnit m_Unit;
        public int m_Integer;
        public double m_Number;
        public IntPtr m_Name;
        public IntPtr m_Text;

        public string Name => Marshal.PtrToStringUni(m_Name);

        public string Text => m_Text == IntPtr.Zero ? null : Marshal.PtrToStringUni(m_Text);

        public void SetText(string text) => m_Text = text == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(text);
    }

    /// <summary>One stored value: the property's id, then the property itself.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 96)]
    public struct PropVal
    {
        [FieldOffset(0)] public int m_Id;
        [FieldOffset(8)] public Property m_Property;
    }

    public unsafe struct PropStore
    {
        public PropVal* Vals;
        public int Count;
        public int Capacity;
    }

    public unsafe struct Element
    {
        public int m_Id;
        public IntPtr m_Category;
        public IntPtr m_Name;
        public int m_Phase;
        public byte m_HasExtent;
        public double m_X;
        public double m_Y;
        public double m_Z;
        public PropStore* PropStore;

        public string Category => Marshal.PtrToStringUni(m_Category);

        public string Name => Marshal.PtrToStringUni(m_Name);

        /// <summary>The index of the property with this id in PropStore, or -1.</summary>
        public int FindProperty(int id)
        {
            for (int i = 0; i < PropStore->Count; i++)
            {
                if (PropStore->Vals[i].m_Id == id)
                    return i;
            }
            return -1;
        }

        /// <summary>Appends a property under the id and hands it back to be given its value.</summary>
        public Property* AddProperty(int id, string name, SIUnit unit)
        {
            if (PropStore->Count == PropStore->Capacity)
            {
                PropStore->Capacity = PropStore->Capacity * 2 + 4;
                var size = (IntPtr)(PropStore->Capacity * sizeof(PropVal));
                PropStore->Vals = (PropVal*)(PropStore->Vals == null ? Marshal.AllocHGlobal(size) : Marshal.ReAllocHGlobal((IntPtr)PropStore->Vals, size));
            }
            PropVal* val = PropStore->Vals + PropStore->Count++;
            *val = new PropVal { m_Id = id };
            val->m_Property.m_Unit = unit;
            val->m_Property.m_Name = Marshal.StringToHGlobalUni(name);
            return &val->m_Property;
        }
    }

    public unsafe struct BIMDatabase
    {
        public IntPtr m_Elements;
        public IntPtr m_Phases;

        public static BIMDatabase* Create()
        {
            var database = (BIMDatabase*)Marshal.AllocHGlobal(sizeof(BIMDatabase));
            *database = default(BIMDatabase);
            return database;
        }

        /// <summary>Starts the database empty.</summary>
        public void Initialize()
        {
            m_Elements = GCHandle.ToIntPtr(GCHandle.Alloc(new List<IntPtr>()));
            m_Phases = GCHandle.ToIntPtr(GCHandle.Alloc(new List<string>()));
        }

        public List<IntPtr> Elements => (List<IntPtr>)GCHandle.FromIntPtr(m_Elements).Target;

        public List<string> Phases => (List<string>)GCHandle.FromIntPtr(m_Phases).Target;

        /// <summary>Appends a phase and gives back its index.</summary>
        public int AddPhase(string name)
        {
            Phases.Add(name);
            return Phases.Count - 1;
        }

        public Element* AddElement(int id, string category, string name)
        {
            var element = (Element*)Marshal.AllocHGlobal(sizeof(Element));
            *element = new Element { m_Id = id, m_Phase = -1, m_Category = Marshal.StringToHGlobalUni(category), m_Name = Marshal.StringToHGlobalUni(name) };
            element->PropStore = (PropStore*)Marshal.AllocHGlobal(sizeof(PropStore));
            *element->PropStore = default(PropStore);
            Elements.Add((IntPtr)element);
            return element;
        }

        /// <summary>The element written under this id, or null.</summary>
        public Element* FindElement(int id)
        {
            foreach (IntPtr element in Elements)
            {
                if (((Element*)element)->m_Id == id)
                    return (Element*)element;
            }
            return null;
        }
    }
}
