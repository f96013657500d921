// Stand-in for the native engine behind Module1 (a renderer and format writer, not rebuilt here):
// the opaque native types that the project's files name. They carry no data of their own.
#pragma warning disable CS0282

public static partial class COMPONENT
{
    public struct n { }
}
public static partial class FSYS
{
    public struct File { }
    public static partial class PC
    {
        public struct FilePC { }
    }
}
public static partial class IDF
{
    public struct Extent { }
    public struct Mat44 { }
    public struct NamedObject { }
    public struct TypeID { }
    public struct ex { }
    public struct ez { }
    public struct fa { }
    public struct fe { }
    public struct fk { }
    public struct fo { }
    public struct fq { }
    public struct gt { }
}
public static partial class IDFUTIL
{
    public struct Context { }
}
public static partial class IDFtoDabit
{
    public struct BundleManager { }
    public struct FontWriter { }
    public struct GridConverter { }
    public struct LayoutMeshConverter { }
}
public static partial class IGF
{
    public struct FontOperator { }
    public struct VLLineList { }
    public struct VLMeshOperator { }
    public struct VLMeshOptimiser { }
    public struct VLMeshUVMap { }
    public struct VLPrimitive { }
    public struct VLTriList { }
    public struct VListOperator { }
    public struct Vertex { }
}
public static partial class IHF
{
    public struct FrameList { }
}
public static partial class IMF
{
    public struct Layer { }
    public struct LayerProcedural { }
    public struct LayerTexture { }
}
public static partial class ITF
{
    public struct Page { }
    public struct Record { }
    public struct Texture { }
}
public static partial class LOG
{
    public struct Log { }
    public struct LogFSYSPC { }
}
public static partial class MATH
{
    public struct Vector3 { }
}
public static partial class OUTLINEFONT
{
    public struct Character { }
    public struct Font { }
}
public static partial class REND
{
    public struct Meshlet { }
}
public static partial class RES
{
    public struct Bundle { }
}
public static partial class RendArc
{
    public static partial class DatabaseOld
    {
        public struct Category { }
        public struct Family { }
    }
    public struct DatabaseWriterNew { }
    public struct DatabaseWriterOld { }
    public struct Element { }
    public struct ElementID { }
    public struct ElementNew { }
    public struct MaterialDB { }
    public struct PlanView { }
    public struct Registry { }
    public struct View { }
    public struct ViewPort { }
    public static partial class Web
    {
        public struct BimDatabaseWriter { }
        public struct Element { }
        public struct Property { }
        public struct Type { }
    }
}
public static partial class SCENE
{
    public struct Extent { }
}
public static partial class UTIL
{
    public struct ReadBuffer { }
    public struct ReadBufferFile { }
    public struct ReadStreamBinary { }
    public struct UniqueID { }
    public struct WriteBuffer { }
    public struct WriteBufferFile { }
    public struct WriteBufferMemory { }
    public struct WriteStreamBinary { }
}
public static partial class std
{
    public struct cy { }
    public struct cz { }
    public struct da { }
    public struct db { }
    public struct dd { }
    public struct de { }
    public struct du { }
    public struct dv { }
    public struct dw { }
    public struct dx { }
    public struct dy { }
    public struct dz { }
    public struct gu { }
    public struct gv { }
    public struct ha { }
}

public struct FontTable { }
public struct FormatChar { }
public struct HKEY__ { }
public struct LinkedDocumentRegistry { }
public struct NativeHandle { }
public struct NativeRecord23 { }
public struct NativeRecord24 { }
public struct NativeRecord25 { }
public struct NativeRecord26 { }
public struct NativeRecord27 { }
public struct NativeRecord28 { }
public struct NativeRecord29 { }
public struct NativeRecord30 { }
public struct NativeRecord31 { }
public struct NativeRecord32 { }
public struct NativeRecord33 { }
public struct NativeRecord34 { }
public struct NativeRecord35 { }
public struct NativeRecord36 { }
public struct NativeRecord39 { }
public struct NativeRecord40 { }
public struct NativeRecord41 { }
public struct NativeRecord42 { }
public struct NativeRecord43 { }
public struct NativeRecord44 { }
public struct NativeRecord45 { }
public struct NativeRecord46 { }
public struct NativeRecord58 { }
public struct NativeRecord59 { }
public struct NativeRecord60 { }
public struct NativeRecord61 { }
public struct NativeRecord62 { }
public struct NativeRecord63 { }
public struct NativeRecord64 { }
public struct NativeRecord65 { }
public struct NativeRecord66 { }
public struct NativeRecord67 { }
public struct NativeRecord68 { }
public struct NativeRecord69 { }
public struct NativeRecord71 { }
public struct NativeRecord72 { }
public struct NativeRecord73 { }
public struct NativeRecord74 { }
public struct NativeRecord75 { }
public struct NativeRecord76 { }
public struct NativeRecord77 { }
public struct NativeRecord78 { }
public struct NativeRecord83 { }
public struct NativeRecord84 { }
public struct NativeRecord85 { }
public struct NativeRecord88 { }
public struct NativeRecord95 { }
public struct NativeTextCharacterSet { }
public struct NativeTextEntrySet { }
public struct ShortBuffer { }
public struct ShortCell { }
public struct _SECURITY_ATTRIBUTES { }
public struct json_t { }
public enum eProgressCode { }
public enum eAttachPoint { }

namespace OfflineInterOp
{
    public struct ElementTable { }
}
public enum eModelType { }
