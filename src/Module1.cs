/*
 * Declares bindings to native routines for memory, files, the registry, JSON values, fonts,
 * meshes, frames and extents, and adds static helpers that free, reset or build native objects
 * through raw pointers. Each DestroyNative overload reads the first 8 bytes of a record as a
 * native pointer and, when that value is non-zero, passes it either to FreeNative or to another
 * routine together with the value 3. ResetHandle writes zero into those same 8 bytes, and
 * StringsEqual treats a zero value there as a string with no data. The Create* helpers allocate a
 * fixed number of bytes, run the matching Construct* routine on that block and release it in a
 * finally block if construction did not finish. ForgeTypeIDToParamType maps Revit spec type ids
 * onto the program's own parameter-type enum. The Capture, Restore and Copy methods copy values
 * between static fields of the class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Revit.DB;

internal unsafe partial class Module1
{
	/// <summary>
	/// Bound to malloc in the Universal C Runtime with the cdecl convention. The byte count is a
	/// 64-bit unsigned value, and the returned block lives outside the managed heap, so the garbage
	/// collector never reclaims it. It must be returned through one of the free bindings below. As
	/// with standard malloc, a failed request returns null.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* NativeAlloc(ulong p0);

	[DllImport("ucrtbase.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Bound to memcpy: copies p2 bytes from p1 to p0 and returns p0. Under the standard C rules
	/// the two ranges must not overlap.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* MEM_Copy(void* p0, void* p1, ulong p2);

	/// <summary>
	/// The destination sbyte buffer comes first and the UTF-16 source second, the reverse of
	/// Utf8ToWide's element types but in the same destination-first order. The one-byte native bool
	/// return is marshalled to a C# bool through U1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool WideToUtf8(sbyte* p0, ushort* p1, uint p2);

	/// <summary>
	/// Destroy* routines take the address of the object they tear down. In this class they are
	/// called on memory whose allocation the caller tracks separately.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyMeshlet(REND.Meshlet* p0);

	/// <summary>
	/// This overload has a size argument but is bound to the same free entry point as the
	/// one-argument form below.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeNative(void* p0, ulong p1);

	/// <summary>
	/// Used by the DestroyNative overloads that release their stored pointer directly rather than
	/// through a routine called with 3.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeNative(void* p0);

	/// <summary>
	/// Takes a json_t pointer produced by the json_* constructors declared further down.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void json_delete(json_t* p0);

	/// <summary>
	/// Takes no arguments and returns a new json_t container. Entries are added with
	/// json_object_set_new using narrow-string keys.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe json_t* json_object();

	/// <summary>
	/// Returns a new json_t array. Elements are added with json_array_append_new.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe json_t* json_array();

	/// <summary>
	/// One of several ConstructExtent overloads. C# chooses between them by pointer type, so
	/// SCENE.Extent and IDF.Extent each get their own forms. This one also takes a Vector3 pointer
	/// and a float.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe SCENE.Extent* ConstructExtent(SCENE.Extent* p0, MATH.Vector3* p1, float p2);

	/// <summary>
	/// The default form for SCENE.Extent. It builds into the memory at p0 and returns a
	/// SCENE.Extent pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe SCENE.Extent* ConstructExtent(SCENE.Extent* p0);

	/// <summary>
	/// Counterpart to the SCENE.Extent constructors. It is handed the same address that was passed
	/// to ConstructExtent.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyExtent(SCENE.Extent* p0);

	/// <summary>
	/// Takes two SCENE.Extent pointers and returns nothing, so any result can only appear through
	/// the pointed-to memory.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignExtent(SCENE.Extent* p0, SCENE.Extent* p1);

	/// <summary>
	/// Maps a 16-bit code unit, passed as a ushort, to an int for the given font.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetGlyphIndex(OUTLINEFONT.Font* p0, ushort p1);

	/// <summary>
	/// Has the out-parameter shape: storage for a NativeRecord88 is passed in and a pointer of that
	/// type is returned. BuildGlyphMesh later takes a NativeRecord88 of the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeRecord88* GetGlyphOutline(OUTLINEFONT.Font* p0, NativeRecord88* p1, NativeRecord83* p2);

	/// <summary>
	/// Tears down an OUTLINEFONT.Character in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyCharacter(OUTLINEFONT.Character* p0);

	/// <summary>
	/// Takes a narrow null-terminated sbyte path, not a UTF-16 one, and returns an FSYS.File
	/// pointer. ConstructWriteBufferFile and ConstructReadBufferFile accept that pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FSYS.File* OpenFile(sbyte* p0);

	/// <summary>
	/// A sized overload bound to free. CreateHierarchy, CreateVLMesh, CreateLayerProcedural,
	/// CreateVLLineList and DisposeStdStorage each pass the same byte count they allocated or
	/// stored.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0, ulong p1);

	/// <summary>
	/// Builds a UTIL.WriteBufferMemory in the memory at p0 and returns it. Its destroy call is
	/// DestroyWriteBufferMemory.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UTIL.WriteBufferMemory* ConstructWriteBufferMemory(UTIL.WriteBufferMemory* p0);

	/// <summary>
	/// Tears down a UTIL.WriteBufferMemory in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyWriteBufferMemory(UTIL.WriteBufferMemory* p0);

	/// <summary>
	/// The buffer parameter has the general UTIL.WriteBuffer type, so a WriteBufferMemory or
	/// WriteBufferFile has to be cast to it when passed here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UTIL.WriteStreamBinary* ConstructWriteStreamBinary(UTIL.WriteStreamBinary* p0, UTIL.WriteBuffer* p1);

	/// <summary>
	/// Tears down a UTIL.WriteStreamBinary in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyWriteStreamBinary(UTIL.WriteStreamBinary* p0);

	/// <summary>
	/// Wraps an FSYS.File pointer, such as one returned by OpenFile, in a write buffer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UTIL.WriteBufferFile* ConstructWriteBufferFile(UTIL.WriteBufferFile* p0, FSYS.File* p1);

	/// <summary>
	/// Tears down a UTIL.WriteBufferFile in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyWriteBufferFile(UTIL.WriteBufferFile* p0);

	/// <summary>
	/// A second malloc binding. The @ prefix lets the C# keyword new serve as the method name. The
	/// Create* helpers and AllocateStdArray call it.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(ulong p0);

	/// <summary>
	/// The default UniqueID constructor. Other overloads copy from another UniqueID or read from a
	/// byte pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UTIL.UniqueID* ConstructUniqueID(UTIL.UniqueID* p0);

	/// <summary>
	/// Writes text into the COMPONENT.n string at p1 and returns that pointer. The string follows
	/// the handle layout that StringsEqual reads.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe COMPONENT.n* UniqueIDToString(UTIL.UniqueID* p0, COMPONENT.n* p1);

	/// <summary>
	/// Takes its path as a COMPONENT.n string rather than the narrow sbyte path that OpenFile uses.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe FSYS.PC.FilePC* ConstructFilePC(FSYS.PC.FilePC* p0, COMPONENT.n* p1);

	/// <summary>
	/// Both flags and the result are marshalled as single bytes through U1. The bool result reports
	/// whether the open succeeded.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OpenFilePC(FSYS.PC.FilePC* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Tears down an FSYS.PC.FilePC in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyFilePC(FSYS.PC.FilePC* p0);

	/// <summary>
	/// Also reached from CloseFilePC, which casts a FilePC to FSYS.File before calling it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyFile(FSYS.File* p0);

	/// <summary>
	/// The read-side counterpart of ConstructWriteBufferFile. It wraps an open FSYS.File.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UTIL.ReadBufferFile* ConstructReadBufferFile(UTIL.ReadBufferFile* p0, FSYS.File* p1);

	/// <summary>
	/// Tears down a UTIL.ReadBufferFile in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyReadBufferFile(UTIL.ReadBufferFile* p0);

	/// <summary>
	/// Like the write stream, it takes the general UTIL.ReadBuffer type, so a ReadBufferFile must
	/// be cast when passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UTIL.ReadStreamBinary* ConstructReadStreamBinary(UTIL.ReadStreamBinary* p0, UTIL.ReadBuffer* p1);

	/// <summary>
	/// Reads into the COMPONENT.n string at p1 and returns that pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe COMPONENT.n* ReadString(UTIL.ReadStreamBinary* p0, COMPONENT.n* p1);

	/// <summary>
	/// A Win32 registry call. It returns 0 (ERROR_SUCCESS) on success and a Win32 error code
	/// otherwise.
	/// </summary>
	[DllImport("advapi32.dll", EntryPoint = "RegCloseKey", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegCloseKey(HKEY__* p0);

	/// <summary>
	/// Fills the buffer at p0, which holds p1 bytes, with the current directory. As in the C
	/// runtime, it returns null if the path does not fit or the call fails.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "_getcwd", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* _getcwd(sbyte* p0, int p1);

	/// <summary>
	/// The char pointers are UTF-16, matching the W form of the API. The new key handle is written
	/// through p7 and the disposition through p8.
	/// </summary>
	[DllImport("advapi32.dll", EntryPoint = "RegCreateKeyExW", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

	/// <summary>
	/// Value data is passed as bytes with a byte length. SetRegistryStringValue works out that
	/// length itself, including the terminator.
	/// </summary>
	[DllImport("advapi32.dll", EntryPoint = "RegSetValueExW", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegSetValueExW(HKEY__* p0, char* p1, uint p2, uint p3, byte* p4, uint p5);

	/// <summary>
	/// Opens an existing key. The handle is written through p4 only when the call succeeds.
	/// </summary>
	[DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	/// <summary>
	/// p5 is in/out: it carries the buffer size in bytes and comes back as the size actually needed
	/// or written.
	/// </summary>
	[DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	/// <summary>
	/// Hands a raw block of p2 bytes at p1 to a BundleManager, along with two narrow strings. The
	/// return value reports whether the block was accepted.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool AddBundleData(IDFtoDabit.BundleManager* p0, void* p1, ulong p2, sbyte* p3, sbyte* p4);

	/// <summary>
	/// The copy overload of ConstructUniqueID: builds p0 from the existing UniqueID at p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UTIL.UniqueID* ConstructUniqueID(UTIL.UniqueID* p0, UTIL.UniqueID* p1);

	/// <summary>
	/// Takes two source ids and a third UniqueID pointer, and returns a UniqueID pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UTIL.UniqueID* CombineUniqueID(UTIL.UniqueID* p0, UTIL.UniqueID* p1, UTIL.UniqueID* p2);

	/// <summary>
	/// Equality test between two ids. The result is marshalled as a single byte.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool UniqueIDEqual(UTIL.UniqueID* p0, UTIL.UniqueID* p1);

	/// <summary>
	/// The negated equality test, declared as its own native call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool UniqueIDNotEqual(UTIL.UniqueID* p0, UTIL.UniqueID* p1);

	/// <summary>
	/// A less-than test between two ids, returned as a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool UniqueIDLess(UTIL.UniqueID* p0, UTIL.UniqueID* p1);

	/// <summary>
	/// Standard C fmin: if one argument is NaN, the other is returned.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "fmin", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double fmin(double p0, double p1);

	/// <summary>
	/// Single-precision square root. In standard C a negative input gives NaN.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "sqrtf", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern float sqrtf(float p0);

	/// <summary>
	/// Standard C fmax, with the same NaN rule as fmin.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "fmax", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double fmax(double p0, double p1);

	/// <summary>
	/// Tears down an ITF.Record in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyRecord(ITF.Record* p0);

	/// <summary>
	/// Tears down an ITF.Texture in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyTexture(ITF.Texture* p0);

	/// <summary>
	/// Tears down an ITF.Page in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyPage(ITF.Page* p0);

	/// <summary>
	/// Builds a FontWriter at p0. The object is later given to WriteFonts and then to
	/// DestroyFontWriter.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDFtoDabit.FontWriter* ConstructFontWriter(IDFtoDabit.FontWriter* p0);

	/// <summary>
	/// Tears down a FontWriter in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyFontWriter(IDFtoDabit.FontWriter* p0);

	/// <summary>
	/// Writes through a FontWriter into a BundleManager, configured by a NativeRecord95. The result
	/// reports success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool WriteFonts(IDFtoDabit.FontWriter* p0, IDFtoDabit.BundleManager* p1, NativeRecord95* p2);

	/// <summary>
	/// Builds a BundleManager at p0. AddBundleData, WriteFonts, SaveBundles and ClearBundles all
	/// take the pointer returned here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDFtoDabit.BundleManager* ConstructBundleManager(IDFtoDabit.BundleManager* p0);

	/// <summary>
	/// Tears down a BundleManager in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyBundleManager(IDFtoDabit.BundleManager* p0);

	/// <summary>
	/// Takes the target as a COMPONENT.n string and reports success as a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool SaveBundles(IDFtoDabit.BundleManager* p0, COMPONENT.n* p1);

	/// <summary>
	/// Takes only the manager and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ClearBundles(IDFtoDabit.BundleManager* p0);

	/// <summary>
	/// The ANSI form of the Win32 call, taking a narrow path. It returns non-zero on success and
	/// zero on failure, including when the directory already exists.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "CreateDirectoryA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CreateDirectoryA(sbyte* p0, _SECURITY_ATTRIBUTES* p1);

	/// <summary>
	/// Tears down an OUTLINEFONT.Font in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyFont(OUTLINEFONT.Font* p0);

	/// <summary>
	/// Bound to OutputDebugStringA: sends a narrow null-terminated string to an attached debugger.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "OutputDebugStringA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OutputMessage(sbyte* p0);

	/// <summary>
	/// Builds an IDF.Mat44 from sixteen doubles. SetMat44 takes the same sixteen values for a
	/// matrix that already exists.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.Mat44* ConstructMat44(IDF.Mat44* p0, double p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9, double p10, double p11, double p12, double p13, double p14, double p15, double p16);

	/// <summary>
	/// Tears down an IDF.Mat44 in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyMat44(IDF.Mat44* p0);

	/// <summary>
	/// Takes a narrow string, a one-byte bool and a COMPONENT.n string along with the storage at
	/// p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LOG.LogFSYSPC* ConstructLogFSYSPC(LOG.LogFSYSPC* p0, sbyte* p1, [MarshalAs(UnmanagedType.U1)] bool p2, COMPONENT.n* p3);

	/// <summary>
	/// The key is a narrow null-terminated string. The int result is the call's status.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int json_object_set_new(json_t* p0, sbyte* p1, json_t* p2);

	/// <summary>
	/// Appends p1 to the array p0 and returns an int status.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int json_array_append_new(json_t* p0, json_t* p1);

	/// <summary>
	/// Builds a JSON string value from a narrow null-terminated string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe json_t* json_string(sbyte* p0);

	/// <summary>
	/// Builds a JSON number from a double.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe json_t* json_real(double p0);

	/// <summary>
	/// Returns a JSON true value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe json_t* json_true();

	/// <summary>
	/// Serialises a json_t tree to a narrow string. p1 carries flags as a 64-bit value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* json_dumps(json_t* p0, ulong p1);

	/// <summary>
	/// Returns a JSON false value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe json_t* json_false();

	/// <summary>
	/// Takes a 64-bit signed value, so integers go through without narrowing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe json_t* json_integer(long p0);

	/// <summary>
	/// Tests an IMF.Layer against an IDF.TypeID.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LayerIsType(IMF.Layer* p0, IDF.TypeID* p1);

	/// <summary>
	/// The TypeID passed to LayerIsType is built in place by this call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.TypeID* ConstructTypeID(IDF.TypeID* p0);

	/// <summary>
	/// Takes two IMF.LayerTexture pointers and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyLayerTexture(IMF.LayerTexture* p0, IMF.LayerTexture* p1);

	/// <summary>
	/// Builds an IDF.NamedObject at p0. AddNamedObject later takes such an object.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.NamedObject* ConstructNamedObject(IDF.NamedObject* p0);

	/// <summary>
	/// Tears down an IDF.NamedObject in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyNamedObject(IDF.NamedObject* p0);

	/// <summary>
	/// Tears down an IDF.TypeID in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyTypeID(IDF.TypeID* p0);

	/// <summary>
	/// Takes a log, a COMPONENT.n string and a NativeRecord95, the same record type that WriteFonts
	/// and ConstructGridConverter take.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDFtoDabit.LayoutMeshConverter* ConstructLayoutMeshConverter(IDFtoDabit.LayoutMeshConverter* p0, LOG.Log* p1, COMPONENT.n* p2, NativeRecord95* p3);

	/// <summary>
	/// Tears down a LayoutMeshConverter in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyLayoutMeshConverter(IDFtoDabit.LayoutMeshConverter* p0);

	/// <summary>
	/// Every bool is marshalled as one byte. The eAttachPoint enum is passed by value, and the
	/// remaining structures are passed by pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ConvertLayoutMesh(IDFtoDabit.LayoutMeshConverter* p0, IDFUTIL.Context* p1, IGF.VisualList* p2, NativeRecord67* p3, COMPONENT.n* p4, int p5, [MarshalAs(UnmanagedType.U1)] bool p6, eAttachPoint p7, IDF.Vec3* p8, NativeRecord62* p9, int p10, NativeRecord58* p11, [MarshalAs(UnmanagedType.U1)] bool p12);

	/// <summary>
	/// Also takes a std.gu sequence, which DisposeStdSequence can release, plus a Vector3 and a
	/// NativeRecord26.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDFtoDabit.GridConverter* ConstructGridConverter(IDFtoDabit.GridConverter* p0, std.gu* p1, LOG.Log* p2, COMPONENT.n* p3, NativeRecord95* p4, MATH.Vector3* p5, NativeRecord26* p6);

	/// <summary>
	/// Tears down a GridConverter in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyGridConverter(IDFtoDabit.GridConverter* p0);

	/// <summary>
	/// The final IDF.Mat44 is passed by value, so the native side receives a copy of the matrix.
	/// All other arguments are pointers or scalars.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ConvertGridBundle(IDFtoDabit.GridConverter* p0, IDFUTIL.Context* p1, IGF.VisualList* p2, NativeRecord67* p3, RES.Bundle* p4, int p5, [MarshalAs(UnmanagedType.U1)] bool p6, eAttachPoint p7, IDF.Vec3* p8, NativeRecord62* p9, IDF.Mat44 p10);

	/// <summary>
	/// As with ConvertGridBundle, the trailing matrix is passed by value. This form also takes an
	/// eModelType, a float and a uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ConvertGrid(IDFtoDabit.GridConverter* p0, IDFUTIL.Context* p1, IGF.VisualList* p2, NativeRecord67* p3, COMPONENT.n* p4, COMPONENT.n* p5, int p6, [MarshalAs(UnmanagedType.U1)] bool p7, eAttachPoint p8, IDF.Vec3* p9, NativeRecord62* p10, NativeRecord58* p11, IDF.Vec3* p12, NativeRecord25* p13, eModelType p14, float p15, uint p16, IDF.Mat44 p17);

	/// <summary>
	/// Called by CreateVisualList on a 56-byte block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.VisualList* ConstructVisualList(IGF.VisualList* p0);

	/// <summary>
	/// Builds an IGF.VLMeshUVMap at p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.VLMeshUVMap* ConstructVLMeshUVMap(IGF.VLMeshUVMap* p0);

	/// <summary>
	/// Tears down an IGF.VLMeshUVMap in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyVLMeshUVMap(IGF.VLMeshUVMap* p0);

	/// <summary>
	/// Takes two doubles and a uint after the target.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ApplyUVMap(IGF.VLMeshUVMap* p0, IDF.gt* p1, double p2, double p3, uint p4);

	/// <summary>
	/// Writes into the IDF.Extent at p1 and returns an IDF.Extent pointer. It takes a FrameList,
	/// the type that GetHierarchyFrames fills.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.Extent* ComputeVisualListExtent(IGF.VListOperator* p0, IDF.Extent* p1, IDF.fa* p2, IHF.FrameList* p3);

	/// <summary>
	/// Builds an IGF.VListOperator at p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.VListOperator* ConstructVListOperator(IGF.VListOperator* p0);

	/// <summary>
	/// Tears down an IGF.VListOperator in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyVListOperator(IGF.VListOperator* p0);

	/// <summary>
	/// Adds the primitive at p1 to the mesh at p0 and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AddPrimitive(IGF.VLMesh* p0, IGF.VLPrimitive* p1);

	/// <summary>
	/// Called by CreateVLMesh on a 200-byte block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.VLMesh* ConstructVLMesh(IGF.VLMesh* p0);

	/// <summary>
	/// Called by CreateVLLineList on a 56-byte block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.VLLineList* ConstructVLLineList(IGF.VLLineList* p0);

	/// <summary>
	/// Works on an IDF.ez, the same type that BuildGlyphMesh returns and DisposeFormatChar
	/// releases.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ProcessMesh(IGF.VLMeshOperator* p0, IDF.ez* p1);

	/// <summary>
	/// A bool-returning check on the same IDF.ez type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool CheckMesh(IGF.VLMeshOperator* p0, IDF.ez* p1);

	/// <summary>
	/// Builds an IGF.VLMeshOperator at p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.VLMeshOperator* ConstructVLMeshOperator(IGF.VLMeshOperator* p0);

	/// <summary>
	/// Tears down an IGF.VLMeshOperator in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyVLMeshOperator(IGF.VLMeshOperator* p0);

	/// <summary>
	/// Tears down an IGF.Vertex in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyVertex(IGF.Vertex* p0);

	/// <summary>
	/// Called by CreateVertex on a block from AllocateVertex.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.Vertex* ConstructVertex(IGF.Vertex* p0);

	/// <summary>
	/// A separate allocator for vertices. Blocks from it go back through FreeVertex, not free.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* AllocateVertex(ulong p0);

	/// <summary>
	/// The release call paired with AllocateVertex.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeVertex(void* p0);

	/// <summary>
	/// Takes a narrow string, an int, three one-byte bool flags and a COMPONENT.n string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.FontOperator* ConstructFontOperator(IGF.FontOperator* p0, sbyte* p1, int p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5, COMPONENT.n* p6);

	/// <summary>
	/// Takes a ushort code and a NativeRecord88, the type that GetGlyphOutline fills.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.ez* BuildGlyphMesh(IGF.FontOperator* p0, IDF.ez* p1, ushort p2, NativeRecord88* p3);

	/// <summary>
	/// Four doubles and a one-byte flag are set on the optimiser before OptimiseMesh is called.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ConfigureOptimiser(IGF.VLMeshOptimiser* p0, double p1, double p2, double p3, double p4, [MarshalAs(UnmanagedType.U1)] bool p5);

	/// <summary>
	/// Runs the optimiser over an IDF.ez mesh, with a one-byte flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OptimiseMesh(IGF.VLMeshOptimiser* p0, IDF.ez* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Builds an IGF.VLMeshOptimiser at p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.VLMeshOptimiser* ConstructVLMeshOptimiser(IGF.VLMeshOptimiser* p0);

	/// <summary>
	/// Tears down an IGF.VLMeshOptimiser in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyVLMeshOptimiser(IGF.VLMeshOptimiser* p0);

	/// <summary>
	/// Called by CreateVLTriList on a block from AllocateVLTriList.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IGF.VLTriList* ConstructVLTriList(IGF.VLTriList* p0);

	/// <summary>
	/// An allocator specific to VLTriList. Its blocks are released through FreeVLTriList.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* AllocateVLTriList(ulong p0);

	/// <summary>
	/// The release call paired with AllocateVLTriList.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeVLTriList(void* p0);

	/// <summary>
	/// Called by CreateMaterialList on a 56-byte block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IMF.MaterialList* ConstructMaterialList(IMF.MaterialList* p0);

	/// <summary>
	/// Takes two IMF.LayerProcedural pointers and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyLayerProcedural(IMF.LayerProcedural* p0, IMF.LayerProcedural* p1);

	/// <summary>
	/// Takes two IMF.Material pointers and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyMaterial(IMF.Material* p0, IMF.Material* p1);

	/// <summary>
	/// Tests an IHF.Frame against an IDF.fo and returns a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FrameMatches(IHF.Frame* p0, IDF.fo* p1);

	/// <summary>
	/// Writes a matrix into the Mat44 at p1 and returns a Mat44 pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.Mat44* GetFrameMatrix(IHF.Frame* p0, IDF.Mat44* p1);

	/// <summary>
	/// Called by CreateFrame on a 216-byte block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IHF.Frame* ConstructFrame(IHF.Frame* p0);

	/// <summary>
	/// Adds an IDF.fo to a FrameList and returns a uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint AddFrame(IHF.FrameList* p0, IDF.fo* p1);

	/// <summary>
	/// Fills the FrameList at p1. ComputeVisualListExtent takes that list type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IHF.FrameList* GetHierarchyFrames(IHF.Hierarchy* p0, IHF.FrameList* p1);

	/// <summary>
	/// Called by CreateHierarchy on an 80-byte block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IHF.Hierarchy* ConstructHierarchy(IHF.Hierarchy* p0);

	/// <summary>
	/// Takes an extent and a Vec3 and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ExtendExtent(IDF.Extent* p0, IDF.Vec3* p1);

	/// <summary>
	/// Builds an IDF.Extent from seven doubles and a one-byte flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.Extent* ConstructExtent(IDF.Extent* p0, double p1, double p2, double p3, double p4, double p5, double p6, double p7, [MarshalAs(UnmanagedType.U1)] bool p8);

	/// <summary>
	/// The default form for IDF.Extent.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.Extent* ConstructExtent(IDF.Extent* p0);

	/// <summary>
	/// The first pointer has the same type as the return value, matching the out-parameter shape
	/// used elsewhere.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.Vec3* TransformVec3(IDF.Vec3* p0, IDF.Vec3* p1, IDF.Mat44* p2);

	/// <summary>
	/// Three Mat44 pointers. The return has the same type as the first.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.Mat44* MultiplyMat44(IDF.Mat44* p0, IDF.Mat44* p1, IDF.Mat44* p2);

	/// <summary>
	/// Overwrites an existing Mat44 with sixteen doubles rather than constructing a new one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetMat44(IDF.Mat44* p0, double p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9, double p10, double p11, double p12, double p13, double p14, double p15, double p16);

	/// <summary>
	/// The default form of ConstructMat44.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDF.Mat44* ConstructMat44(IDF.Mat44* p0);

	/// <summary>
	/// The destination UTF-16 buffer comes first and the narrow source second, mirroring
	/// WideToUtf8.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool Utf8ToWide(ushort* p0, sbyte* p1, uint p2);

	/// <summary>
	/// Returns a one-byte bool for a single UniqueID.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool UniqueIDIsValid(UTIL.UniqueID* p0);

	/// <summary>
	/// Builds an IDFUTIL.Context from a COMPONENT.n string. The converters' Convert* calls take
	/// this context.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe IDFUTIL.Context* ConstructContext(IDFUTIL.Context* p0, COMPONENT.n* p1);

	/// <summary>
	/// Tears down an IDFUTIL.Context in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyContext(IDFUTIL.Context* p0);

	/// <summary>
	/// Adds an IDF.NamedObject to the context and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AddNamedObject(IDFUTIL.Context* p0, IDF.NamedObject* p1);

	/// <summary>
	/// Builds a UniqueID from the bytes at p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UTIL.UniqueID* ConstructUniqueID(UTIL.UniqueID* p0, byte* p1);

	/// <summary>
	/// Reads the record's first 8 bytes as a native pointer. When the value is zero it does
	/// nothing, so calling it on an empty or already reset record causes no release. The slot keeps
	/// its value after the call.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord74* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			// Every DestroyNative overload that does not call FreeNative passes 3 as the second
			// argument to its release routine.
			akk(num, 3U);
		}
	}

	/// <summary>
	/// Writes zero into the first 8 bytes and returns the same pointer, so the call can sit inside
	/// an expression. After a reset, StringsEqual treats the string as having no data.
	/// </summary>
	internal unsafe static COMPONENT.n* ResetHandle(COMPONENT.n* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Same shape as the overload above, releasing the stored pointer through akj.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord23* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			akj(num, 3U);
		}
	}

	/// <summary>
	/// Releases the stored pointer with plain FreeNative, so that pointer must have come from a
	/// malloc-family allocation.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord64* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Non-zero values go to akl with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord42* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			akl(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to akn with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord27* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			akn(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to akr with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord28* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			akr(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to akt with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord44* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			akt(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to aku with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord41* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			aku(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to akv with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord43* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			akv(num, 3U);
		}
	}

	/// <summary>
	/// Zeroes the Level's first 8 bytes. DisposeLevel reinterprets the same record as a
	/// COMPONENT.n.
	/// </summary>
	internal unsafe static RendArc.Database.Level* ResetHandle(RendArc.Database.Level* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Casts the Level to COMPONENT.n and hands it to ajv. DisposePhase, DisposeCategory,
	/// DisposeFamily and DisposeView do the same with their own record types.
	/// </summary>
	internal unsafe static void DisposeLevel(RendArc.Database.Level* b)
	{
		ajv((COMPONENT.n*)b);
	}

	/// <summary>
	/// Follows the same cast-and-forward path as DisposeLevel.
	/// </summary>
	internal unsafe static void DisposePhase(RendArc.Database.Phase* b)
	{
		ajv((COMPONENT.n*)b);
	}

	/// <summary>
	/// Non-zero values go to aop with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord75* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			aop(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to aoq with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord77* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			aoq(num, 3U);
		}
	}

	/// <summary>
	/// Compares two COMPONENT.n strings by their stored data pointers. Two strings with zero
	/// handles compare equal. A zero handle against a non-zero one compares unequal, whatever the
	/// non-zero one holds. Only when both handles are non-zero is their text compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringsEqual(COMPONENT.n* str1, COMPONENT.n* str2)
	{
		bool result;
		ulong first = (ulong)(*(long*)str1);
		bool flag = first != 0UL;
		if (flag)
		{
			ulong second = (ulong)(*(long*)str2);
			bool flag2 = second != 0UL;
			if (flag2)
			{
				// The text starts 16 bytes past each stored pointer. A result of 0 from ale is
				// taken as a match. For example, two handles whose text at +16 reads the same give
				// true, while different text gives false.
				result = (ale((sbyte*)(first + 16UL), (sbyte*)(second + 16UL)) == 0);
			}
			else
			{
				result = false;
			}
		}
		else
		{
			// Reached when the first handle is zero: the result is true only if the second handle
			// is zero too.
			result = (*(long*)str2 == 0L);
		}
		return result;
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord62* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Non-zero values go to aon with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord39* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			aon(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to aor with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord35* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			aor(num, 3U);
		}
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord29* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord30* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Non-zero values go to asv with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord76* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			asv(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to asw with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord78* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			asw(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to ast with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord40* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			ast(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to asx with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord36* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			asx(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to asz with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord31* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			asz(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to atc with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord32* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			atc(num, 3U);
		}
	}

	/// <summary>
	/// Zeroes the Category's first 8 bytes and returns the same pointer.
	/// </summary>
	internal unsafe static RendArc.DatabaseOld.Category* ResetHandle(RendArc.DatabaseOld.Category* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Forwards the Category to ajv as a COMPONENT.n.
	/// </summary>
	internal unsafe static void DisposeCategory(RendArc.DatabaseOld.Category* b)
	{
		ajv((COMPONENT.n*)b);
	}

	/// <summary>
	/// Zeroes the Family's first 8 bytes and returns the same pointer.
	/// </summary>
	internal unsafe static RendArc.DatabaseOld.Family* ResetHandle(RendArc.DatabaseOld.Family* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Forwards the Family to ajv as a COMPONENT.n.
	/// </summary>
	internal unsafe static void DisposeFamily(RendArc.DatabaseOld.Family* b)
	{
		ajv((COMPONENT.n*)b);
	}

	/// <summary>
	/// Materials and family symbols both go to avg for the new writer, so any change to how avg
	/// writes an element affects both kinds.
	/// </summary>
	internal unsafe static void WriteMaterial(RendArc.DatabaseWriterNew* b, RendArc.ElementNew* aMaterial)
	{
		avg(b, aMaterial);
	}

	internal unsafe static void WriteFamilySymbol(RendArc.DatabaseWriterNew* b, RendArc.ElementNew* aFamilySymbol)
	{
		avg(b, aFamilySymbol);
	}

	/// <summary>
	/// The old writer path sends both materials and family symbols through avw.
	/// </summary>
	internal unsafe static void WriteMaterial(RendArc.DatabaseWriterOld* b, RendArc.Element* aMaterial)
	{
		avw(b, aMaterial);
	}

	internal unsafe static void WriteFamilySymbol(RendArc.DatabaseWriterOld* b, RendArc.Element* aFamilySymbol)
	{
		avw(b, aFamilySymbol);
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord68* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord33* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Treats the PlanView as a View and disposes it through DisposeView, which ends in ajv.
	/// </summary>
	internal unsafe static void DisposePlanView(RendArc.PlanView* b)
	{
		DisposeView((RendArc.View*)b);
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord60* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Non-zero values go to alf with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord45* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			alf(num, 3U);
		}
	}

	/// <summary>
	/// Casts the View to COMPONENT.n and hands it to ajv.
	/// </summary>
	internal unsafe static void DisposeView(RendArc.View* b)
	{
		ajv((COMPONENT.n*)b);
	}

	/// <summary>
	/// Returns its argument unchanged. No conversion or check takes place.
	/// </summary>
	internal unsafe static RendArc.ViewPort* AsViewPort(RendArc.ViewPort* b)
	{
		return b;
	}

	/// <summary>
	/// Releases nothing. A ViewPort holds nothing this method disposes.
	/// </summary>
	internal unsafe static void DisposeViewPort(RendArc.ViewPort* b)
	{
	}

	/// <summary>
	/// Adds 4 to bak's result. For example, if bak gives 100 the method returns 104.
	/// </summary>
	internal unsafe static uint GetPropertyDataOffset(RendArc.Web.BimDatabaseWriter* b, RendArc.Web.Property* prop)
	{
		return bak(b, prop) + 4U;
	}

	internal unsafe static uint GetPropertyIndex(RendArc.Web.BimDatabaseWriter* b, RendArc.Web.Property* prop)
	{
		// Reads the writer's first 8 bytes as an address, adds 80, and passes that to baq together
		// with the property reinterpreted as an int pointer. Casting to uint wraps a negative
		// result, so -1 becomes 4294967295.
		return (uint)baq(*(long*)b + 80L, (int*)prop);
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord61* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Non-zero values go to bbs with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord71* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			bbs(num, 3U);
		}
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord59* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Forwards the record to bby with no check of its contents.
	/// </summary>
	internal unsafe static void DisposeRecord(NativeRecord84* b)
	{
		bby(b);
	}

	/// <summary>
	/// Non-zero values held in the MaterialDB's first 8 bytes go to bcp with 3.
	/// </summary>
	internal unsafe static void DestroyNative(RendArc.MaterialDB* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			bcp(num, 3U);
		}
	}

	/// <summary>
	/// Goes through the general DestroyFile entry with a cast rather than through DestroyFilePC.
	/// </summary>
	internal unsafe static void CloseFilePC(FSYS.PC.FilePC* b)
	{
		DestroyFile((FSYS.File*)b);
	}

	/// <summary>
	/// Does nothing. No RegCloseKey call is made here on the key handle in the record's first 8
	/// bytes.
	/// </summary>
	internal unsafe static void DisposeRegistry(RendArc.Registry* b)
	{
	}

	/// <summary>
	/// The record's first 8 bytes are used as the open registry key, and 1 is the Win32 REG_SZ
	/// string type. The string's UTF-16 data starts 16 bytes past its stored pointer; with a zero
	/// handle the data pointer is null. The status returned by RegSetValueExW is discarded.
	/// </summary>
	internal unsafe static void SetRegistryStringValue(RendArc.Registry* b, char* aKeyName, NativeRecord83* aKeyValue)
	{
		ulong num = (ulong)(*(long*)aKeyValue);
		ushort* ptr = num != 0UL ? (ushort*)(num + 16UL) : null;
		// The size in bytes is azb's result plus one for the terminator, times two bytes per
		// UTF-16 unit. For example, if azb gives 5, then 12 bytes are written.
		Module1.RegSetValueExW((HKEY__*)(*(long*)b), aKeyName, 0U, 1U, (byte*)ptr, (uint)((azb(aKeyValue) + 1UL) * 2UL));
	}

	/// <summary>
	/// Tests the id against each SpecTypeId in turn. The first match wins, so the order of the
	/// branches decides the result whenever two branches could match the same id.
	/// </summary>
	internal static RendArc.Parameter.eParameterType ForgeTypeIDToParamType(ForgeTypeId forgeTypeId)
	{
		RendArc.Parameter.eParameterType result;
		// A default-constructed ForgeTypeId is tested first and maps to NONE, the same result an
		// unlisted id gets at the end.
		if (forgeTypeId == new ForgeTypeId())
		{
			result = RendArc.Parameter.eParameterType.NONE;
		}
		else if (forgeTypeId == SpecTypeId.String.Text)
		{
			result = RendArc.Parameter.eParameterType.eString_Text;
		}
		else if (forgeTypeId == SpecTypeId.Int.Integer)
		{
			result = RendArc.Parameter.eParameterType.eNumber_Integer;
		}
		else if (forgeTypeId == SpecTypeId.Number)
		{
			result = RendArc.Parameter.eParameterType.eNumber_Number;
		}
		else if (forgeTypeId == SpecTypeId.Length)
		{
			result = RendArc.Parameter.eParameterType.eLength;
		}
		else if (forgeTypeId == SpecTypeId.Area)
		{
			result = RendArc.Parameter.eParameterType.eArea;
		}
		else if (forgeTypeId == SpecTypeId.Volume)
		{
			result = RendArc.Parameter.eParameterType.eVolume;
		}
		else if (forgeTypeId == SpecTypeId.Angle)
		{
			result = RendArc.Parameter.eParameterType.eAngle;
		}
		else if (forgeTypeId == SpecTypeId.String.Url)
		{
			result = RendArc.Parameter.eParameterType.eUrl;
		}
		else if (forgeTypeId == SpecTypeId.Reference.Material)
		{
			result = RendArc.Parameter.eParameterType.eMaterial;
		}
		else if (forgeTypeId == SpecTypeId.Boolean.YesNo)
		{
			result = RendArc.Parameter.eParameterType.eYesNo;
		}
		else if (forgeTypeId == SpecTypeId.Force)
		{
			result = RendArc.Parameter.eParameterType.eForce;
		}
		else if (forgeTypeId == SpecTypeId.LinearForce)
		{
			result = RendArc.Parameter.eParameterType.eLinearForce;
		}
		else if (forgeTypeId == SpecTypeId.AreaForce)
		{
			result = RendArc.Parameter.eParameterType.eAreaForce;
		}
		else if (forgeTypeId == SpecTypeId.Moment)
		{
			result = RendArc.Parameter.eParameterType.eMoment;
		}
		else if (forgeTypeId == SpecTypeId.Int.NumberOfPoles)
		{
			result = RendArc.Parameter.eParameterType.eNumber_NumberOfPoles;
		}
		else if (forgeTypeId == SpecTypeId.Reference.LoadClassification)
		{
			result = RendArc.Parameter.eParameterType.eLoadClassification;
		}
		else if (forgeTypeId == SpecTypeId.HvacDensity)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Density;
		}
		else if (forgeTypeId == SpecTypeId.HvacEnergy)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Energy;
		}
		else if (forgeTypeId == SpecTypeId.HvacFriction)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Friction;
		}
		else if (forgeTypeId == SpecTypeId.HvacPower)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Power;
		}
		else if (forgeTypeId == SpecTypeId.HvacPowerDensity)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_PowerDensity;
		}
		else if (forgeTypeId == SpecTypeId.HvacPressure)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Pressure;
		}
		else if (forgeTypeId == SpecTypeId.HvacTemperature)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Temperature;
		}
		else if (forgeTypeId == SpecTypeId.HvacVelocity)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Velocity;
		}
		else if (forgeTypeId == SpecTypeId.AirFlow)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_AirFlow;
		}
		else if (forgeTypeId == SpecTypeId.DuctSize)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_DuctSize;
		}
		else if (forgeTypeId == SpecTypeId.CrossSection)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_CrossSection;
		}
		else if (forgeTypeId == SpecTypeId.HeatGain)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_HeatGain;
		}
		else if (forgeTypeId == SpecTypeId.Current)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Current;
		}
		else if (forgeTypeId == SpecTypeId.ElectricalPotential)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Potential;
		}
		else if (forgeTypeId == SpecTypeId.ElectricalFrequency)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Frequency;
		}
		else if (forgeTypeId == SpecTypeId.Illuminance)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Illuminance;
		}
		else if (forgeTypeId == SpecTypeId.LuminousFlux)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_LuminousFlux;
		}
		else if (forgeTypeId == SpecTypeId.ElectricalPower)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Power;
		}
		else if (forgeTypeId == SpecTypeId.HvacRoughness)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Roughness;
		}
		else if (forgeTypeId == SpecTypeId.ApparentPower)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_ApparentPower;
		}
		else if (forgeTypeId == SpecTypeId.ElectricalPowerDensity)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_PowerDensity;
		}
		else if (forgeTypeId == SpecTypeId.PipingDensity)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Density;
		}
		else if (forgeTypeId == SpecTypeId.Flow)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Flow;
		}
		else if (forgeTypeId == SpecTypeId.PipingFriction)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Friction;
		}
		else if (forgeTypeId == SpecTypeId.PipingPressure)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Pressure;
		}
		else if (forgeTypeId == SpecTypeId.PipingTemperature)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Temperature;
		}
		else if (forgeTypeId == SpecTypeId.PipingVelocity)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Velocity;
		}
		else if (forgeTypeId == SpecTypeId.PipingViscosity)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Viscosity;
		}
		else if (forgeTypeId == SpecTypeId.PipeSize)
		{
			result = RendArc.Parameter.eParameterType.ePiping_PipeSize;
		}
		else if (forgeTypeId == SpecTypeId.PipingRoughness)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Roughness;
		}
		else if (forgeTypeId == SpecTypeId.Stress)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Stress;
		}
		else if (forgeTypeId == SpecTypeId.UnitWeight)
		{
			result = RendArc.Parameter.eParameterType.ePiping_UnitWeight;
		}
		else if (forgeTypeId == SpecTypeId.ThermalExpansionCoefficient)
		{
			result = RendArc.Parameter.eParameterType.ePiping_ThermalExpansionCoefficient;
		}
		else if (forgeTypeId == SpecTypeId.LinearMoment)
		{
			result = RendArc.Parameter.eParameterType.ePiping_LinearMoment;
		}
		else if (forgeTypeId == SpecTypeId.PipingVolume)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Volume;
		}
		else if (forgeTypeId == SpecTypeId.HvacViscosity)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Viscosity;
		}
		else if (forgeTypeId == SpecTypeId.HeatTransferCoefficient)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_HeatTransferCoefficient;
		}
		else if (forgeTypeId == SpecTypeId.AirFlowDensity)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_AirFlowDensity;
		}
		else if (forgeTypeId == SpecTypeId.Slope)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_Slope;
		}
		else if (forgeTypeId == SpecTypeId.CoolingLoad)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_CoolingLoad;
		}
		else if (forgeTypeId == SpecTypeId.CoolingLoadDividedByArea)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_CoolingLoadDividedByArea;
		}
		else if (forgeTypeId == SpecTypeId.CoolingLoadDividedByVolume)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_CoolingLoadDividedByVolume;
		}
		else if (forgeTypeId == SpecTypeId.HeatingLoad)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_HeatingLoad;
		}
		else if (forgeTypeId == SpecTypeId.HeatingLoadDividedByArea)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_HeatingLoadDividedByArea;
		}
		else if (forgeTypeId == SpecTypeId.HeatingLoadDividedByVolume)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_HeatingLoadDividedByVolume;
		}
		else if (forgeTypeId == SpecTypeId.AirFlowDividedByVolume)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_AirFlowDividedByVolume;
		}
		else if (forgeTypeId == SpecTypeId.AirFlowDividedByCoolingLoad)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_AirFlowDividedByCoolingLoad;
		}
		else if (forgeTypeId == SpecTypeId.AreaDividedByCoolingLoad)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_AreaDividedByCoolingLoad;
		}
		else if (forgeTypeId == SpecTypeId.WireDiameter)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_WireDiameter;
		}
		else if (forgeTypeId == SpecTypeId.Slope)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Slope;
		}
		else if (forgeTypeId == SpecTypeId.PipingSlope)
		{
			result = RendArc.Parameter.eParameterType.ePiping_Slope;
		}
		else if (forgeTypeId == SpecTypeId.Currency)
		{
			result = RendArc.Parameter.eParameterType.eNumber_Currency;
		}
		else if (forgeTypeId == SpecTypeId.Efficacy)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Efficacy;
		}
		else if (forgeTypeId == SpecTypeId.Wattage)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Wattage;
		}
		else if (forgeTypeId == SpecTypeId.ColorTemperature)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_ColorTemperature;
		}
		else if (forgeTypeId == SpecTypeId.LuminousIntensity)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_LuminousIntensity;
		}
		else if (forgeTypeId == SpecTypeId.Luminance)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Luminance;
		}
		else if (forgeTypeId == SpecTypeId.AreaDividedByHeatingLoad)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_AreaDividedByHeatingLoad;
		}
		else if (forgeTypeId == SpecTypeId.Factor)
		{
			result = RendArc.Parameter.eParameterType.eNumber_Factor;
		}
		else if (forgeTypeId == SpecTypeId.ElectricalTemperature)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_Temperature;
		}
		else if (forgeTypeId == SpecTypeId.CableTraySize)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_CableTraySize;
		}
		else if (forgeTypeId == SpecTypeId.ConduitSize)
		{
			result = RendArc.Parameter.eParameterType.eElectrical_ConduitSize;
		}
		else if (forgeTypeId == SpecTypeId.ReinforcementVolume)
		{
			result = RendArc.Parameter.eParameterType.eStructural_ReinforcementVolume;
		}
		else if (forgeTypeId == SpecTypeId.ReinforcementLength)
		{
			result = RendArc.Parameter.eParameterType.eStructural_ReinforcementLength;
		}
		else if (forgeTypeId == SpecTypeId.DemandFactor)
		{
			result = RendArc.Parameter.eParameterType.eNumber_DemandFactor;
		}
		else if (forgeTypeId == SpecTypeId.DuctInsulationThickness)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_DuctInsulationThickness;
		}
		else if (forgeTypeId == SpecTypeId.DuctLiningThickness)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_DuctLiningThickness;
		}
		else if (forgeTypeId == SpecTypeId.PipeInsulationThickness)
		{
			result = RendArc.Parameter.eParameterType.ePiping_PipeInsulationThickness;
		}
		else if (forgeTypeId == SpecTypeId.ThermalResistance)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_ThermalResistance;
		}
		else if (forgeTypeId == SpecTypeId.ThermalMass)
		{
			result = RendArc.Parameter.eParameterType.eHVAC_ThermalMass;
		}
		else if (forgeTypeId == SpecTypeId.Acceleration)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Acceleration;
		}
		else if (forgeTypeId == SpecTypeId.BarDiameter)
		{
			result = RendArc.Parameter.eParameterType.eStructural_BarDiameter;
		}
		else if (forgeTypeId == SpecTypeId.CrackWidth)
		{
			result = RendArc.Parameter.eParameterType.eStructural_CrackWidth;
		}
		else if (forgeTypeId == SpecTypeId.Displacement)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Displacement;
		}
		else if (forgeTypeId == SpecTypeId.Energy)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Energy;
		}
		else if (forgeTypeId == SpecTypeId.StructuralFrequency)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Frequency;
		}
		else if (forgeTypeId == SpecTypeId.Mass)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Mass;
		}
		else if (forgeTypeId == SpecTypeId.MassPerUnitLength)
		{
			result = RendArc.Parameter.eParameterType.eStructural_MassPerUnitLength;
		}
		else if (forgeTypeId == SpecTypeId.MomentOfInertia)
		{
			result = RendArc.Parameter.eParameterType.eStructural_MomentOfInertia;
		}
		else if (forgeTypeId == SpecTypeId.Area)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Area;
		}
		else if (forgeTypeId == SpecTypeId.Period)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Period;
		}
		else if (forgeTypeId == SpecTypeId.Pulsation)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Pulsation;
		}
		else if (forgeTypeId == SpecTypeId.ReinforcementArea)
		{
			result = RendArc.Parameter.eParameterType.eStructural_ReinforcementArea;
		}
		else if (forgeTypeId == SpecTypeId.ReinforcementAreaPerUnitLength)
		{
			result = RendArc.Parameter.eParameterType.eStructural_ReinforcementAreaPerUnitLength;
		}
		else if (forgeTypeId == SpecTypeId.ReinforcementCover)
		{
			result = RendArc.Parameter.eParameterType.eStructural_ReinforcementCover;
		}
		else if (forgeTypeId == SpecTypeId.ReinforcementSpacing)
		{
			result = RendArc.Parameter.eParameterType.eStructural_ReinforcementSpacing;
		}
		else if (forgeTypeId == SpecTypeId.Rotation)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Rotation;
		}
		else if (forgeTypeId == SpecTypeId.SectionArea)
		{
			result = RendArc.Parameter.eParameterType.eStructural_SectionArea;
		}
		else if (forgeTypeId == SpecTypeId.SectionDimension)
		{
			result = RendArc.Parameter.eParameterType.eStructural_SectionDimension;
		}
		else if (forgeTypeId == SpecTypeId.SectionModulus)
		{
			result = RendArc.Parameter.eParameterType.eStructural_SectionModulus;
		}
		else if (forgeTypeId == SpecTypeId.SectionProperty)
		{
			result = RendArc.Parameter.eParameterType.eStructural_SectionProperty;
		}
		else if (forgeTypeId == SpecTypeId.StructuralVelocity)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Velocity;
		}
		else if (forgeTypeId == SpecTypeId.WarpingConstant)
		{
			result = RendArc.Parameter.eParameterType.eStructural_WarpingConstant;
		}
		else if (forgeTypeId == SpecTypeId.Weight)
		{
			result = RendArc.Parameter.eParameterType.eStructural_Weight;
		}
		else if (forgeTypeId == SpecTypeId.WeightPerUnitLength)
		{
			result = RendArc.Parameter.eParameterType.eStructural_WeightPerUnitLength;
		}
		else if (forgeTypeId == SpecTypeId.ThermalConductivity)
		{
			result = RendArc.Parameter.eParameterType.eThermal_ThermalConductivity;
		}
		else if (forgeTypeId == SpecTypeId.SpecificHeat)
		{
			result = RendArc.Parameter.eParameterType.eThermal_SpecificHeat;
		}
		else if (forgeTypeId == SpecTypeId.SpecificHeatOfVaporization)
		{
			result = RendArc.Parameter.eParameterType.eThermal_SpecificHeatOfVaporization;
		}
		else if (forgeTypeId == SpecTypeId.Permeability)
		{
			result = RendArc.Parameter.eParameterType.eThermal_Permeability;
		}
		else if (forgeTypeId == SpecTypeId.ElectricalResistivity)
		{
			result = RendArc.Parameter.eParameterType.eThermal_ElectricalResistivity;
		}
		else if (forgeTypeId == SpecTypeId.MassDensity)
		{
			result = RendArc.Parameter.eParameterType.eThermal_MassDensity;
		}
		else if (forgeTypeId == SpecTypeId.MassPerUnitArea)
		{
			result = RendArc.Parameter.eParameterType.eThermal_MassPerUnitArea;
		}
		else if (forgeTypeId == SpecTypeId.Reference.Image)
		{
			result = RendArc.Parameter.eParameterType.eImage;
		}
		else
		{
			// Any id not listed above falls through to NONE, so callers cannot tell an
			// unrecognised spec apart from an empty one.
			result = RendArc.Parameter.eParameterType.NONE;
		}
		return result;
	}

	/// <summary>
	/// Zeroes the Phase's first 8 bytes and returns the same pointer, as the Level and Category
	/// forms do.
	/// </summary>
	internal unsafe static RendArc.Database.Phase* ResetHandle(RendArc.Database.Phase* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord69* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Releases the ElementTable's stored pointer through FreeNative when it is non-zero.
	/// </summary>
	internal unsafe static void DestroyNative(OfflineInterOp.ElementTable* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Non-zero values go to bar with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord73* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			bar(num, 3U);
		}
	}

	/// <summary>
	/// Passes the same address twice, once as each of the two container types that bgg expects.
	/// </summary>
	internal unsafe static void DisposeStdContainer(ShortBuffer* b)
	{
		bgg((std.db*)b, (std.de*)b);
	}

	/// <summary>
	/// Same double-cast pattern as the ShortBuffer form, sent to bgd.
	/// </summary>
	internal unsafe static void DisposeStdContainer(ShortCell* b)
	{
		bgd((std.cz*)b, (std.dd*)b);
	}

	/// <summary>
	/// Non-zero values go to bas with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord72* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			bas(num, 3U);
		}
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord65* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord66* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord58* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord25* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord34* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	internal unsafe static std.cy* AllocateStdArray(std.dd* b, ulong _Count)
	{
		// Counts above this limit go to bes before the multiply. The limit times 56 still fits in
		// a ulong, so a count that passes cannot make the product wrap.
		bool flag = _Count > 329406144173384850UL;
		if (flag)
		{
			bes();
		}
		ulong num = _Count * 56UL;
		void* ptr;
		// Requests of 4096 bytes or more go through bha. Smaller non-zero requests use the malloc
		// binding @new.
		bool flag2 = num >= 4096UL;
		if (flag2)
		{
			ptr = bha(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				ptr = Module1.@new(num);
			}
			else
			{
				ptr = null;
			}
		}
		return (std.cy*)ptr;
	}

	/// <summary>
	/// Same size rule, limit and allocation paths as the overload above, returning a different
	/// element pointer type.
	/// </summary>
	internal unsafe static std.da* AllocateStdArray(std.de* b, ulong _Count)
	{
		bool flag = _Count > 329406144173384850UL;
		if (flag)
		{
			bes();
		}
		ulong num = _Count * 56UL;
		void* ptr;
		bool flag2 = num >= 4096UL;
		if (flag2)
		{
			ptr = bha(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				ptr = Module1.@new(num);
			}
			else
			{
				ptr = null;
			}
		}
		return (std.da*)ptr;
	}

	/// <summary>
	/// Casts to std.dx and hands the buffer to bhe. The std.dz overload below takes the same path.
	/// </summary>
	internal unsafe static void DisposeStdBuffer(std.dw* b)
	{
		bhe((std.dx*)b);
	}

	internal unsafe static void DisposeStdBuffer(std.dz* b)
	{
		bhe((std.dx*)b);
	}

	/// <summary>
	/// The subtraction is done in double and the result narrowed to float. For example, aag 5 and
	/// aan 2 store 3 in zs.
	/// </summary>
	internal static void ComputeSpanDelta()
	{
		zs = (float)((double)aag - (double)aan);
	}

	internal static void CaptureStartValue()
	{
		// Copies aag into zk. RestoreStartValue later copies zk into aat, so this has to run first
		// for aat to receive aag's value.
		zk = aag;
	}

	internal static void CaptureEndValue()
	{
		// Copies aan into acp.
		acp = aan;
	}

	internal static void RestoreStartValue()
	{
		// Copies zk, which CaptureStartValue filled from aag, into aat.
		aat = zk;
	}

	internal static void CaptureCurrentValue()
	{
		// Copies aci into zd.
		zd = aci;
	}

	internal static void CaptureTargetValue()
	{
		// Copies aan into aap. RestoreTargetValue then moves aap into act.
		aap = aan;
	}

	internal static void RestoreTargetValue()
	{
		// Copies aap into act. It carries aan's value only if CaptureTargetValue ran first.
		act = aap;
	}

	internal static void CaptureBaseValue()
	{
		// Copies aag into zw.
		zw = aag;
	}

	internal static void RestoreBaseValue()
	{
		// Copies zh into acb.
		acb = zh;
	}

	internal static void RestoreLimitValue()
	{
		// Copies zn into abu.
		abu = zn;
	}

	internal static void CaptureLimitValue()
	{
		// Copies aan into zb.
		zb = aan;
	}

	internal static void CaptureStepValue()
	{
		// Copies aag into abf.
		abf = aag;
	}

	internal static void CaptureOffsetValue()
	{
		// Copies aan into ack.
		ack = aan;
	}

	internal static void CopyPivotValue()
	{
		// Copies acd into aca.
		aca = acd;
	}

	internal static void CaptureAltValue()
	{
		// Copies aan into abr. RestoreAltValue then moves abr into yz.
		abr = aan;
	}

	internal static void RestoreAltValue()
	{
		// Copies abr into yz. The copy holds aan's value only after CaptureAltValue has run.
		yz = abr;
	}

	internal static void CaptureSecondaryValue()
	{
		// Copies aan into abx, which RestoreSecondaryValue later moves into yx.
		abx = aan;
	}

	internal static void RestoreSecondaryValue()
	{
		// Copies abx into yx.
		yx = abx;
	}

	internal static void CaptureTertiaryValue()
	{
		// Copies aan into ze, which RestoreTertiaryValue later moves into yy.
		ze = aan;
	}

	internal static void RestoreTertiaryValue()
	{
		// Copies ze into yy.
		yy = ze;
	}

	internal static void CopyHandleValue()
	{
		// Copies ach into abi.
		abi = ach;
	}

	internal static void RestoreAuxValue()
	{
		// Copies aab into yv.
		yv = aab;
	}

	internal static void CaptureFinalValue()
	{
		// Copies aan into zz.
		zz = aan;
	}

	internal static void CaptureExtraValue()
	{
		// Copies aan into aax, which RestoreExtraValue later moves into aae.
		aax = aan;
	}

	internal static void RestoreExtraValue()
	{
		// Copies aax into aae.
		aae = aax;
	}

	internal static void CaptureRemainderValue()
	{
		// Copies aan into zo, which RestoreRemainderValue later moves into aal.
		zo = aan;
	}

	internal static void RestoreRemainderValue()
	{
		// Copies zo into aal.
		aal = zo;
	}

	/// <summary>
	/// Zeroes the first 8 bytes of an IDF.fk and returns the same pointer.
	/// </summary>
	internal unsafe static IDF.fk* ResetHandle(IDF.fk* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Allocates 72 bytes and builds a material in them with bjf. On success the caller owns the
	/// constructed object. If the allocation returns null, the method returns null without
	/// constructing anything.
	/// </summary>
	internal unsafe static IMF.Material* CreateMaterial()
	{
		IMF.Material* ptr = (IMF.Material*)Module1.@new(72UL);
		bool flag = false;
		IMF.Material* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = Module1.bjf(ptr);
				// flag is set only after the constructor returns. If bjf throws, flag stays false
				// and the finally block frees the block before the exception continues.
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				// Reached only when construction did not complete. The unsized free releases the
				// 72-byte block, so no partly built material is leaked.
				Module1.delete(ptr);
			}
		}
		return result;
	}

	internal unsafe static IMF.MaterialList* CreateMaterialList()
	{
		// The 56 bytes have to cover the whole object that ConstructMaterialList fills in. The
		// same holds for every fixed byte count in the Create* helpers.
		IMF.MaterialList* ptr = (IMF.MaterialList*)Module1.@new(56UL);
		bool flag = false;
		IMF.MaterialList* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = ConstructMaterialList(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				Module1.delete(ptr);
			}
		}
		return result;
	}

	internal unsafe static IGF.VisualList* CreateVisualList()
	{
		// Same allocate, construct and free-on-failure pattern, with 56 bytes handed to
		// ConstructVisualList.
		IGF.VisualList* ptr = (IGF.VisualList*)Module1.@new(56UL);
		bool flag = false;
		IGF.VisualList* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = ConstructVisualList(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				Module1.delete(ptr);
			}
		}
		return result;
	}

	internal unsafe static IHF.Frame* CreateFrame()
	{
		// Frames take 216 bytes, the largest block among these helpers.
		IHF.Frame* ptr = (IHF.Frame*)Module1.@new(216UL);
		bool flag = false;
		IHF.Frame* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = ConstructFrame(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				Module1.delete(ptr);
			}
		}
		return result;
	}

	internal unsafe static IHF.Hierarchy* CreateHierarchy()
	{
		// On failure the 80-byte block is released through the sized free overload with the count
		// it was allocated with.
		IHF.Hierarchy* ptr = (IHF.Hierarchy*)Module1.@new(80UL);
		bool flag = false;
		IHF.Hierarchy* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = ConstructHierarchy(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				Module1.delete(ptr, 80UL);
			}
		}
		return result;
	}

	internal unsafe static IGF.Vertex* CreateVertex()
	{
		// Allocates through AllocateVertex instead of @new. The failure path therefore sends the
		// block back through FreeVertex, so it returns to the allocator it came from.
		IGF.Vertex* ptr = (IGF.Vertex*)Module1.AllocateVertex(72UL);
		bool flag = false;
		IGF.Vertex* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = ConstructVertex(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				// ___CxxCallUnwindDelDtor is given FreeVertex as a function pointer, together with
				// the block, and runs only when ConstructVertex did not complete.
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeVertex), ptr);
			}
		}
		return result;
	}

	internal unsafe static IGF.VLMesh* CreateVLMesh()
	{
		// 200 bytes for the mesh. A failure frees them with the sized overload and the same count.
		IGF.VLMesh* ptr = (IGF.VLMesh*)Module1.@new(200UL);
		bool flag = false;
		IGF.VLMesh* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = Module1.ConstructVLMesh(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				Module1.delete(ptr, 200UL);
			}
		}
		return result;
	}

	internal unsafe static IMF.LayerProcedural* CreateLayerProcedural()
	{
		// bjy builds the LayerProcedural in 72 bytes, and a failure releases them with the
		// matching size.
		IMF.LayerProcedural* ptr = (IMF.LayerProcedural*)Module1.@new(72UL);
		bool flag = false;
		IMF.LayerProcedural* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = bjy(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				Module1.delete(ptr, 72UL);
			}
		}
		return result;
	}

	internal unsafe static IGF.VLTriList* CreateVLTriList()
	{
		// Uses AllocateVLTriList and, on failure, FreeVLTriList, mirroring CreateVertex's paired
		// allocator.
		IGF.VLTriList* ptr = (IGF.VLTriList*)Module1.AllocateVLTriList(56UL);
		bool flag = false;
		IGF.VLTriList* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = Module1.ConstructVLTriList(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeVLTriList), ptr);
			}
		}
		return result;
	}

	internal unsafe static IGF.VLLineList* CreateVLLineList()
	{
		// 56 bytes for the line list, released with the same size if ConstructVLLineList does not
		// complete.
		IGF.VLLineList* ptr = (IGF.VLLineList*)Module1.@new(56UL);
		bool flag = false;
		IGF.VLLineList* result;
		try
		{
			bool flag2 = ptr != null;
			if (flag2)
			{
				result = ConstructVLLineList(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			bool flag3 = !flag;
			if (flag3)
			{
				Module1.delete(ptr, 56UL);
			}
		}
		return result;
	}

	/// <summary>
	/// Casts the std.gu sequence to std.gv and goes through bkn, the same path as the std.gv
	/// overload.
	/// </summary>
	internal unsafe static void DisposeStdSequence(std.gu* b)
	{
		bkn((std.gv*)b);
	}

	internal unsafe static void DisposeStdSequence(std.gv* b)
	{
		bkn(b);
	}

	/// <summary>
	/// Zeroes the first 8 bytes of an IDF.ex and returns the same pointer.
	/// </summary>
	internal unsafe static IDF.ex* ResetHandle(IDF.ex* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Zeroes the first 8 bytes of an IDF.fq and returns the same pointer.
	/// </summary>
	internal unsafe static IDF.fq* ResetHandle(IDF.fq* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Non-zero values go to bml with 3. NativeRecord26 is also the record type that
	/// ConstructGridConverter takes.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord26* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			bml(num, 3U);
		}
	}

	/// <summary>
	/// Non-zero values go to bmm with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord24* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			bmm(num, 3U);
		}
	}

	/// <summary>
	/// Forwards the record to bne.
	/// </summary>
	internal unsafe static void DisposeComponent(NativeRecord85* b)
	{
		bne(b);
	}

	/// <summary>
	/// Releases the stored pointer through FreeNative.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord63* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			FreeNative((void*)num);
		}
	}

	/// <summary>
	/// Reinterprets the FormatChar as an IDF.ez, the mesh type used by BuildGlyphMesh and
	/// ProcessMesh, and hands it to bll.
	/// </summary>
	internal unsafe static void DisposeFormatChar(FormatChar* b)
	{
		bll((IDF.ez*)b);
	}

	/// <summary>
	/// Zeroes the first 8 bytes of an IDF.fe and returns the same pointer.
	/// </summary>
	internal unsafe static IDF.fe* ResetHandle(IDF.fe* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Frees the 16-byte block at b only when _Dealloc is true. With false it does nothing, leaving
	/// the memory to whoever owns it.
	/// </summary>
	internal unsafe static void DisposeStdStorage(std.ha* b, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		bool flag = _Dealloc;
		if (flag)
		{
			Module1.delete((void*)b, 16UL);
		}
	}

	/// <summary>
	/// Takes a progress-code pointer but does nothing with either argument.
	/// </summary>
	internal unsafe static void DisposeStdStorageWithCode(std.ha* b, eProgressCode* i)
	{
	}

	/// <summary>
	/// Zeroes the FormatChar's first 8 bytes and returns the same pointer.
	/// </summary>
	internal unsafe static FormatChar* ResetHandle(FormatChar* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Returns the parameter's text only when the element has the built-in parameter and its
	/// storage type is String. A missing parameter, or one stored as an integer, double or element
	/// id, gives null.
	/// </summary>
	internal static string GetParameterString(Element element, BuiltInParameter parameterName)
	{
		Parameter parameter = element.get_Parameter(parameterName);
		bool flag = parameter != null;
		string result;
		if (flag)
		{
			bool flag2 = parameter.StorageType == StorageType.String;
			if (flag2)
			{
				result = parameter.AsString();
				return result;
			}
		}
		result = null;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MatchesTypeIndex(RendArc.Web.Type* b, int typeIndex)
	{
		// Treats the Web.Type as a Web.Element and asks bbk whether it matches the index.
		return Module1.bbk((RendArc.Web.Element*)b, typeIndex);
	}

	/// <summary>
	/// Non-zero values go to bph with 3.
	/// </summary>
	internal unsafe static void DestroyNative(NativeRecord46* b)
	{
		ulong num = (ulong)(*(long*)b);
		bool flag = num != 0;
		if (flag)
		{
			bph(num, 3U);
		}
	}

	/// <summary>
	/// Casts to std.dv and hands the range to bqf. The std.dy overload below takes the same path.
	/// </summary>
	internal unsafe static void DisposeStdRange(std.du* b)
	{
		bqf((std.dv*)b);
	}

	internal unsafe static void DisposeStdRange(std.dy* b)
	{
		bqf((std.dv*)b);
	}
}
