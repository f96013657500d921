// Stand-in for the native engine's geometry side (IGF visual lists and meshes, IHF frames,
// IMF materials), which is not rebuilt here: each block is plain memory from Module1.@new, and
// a list or mesh keeps what it is given in a managed list behind a GCHandle, so the project's
// code can fill it and a reader can take it back out. Nothing is rendered or written to a file.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe partial class IDF
{
    public struct Vec3
    {
        public double m_X;
        public double m_Y;
        public double m_Z;
    }
}

public unsafe struct NativeVisualListHandle { public IGF.VisualList* m_List; }

public unsafe struct NativeHierarchyHandle { public IHF.Hierarchy* m_Hierarchy; }

public unsafe struct NativeMaterialListHandle { public IMF.MaterialList* m_List; }

public static unsafe partial class IGF
{
    /// <summary>The meshes of a visual list; the list owns them.</summary>
    public struct VisualList { public IntPtr m_Meshes; }

    /// <summary>A mesh: its triangles grouped by material, three vertices a triangle.</summary>
    public struct VLMesh { public IntPtr m_Groups; }

    public static VisualList* VisualList_Create()
    {
        var list = (VisualList*)Module1.@new((ulong)sizeof(VisualList));
        list->m_Meshes = GCHandle.ToIntPtr(GCHandle.Alloc(new List<IntPtr>()));
        return list;
    }

    public static List<IntPtr> VisualList_Meshes(VisualList* list) => (List<IntPtr>)GCHandle.FromIntPtr(list->m_Meshes).Target;

    public static VLMesh* VisualList_AddMesh(VisualList* list)
    {
        var mesh = (VLMesh*)Module1.@new((ulong)sizeof(VLMesh));
        mesh->m_Groups = GCHandle.ToIntPtr(GCHandle.Alloc(new Dictionary<IntPtr, List<IDF.Vec3>>()));
        VisualList_Meshes(list).Add((IntPtr)mesh);
        return mesh;
    }

    /// <summary>
    /// Points the handle at a list; the list it held before is released with its meshes. A null
    /// handle is left alone.
    /// </summary>
    public static void VisualList_Set(NativeVisualListHandle* handle, VisualList* list)
    {
        if (handle == null)
            return;
        VisualList* old = handle->m_List;
        if (old != null && old != list)
        {
            foreach (IntPtr mesh in VisualList_Meshes(old))
            {
                GCHandle.FromIntPtr(((VLMesh*)mesh)->m_Groups).Free();
                Module1.delete((void*)mesh, (ulong)sizeof(VLMesh));
            }
            GCHandle.FromIntPtr(old->m_Meshes).Free();
            Module1.delete(old, (ulong)sizeof(VisualList));
        }
        handle->m_List = list;
    }

    /// <summary>The triangles' vertices by material, three to a triangle.</summary>
    public static Dictionary<IntPtr, List<IDF.Vec3>> VLMesh_Groups(VLMesh* mesh) => (Dictionary<IntPtr, List<IDF.Vec3>>)GCHandle.FromIntPtr(mesh->m_Groups).Target;

    public static void VLMesh_AddTriangle(VLMesh* mesh, IMF.Material* material, IDF.Vec3 a, IDF.Vec3 b, IDF.Vec3 c)
    {
        var groups = VLMesh_Groups(mesh);
        if (!groups.TryGetValue((IntPtr)material, out List<IDF.Vec3> vertices))
            groups.Add((IntPtr)material, vertices = new List<IDF.Vec3>());
        vertices.Add(a);
        vertices.Add(b);
        vertices.Add(c);
    }
}

public static unsafe partial class IHF
{
    /// <summary>
    /// A frame: its basis and origin (m_Matrix holds X, Y, Z, origin, three values each) under
    /// its parent frame.
    /// </summary>
    public struct Frame
    {
        public fixed double m_Matrix[12];
        public Frame* m_Parent;
    }

    /// <summary>The frames of a hierarchy; the hierarchy owns them.</summary>
    public struct Hierarchy { public IntPtr m_Frames; }

    public static Hierarchy* Hierarchy_Create()
    {
        var hierarchy = (Hierarchy*)Module1.@new((ulong)sizeof(Hierarchy));
        hierarchy->m_Frames = GCHandle.ToIntPtr(GCHandle.Alloc(new List<IntPtr>()));
        return hierarchy;
    }

    /// <summary>A new frame under parent (null for the root), with the given 12 values.</summary>
    public static Frame* Hierarchy_AddFrame(Hierarchy* hierarchy, Frame* parent, double* matrix)
    {
        var frame = (Frame*)Module1.@new((ulong)sizeof(Frame));
        for (int i = 0; i < 12; i++)
            frame->m_Matrix[i] = matrix[i];
        frame->m_Parent = parent;
        ((List<IntPtr>)GCHandle.FromIntPtr(hierarchy->m_Frames).Target).Add((IntPtr)frame);
        return frame;
    }

    /// <summary>The point taken through the frame and each of its parents in turn.</summary>
    public static IDF.Vec3 Frame_Transform(Frame* frame, IDF.Vec3 p)
    {
        for (; frame != null; frame = frame->m_Parent)
        {
            double* m = frame->m_Matrix;
            p = new IDF.Vec3
            {
                m_X = m[0] * p.m_X + m[3] * p.m_Y + m[6] * p.m_Z + m[9],
                m_Y = m[1] * p.m_X + m[4] * p.m_Y + m[7] * p.m_Z + m[10],
                m_Z = m[2] * p.m_X + m[5] * p.m_Y + m[8] * p.m_Z + m[11],
            };
        }
        return p;
    }

    public static void Hierarchy_Set(NativeHierarchyHandle* handle, Hierarchy* hierarchy)
    {
        if (handle == null)
            return;
        Hierarchy* old = handle->m_Hierarchy;
        if (old != null && old != hierarchy)
        {
            var frames = GCHandle.FromIntPtr(old->m_Frames);
            foreach (IntPtr frame in (List<IntPtr>)frames.Target)
                Module1.delete((void*)frame, (ulong)sizeof(Frame));
            frames.Free();
            Module1.delete(old, (ulong)sizeof(Hierarchy));
        }
        handle->m_Hierarchy = hierarchy;
    }
}

public static unsafe partial class IMF
{
    /// <summary>An engine material: colour and finish, each from 0 to 1.</summary>
    public struct Material
    {
        public uint m_ElementID;
        public float m_Red;
        public float m_Green;
        public float m_Blue;
        public float m_Transparency;
        public float m_Gloss;
        public float m_Reflectivity;
        public byte m_TwoSided;
    }

    /// <summary>The materials of a list; the list owns them.</summary>
    public struct MaterialList { public IntPtr m_Materials; }

    public static MaterialList* MaterialList_Create()
    {
        var list = (MaterialList*)Module1.@new((ulong)sizeof(MaterialList));
        list->m_Materials = GCHandle.ToIntPtr(GCHandle.Alloc(new List<IntPtr>()));
        return list;
    }

    /// <summary>A new opaque white material in the list.</summary>
    public static Material* MaterialList_Add(MaterialList* list)
    {
        var material = (Material*)Module1.@new((ulong)sizeof(Material));
        *material = new Material { m_Red = 1, m_Green = 1, m_Blue = 1 };
        ((List<IntPtr>)GCHandle.FromIntPtr(list->m_Materials).Target).Add((IntPtr)material);
        return material;
    }

    public static void MaterialList_Set(NativeMaterialListHandle* handle, MaterialList* list)
    {
        if (handle == null)
            return;
        MaterialList* old = handle->m_List;
        if (old != null && old != list)
        {
            var materials = GCHandle.FromIntPtr(old->m_Materials);
            foreach (IntPtr material in (List<IntPtr>)materials.Target)
                Module1.delete((void*)material, (ulong)sizeof(Material));
            materials.Free();
            Module1.delete(old, (ulong)sizeof(MaterialList));
        }
        handle->m_List = list;
    }
}
