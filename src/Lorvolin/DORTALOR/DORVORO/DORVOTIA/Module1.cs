/*
 * Starts and supports a Windows Forms scene-cut editor. main turns command-line switches into
 * properties of a SceneCutEditor form and runs it, returning -1 when no -c input was given. The
 * rest is shared static machinery: C runtime and Win32 imports, module load and unload support (an
 * activation context, GCHandle-backed message roots, an encoded app-domain exit list and a
 * reference-counted monitor lock), per-thread C++ exception bookkeeping, and cached undecorated
 * type names guarded by C runtime lock 14. Media helpers follow: GetEncParamsIndex reads 88-byte
 * item records, normalizes their frame rates through GetFrameRateEx and maps the collected flags
 * to a preset index. The Trans methods convert between 100 ns ticks, 90 kHz, 45 kHz and 27 MHz
 * clocks, frames and samples, with rounding that is symmetric in sign. Native objects are reached
 * through raw byte offsets, and each Construct method prepares the memory that its matching
 * Destroy or DeletingDestroy later tears down.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;

internal unsafe partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for the life of the app
    /// domain, so raw pointers to them stay valid. uninitializedFlag is the once-only latch for
    /// DomainUnload: Interlocked.Exchange sets it to 1, and only the caller that saw 0 runs the
    /// exit callback.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitializedFlag;
    /// <summary>
    /// Holds double.PositiveInfinity once InitPositiveInfinity has run; before that it is 0.0, the
    /// default for a static double.
    /// </summary>
    [FixedAddressValueType]
    internal static double positiveInfinity;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessWrite1;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State progressState4;
    [FixedAddressValueType]
    internal static double infinityValue;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessNoAccess1;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessReadWrite1;
    [FixedAddressValueType]
    internal static bool defaultDomainFlag;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeNo1;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeMaybe1;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessRead1;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeYes1;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State progressState2;
    /// <summary>
    /// DomainUnload runs the exit callback only while this is nonzero. In this class only
    /// InitNativeInitializedFlag writes it, and that writes 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int nativeInitializedFlag;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State progressState1;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State progressState3;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessWrite2;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessNoAccess2;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessReadWrite2;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeNo2;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeMaybe2;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessRead2;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeYes2;
    /// <summary>
    /// Capacity of the app-domain exit list, set to 32 when _initatexit_app_domain allocates the
    /// list.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the exit list, stored in the form returned by _encode_pointer, so it must go
    /// through _decode_pointer before it is dereferenced. The list is empty while begin equals end.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessWrite3;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessNoAccess3;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessReadWrite3;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeNo3;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeMaybe3;
    /// <summary>
    /// One past the last registered exit entry, also stored encoded. _initatexit_app_domain starts
    /// it equal to the begin pointer.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessRead3;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeYes3;
    /// <summary>
    /// Raw GCHandle value of the shared lock object, or null when there is none. GetLockHandle
    /// turns it back into a GCHandle.
    /// </summary>
    [FixedAddressValueType]
    internal static void* lockHandle;
    /// <summary>
    /// Number of outstanding AddLockRef or InitializeLock calls. When RemoveLockRef or
    /// TerminateLock brings it to exactly 0, the lock object is released.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockRefCount;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessWrite4;
    [FixedAddressValueType]
    internal static int _forceCRTManifestRTM;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessNoAccess4;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessReadWrite4;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeNo4;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeMaybe4;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessRead4;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeYes4;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessWrite5;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessNoAccess5;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessReadWrite5;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeNo5;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeMaybe5;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessRead5;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeYes5;
    [FixedAddressValueType]
    internal static _TypeDescriptor typeDescriptor;
    [FixedAddressValueType]
    internal static _s__RTTICompleteObjectLocator completeObjectLocator;
    [FixedAddressValueType]
    internal static a.m typeDescriptorName;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessWrite6;
    [FixedAddressValueType]
    internal static _s__RTTIClassHierarchyDescriptor classHierarchyDescriptor;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessNoAccess6;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessReadWrite6;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeNo6;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeMaybe6;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessRead6;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeYes6;
    [FixedAddressValueType]
    internal static VirtualFunctionTable virtualTable;
    [FixedAddressValueType]
    internal static _s__RTTIBaseClassDescriptor2 baseClassDescriptor;
    /// <summary>
    /// Root of the cached type-name list. TypeInfoNameInternal pushes 8-byte nodes onto the pointer
    /// at its offset 4, and __clean_type_info_names_internal walks that chain and frees it.
    /// </summary>
    [FixedAddressValueType]
    internal static __type_info_node __type_info_root_node;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessWrite7;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessNoAccess7;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessReadWrite7;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeNo7;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeMaybe7;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessRead7;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeYes7;
    /// <summary>
    /// One static is shared by all writer wrappers. ContentInfoWriterWrapperConstruct and
    /// ResetContentInfoWriterLoader both null it, so constructing any writer wrapper clears it for
    /// every other one.
    /// </summary>
    [FixedAddressValueType]
    internal static CDllLoader* contentInfoWriterLoader;
    /// <summary>
    /// Shared by all reader wrappers in the same way. ContentInfoReaderWrapperConstruct and
    /// ResetContentInfoReaderLoader both null it.
    /// </summary>
    [FixedAddressValueType]
    internal static CDllLoader* contentInfoReaderLoader;
    /// <summary>
    /// Interface and class identifiers for the content and stream components.
    /// CLSID_StreamInfoReader_ContentInfo is the one the parameterless
    /// StreamInfoReaderWrapperCreate passes.
    /// </summary>
    [FixedAddressValueType]
    internal static _GUID IID_IContentInfoReader;
    [FixedAddressValueType]
    internal static a.dg constant01;
    [FixedAddressValueType]
    internal static a.cm constant02;
    [FixedAddressValueType]
    internal static _GUID IID_IContentInfoWriter;
    [FixedAddressValueType]
    internal static _GUID CLSID_ContentInfoWriter;
    [FixedAddressValueType]
    internal static _GUID IID_IStreamCreator;
    [FixedAddressValueType]
    internal static _GUID CLSID_StreamCreator;
    [FixedAddressValueType]
    internal static a.dk constant03;
    [FixedAddressValueType]
    internal static a.dk constant04;
    [FixedAddressValueType]
    internal static a.dk constant05;
    [FixedAddressValueType]
    internal static a.dl constant06;
    [FixedAddressValueType]
    internal static a.dm constant07;
    [FixedAddressValueType]
    internal static a.dm constant08;
    [FixedAddressValueType]
    internal static a.dn constant09;
    [FixedAddressValueType]
    internal static a.dn constant10;
    [FixedAddressValueType]
    internal static a.dp constant11;
    [FixedAddressValueType]
    internal static a.dq constant12;
    [FixedAddressValueType]
    internal static a.dn constant13;
    [FixedAddressValueType]
    internal static a.dn constant14;
    [FixedAddressValueType]
    internal static a.dr constant15;
    [FixedAddressValueType]
    internal static a.ds constant16;
    [FixedAddressValueType]
    internal static a.dk constant17;
    [FixedAddressValueType]
    internal static a.dt constant18;
    [FixedAddressValueType]
    internal static a.du constant19;
    [FixedAddressValueType]
    internal static a.du constant20;
    [FixedAddressValueType]
    internal static a.dv constant21;
    [FixedAddressValueType]
    internal static a.dk constant22;
    [FixedAddressValueType]
    internal static a.dk constant23;
    [FixedAddressValueType]
    internal static a.dk constant24;
    [FixedAddressValueType]
    internal static a.dw constant25;
    [FixedAddressValueType]
    internal static a.du constant26;
    [FixedAddressValueType]
    internal static a.dx constant27;
    [FixedAddressValueType]
    internal static a.dy constant28;
    [FixedAddressValueType]
    internal static a.dz constant29;
    [FixedAddressValueType]
    internal static a.ea constant30;
    [FixedAddressValueType]
    internal static a.dv constant31;
    [FixedAddressValueType]
    internal static a.eb constant32;
    [FixedAddressValueType]
    internal static a.ec constant33;
    [FixedAddressValueType]
    internal static a.ed constant34;
    [FixedAddressValueType]
    internal static _GUID IID_IContStreamPlayer;
    [FixedAddressValueType]
    internal static _GUID CLSID_ContStreamPlayer;
    [FixedAddressValueType]
    internal static _GUID CLSID_StreamInfoReader_ContentInfo;
    [FixedAddressValueType]
    internal static _GUID IID_IStreamInfoReader;
    [FixedAddressValueType]
    internal static _GUID CLSID_StreamInfoReader_Stream;
    [FixedAddressValueType]
    internal static _GUID CLSID_ContentInfoReader;
    [FixedAddressValueType]
    internal static a.du constant35;
    [FixedAddressValueType]
    internal static a.ed constant36;
    [FixedAddressValueType]
    internal static a.dt constant37;
    [FixedAddressValueType]
    internal static a.dw constant38;
    [FixedAddressValueType]
    internal static a.dk constant39;
    [FixedAddressValueType]
    internal static a.dn constant40;
    [FixedAddressValueType]
    internal static a.dk constant41;
    [FixedAddressValueType]
    internal static a.ef constant42;
    [FixedAddressValueType]
    internal static a.dk constant43;
    [FixedAddressValueType]
    internal static a.dp constant44;
    [FixedAddressValueType]
    internal static a.dk constant45;
    [FixedAddressValueType]
    internal static a.dv constant46;
    [FixedAddressValueType]
    internal static a.eg constant47;
    [FixedAddressValueType]
    internal static a.dy constant48;
    [FixedAddressValueType]
    internal static a.dk constant49;
    [FixedAddressValueType]
    internal static a.ec constant50;
    [FixedAddressValueType]
    internal static a.eh constant51;
    [FixedAddressValueType]
    internal static a.ei constant52;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessWrite8;
    [FixedAddressValueType]
    internal static a.eb constant53;
    [FixedAddressValueType]
    internal static a.dk constant54;
    [FixedAddressValueType]
    internal static a.dk constant55;
    [FixedAddressValueType]
    internal static a.dr constant56;
    [FixedAddressValueType]
    internal static a.ds constant57;
    [FixedAddressValueType]
    internal static a.dv constant58;
    [FixedAddressValueType]
    internal static a.dk constant59;
    [FixedAddressValueType]
    internal static _GUID IID_IContFileInfoReader;
    [FixedAddressValueType]
    internal static a.dn constant60;
    [FixedAddressValueType]
    internal static a.dz constant61;
    [FixedAddressValueType]
    internal static a.dl constant62;
    [FixedAddressValueType]
    internal static a.dn constant63;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessNoAccess8;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessReadWrite8;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeNo8;
    [FixedAddressValueType]
    internal static a.ej constant64;
    [FixedAddressValueType]
    internal static a.dq constant65;
    [FixedAddressValueType]
    internal static a.du constant66;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeMaybe8;
    [FixedAddressValueType]
    internal static a.du constant67;
    [FixedAddressValueType]
    internal static a.dn constant68;
    [FixedAddressValueType]
    internal static vc_attributes.AccessType accessRead8;
    [FixedAddressValueType]
    internal static a.dm constant69;
    [FixedAddressValueType]
    internal static a.ek constant70;
    [FixedAddressValueType]
    internal static a.el constant71;
    [FixedAddressValueType]
    internal static vc_attributes.YesNoMaybe yesNoMaybeYes8;
    [FixedAddressValueType]
    internal static a.eq constant72;
    [FixedAddressValueType]
    internal static a.dk constant73;
    [FixedAddressValueType]
    internal static a.er constant74;
    [FixedAddressValueType]
    internal static a.dm constant75;
    [FixedAddressValueType]
    internal static a.ek constant76;
    [FixedAddressValueType]
    internal static a.el constant77;
    [FixedAddressValueType]
    internal static a.dx constant78;
    [FixedAddressValueType]
    internal static a.ea constant79;
    [FixedAddressValueType]
    internal static a.ed constant80;
    [FixedAddressValueType]
    internal static int moduleFlag;

    /// <summary>
    /// The imports bind C runtime functions from MSVCR90.dll, runtime helpers from msvcm90.dll by
    /// their decorated export names, and Win32 APIs. SetLastError = true makes the error code of
    /// each call readable through Marshal.GetLastWin32Error. The ReliabilityContract on _lock and
    /// _unlock lets them run inside the constrained regions of the type-name methods.
    /// </summary>
    [DllImport("MSVCR90.dll", EntryPoint = "_unlock", CallingConvention = CallingConvention.Cdecl)]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _unlock(int _File);

    [DllImport("MSVCR90.dll", EntryPoint = "_lock", CallingConvention = CallingConvention.Cdecl)]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _lock(int _File);

    [DllImport("KERNEL32.dll", EntryPoint = "ReleaseActCtx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ReleaseActCtx(void* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "DeactivateActCtx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int DeactivateActCtx(uint p0, uint p1);

    [DllImport("MSVCR90.dll", EntryPoint = "clock", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int clock();

    [DllImport("KERNEL32.dll", EntryPoint = "ActivateActCtx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int ActivateActCtx(void* p0, uint* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "CreateActCtxW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* CreateActCtxW(tagACTCTXW* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "GetModuleHandleW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HINSTANCE__* GetModuleHandleW(char* p0);

    [DllImport("msvcm90.dll", EntryPoint = "?ThrowModuleLoadException@<CrtImplementationDetails>@@YAXP$AAVString@System@@P$AAVException@3@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0, Exception p1);

    [DllImport("msvcm90.dll", EntryPoint = "?ThrowModuleLoadException@<CrtImplementationDetails>@@YAXP$AAVString@System@@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0);

    [DllImport("msvcm90.dll", EntryPoint = "?DoDllLanguageSupportValidation@<CrtImplementationDetails>@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void DoDllLanguageSupportValidation();

    [DllImport("msvcm90.dll", EntryPoint = "?ThrowNestedModuleLoadException@<CrtImplementationDetails>@@YAXP$AAVException@System@@0@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

    [DllImport("msvcm90.dll", EntryPoint = "?RegisterModuleUninitializer@<CrtImplementationDetails>@@YAXP$AAVEventHandler@System@@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void RegisterModuleUninitializer(EventHandler p0);

    [DllImport("MSVCR90.dll", EntryPoint = "__AdjustPointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* __AdjustPointer(void* p0, PMD* p1);

    [DllImport("MSVCR90.dll", EntryPoint = "?_inconsistency@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _inconsistency();

    [DllImport("MSVCR90.dll", EntryPoint = "_IsExceptionObjectToBeDestroyed", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _IsExceptionObjectToBeDestroyed(void* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "?terminate@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    [DllImport("MSVCR90.dll", EntryPoint = "?_ValidateRead@@YAHPBXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _ValidateRead(void* p0, uint p1);

    [DllImport("MSVCR90.dll", EntryPoint = "_getptd", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern _tiddata* _getptd();

    [DllImport("MSVCR90.dll", EntryPoint = "_CreateFrameInfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern FrameInfo* _CreateFrameInfo(FrameInfo* p0, void* p1);

    [DllImport("MSVCR90.dll", EntryPoint = "strcmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int strcmp(sbyte* p0, sbyte* p1);

    [DllImport("MSVCR90.dll", EntryPoint = "?_ValidateWrite@@YAHPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _ValidateWrite(void* p0, uint p1);

    [DllImport("MSVCR90.dll", EntryPoint = "_FindAndUnlinkFrame", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _FindAndUnlinkFrame(FrameInfo* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* memmove(void* p0, void* p1, uint p2);

    [DllImport("MSVCR90.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "_encode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* _encode_pointer(void* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "_decode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* _decode_pointer(void* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "_encoded_null", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* _encoded_null();

    [DllImport("MSVCR90.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void delete(void* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "strcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

    [DllImport("MSVCR90.dll", EntryPoint = "__unDNameHelper", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* __unDNameHelper(sbyte* p0, sbyte* p1, int p2, ushort p3);

    [DllImport("MSVCR90.dll", EntryPoint = "strlen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint strlen(sbyte* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* malloc(uint p0);

    [DllImport("MSVCR90.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void free(void* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "_invoke_watson", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _invoke_watson(char* p0, char* p1, char* p2, uint p3, uint p4);

    [DllImport("SHLWAPI.dll", EntryPoint = "PathFindFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern char* PathFindFileNameW(char* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "FindClose", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int FindClose(void* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "FindFirstFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);

    [DllImport("MSVCR90.dll", EntryPoint = "memset", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* memset(void* p0, int p1, uint p2);

    [DllImport("SHLWAPI.dll", EntryPoint = "PathFileExistsW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int PathFileExistsW(char* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "wcsstr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern char* wcsstr(char* p0, char* p1);

    [DllImport("MSVCR90.dll", EntryPoint = "wcscat_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int wcscat_s(char* p0, uint p1, char* p2);

    [DllImport("MSVCR90.dll", EntryPoint = "wcslen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint wcslen(char* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "wcscpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int wcscpy_s(char* p0, uint p1, char* p2);

    [DllImport("MSVCR90.dll", EntryPoint = "wcsncpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// The char argument is marshalled as an unsigned 16-bit value to match the native wide
    /// character. The managed wcsrchr wrapper and SeparateRString call through this import.
    /// </summary>
    [DllImport("MSVCR90.dll", EntryPoint = "wcsrchr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern char* NativeWcsrchr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [DllImport("KERNEL32.dll", EntryPoint = "FreeLibrary", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int FreeLibrary(HINSTANCE__* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);

    [DllImport("MSVCR90.dll", EntryPoint = "wcschr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern char* NativeWcschr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [DllImport("MSVCR90.dll", EntryPoint = "wcsncmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int wcsncmp(char* p0, char* p1, uint p2);

    [DllImport("MSVCR90.dll", EntryPoint = "wcscpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern char* wcscpy(char* p0, char* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "DeleteFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int DeleteFileW(char* p0);

    /// <summary>
    /// Takes the byte count as a pointer-sized nuint, matching the native size argument.
    /// </summary>
    [DllImport("MSVCR90.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* @new(nuint p0);

    [DllImport("KERNEL32.dll", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

    [DllImport("SHLWAPI.dll", EntryPoint = "PathAppendW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int PathAppendW(char* p0, char* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "GetModuleFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    [DllImport("KERNEL32.dll", EntryPoint = "GetDiskFreeSpaceExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetDiskFreeSpaceExW(char* p0, _ULARGE_INTEGER* p1, _ULARGE_INTEGER* p2, _ULARGE_INTEGER* p3);

    [DllImport("SHLWAPI.dll", EntryPoint = "PathRemoveFileSpecW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int PathRemoveFileSpecW(char* p0);

    [DllImport("SHLWAPI.dll", EntryPoint = "PathIsDirectoryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int PathIsDirectoryW(char* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "SystemTimeToFileTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SystemTimeToFileTime(_SYSTEMTIME* p0, _FILETIME* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "GetSystemTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void GetSystemTime(_SYSTEMTIME* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "CloseHandle", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int CloseHandle(void* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "GetFileTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetFileTime(void* p0, _FILETIME* p1, _FILETIME* p2, _FILETIME* p3);

    [DllImport("KERNEL32.dll", EntryPoint = "CreateFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [DllImport("SHLWAPI.dll", EntryPoint = "PathRemoveExtensionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void PathRemoveExtensionW(char* p0);

    [DllImport("SHLWAPI.dll", EntryPoint = "PathRenameExtensionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int PathRenameExtensionW(char* p0, char* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "GetTempFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetTempFileNameW(char* p0, char* p1, uint p2, char* p3);

    [DllImport("MSVCR90.dll", EntryPoint = "_wmakepath_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _wmakepath_s(char* p0, uint p1, char* p2, char* p3, char* p4, char* p5);

    [DllImport("MSVCR90.dll", EntryPoint = "_wsplitpath_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _wsplitpath_s(char* p0, char* p1, uint p2, char* p3, uint p4, char* p5, uint p6, char* p7, uint p8);

    [DllImport("MSVCR90.dll", EntryPoint = "_wcsnicmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _wcsnicmp(char* p0, char* p1, uint p2);

    [DllImport("SHLWAPI.dll", EntryPoint = "PathFindExtensionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern char* PathFindExtensionW(char* p0);

    [DllImport("SHLWAPI.dll", EntryPoint = "StrCmpW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int StrCmpW(char* p0, char* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "FileTimeToSystemTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int FileTimeToSystemTime(_FILETIME* p0, _SYSTEMTIME* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "GetFileAttributesExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetFileAttributesExW(char* p0, _GET_FILEEX_INFO_LEVELS p1, void* p2);

    [DllImport("SHLWAPI.dll", EntryPoint = "StrCmpIW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int StrCmpIW(char* p0, char* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HINSTANCE__* LoadLibraryW(char* p0);

    [DllImport("MSVCR90.dll", EntryPoint = "wcscat", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern char* wcscat(char* p0, char* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "WideCharToMultiByte", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    [DllImport("KERNEL32.dll", EntryPoint = "GetPrivateProfileIntW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetPrivateProfileIntW(char* p0, char* p1, int p2, char* p3);

    [DllImport("KERNEL32.dll", EntryPoint = "GetPrivateProfileSectionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetPrivateProfileSectionW(char* p0, char* p1, uint p2, char* p3);

    [DllImport("MSVCR90.dll", EntryPoint = "_wtoi", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _wtoi(char* p0);

    [DllImport("VCSPlayList.dll", EntryPoint = "?CreateVCSPlayList@@YGJPA_WPAU_VCS_PL_FILE_INFO@@PAU_VCS_PL_MAIN_INFO@@PAU_VCS_PL_MCHAP_INFO@@PAU_VCS_PL_ACHAP_INFO@@@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int CreateVCSPlayList(char* p0, _VCS_PL_FILE_INFO* p1, _VCS_PL_MAIN_INFO* p2, _VCS_PL_MCHAP_INFO* p3, _VCS_PL_ACHAP_INFO* p4);

    [DllImport("USER32.dll", EntryPoint = "SetWindowTextW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetWindowTextW(HWND__* p0, char* p1);

    [DllImport("USER32.dll", EntryPoint = "PostMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int PostMessageW(HWND__* p0, uint p1, nuint p2, nint p3);

    [DllImport("MSVCR90.dll", EntryPoint = "memcpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* memcpy(void* p0, void* p1, uint p2);

    [DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [DllImport("KERNEL32.dll", EntryPoint = "FindResourceW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

    [DllImport("KERNEL32.dll", EntryPoint = "LoadResource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "LockResource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* LockResource(void* p0);

    [DllImport("USER32.dll", EntryPoint = "LoadStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);

    [DllImport("GDI32.dll", EntryPoint = "DeleteObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int DeleteObject(void* p0);

    [DllImport("USER32.dll", EntryPoint = "FindWindowW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HWND__* FindWindowW(char* p0, char* p1);

    [DllImport("USER32.dll", EntryPoint = "IsWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int IsWindow(HWND__* p0);

    [DllImport("USER32.dll", EntryPoint = "GetForegroundWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HWND__* GetForegroundWindow();

    [DllImport("USER32.dll", EntryPoint = "GetWindowThreadProcessId", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetWindowThreadProcessId(HWND__* p0, uint* p1);

    [DllImport("KERNEL32.dll", EntryPoint = "GetCurrentThreadId", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetCurrentThreadId();

    [DllImport("USER32.dll", EntryPoint = "SetForegroundWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetForegroundWindow(HWND__* p0);

    [DllImport("USER32.dll", EntryPoint = "SetActiveWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HWND__* SetActiveWindow(HWND__* p0);

    [DllImport("USER32.dll", EntryPoint = "SystemParametersInfoW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SystemParametersInfoW(uint p0, uint p1, void* p2, uint p3);

    [DllImport("USER32.dll", EntryPoint = "AttachThreadInput", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int AttachThreadInput(uint p0, uint p1, int p2);

    /// <summary>
    /// Each InitXxxN method stores one fixed enum value into the static with the same name and
    /// group number. Groups 1 to 8 receive identical values, so it makes no difference which
    /// group's copy is read once they have run.
    /// </summary>
    internal static void InitYesNoMaybeNo1()
    {
        yesNoMaybeNo1 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitYesNoMaybeYes1()
    {
        yesNoMaybeYes1 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitYesNoMaybeMaybe1()
    {
        yesNoMaybeMaybe1 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitAccessNoAccess1()
    {
        accessNoAccess1 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitAccessRead1()
    {
        accessRead1 = vc_attributes.AccessType.Read;
    }

    internal static void InitAccessWrite1()
    {
        accessWrite1 = vc_attributes.AccessType.Write;
    }

    internal static void InitAccessReadWrite1()
    {
        accessReadWrite1 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitPositiveInfinity()
    {
        positiveInfinity = double.PositiveInfinity;
    }

    /// <summary>
    /// Copies the positiveInfinity field rather than the constant. It must therefore run after
    /// InitPositiveInfinity, or infinityValue becomes 0.0.
    /// </summary>
    internal static void InitInfinityValue()
    {
        infinityValue = positiveInfinity;
    }

    /// <summary>
    /// With this flag at 0, a domain unload skips _app_exit_callback entirely.
    /// </summary>
    internal static void InitNativeInitializedFlag()
    {
        nativeInitializedFlag = 0;
    }

    /// <summary>
    /// Reopens the once-only latch, so the next DomainUnload that sees nativeInitializedFlag set
    /// can run the exit callback again.
    /// </summary>
    internal static void InitUninitializedFlag()
    {
        uninitializedFlag = 0;
    }

    internal static void InitDefaultDomainFlag()
    {
        defaultDomainFlag = false;
    }

    /// <summary>
    /// Each of the four progress states starts as Uninitialized.
    /// </summary>
    internal static void InitProgressState1()
    {
        progressState1 = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void InitProgressState2()
    {
        progressState2 = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void InitProgressState3()
    {
        progressState3 = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void InitProgressState4()
    {
        progressState4 = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    /// <summary>
    /// The context is laid out as a 4-byte handle at offset 0 (-1 means none), a 4-byte activation
    /// cookie at offset 4 (0 means not active) and a GC root at offset 8 for error text.
    /// Constructing it creates no Windows activation context. A handle has to be stored at offset 0
    /// before ActivationContextEnter does anything.
    /// </summary>
    internal static CrtImplementationDetails.ActivationContext* ActivationContextConstruct(CrtImplementationDetails.ActivationContext* e)
    {
        *(int*)e = -1;
        *(int*)((byte*)e + 4) = 0;
        // The root starts with no target and receives text only if deactivation fails.
        GcRootConstruct((GcRoot*)((byte*)e + 8));
        return e;
    }

    internal static void ActivationContextEnter(CrtImplementationDetails.ActivationContext* e)
    {
        // Reading the handle as a uint makes the -1 sentinel compare equal to uint.MaxValue.
        uint context = *(uint*)e;
        if (context != uint.MaxValue)
        {
            // ActivateActCtx writes the activation cookie into offset 4. ActivationContextLeave
            // needs that cookie and skips deactivation while it is 0.
            ActivateActCtx((void*)context, (uint*)((byte*)e + 4));
        }
    }

    internal static void ActivationContextLeave(CrtImplementationDetails.ActivationContext* e)
    {
        // Does nothing unless a handle is present and a cookie was recorded.
        if (*(int*)e != -1)
        {
            uint cookie = *(uint*)((byte*)e + 4);
            if (cookie != 0u)
            {
                *(int*)((byte*)e + 4) = 0;
                // The cookie is cleared before DeactivateActCtx runs. A repeated Leave, including
                // the one inside ActivationContextDestroy, therefore cannot deactivate twice, even
                // after this call throws.
                if (DeactivateActCtx(0u, cookie) == 0)
                {
                    // On failure the message is stored in the context's own root and read back for
                    // the exception, so the text passes through a GC-tracked handle.
                    GcRoot* message = (GcRoot*)((byte*)e + 8);
                    GcRootAssign(message, "The C++ module failed to Deactivate WinSXS Activation Context.\n");
                    ThrowModuleLoadException(GcRootGet(message));
                }
            }
        }
    }

    internal static void ActivationContextDestroy(CrtImplementationDetails.ActivationContext* e)
    {
        if (*(int*)e != -1)
        {
            // Leaving first deactivates any active cookie. The handle is then released and reset
            // to -1, so a second Destroy is a no-op.
            ActivationContextLeave(e);
            ReleaseActCtx(*(void**)e);
            *(int*)e = -1;
        }
    }

    [DebuggerStepThrough]
    internal static void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* e)
    {
        // Replaces the message in the LanguageSupport root. If registration throws, Initialize
        // then reports this stage's text instead of the generic one it stored earlier.
        GcRootAssign((GcRoot*)e, "The C++ module failed to load during registration for the unload events.\n");
        // DomainUnload becomes the handler that runs when the app domain unloads.
        RegisterModuleUninitializer(new EventHandler(DomainUnload));
    }

    /// <summary>
    /// Runs _app_exit_callback without the two flag checks that DomainUnload applies. Cleanup calls
    /// it after a failed load.
    /// </summary>
    internal static void CallAppExitCallback()
    {
        _app_exit_callback();
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void DomainUnload(object source, EventArgs arguments)
    {
        // Both tests are needed. Native initialization must have happened, and
        // Interlocked.Exchange returns the old value, so only the first caller sees 0. Example:
        // two unload notifications on different threads both pass the first test, but only the one
        // whose exchange returns 0 runs the callback.
        if (nativeInitializedFlag != 0 && Interlocked.Exchange(ref uninitializedFlag, 1) == 0)
        {
            _app_exit_callback();
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void Cleanup(CrtImplementationDetails.LanguageSupport* e, Exception innerException)
    {
        // An exception from the exit callback is combined with the load failure that caused the
        // cleanup through ThrowNestedModuleLoadException. The bare catch handles throws that are
        // not Exception objects and passes null as the second exception.
        try
        {
            CallAppExitCallback();
        }
        catch (Exception exception)
        {
            ThrowNestedModuleLoadException(innerException, exception);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static void Initialize(CrtImplementationDetails.LanguageSupport* e)
    {
        try
        {
            // The generic message is stored before InitializeLanguageSupport runs. Later stages,
            // such as InitializeUninitializer, may overwrite it, so the catch blocks report
            // whichever text was assigned last.
            GcRootAssign((GcRoot*)e, "The C++ module failed to load.\n");
            InitializeLanguageSupport(e);
        }
        catch (Exception exception)
        {
            // Cleanup runs before the throw, so exit callbacks registered during the partial load
            // still execute. If Cleanup itself throws, the ThrowModuleLoadException call after it
            // is not reached.
            Cleanup(e, exception);
            ThrowModuleLoadException(GcRootGet((GcRoot*)e), exception);
        }
        catch
        {
            Cleanup(e, null);
            ThrowModuleLoadException(GcRootGet((GcRoot*)e), null);
        }
    }

    /// <summary>
    /// A LanguageSupport begins with a GcRoot, which is why the same pointer is cast to GcRoot*
    /// here and in Initialize and InitializeUninitializer.
    /// </summary>
    internal static CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* e)
    {
        GcRootConstruct((GcRoot*)e);
        return e;
    }

    internal static void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* e)
    {
        GcRootDestroy((GcRoot*)e);
    }

    /// <summary>
    /// A GcRoot is one pointer-sized slot holding the value of a normal GCHandle. Allocating the
    /// handle with a null target lets GcRootAssign set text later without allocating again.
    /// </summary>
    [DebuggerStepThrough]
    internal static GcRoot* GcRootConstruct(GcRoot* e)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(void**)e = handle.ToPointer();
        return e;
    }

    [DebuggerStepThrough]
    internal static void GcRootDestroy(GcRoot* e)
    {
        // The slot is cleared after Free so the root no longer refers to a released handle. A
        // later GcRootGet or GcRootAssign would convert a zero IntPtr, which the GCHandle
        // conversion rejects with InvalidOperationException.
        GCHandle handle = (GCHandle)new IntPtr(*(void**)e);
        handle.Free();
        *(void**)e = null;
    }

    [DebuggerStepThrough]
    internal static GcRoot* GcRootAssign(GcRoot* e, string t)
    {
        // Setting Target on the existing handle keeps the string reachable for as long as the
        // handle lives.
        GCHandle handle = (GCHandle)new IntPtr(*(void**)e);
        handle.Target = t;
        return e;
    }

    internal static string GcRootGet(GcRoot* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(void**)e);
        // Returns null when nothing has been assigned since GcRootConstruct.
        return (string)handle.Target;
    }

    internal static void InitYesNoMaybeNo2()
    {
        yesNoMaybeNo2 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitYesNoMaybeYes2()
    {
        yesNoMaybeYes2 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitYesNoMaybeMaybe2()
    {
        yesNoMaybeMaybe2 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitAccessNoAccess2()
    {
        accessNoAccess2 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitAccessRead2()
    {
        accessRead2 = vc_attributes.AccessType.Read;
    }

    internal static void InitAccessWrite2()
    {
        accessWrite2 = vc_attributes.AccessType.Write;
    }

    internal static void InitAccessReadWrite2()
    {
        accessReadWrite2 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// Both _atexit_m and atexit forward to _atexit_m_appdomain, so registrations made through
    /// either name go into the app-domain exit list.
    /// </summary>
    internal static int _atexit_m(delegate*<void> _Function)
    {
        return _atexit_m_appdomain(_Function);
    }

    internal static int atexit(delegate*<void> _Function)
    {
        return _atexit_m_appdomain(_Function);
    }

    /// <summary>
    /// Registers the exception being handled with the per-thread data from _getptd and records in
    /// pStorage what it replaced. pStorage must hold at least ___CxxQueryExceptionSize bytes:
    /// _CreateFrameInfo fills its start, and the previous per-thread values at offsets 136 and 140
    /// go into its offsets 8 and 12. The method returns 1 on every path.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static int ___CxxRegisterExceptionObject(void* ppExcept, void* pStorage)
    {
        bool registered = false;
        if (ppExcept != null)
        {
            EHExceptionRecord* record = *(EHExceptionRecord**)ppExcept;
            if (record != null)
            {
                // The substitution below is considered only for a record whose first int equals
                // -529697949 and whose int at offset 16 is 3. Other records are registered as
                // given.
                if (*(int*)record == -529697949 && *(int*)((byte*)record + 16) == 3)
                {
                    if (*(int*)((byte*)record + 20) == 26820608 || *(int*)((byte*)record + 28) == 0)
                    {
                        // The outer test admits either a match at offset 20 or a zero at offset
                        // 28, but the record is swapped only when offset 28 is zero. It is then
                        // replaced by the record already stored for the thread at offset 136.
                        if (*(int*)((byte*)record + 28) == 0)
                        {
                            record = *(EHExceptionRecord**)((byte*)_getptd() + 136);
                        }
                    }
                }
                // The record becomes the thread's current one only after the old value at offset
                // 136 and the one at offset 140 have been saved into pStorage. The order of these
                // four statements is what preserves the old values.
                _CreateFrameInfo((FrameInfo*)pStorage, *(void**)((byte*)record + 24));
                *(int*)((byte*)pStorage + 8) = *(int*)((byte*)_getptd() + 136);
                *(int*)((byte*)pStorage + 12) = *(int*)((byte*)_getptd() + 140);
                *(EHExceptionRecord**)((byte*)_getptd() + 136) = record;
                registered = true;
            }
        }
        // Without a registration, both saved slots hold -1 instead of whatever the storage
        // contained.
        if (!registered)
        {
            *(int*)((byte*)pStorage + 8) = -1;
            *(int*)((byte*)pStorage + 12) = -1;
        }
        // The per-thread counter at offset 144 is decremented on every call, registered or not,
        // and clamped at 0. ___CxxDetectRethrow supplies the matching increment. Example: a
        // counter at 0 becomes -1 and is reset to 0.
        int* processingThrow = (int*)((byte*)_getptd() + 144);
        *processingThrow = *processingThrow - 1;
        if (*(int*)((byte*)_getptd() + 144) < 0)
        {
            *(int*)((byte*)_getptd() + 144) = 0;
        }
        return 1;
    }

    /// <summary>
    /// Returns 0 for a null ppExcept. Otherwise it applies the same checks as
    /// ___CxxRegisterExceptionObject and, only for a record with a zero int at offset 28,
    /// increments the per-thread counter at offset 144 and returns 1. The record pointer read from
    /// ppExcept must be non-null, because it is dereferenced without the check the registering
    /// method makes.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static int ___CxxDetectRethrow(void* ppExcept)
    {
        if (ppExcept == null)
        {
            return 0;
        }
        EHExceptionRecord* record = *(EHExceptionRecord**)ppExcept;
        if (*(int*)record == -529697949 && *(int*)((byte*)record + 16) == 3)
        {
            if (*(int*)((byte*)record + 20) == 26820608 || *(int*)((byte*)record + 28) == 0)
            {
                if (*(int*)((byte*)record + 28) == 0)
                {
                    int* processingThrow = (int*)((byte*)_getptd() + 144);
                    *processingThrow = *processingThrow + 1;
                    return 1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 16 bytes covers the storage written by ___CxxRegisterExceptionObject, whose last field is
    /// the int at offset 12.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static int ___CxxQueryExceptionSize()
    {
        return 16;
    }

    internal static void InitYesNoMaybeNo3()
    {
        yesNoMaybeNo3 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitYesNoMaybeYes3()
    {
        yesNoMaybeYes3 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitYesNoMaybeMaybe3()
    {
        yesNoMaybeMaybe3 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitAccessNoAccess3()
    {
        accessNoAccess3 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitAccessRead3()
    {
        accessRead3 = vc_attributes.AccessType.Read;
    }

    internal static void InitAccessWrite3()
    {
        accessWrite3 = vc_attributes.AccessType.Write;
    }

    internal static void InitAccessReadWrite3()
    {
        accessReadWrite3 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// Returns the GCHandle boxed as a ValueType, or null when lockHandle is unset. Callers must
    /// unbox it before using Target.
    /// </summary>
    [DebuggerStepThrough]
    internal static ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            IntPtr handle = new IntPtr(lockHandle);
            return (ValueType)GCHandle.FromIntPtr(handle);
        }
        return null;
    }

    /// <summary>
    /// lockHandle is nulled before StoreLockObject, so the store starts from the no-lock state.
    /// </summary>
    [DebuggerStepThrough]
    internal static void SetLockObject(object value)
    {
        lockHandle = null;
        StoreLockObject(value);
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        // The lock counts as initialized whenever GetLockObject yields an object, whatever
        // lockRefCount says.
        return GetLockObject() != null;
    }

    [DebuggerStepThrough]
    internal static void AddLockRef()
    {
        // The first reference creates the lock object and restarts the count at 0 before the
        // increment, so lockRefCount is 1 after the first call. Later calls only increment.
        if (!IsLockInitialized())
        {
            object lockObject = new object();
            lockHandle = null;
            StoreLockObject(lockObject);
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }

    [DebuggerStepThrough]
    internal static void RemoveLockRef()
    {
        // Releases the object only when the count reaches exactly 0. A call made with the count
        // already at 0 leaves it at -1 and releases nothing.
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            ReleaseLockObject();
        }
    }

    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        // Monitor.Enter rejects a null object, so this throws when no lock exists. TryEnterLock
        // checks first instead.
        Monitor.Enter(GetLockObject());
    }

    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        // Must follow EnterLock on the same thread, or Monitor.Exit throws
        // SynchronizationLockException.
        Monitor.Exit(GetLockObject());
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool entered = false;
        // Enters only when a lock object exists and reports whether it did. A matching TryExitLock
        // is needed only after this returned true.
        if (IsLockInitialized())
        {
            Monitor.Enter(GetLockObject());
            entered = true;
        }
        return entered;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (IsLockInitialized())
        {
            Monitor.Exit(GetLockObject());
            exited = true;
        }
        return exited;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        // Adds one reference, creating the object on the first call, then reports whether a lock
        // object now exists.
        AddLockRef();
        return IsLockInitialized();
    }

    [DebuggerStepThrough]
    internal static void TerminateLock()
    {
        // The same decrement-and-release as RemoveLockRef. One TerminateLock per InitializeLock
        // releases the object exactly when the last user leaves.
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            ReleaseLockObject();
        }
    }

    [DebuggerStepThrough]
    internal static int _initatexit_app_domain()
    {
        // Compares InitializeLock against true, so the list is set up only when a lock object
        // exists. The method returns 1 either way.
        bool expected = true;
        if (InitializeLock() == expected)
        {
            // 128 bytes of unmanaged memory from AllocHGlobal hold the function pointers. Begin
            // and end start equal, which is the empty state, and the size field records room for
            // 32 entries.
            IntPtr buffer = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(buffer.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
            // __clean_type_info_names is registered first, so it is the first entry in the
            // app-domain exit list.
            _atexit_m_appdomain((delegate*<void>)&__clean_type_info_names);
        }
        return 1;
    }

    internal static void InitYesNoMaybeNo4()
    {
        yesNoMaybeNo4 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitYesNoMaybeYes4()
    {
        yesNoMaybeYes4 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitYesNoMaybeMaybe4()
    {
        yesNoMaybeMaybe4 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitAccessNoAccess4()
    {
        accessNoAccess4 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitAccessRead4()
    {
        accessRead4 = vc_attributes.AccessType.Read;
    }

    internal static void InitAccessWrite4()
    {
        accessWrite4 = vc_attributes.AccessType.Write;
    }

    internal static void InitAccessReadWrite4()
    {
        accessReadWrite4 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void InitForceCRTManifestRTM()
    {
        _forceCRTManifestRTM = 0;
    }

    internal static void InitYesNoMaybeNo5()
    {
        yesNoMaybeNo5 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitYesNoMaybeYes5()
    {
        yesNoMaybeYes5 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitYesNoMaybeMaybe5()
    {
        yesNoMaybeMaybe5 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitAccessNoAccess5()
    {
        accessNoAccess5 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitAccessRead5()
    {
        accessRead5 = vc_attributes.AccessType.Read;
    }

    internal static void InitAccessWrite5()
    {
        accessWrite5 = vc_attributes.AccessType.Write;
    }

    internal static void InitAccessReadWrite5()
    {
        accessReadWrite5 = vc_attributes.AccessType.ReadWrite;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // Uses the module that defines CrtImplementationDetails.ThisModule, so any token resolved
        // against it must come from that same module.
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the value passed as a function pointer as a metadata method token, resolves it in
    /// this module and returns the native entry address of that method. The pointer is narrowed to
    /// int, so only its low 32 bits form the token.
    /// </summary>
    [DebuggerStepThrough]
    internal static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)(void*)methodToken);
        IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }

    internal static void InitYesNoMaybeNo6()
    {
        yesNoMaybeNo6 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitYesNoMaybeYes6()
    {
        yesNoMaybeYes6 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitYesNoMaybeMaybe6()
    {
        yesNoMaybeMaybe6 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitAccessNoAccess6()
    {
        accessNoAccess6 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitAccessRead6()
    {
        accessRead6 = vc_attributes.AccessType.Read;
    }

    internal static void InitAccessWrite6()
    {
        accessWrite6 = vc_attributes.AccessType.Write;
    }

    internal static void InitAccessReadWrite6()
    {
        accessReadWrite6 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// Only a nonzero error code reaches _invoke_watson. A 0 returns with no effect.
    /// </summary>
    internal static void _invoke_watson_if_error(int _ExpressionError, char* _Expression, char* _Function, char* _File, uint _Line, uint _Reserved)
    {
        if (_ExpressionError != 0)
        {
            _invoke_watson(_Expression, _Function, _File, _Line, _Reserved);
        }
    }

    /// <summary>
    /// Forwards to TypeInfoNameInternal, which builds the undecorated name once and caches it in
    /// the type_info.
    /// </summary>
    internal static sbyte* TypeInfoName(type_info* e, __type_info_node* __ptype_info_node)
    {
        return TypeInfoNameInternal(e, __ptype_info_node);
    }

    /// <summary>
    /// A type_info keeps its decorated name from offset 9. Equality is a strcmp of those names, not
    /// a pointer comparison, so two distinct type_info objects with the same name compare equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TypeInfoEquals(type_info* e, type_info* rhs)
    {
        int equal;
        if (strcmp((sbyte*)((byte*)rhs + 9), (sbyte*)((byte*)e + 9)) == 0)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        return equal != 0;
    }

    /// <summary>
    /// Exactly the negation of TypeInfoEquals, using the same strcmp of the names at offset 9.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TypeInfoNotEquals(type_info* e, type_info* rhs)
    {
        int notEqual;
        if (strcmp((sbyte*)((byte*)rhs + 9), (sbyte*)((byte*)e + 9)) == 0)
        {
            notEqual = 0;
        }
        else
        {
            notEqual = 1;
        }
        return notEqual != 0;
    }

    /// <summary>
    /// strcmp(rhs, e) &gt; 0 means e's name sorts first, giving 1; equal names give 0. Example:
    /// with names "A" and "B", e = A returns 1 and e = B returns 0.
    /// </summary>
    internal static int TypeInfoBefore(type_info* e, type_info* rhs)
    {
        return strcmp((sbyte*)((byte*)rhs + 9), (sbyte*)((byte*)e + 9)) > 0 ? 1 : 0;
    }

    /// <summary>
    /// Starts at offset 8, one byte before the name the comparisons use, so the raw name includes
    /// that leading byte.
    /// </summary>
    internal static sbyte* TypeInfoRawName(type_info* e)
    {
        return (sbyte*)((byte*)e + 8);
    }

    /// <summary>
    /// Offset 4 of the type_info caches a malloc'd undecorated name. The first call builds it, and
    /// later calls return the cached pointer. A null result means undecoration or an allocation
    /// failed; the cache then stays null, so the next call tries again.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static sbyte* TypeInfoNameInternal(type_info* __unnamed000, __type_info_node* __ptype_info_node)
    {
        if (*(void**)((byte*)__unnamed000 + 4) == null)
        {
            // __unDNameHelper receives the name from offset 9 and returns a new string, which this
            // method frees after copying it.
            sbyte* undecorated = (sbyte*)__unDNameHelper(null, (sbyte*)((byte*)__unnamed000 + 9), 0, 0);
            if (undecorated == null)
            {
                return null;
            }
            uint length = strlen(undecorated);
            bool trimmed = false;
            // Trailing spaces are cut off in place, and length ends as the index of the last
            // non-space character. Example: "int  " (5 characters) zeroes positions 4 and 3 and
            // stops at 't' with length 2, so malloc later gets 4 bytes for "int" and its
            // terminator.
            while (length > 0u && !trimmed)
            {
                length = length - 1u;
                if (undecorated[length] != 32)
                {
                    trimmed = true;
                }
                else
                {
                    undecorated[length] = 0;
                }
            }
            // An empty or all-space name leaves length at 0, and this decrement wraps it to
            // uint.MaxValue. length + 2 then wraps to 1, so the allocation holds just the
            // terminator of an empty string.
            if (!trimmed)
            {
                length = length - 1u;
            }
            __type_info_node* node;
            void* name;
            bool locked = false;
            // The lock is taken in the finally of an empty try, so a thread abort cannot land
            // between _lock(14) and setting locked. The outer finally therefore unlocks exactly
            // when the lock was taken. BeginThreadAffinity keeps the managed thread on the OS
            // thread that holds the native lock.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                try
                {
                }
                finally
                {
                    Thread.BeginThreadAffinity();
                    _lock(14);
                    locked = true;
                }
                // Checked again under the lock, because another thread may have filled the cache
                // after the first test. In that case only the temporary string is freed.
                if (*(void**)((byte*)__unnamed000 + 4) == null)
                {
                    // A node is 8 bytes: the name pointer at offset 0 and the next node at offset
                    // 4. It is pushed at the head of the chain hanging from offset 4 of
                    // __ptype_info_node.
                    node = (__type_info_node*)malloc(8u);
                    if (node != null)
                    {
                        // The new pointer goes into the cache before the null check, so a failed
                        // allocation leaves the cache null.
                        name = malloc(length + 2u);
                        *(void**)((byte*)__unnamed000 + 4) = name;
                        if (name != null)
                        {
                            if (strcpy_s((sbyte*)name, length + 2u, undecorated) != 0)
                            {
                                // A nonzero strcpy_s result is passed to _invoke_watson with every
                                // argument empty.
                                _invoke_watson(null, null, null, 0u, 0u);
                            }
                            *(void**)node = *(void**)((byte*)__unnamed000 + 4);
                            *(void**)((byte*)node + 4) = *(void**)((byte*)__ptype_info_node + 4);
                            *(void**)((byte*)__ptype_info_node + 4) = node;
                        }
                        else
                        {
                            // Without a name there is nothing to list, so the node is released and
                            // the method returns the still-null cache.
                            free(node);
                        }
                    }
                }
                // The undecorated copy is freed inside the lock on every path, whether or not it
                // was cached.
                free(undecorated);
            }
            finally
            {
                if (locked)
                {
                    _unlock(14);
                    Thread.EndThreadAffinity();
                }
            }
        }
        // Reads the cache field again instead of a local, so a name stored by another thread is
        // returned as well.
        return *(sbyte**)((byte*)__unnamed000 + 4);
    }

    /// <summary>
    /// Frees every cached name and node in the chain from offset 4 of the root. It holds C runtime
    /// lock 14, the same lock TypeInfoNameInternal takes to add nodes, so nothing is pushed onto
    /// the chain while it is being walked.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void __clean_type_info_names_internal(__type_info_node* p_type_info_root_node)
    {
        __type_info_node* node;
        __type_info_node* next;
        bool locked = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Thread.BeginThreadAffinity();
                _lock(14);
                locked = true;
            }
            node = *(__type_info_node**)((byte*)p_type_info_root_node + 4);
            next = null;
            while (node != null)
            {
                // The next pointer is read before the node is freed, because the node's memory
                // cannot be read after free.
                next = *(__type_info_node**)((byte*)node + 4);
                free(*(void**)node);
                free(node);
                node = next;
            }
        }
        finally
        {
            if (locked)
            {
                _unlock(14);
                Thread.EndThreadAffinity();
            }
        }
    }

    internal static void InitYesNoMaybeNo7()
    {
        yesNoMaybeNo7 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitYesNoMaybeYes7()
    {
        yesNoMaybeYes7 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitYesNoMaybeMaybe7()
    {
        yesNoMaybeMaybe7 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitAccessNoAccess7()
    {
        accessNoAccess7 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitAccessRead7()
    {
        accessRead7 = vc_attributes.AccessType.Read;
    }

    internal static void InitAccessWrite7()
    {
        accessWrite7 = vc_attributes.AccessType.Write;
    }

    internal static void InitAccessReadWrite7()
    {
        accessReadWrite7 = vc_attributes.AccessType.ReadWrite;
    }

    /// <summary>
    /// Only nulls the shared static; DllLoaderUnload is not called here.
    /// </summary>
    internal static void ResetContentInfoReaderLoader()
    {
        contentInfoReaderLoader = null;
    }

    internal static void ResetContentInfoWriterLoader()
    {
        contentInfoWriterLoader = null;
    }

    /// <summary>
    /// Splits lpcwInStr at the last wcSeparator. The part before it goes to lpwOutStr1 and the rest
    /// to lpwOutStr2, which starts with the separator only when bIncludeSeparator is nonzero.
    /// Example: "C:\dir\a.txt" split at '\' gives "C:\dir" and "a.txt". Returns 0, or the nonzero
    /// errno of the secure copy that failed.
    /// </summary>
    internal static int SeparateRString(char* lpcwInStr, [MarshalAs(UnmanagedType.U2)] char wcSeparator, char* lpwOutStr1, uint size1, char* lpwOutStr2, uint size2, int bIncludeSeparator)
    {
        char* separator = NativeWcsrchr(lpcwInStr, wcSeparator);
        int result;
        // With no separator, lpwOutStr1 is made empty without a size check, so size1 must be at
        // least 1, and lpwOutStr2 receives the whole input.
        if (separator == null)
        {
            *lpwOutStr1 = '\0';
            separator = lpcwInStr;
        }
        else
        {
            // The pointer difference is the prefix length in characters. A failure here returns
            // before lpwOutStr2 is written.
            result = wcsncpy_s(lpwOutStr1, size1, lpcwInStr, (uint)(separator - lpcwInStr));
            if (result != 0)
            {
                return result;
            }
            if (bIncludeSeparator == 0)
            {
                separator = separator + 1;
            }
        }
        result = wcscpy_s(lpwOutStr2, size2, separator);
        return result;
    }

    /// <summary>
    /// Returns 0 without copying when src has n or more characters, since the terminator also needs
    /// room; otherwise it copies and returns 1. Example: with n = 4, "abc" is copied and "abcd" is
    /// refused.
    /// </summary>
    internal static int CopyString(char* dst, uint n, char* src)
    {
        int copied;
        if (wcslen(src) >= n)
        {
            copied = 0;
        }
        else
        {
            wcscpy_s(dst, n, src);
            copied = 1;
        }
        return copied;
    }

    /// <summary>
    /// The same rule applied to count. With n = 4, a count of 3 copies and a count of 4 returns 0.
    /// Only count is checked, so src may be longer than count.
    /// </summary>
    internal static int CopyStringCount(char* dst, uint n, char* src, uint count)
    {
        int copied;
        if (count >= n)
        {
            copied = 0;
        }
        else
        {
            wcsncpy_s(dst, n, src, count);
            copied = 1;
        }
        return copied;
    }

    internal static char* wcsrchr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        return NativeWcsrchr(_Str, _Ch);
    }

    /// <summary>
    /// Frees the module at offset 0 when there is one, then clears both pointer slots, so a second
    /// call does nothing.
    /// </summary>
    internal static void DllLoaderUnload(CDllLoader* e)
    {
        if (*(void**)e != null)
        {
            FreeLibrary(*(HINSTANCE__**)e);
        }
        *(void**)e = null;
        *(void**)((byte*)e + sizeof(void*)) = null;
    }

    /// <summary>
    /// Values that are 0 or negative as an int pass through unchanged. Positive codes keep their
    /// low 16 bits, with 458752 and the top bit added. Example: 5 becomes 2147942405, which is
    /// -2147024891 as an int; 65541 loses its high bits and gives the same result as 5.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint value;
        if ((int)x <= 0)
        {
            value = x;
        }
        else
        {
            value = x & 65535u | 458752u | 2147483648u;
        }
        return (int)value;
    }

    internal static char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        return NativeWcschr(_Str, _Ch);
    }

    /// <summary>
    /// Deletes wzFilePath when the path is non-null and either element pointer is non-null. The
    /// DeleteFile result is ignored, and the callback returns 1 for every element.
    /// </summary>
    internal static int DeleteContFileCallback(char* wzFilePath, uint dwIndex, _CI_REALSTREAM_LINK_ELEMENT_GET* pReal, _CI_RELATIONALFILE_LINK_ELEMENT_GET* pRelational, void* lpUserData)
    {
        if (pReal != null)
        {
            if (wzFilePath != null)
            {
                DeleteFile(wzFilePath);
            }
        }
        else if (pRelational != null && wzFilePath != null)
        {
            DeleteFile(wzFilePath);
        }
        return 1;
    }

    internal static int DeleteContElementFile(IContentInfoBase* pIContInfoB)
    {
        int result = 0;
        // The real-file enumeration's result is overwritten, so the method returns only the
        // relational enumeration's result.
        result = EnumContRealFile(pIContInfoB, (delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int>)&DeleteContFileCallback, null);
        result = EnumContRelationalFile(pIContInfoB, (delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int>)&DeleteContFileCallback, null);
        return result;
    }

    internal static int DeleteFile(char* lpFileName)
    {
        return DeleteFileW(lpFileName);
    }

    /// <summary>
    /// Chooses an encoder parameter index from dwSize records of 88 bytes each. The record at index
    /// 0 decides the format class and the fractional-rate test. The loop normalizes every record's
    /// frame rate in place, fills in a missing bitrate and gathers flags and maxima. The flags then
    /// pick a base index, and iQuality or bitrate tiers add an offset. -1 means no index applies.
    /// </summary>
    internal static int GetEncParamsIndex(_SIR_ITEM* pSIRItemList, uint dwSize, int bMPEG2, int iQuality, int bCheck, int b2CH, int bPG, uint dwD1Type, int* pbHE, int* pb24p, int bPFS, int bAVCHD_60i)
    {
        byte* list = (byte*)pSIRItemList;
        // Offsets 20, 40, 44 and 48 of the first record are read before the loop, so pSIRItemList
        // must point to at least one record even when dwSize is 0.
        int formatType = *(int*)(list + 20);
        // Each format test requires every bit of its mask to be set, while the four web types
        // compare the whole value. A value can satisfy both the SD mask and the web mask, and then
        // the web branch below is taken.
        int isSdFormat = (formatType & 301989888) == 301989888 ? 1 : 0;
        int isWebFormat = (formatType & 553648128) == 553648128 ? 1 : 0;
        int isWebType1 = formatType == 553648129 ? 1 : 0;
        int isWebType2 = formatType == 553648130 ? 1 : 0;
        int isWebType3 = formatType == 553648131 ? 1 : 0;
        int isWebType4 = formatType == 553648132 ? 1 : 0;
        int isAvchd;
        // AVCHD is assumed only when neither SD nor web matched and the int at offset 48 of the
        // first record equals 285212800.
        if (isSdFormat == 0 && isWebFormat == 0 && *(int*)(list + 48) == 285212800)
        {
            isAvchd = 1;
        }
        else
        {
            isAvchd = 0;
        }
        int isFractionalRate = 0;
        // Uses the first record's rate before GetFrameRateEx rewrites it. Example: 30000/1001
        // leaves a remainder of 971 and counts as fractional, while 25000/1000 leaves 0. A zero at
        // offset 44 skips the test, and the rate counts as whole.
        if (*(int*)(list + 44) != 0)
        {
            isFractionalRate = (uint)*(int*)(list + 40) % (uint)*(int*)(list + 44) != 0u ? 1 : 0;
        }
        int hasType4Item = 0;
        int isWide = 0;
        // isHE, is24p, is720p and isHighBitrate start at 1 and are cleared by any record that
        // fails them, so each means every record qualifies. hasType4Item, isWide and
        // isMultiChannel start at 0 and are set by any single matching record.
        int isHE = 1;
        int isMultiChannel = 0;
        int is24p = 1;
        int is720p = 1;
        int isHighBitrate = 1;
        uint maxFps = 0u;
        // 65535 marks that no record supplied a quality value.
        uint minQuality = 65535u;
        uint maxBitrate = 0u;
        uint maxWidth = 0u;
        uint maxAudioBitrate = 0u;
        int useHighAudio = 0;
        int useAltMode = 0;
        for (uint index = 0u; index < dwSize; index = index + 1u)
        {
            // Records are 88 bytes apart, so record index 2 starts 176 bytes after the first.
            byte* item = list + (int)(index * 88u);
            // Rewrites offsets 40 and 44 of each record in place, so the caller's list changes,
            // and every test below sees the normalized rate.
            GetFrameRateEx((uint*)(item + 40), (uint*)(item + 44));
            if (bCheck != 0 && dwSize > 1u)
            {
                // && binds tighter than ||. A record fails when offset 48 or offset 44 differs
                // from the first record, or when offsets 32 and 36 both differ. The first record
                // is compared with itself and always passes.
                if (*(int*)(list + 48) != *(int*)(item + 48) || *(int*)(list + 44) != *(int*)(item + 44) || *(int*)(list + 32) != *(int*)(item + 32) && *(int*)(list + 36) != *(int*)(item + 36))
                {
                    return -1;
                }
            }
            // A zero bitrate at offset 76 is derived and written back into the record. Example:
            // 75,000,000 at offset 0 and 600,000,000 at offset 8 give 10,000,000. Under AVCHD the
            // 0.9791666 factor makes that 9,791,666, and subtracting 192,000 from offset 56 leaves
            // 9,599,666.
            if (*(int*)(item + 76) == 0)
            {
                double rateFactor;
                if (isAvchd != 0)
                {
                    rateFactor = 0.9791666666666666;
                }
                else
                {
                    rateFactor = 1d;
                }
                *(int*)(item + 76) = (int)(uint)((double)*(long*)item / (double)*(long*)(item + 8) * 8d * 1e+07 * rateFactor) - *(int*)(item + 56);
            }
            if (*(int*)(item + 68) == 553648132)
            {
                hasType4Item = 1;
            }
            if (*(int*)(item + 32) == 16 && *(int*)(item + 36) == 9)
            {
                isWide = 1;
            }
            if (*(int*)(item + 24) != 1440)
            {
                isHE = 0;
            }
            // Multichannel is noticed only when b2CH is 0, so passing a nonzero b2CH keeps every
            // branch below on its two-channel bases.
            if (b2CH == 0 && *(item + 62) == 3)
            {
                isMultiChannel = 1;
            }
            // Compared after normalization, so any rate strictly between 23 and 24 frames per
            // second counts as 24000/1001.
            if (*(int*)(item + 40) != 24000 || *(int*)(item + 44) != 1001)
            {
                is24p = 0;
            }
            if (*(int*)(item + 24) != 1280 || *(int*)(item + 28) != 720)
            {
                is720p = 0;
            }
            if ((uint)*(int*)(item + 76) < 18500000u || *(item + 52) != 0)
            {
                isHighBitrate = 0;
            }
            if (maxFps < (uint)*(int*)(item + 40))
            {
                maxFps = (uint)*(int*)(item + 40);
            }
            // minQuality is gathered only for lists that are neither SD, web nor AVCHD, from the
            // low 16 bits of offset 72, and zero values are skipped.
            if (isSdFormat == 0 && isWebFormat == 0 && isAvchd == 0 && *(int*)(item + 72) != 0 && minQuality > (uint)(*(int*)(item + 72) & 65535))
            {
                minQuality = (uint)(*(int*)(item + 72) & 65535);
            }
            if (maxBitrate < (uint)*(int*)(item + 76))
            {
                maxBitrate = (uint)*(int*)(item + 76);
            }
            if (maxWidth < (uint)*(int*)(item + 24))
            {
                maxWidth = (uint)*(int*)(item + 24);
            }
            if (maxAudioBitrate < (uint)*(int*)(item + 56))
            {
                maxAudioBitrate = (uint)*(int*)(item + 56);
            }
        }
        // These adjustments see isAvchd as set from the first record. When bAVCHD_60i forces AVCHD
        // further down, they have already been skipped.
        if (isAvchd != 0)
        {
            // An AVCHD list where every record is 1280 by 720 takes the bPFS path, as if the
            // caller had asked for it.
            if (is720p != 0 && bPFS == 0)
            {
                bPFS = 1;
            }
            if (isHE == 0 && maxWidth == 1440u)
            {
                isHE = 1;
            }
            // useHighAudio needs a maximum of 1920 at offset 24, no multichannel record and a
            // maximum of exactly 192,000 at offset 56. useAltMode then also depends on bytes 80
            // and 81 of the first record.
            if (maxWidth == 1920u && isMultiChannel == 0 && maxAudioBitrate == 192000u)
            {
                useHighAudio = 1;
                if (*(list + 81) == 0 && *(list + 80) != 0)
                {
                    useAltMode = 1;
                }
            }
            if (is720p != 0 && *(list + 82) == 2)
            {
                useAltMode = 1;
            }
        }
        if (isSdFormat == 0 && isWebFormat == 0 && isAvchd == 0)
        {
            // On the D1 path, uint.MaxValue means unspecified and becomes 2. Type 2 with a maximum
            // of 704 at offset 24 then becomes 1.
            if (dwD1Type == uint.MaxValue)
            {
                dwD1Type = 2u;
            }
            if (dwD1Type == 2u && maxWidth == 704u)
            {
                dwD1Type = 1u;
            }
        }
        // These overrides come last and win. bAVCHD_60i forces AVCHD with iQuality 0. Otherwise
        // bMPEG2 forces the D1 path with dwD1Type 2 and turns an iQuality of -1 into 0.
        if (bAVCHD_60i != 0)
        {
            isSdFormat = 0;
            isWebFormat = 0;
            isAvchd = 1;
            iQuality = 0;
        }
        else if (bMPEG2 != 0)
        {
            // Lists that were SD or web drop the type-4 and multichannel flags before joining the
            // D1 path.
            if (isSdFormat != 0 || isWebFormat != 0)
            {
                hasType4Item = 0;
                isMultiChannel = 0;
            }
            isSdFormat = 0;
            isWebFormat = 0;
            isAvchd = 0;
            if (iQuality == -1)
            {
                iQuality = 0;
            }
            dwD1Type = 2u;
        }
        int paramsIndex = -1;
        // The web branch holds two separate if-chains. Since the type values are exclusive, only
        // one of them assigns, and a web value matching none of the four types returns -1.
        if (isWebFormat != 0)
        {
            if (isWebType1 != 0)
            {
                // Type 1 picks by fractional rate and by a maximum of 1280 or 640 at offset 24;
                // any other maximum returns -1 at once.
                if (isFractionalRate != 0)
                {
                    if (maxWidth == 1280u)
                    {
                        paramsIndex = 247;
                    }
                    else if (maxWidth == 640u)
                    {
                        paramsIndex = 248;
                    }
                    else
                    {
                        return paramsIndex;
                    }
                }
                else if (maxWidth == 1280u)
                {
                    paramsIndex = 250;
                }
                else if (maxWidth == 640u)
                {
                    paramsIndex = 251;
                }
                else
                {
                    return paramsIndex;
                }
            }
            else if (isWebType2 != 0)
            {
                if (isFractionalRate != 0)
                {
                    paramsIndex = 252;
                }
                else
                {
                    paramsIndex = 253;
                }
            }
            if (isWebType3 != 0)
            {
                if (maxWidth == 1920u)
                {
                    paramsIndex = 254;
                }
                else if (maxWidth == 1280u)
                {
                    paramsIndex = 255;
                }
                else
                {
                    return paramsIndex;
                }
            }
            else if (isWebType4 != 0)
            {
                paramsIndex = 257;
            }
        }
        else if (isSdFormat != 0)
        {
            // SD bases sit 3 apart, one slot per quality step. Example: fractional and wide with
            // iQuality -1, a maximum of 720 and maxBitrate 2,000,000 gives 174 + 1 = 175.
            if (isFractionalRate != 0)
            {
                if (isWide != 0)
                {
                    paramsIndex = 174;
                }
                else
                {
                    paramsIndex = 177;
                }
            }
            else if (isWide != 0)
            {
                paramsIndex = 180;
            }
            else
            {
                paramsIndex = 183;
            }
            // iQuality 0 to 2 is an offset from the base index. Otherwise the smallest quality
            // found in the items is used, and failing that, maxBitrate tiers apply, but only for
            // width 720.
            if (0 <= iQuality && iQuality <= 2)
            {
                paramsIndex = paramsIndex + iQuality;
            }
            else if (minQuality != 65535u)
            {
                if (minQuality == 1u)
                {
                    paramsIndex = paramsIndex;
                }
                else if (minQuality == 2u)
                {
                    paramsIndex = paramsIndex + 1;
                }
                else if (minQuality == 3u)
                {
                    paramsIndex = paramsIndex + 2;
                }
                else
                {
                    return paramsIndex;
                }
            }
            else if (maxWidth == 720u)
            {
                // Tier edges: 3,750,000 and above adds 0, from 1,875,000 up to that adds 1, and
                // anything lower adds 2.
                if (3750000u <= maxBitrate)
                {
                    paramsIndex = paramsIndex;
                }
                else if (1875000u <= maxBitrate && maxBitrate < 3750000u)
                {
                    paramsIndex = paramsIndex + 1;
                }
                else if (maxBitrate < 1875000u)
                {
                    paramsIndex = paramsIndex + 2;
                }
            }
            else
            {
                return paramsIndex;
            }
        }
        else if (isAvchd != 0)
        {
            // Lists where every record is 1280 by 720: with bPFS, the normalized maxFps picks one
            // of four bases for the alt mode and one of four for the normal mode. Any other rate
            // returns -1.
            if (is720p != 0)
            {
                if (bPFS != 0)
                {
                    if (useAltMode != 0)
                    {
                        if (maxFps == 60000u)
                        {
                            paramsIndex = 226;
                        }
                        else if (maxFps == 30000u)
                        {
                            paramsIndex = 230;
                        }
                        else if (maxFps == 50000u)
                        {
                            paramsIndex = 238;
                        }
                        else if (maxFps == 25000u)
                        {
                            paramsIndex = 242;
                        }
                        else
                        {
                            return paramsIndex;
                        }
                    }
                    else if (maxFps == 60000u)
                    {
                        paramsIndex = 22;
                    }
                    else if (maxFps == 30000u)
                    {
                        paramsIndex = 26;
                    }
                    else if (maxFps == 50000u)
                    {
                        paramsIndex = 56;
                    }
                    else if (maxFps == 25000u)
                    {
                        paramsIndex = 60;
                    }
                    else
                    {
                        return paramsIndex;
                    }
                    // iQuality 0 to 3 is a direct offset. Otherwise 60000 and 50000 use tiers at
                    // 13.5, 10.5 and 7.5 million, and the slower rates use tiers at 10.5, 7.5 and
                    // 5 million. Example: 30000, normal mode, maxBitrate 8,000,000 gives 26 + 1 =
                    // 27.
                    if (0 <= iQuality && iQuality <= 3)
                    {
                        paramsIndex = paramsIndex + iQuality;
                    }
                    else if (maxFps == 60000u || maxFps == 50000u)
                    {
                        if (13500000u <= maxBitrate)
                        {
                            paramsIndex = paramsIndex;
                        }
                        else if (10500000u <= maxBitrate && maxBitrate < 13500000u)
                        {
                            paramsIndex = paramsIndex + 1;
                        }
                        else if (7500000u <= maxBitrate && maxBitrate < 10500000u)
                        {
                            paramsIndex = paramsIndex + 2;
                        }
                        else if (maxBitrate < 7500000u)
                        {
                            paramsIndex = paramsIndex + 3;
                        }
                    }
                    else if (10500000u <= maxBitrate)
                    {
                        paramsIndex = paramsIndex;
                    }
                    else if (7500000u <= maxBitrate && maxBitrate < 10500000u)
                    {
                        paramsIndex = paramsIndex + 1;
                    }
                    else if (5000000u <= maxBitrate && maxBitrate < 7500000u)
                    {
                        paramsIndex = paramsIndex + 2;
                    }
                    else if (maxBitrate < 5000000u)
                    {
                        paramsIndex = paramsIndex + 3;
                    }
                }
                else
                {
                    // Without bPFS, bases 191 or 201 always get iQuality + 1, so iQuality -1 adds
                    // 0 and 0 adds 1. Under bAVCHD_60i this gives 192 or 202.
                    if (isFractionalRate != 0)
                    {
                        paramsIndex = 191;
                    }
                    else
                    {
                        paramsIndex = 201;
                    }
                    paramsIndex = paramsIndex + (iQuality + 1);
                }
            }
            else if (bPFS != 0)
            {
                if (useAltMode != 0)
                {
                    if (isFractionalRate != 0)
                    {
                        paramsIndex = 222;
                    }
                    else
                    {
                        paramsIndex = 234;
                    }
                }
                else if (isFractionalRate != 0)
                {
                    paramsIndex = 30;
                }
                else
                {
                    paramsIndex = 64;
                }
                // The tiers here match the 60000 fps ones: 13.5, 10.5 and 7.5 million.
                if (0 <= iQuality && iQuality <= 3)
                {
                    paramsIndex = paramsIndex + iQuality;
                }
                else if (13500000u <= maxBitrate)
                {
                    paramsIndex = paramsIndex;
                }
                else if (10500000u <= maxBitrate && maxBitrate < 13500000u)
                {
                    paramsIndex = paramsIndex + 1;
                }
                else if (7500000u <= maxBitrate && maxBitrate < 10500000u)
                {
                    paramsIndex = paramsIndex + 2;
                }
                else if (maxBitrate < 7500000u)
                {
                    paramsIndex = paramsIndex + 3;
                }
            }
            else if (bPG != 0 && is24p == 0 && isHE == 0)
            {
                // bPG lists that are neither all 24p nor all 1440 wide use bases 186, 191, 196 or
                // 201. Offsets here reach 4, one more than in the other bPG branch.
                if (isFractionalRate != 0)
                {
                    if (isMultiChannel != 0)
                    {
                        paramsIndex = 186;
                    }
                    else
                    {
                        paramsIndex = 191;
                    }
                }
                else if (isMultiChannel != 0)
                {
                    paramsIndex = 196;
                }
                else
                {
                    paramsIndex = 201;
                }
                // Order of precedence: an all-high-bitrate list adds 0, then useHighAudio adds 1,
                // then iQuality adds iQuality + 1, then tiers at 13.7, 10 and 6.4 million add 1 to
                // 4. Example: base 201, iQuality -1, maxBitrate 11,000,000 gives 203.
                if (isHighBitrate != 0)
                {
                    paramsIndex = paramsIndex;
                }
                else if (useHighAudio != 0)
                {
                    paramsIndex = paramsIndex + 1;
                }
                else if (0 <= iQuality && iQuality <= 3)
                {
                    paramsIndex = paramsIndex + (iQuality + 1);
                }
                else if (13700000u <= maxBitrate)
                {
                    paramsIndex = paramsIndex + 1;
                }
                else if (10000000u <= maxBitrate && maxBitrate < 13700000u)
                {
                    paramsIndex = paramsIndex + 2;
                }
                else if (6400000u <= maxBitrate && maxBitrate < 10000000u)
                {
                    paramsIndex = paramsIndex + 3;
                }
                else if (maxBitrate < 6400000u)
                {
                    paramsIndex = paramsIndex + 4;
                }
            }
            else if (bPG != 0)
            {
                if (isFractionalRate != 0)
                {
                    if (is24p != 0)
                    {
                        if (isMultiChannel != 0)
                        {
                            paramsIndex = 72;
                        }
                        else
                        {
                            paramsIndex = 77;
                        }
                    }
                    else if (isMultiChannel != 0)
                    {
                        paramsIndex = 4;
                    }
                    else
                    {
                        paramsIndex = 9;
                    }
                }
                else if (isMultiChannel != 0)
                {
                    paramsIndex = 38;
                }
                else
                {
                    paramsIndex = 43;
                }
                // isHE adds 4 and useHighAudio adds 1 before quality is considered, and neither
                // reaches the fallback below.
                if (isHE != 0)
                {
                    paramsIndex = paramsIndex + 4;
                }
                else if (useHighAudio != 0)
                {
                    paramsIndex = paramsIndex + 1;
                }
                else
                {
                    if (0 <= iQuality && iQuality <= 2)
                    {
                        paramsIndex = paramsIndex + (iQuality + 1);
                    }
                    else if (13700000u <= maxBitrate)
                    {
                        paramsIndex = paramsIndex + 1;
                    }
                    else if (10000000u <= maxBitrate && maxBitrate < 13700000u)
                    {
                        paramsIndex = paramsIndex + 2;
                    }
                    else if (maxBitrate < 10000000u)
                    {
                        paramsIndex = paramsIndex + 3;
                    }
                    // Quality 3, or a maximum under 6,400,000, replaces the computed index with a
                    // bare base from the 186 to 201 set. That base is chosen only by fractional
                    // rate and multichannel, with no offset. Example: fractional, stereo,
                    // maxBitrate 5,000,000 ends at 191.
                    if (iQuality == 3 || maxBitrate < 6400000u)
                    {
                        if (isFractionalRate != 0)
                        {
                            if (isMultiChannel != 0)
                            {
                                paramsIndex = 186;
                            }
                            else
                            {
                                paramsIndex = 191;
                            }
                        }
                        else if (isMultiChannel != 0)
                        {
                            paramsIndex = 196;
                        }
                        else
                        {
                            paramsIndex = 201;
                        }
                    }
                }
            }
            else
            {
                // Without bPG the bases are 82, 86, 14, 18, 48 and 52. isHE still adds 4, and the
                // quality and tier rules match the bPG branch.
                if (isFractionalRate != 0)
                {
                    if (is24p != 0)
                    {
                        if (isMultiChannel != 0)
                        {
                            paramsIndex = 82;
                        }
                        else
                        {
                            paramsIndex = 86;
                        }
                    }
                    else if (isMultiChannel != 0)
                    {
                        paramsIndex = 14;
                    }
                    else
                    {
                        paramsIndex = 18;
                    }
                }
                else if (isMultiChannel != 0)
                {
                    paramsIndex = 48;
                }
                else
                {
                    paramsIndex = 52;
                }
                if (isHE != 0)
                {
                    paramsIndex = paramsIndex + 4;
                }
                else if (0 <= iQuality && iQuality <= 2)
                {
                    paramsIndex = paramsIndex + (iQuality + 1);
                }
                else if (13700000u <= maxBitrate)
                {
                    paramsIndex = paramsIndex + 1;
                }
                else if (10000000u <= maxBitrate && maxBitrate < 13700000u)
                {
                    paramsIndex = paramsIndex + 2;
                }
                else if (maxBitrate < 10000000u)
                {
                    paramsIndex = paramsIndex + 3;
                }
            }
        }
        else if (dwD1Type == 2u)
        {
            // D1 type 2 bases step by 3 over the type-4, multichannel and wide flags. The offset
            // comes from iQuality 0 to 2, then minQuality 1 to 3, then tiers at 6.7 and 3.2
            // million. Example: whole rate, no type-4 record, not wide, minQuality 2 gives 167 + 1
            // = 168.
            if (isFractionalRate != 0)
            {
                if (hasType4Item != 0)
                {
                    if (isMultiChannel != 0)
                    {
                        paramsIndex = 140;
                    }
                    else if (isWide != 0)
                    {
                        paramsIndex = 143;
                    }
                    else
                    {
                        paramsIndex = 146;
                    }
                }
                else if (isWide != 0)
                {
                    paramsIndex = 149;
                }
                else
                {
                    paramsIndex = 152;
                }
            }
            else if (hasType4Item != 0)
            {
                if (isMultiChannel != 0)
                {
                    paramsIndex = 155;
                }
                else if (isWide != 0)
                {
                    paramsIndex = 158;
                }
                else
                {
                    paramsIndex = 161;
                }
            }
            else if (isWide != 0)
            {
                paramsIndex = 164;
            }
            else
            {
                paramsIndex = 167;
            }
            if (0 <= iQuality && iQuality <= 2)
            {
                paramsIndex = paramsIndex + iQuality;
            }
            else if (minQuality != 65535u)
            {
                // A minQuality outside 1 to 3 leaves the base unchanged.
                if (minQuality == 1u)
                {
                    paramsIndex = paramsIndex;
                }
                else if (minQuality == 2u)
                {
                    paramsIndex = paramsIndex + 1;
                }
                else if (minQuality == 3u)
                {
                    paramsIndex = paramsIndex + 2;
                }
            }
            else if (6700000u <= maxBitrate)
            {
                paramsIndex = paramsIndex;
            }
            else if (3200000u <= maxBitrate && maxBitrate < 6700000u)
            {
                paramsIndex = paramsIndex + 1;
            }
            else if (maxBitrate < 3200000u)
            {
                paramsIndex = paramsIndex + 2;
            }
        }
        else if (dwD1Type == 0u)
        {
            // D1 type 0 has bases 2 apart and only two steps: iQuality 0 or 1, or else a maximum
            // of 7,500,000 or more adds 0 and less adds 1.
            if (isFractionalRate != 0)
            {
                if (isMultiChannel != 0)
                {
                    paramsIndex = 132;
                }
                else
                {
                    paramsIndex = 134;
                }
            }
            else if (isMultiChannel != 0)
            {
                paramsIndex = 136;
            }
            else
            {
                paramsIndex = 138;
            }
            if (0 <= iQuality && iQuality <= 1)
            {
                paramsIndex = paramsIndex + iQuality;
            }
            else if (7500000u <= maxBitrate)
            {
                paramsIndex = paramsIndex;
            }
            else if (maxBitrate < 7500000u)
            {
                paramsIndex = paramsIndex + 1;
            }
        }
        else
        {
            // Any other D1 type, including 1 from the 704 rule, uses bases 93 to 117 with the same
            // offset rules as type 2.
            if (isFractionalRate != 0)
            {
                if (hasType4Item != 0)
                {
                    if (isWide != 0)
                    {
                        paramsIndex = 93;
                    }
                    else
                    {
                        paramsIndex = 96;
                    }
                }
                else if (isWide != 0)
                {
                    paramsIndex = 99;
                }
                else
                {
                    paramsIndex = 102;
                }
            }
            else if (hasType4Item != 0)
            {
                if (isWide != 0)
                {
                    paramsIndex = 108;
                }
                else
                {
                    paramsIndex = 111;
                }
            }
            else if (isWide != 0)
            {
                paramsIndex = 114;
            }
            else
            {
                paramsIndex = 117;
            }
            if (0 <= iQuality && iQuality <= 2)
            {
                paramsIndex = paramsIndex + iQuality;
            }
            else if (minQuality != 65535u)
            {
                if (minQuality == 1u)
                {
                    paramsIndex = paramsIndex;
                }
                else if (minQuality == 2u)
                {
                    paramsIndex = paramsIndex + 1;
                }
                else if (minQuality == 3u)
                {
                    paramsIndex = paramsIndex + 2;
                }
            }
            else if (6700000u <= maxBitrate)
            {
                paramsIndex = paramsIndex;
            }
            else if (3200000u <= maxBitrate && maxBitrate < 6700000u)
            {
                paramsIndex = paramsIndex + 1;
            }
            else if (maxBitrate < 3200000u)
            {
                paramsIndex = paramsIndex + 2;
            }
        }
        // The outputs are written only when no branch returned early. A -1 from an early return
        // leaves them as they were.
        if (pbHE != null)
        {
            *pbHE = isHE;
        }
        if (pb24p != null)
        {
            *pb24p = is24p;
        }
        return paramsIndex;
    }

    /// <summary>
    /// Snaps fps/scale to one of eight standard pairs, writes the pair back through both pointers
    /// and returns the ratio computed before the rewrite. Rates strictly between 23 and 24, 29 and
    /// 30, or 59 and 60 become the 1001 forms, and exactly 24, 25, 30, 50 or 60 become the 1000
    /// forms. Example: 2997/100 is 29.97 and becomes 30000/1001. Anything else, including a zero
    /// scale whose ratio is infinity or NaN, becomes 1/1000.
    /// </summary>
    internal static double GetFrameRateEx(uint* pdwFps, uint* pdwFpsScale)
    {
        double frameRate = (double)*pdwFps / (double)*pdwFpsScale;
        if (23d < frameRate && frameRate < 24d)
        {
            *pdwFps = 24000;
            *pdwFpsScale = 1001;
        }
        else if (frameRate == 24d)
        {
            *pdwFps = 24000;
            *pdwFpsScale = 1000;
        }
        else if (frameRate == 25d)
        {
            *pdwFps = 25000;
            *pdwFpsScale = 1000;
        }
        else if (29d < frameRate && frameRate < 30d)
        {
            *pdwFps = 30000;
            *pdwFpsScale = 1001;
        }
        else if (frameRate == 30d)
        {
            *pdwFps = 30000;
            *pdwFpsScale = 1000;
        }
        else if (frameRate == 50d)
        {
            *pdwFps = 50000;
            *pdwFpsScale = 1000;
        }
        else if (59d < frameRate && frameRate < 60d)
        {
            *pdwFps = 60000;
            *pdwFpsScale = 1001;
        }
        else if (frameRate == 60d)
        {
            *pdwFps = 60000;
            *pdwFpsScale = 1000;
        }
        else
        {
            *pdwFps = 1;
            *pdwFpsScale = 1000;
        }
        return frameRate;
    }

    /// <summary>
    /// Stores only the pointer. The wide string must stay valid until the last WCharStr2CharStrGet,
    /// which reads through it.
    /// </summary>
    internal static WCharStr2CharStr* WCharStr2CharStrConstruct(WCharStr2CharStr* e, char* wStr)
    {
        *(char**)e = wStr;
        return e;
    }

    /// <summary>
    /// Empty because the buffer is inline and the wide string is not owned by this object.
    /// </summary>
    internal static void WCharStr2CharStrDestroy(WCharStr2CharStr* e)
    {
    }

    /// <summary>
    /// Converts with the ANSI code page into the 520-byte buffer after the string pointer. The buffer is zeroed first,
    /// and each call overwrites the text a previous call returned.
    /// </summary>
    internal static sbyte* WCharStr2CharStrGet(WCharStr2CharStr* e)
    {
        memset((byte*)e + sizeof(char*), 0, 520u);
        // A source length of -1 converts up to and including the terminator, and the destination
        // size of 520 matches the memset above.
        WideCharToMultiByte(0u, 0u, *(char**)e, -1, (sbyte*)((byte*)e + sizeof(char*)), 520, null, null);
        return (sbyte*)((byte*)e + sizeof(char*));
    }

    /// <summary>
    /// Sets the default field values. The vendor id goes into the 32-byte field at offset 0, and a
    /// null lpVenderID falls back to a string from LoadAnsiStringResource.
    /// </summary>
    internal static CMtvInfoStruct* CMtvInfoStructConstruct(CMtvInfoStruct* e, sbyte* lpVenderID)
    {
        // Offsets 32 to 35 are left as they were. Offsets 56, 60 and 84 start at -1, and 68 starts
        // at 2.
        byte* info = (byte*)e;
        *(int*)(info + 36) = 1;
        *(int*)(info + 40) = 0;
        *(int*)(info + 44) = 0;
        *(int*)(info + 56) = -1;
        *(int*)(info + 60) = -1;
        *(int*)(info + 64) = 0;
        *(int*)(info + 68) = 2;
        *(sbyte*)(info + 72) = 0;
        *(sbyte*)(info + 73) = 0;
        *(int*)(info + 76) = 0;
        *(int*)(info + 80) = 0;
        *(int*)(info + 84) = -1;
        *(int*)(info + 48) = 0;
        *(int*)(info + 52) = 0;
        if (lpVenderID != null)
        {
            CopyVendorId((a.dg*)e, lpVenderID);
        }
        else
        {
            CopyVendorId((a.dg*)e, LoadAnsiStringResource(256u));
        }
        return e;
    }

    internal static void CMtvInfoStructDestroy(CMtvInfoStruct* e)
    {
    }

    /// <summary>
    /// Frees the module handle at offset 0 when it is non-null. The slot itself is left unchanged.
    /// </summary>
    internal static void CMtvFileDestroy(CMtvFile* e)
    {
        if (*(void**)e != null)
        {
            FreeLibrary(*(HINSTANCE__**)e);
        }
    }

    /// <summary>
    /// The destination is taken to be 32 bytes including the terminator, so at most 31 characters
    /// fit.
    /// </summary>
    internal static int CopyVendorId(a.dg* _Dest, sbyte* _Source)
    {
        return strcpy_s((sbyte*)_Dest, 32u, _Source);
    }

    /// <summary>
    /// A null list pointer means empty, which CPowerCheckIniClear relies on.
    /// </summary>
    internal static CPowerCheckIni* CPowerCheckIniConstruct(CPowerCheckIni* e)
    {
        *(void**)e = null;
        return e;
    }

    internal static void CPowerCheckIniDestroy(CPowerCheckIni* e)
    {
        CPowerCheckIniClear(e);
    }

    /// <summary>
    /// Parses one "name=value" entry in place and returns the start of the next. The '=' is
    /// overwritten with a terminator, the name is copied to the start of playQuality and _wtoi of
    /// the value goes to offset 12. The scan does not stop at a terminator, so each entry must
    /// contain '='. Example: "High=9000\0Low=3000\0" stores "High" and 9000 and returns a pointer
    /// to "Low=3000".
    /// </summary>
    internal static char* ParseBitrate(char* bitrateLine, _PlayQuality* playQuality)
    {
        char* position = bitrateLine;
        while (*position != '=')
        {
            position = position + 1;
        }
        *position = '\0';
        wcscpy((char*)playQuality, bitrateLine);
        position = position + 1;
        *(int*)((byte*)playQuality + 12) = _wtoi(position);
        // Skips the value and its terminator. In a buffer of consecutive terminated entries this
        // lands on the next entry, or on the final empty string.
        return position + (wcslen(position) + 1u);
    }

    /// <summary>
    /// The list is a null-terminated array of _PlayQuality pointers. Each element and then the
    /// array are released with delete, and the slot is nulled, so a second Clear does nothing.
    /// </summary>
    internal static void CPowerCheckIniClear(CPowerCheckIni* e)
    {
        if (*(void**)e != null)
        {
            _PlayQuality** qualities = *(_PlayQuality***)e;
            for (_PlayQuality** current = qualities; *current != null; current = current + 1)
            {
                delete(*current);
            }
            delete(qualities);
            *(void**)e = null;
        }
    }

    /// <summary>
    /// Builds the editor form from command-line switches and runs it. Returns -1 without showing
    /// anything when no usable -c input was given, and 0 once the form closes.
    /// </summary>
    [STAThread]
    internal static int main(string[] args)
    {
        int result;
        Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor editor;
        // Both calls must come before the first window is created, since
        // SetCompatibleTextRenderingDefault throws InvalidOperationException after that.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        string presetOutputFolder = null;
        bool usePostfix = false;
        int inputFileType = 0;
        Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor.VideoClip.SelectType editType = Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor.VideoClip.SelectType.Saved;
        bool youTubeMode = false;
        // -1 in maxSaveSeconds, numMaxCreateFile and the two hwInfo versions means the switch was
        // not given.
        int maxSaveSeconds = -1;
        bool showInTaskbar = false;
        int numMaxCreateFile = -1;
        HWND__* parentWindowHandle = null;
        uint notifyShowMessage = 0u;
        bool topMost = false;
        bool neverShowIIS = false;
        // No switch sets this, so the editor receives a default-constructed range.
        Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor.SceneTimeRange inputTimeRange = new Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor.SceneTimeRange();
        bool createResultListOnly = false;
        bool useFileNameAsTitle = false;
        bool createMPDFile = false;
        int editFrameUnit = 0;
        string hwInfoAppName = null;
        int hwInfoMajorVer = -1;
        int hwInfoMinorVer = -1;
        string inputFileName = null;
        string outputListFileName = null;
        for (int index = 0; index < args.Length; index = index + 1)
        {
            // A switch starts with '-' or '/' and is recognized by its second character alone, so
            // "-config" acts as -c. Other arguments and unknown letters are ignored. An empty
            // argument or a lone "-" throws IndexOutOfRangeException.
            if (args[index][0] == '-' || args[index][0] == '/')
            {
                switch (args[index][1])
                {
                    case '2':
                        createMPDFile = true;
                        break;
                    // Switches that take values read the following argument and move index past
                    // it. A missing value throws IndexOutOfRangeException, and a non-numeric one
                    // throws FormatException from Parse. -c is the only switch that sets
                    // inputFileType.
                    case 'c':
                        inputFileType = 1;
                        index = index + 1;
                        inputFileName = args[index];
                        break;
                    // -d, -r and -y all set the edit type, and the last of them on the command
                    // line wins. -d and -r also clear youTubeMode.
                    case 'd':
                        editType = Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor.VideoClip.SelectType.Deleted;
                        youTubeMode = false;
                        break;
                    case 'f':
                        index = index + 1;
                        presetOutputFolder = args[index];
                        break;
                    case 'g':
                        index = index + 1;
                        editFrameUnit = int.Parse(args[index]);
                        break;
                    // -h takes three values: an application name and then two integer version
                    // numbers.
                    case 'h':
                        index = index + 1;
                        hwInfoAppName = args[index];
                        index = index + 1;
                        hwInfoMajorVer = int.Parse(args[index]);
                        index = index + 1;
                        hwInfoMinorVer = int.Parse(args[index]);
                        break;
                    case 'i':
                        neverShowIIS = true;
                        break;
                    case 'l':
                        createResultListOnly = true;
                        break;
                    case 'm':
                        index = index + 1;
                        notifyShowMessage = uint.Parse(args[index]);
                        break;
                    case 'n':
                        index = index + 1;
                        numMaxCreateFile = int.Parse(args[index]);
                        break;
                    case 'o':
                        index = index + 1;
                        outputListFileName = args[index];
                        break;
                    case 'p':
                        usePostfix = true;
                        break;
                    case 'r':
                        editType = Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor.VideoClip.SelectType.Saved;
                        youTubeMode = false;
                        break;
                    case 't':
                        showInTaskbar = true;
                        break;
                    case 'u':
                        useFileNameAsTitle = true;
                        break;
                    case 'w':
                        index = index + 1;
                        // The handle is parsed as a pointer-sized number (64-bit handles fit).
                        parentWindowHandle = (HWND__*)(nint)long.Parse(args[index]);
                        // The message defaults to 1147 unless an earlier -m gave one. A later -m
                        // still overrides it.
                        if (notifyShowMessage == 0u)
                        {
                            notifyShowMessage = 1147u;
                        }
                        break;
                    case 'x':
                        index = index + 1;
                        maxSaveSeconds = int.Parse(args[index]);
                        break;
                    // -y sets 600 seconds only when no -x came before it; a later -x still
                    // replaces the value.
                    case 'y':
                        editType = Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor.VideoClip.SelectType.Deleted;
                        youTubeMode = true;
                        if (maxSaveSeconds < 0)
                        {
                            maxSaveSeconds = 600;
                        }
                        break;
                    case 'z':
                        topMost = true;
                        break;
                }
            }
        }
        // -c sets inputFileType to 1, so this test fails only when -c was not given or its
        // argument was empty.
        if (inputFileType == 0 || string.IsNullOrEmpty(inputFileName))
        {
            result = -1;
        }
        else
        {
            editor = new Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor();
            editor.EditType = editType;
            editor.YouTubeMode = youTubeMode;
            editor.MaxSaveSeconds = maxSaveSeconds;
            editor.NeverShowIIS = neverShowIIS;
            editor.InputFileType = inputFileType;
            editor.InputFileName = inputFileName;
            editor.OutputListFileName = outputListFileName;
            editor.PresetOutputFolder = presetOutputFolder;
            editor.UsePostfix = usePostfix;
            editor.NumMaxCreateFile = numMaxCreateFile;
            editor.ShowInTaskbar = showInTaskbar;
            editor.TopMost = topMost;
            editor.ParentWindowHandle = parentWindowHandle;
            editor.NotifyShowMessage = notifyShowMessage;
            editor.StartPosition = FormStartPosition.CenterScreen;
            editor.EditFrameUnit = editFrameUnit;
            editor.InputTimeRange = inputTimeRange;
            editor.CreateResultListOnly = createResultListOnly;
            editor.UseFileNameAsTitle = useFileNameAsTitle;
            editor.CreateMPDFile = createMPDFile;
            editor.HwInfoAppName = hwInfoAppName;
            editor.HwInfoMajorVer = hwInfoMajorVer;
            editor.HwInfoMinorVer = hwInfoMinorVer;
            // Run blocks until the form closes. Whatever the editor did, the return code is 0.
            Application.Run(editor);
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Besides nulling its own pointer, this resets the shared loader static.
    /// </summary>
    internal static Lorvolin.DORTALOR.DORVORO.DORVOTIA.CContentInfoWriterWrapper* ContentInfoWriterWrapperConstruct(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CContentInfoWriterWrapper* e)
    {
        contentInfoWriterLoader = null;
        *(void**)e = null;
        return e;
    }

    /// <summary>
    /// Both pointer-sized slots start null. The other wrapper constructors below follow the same
    /// pattern.
    /// </summary>
    internal static Lorvolin.DORTALOR.DORVORO.DORVOTIA.CStreamCreatorWrapper* StreamCreatorWrapperConstruct(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CStreamCreatorWrapper* e)
    {
        *(void**)e = null;
        *(void**)((byte*)e + sizeof(void*)) = null;
        return e;
    }

    /// <summary>
    /// Bit 0 of flags selects whether the memory is also deleted after teardown. Without it, only the
    /// teardown runs. The same rule holds for the other DeletingDestroy methods.
    /// </summary>
    internal static void* DllLoaderDeletingDestroy(CDllLoader* e, uint flags)
    {
        DllLoaderUnload(e);
        if ((flags & 1u) != 0u)
        {
            delete(e);
        }
        // e is returned even when bit 0 deleted it, so a caller may compare the pointer but must
        // not read through it.
        return e;
    }

    internal static void* ContentInfoWriterWrapperDeletingDestroy(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CContentInfoWriterWrapper* e, uint flags)
    {
        ContentInfoWriterWrapperDestroy(e);
        if ((flags & 1u) != 0u)
        {
            delete(e);
        }
        return e;
    }

    internal static Lorvolin.DORTALOR.DORVORO.DORVOTIA.CContStreamPlayerWrapper* ContStreamPlayerWrapperConstruct(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CContStreamPlayerWrapper* e)
    {
        *(void**)e = null;
        *(void**)((byte*)e + sizeof(void*)) = null;
        return e;
    }

    internal static int StreamInfoReaderWrapperCreate(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CStreamInfoReaderWrapper* e)
    {
        // Uses CLSID_StreamInfoReader_ContentInfo. The overload that takes a _GUID lets callers
        // choose another class, such as CLSID_StreamInfoReader_Stream.
        return CreateStreamInfoReader(e, CLSID_StreamInfoReader_ContentInfo);
    }

    internal static Lorvolin.DORTALOR.DORVORO.DORVOTIA.CStreamInfoReaderWrapper* StreamInfoReaderWrapperConstruct(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CStreamInfoReaderWrapper* e)
    {
        *(void**)e = null;
        *(void**)((byte*)e + sizeof(void*)) = null;
        return e;
    }

    internal static int StreamInfoReaderWrapperCreate(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CStreamInfoReaderWrapper* e, _GUID guid)
    {
        return CreateStreamInfoReader(e, guid);
    }

    internal static Lorvolin.DORTALOR.DORVORO.DORVOTIA.CContentInfoReaderWrapper* ContentInfoReaderWrapperConstruct(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CContentInfoReaderWrapper* e)
    {
        contentInfoReaderLoader = null;
        *(void**)e = null;
        return e;
    }

    internal static void InitYesNoMaybeNo8()
    {
        yesNoMaybeNo8 = vc_attributes.YesNoMaybe.No;
    }

    internal static void InitYesNoMaybeYes8()
    {
        yesNoMaybeYes8 = vc_attributes.YesNoMaybe.Yes;
    }

    internal static void InitYesNoMaybeMaybe8()
    {
        yesNoMaybeMaybe8 = vc_attributes.YesNoMaybe.Maybe;
    }

    internal static void InitAccessNoAccess8()
    {
        accessNoAccess8 = vc_attributes.AccessType.NoAccess;
    }

    internal static void InitAccessRead8()
    {
        accessRead8 = vc_attributes.AccessType.Read;
    }

    internal static void InitAccessWrite8()
    {
        accessWrite8 = vc_attributes.AccessType.Write;
    }

    internal static void InitAccessReadWrite8()
    {
        accessReadWrite8 = vc_attributes.AccessType.ReadWrite;
    }

    internal static void* ContentInfoReaderWrapperDeletingDestroy(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CContentInfoReaderWrapper* e, uint flags)
    {
        ContentInfoReaderWrapperDestroy(e);
        if ((flags & 1u) != 0u)
        {
            delete(e);
        }
        return e;
    }

    internal static void* StreamInfoReaderWrapperDeletingDestroy(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CStreamInfoReaderWrapper* e, uint flags)
    {
        StreamInfoReaderWrapperDestroy(e);
        if ((flags & 1u) != 0u)
        {
            delete(e);
        }
        return e;
    }

    internal static void* CPowerCheckIniDeletingDestroy(CPowerCheckIni* e, uint flags)
    {
        CPowerCheckIniDestroy(e);
        if ((flags & 1u) != 0u)
        {
            delete(e);
        }
        return e;
    }

    internal static void* ContStreamPlayerWrapperDeletingDestroy(Lorvolin.DORTALOR.DORVORO.DORVOTIA.CContStreamPlayerWrapper* e, uint flags)
    {
        ContStreamPlayerWrapperDestroy(e);
        if ((flags & 1u) != 0u)
        {
            delete(e);
        }
        return e;
    }

    /// <summary>
    /// Each Trans method converts the magnitude and then restores the sign, so rounding is half
    /// away from zero and f(-x) equals -f(x). Here ticks are multiplied by 9/1000 and rounded.
    /// Example: 10,000,000 gives 90,000; 55 gives 0 and 56 gives 1.
    /// </summary>
    internal static long Trans100nsecTo90kHz(long ll100nsec)
    {
        long value;
        if (ll100nsec < 0L)
        {
            value = ll100nsec * -1L;
        }
        else
        {
            value = ll100nsec;
        }
        value = value * 9L;
        value = (value + 500L) / 1000L;
        long result;
        if (ll100nsec < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Multiplies ticks by 27/10 and rounds. Example: 10,000,000 gives 27,000,000, and 1 gives (27
    /// + 5) / 10 = 3.
    /// </summary>
    internal static long Trans100nsecTo27MHz(long ll100nsec)
    {
        long value;
        if (ll100nsec < 0L)
        {
            value = ll100nsec * -1L;
        }
        else
        {
            value = ll100nsec;
        }
        value = value * 27L;
        value = (value + 5L) / 10L;
        long result;
        if (ll100nsec < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Divides by 300, rounding half away from zero. Example: 27,000,000 gives 90,000; 450 gives
    /// 600 / 300 = 2, and 449 gives 1.
    /// </summary>
    internal static long Trans27MHzTo90kHz(long ll27MHz)
    {
        long value;
        if (ll27MHz < 0L)
        {
            value = (ll27MHz * -1L + 150L) / 300L;
            value = value * -1L;
        }
        else
        {
            value = (ll27MHz + 150L) / 300L;
        }
        return value;
    }

    /// <summary>
    /// Multiplies by 10000/90 and rounds. Example: 90,000 gives 10,000,000, and 1 gives (10,000 +
    /// 45) / 90 = 111.
    /// </summary>
    internal static long Trans90kHzTo100nsec(long ll90kHz)
    {
        long value;
        if (ll90kHz < 0L)
        {
            value = ll90kHz * -1L;
        }
        else
        {
            value = ll90kHz;
        }
        value = value * 10000L;
        value = (value + 45L) / 90L;
        long result;
        if (ll90kHz < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Multiplies frames by 10,000,000 and by dwFpsScale, adds (dwFps + 1) / 2 and divides by
    /// dwFps; a zero dwFps throws DivideByZeroException. Example: 30 frames at 30000/1001 give
    /// (300,300,000,000 + 15,000) / 30,000 = 10,010,000.
    /// </summary>
    internal static long TransFrameTo100nsec(long llFrame, uint dwFps, uint dwFpsScale)
    {
        long value;
        if (llFrame < 0L)
        {
            value = llFrame * -1L;
        }
        else
        {
            value = llFrame;
        }
        long half = dwFps + 1u >> 1;
        value = value * 10000000L;
        value = value * dwFpsScale;
        value = (value + half) / dwFps;
        long result;
        if (llFrame < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// The inverse of TransFrameTo100nsec, with the same half-up rounding. Example: 10,010,000 at
    /// 30000/1001 gives (300,300,000,000 + 5,005,000,000) / 10,010,000,000 = 30.
    /// </summary>
    internal static long Trans100nsecToFrame(long llTime, uint dwFps, uint dwFpsScale)
    {
        long value;
        if (llTime < 0L)
        {
            value = llTime * -1L;
        }
        else
        {
            value = llTime;
        }
        long half = dwFpsScale * 10000000L + 1L >> 1;
        value = value * dwFps;
        value = (value + half) / (dwFpsScale * 10000000L);
        long result;
        if (llTime < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Example: 1 frame at 30000/1001 gives (90,090,000 + 15,000) / 30,000 = 3003.
    /// </summary>
    internal static long TransFrameTo90kHz(long llFrame, uint dwFps, uint dwFpsScale)
    {
        long value;
        if (llFrame < 0L)
        {
            value = llFrame * -1L;
        }
        else
        {
            value = llFrame;
        }
        long half = dwFps + 1u >> 1;
        value = value * 90000L;
        value = value * dwFpsScale;
        value = (value + half) / dwFps;
        long result;
        if (llFrame < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Example: 3003 at 30000/1001 gives (90,090,000 + 45,045,000) / 90,090,000 = 1, recovering the
    /// single frame.
    /// </summary>
    internal static long Trans90kHzToFrame(long llTime, uint dwFps, uint dwFpsScale)
    {
        long value;
        if (llTime < 0L)
        {
            value = llTime * -1L;
        }
        else
        {
            value = llTime;
        }
        long half = dwFpsScale * 90000L + 1L >> 1;
        value = value * dwFps;
        value = (value + half) / (dwFpsScale * 90000L);
        long result;
        if (llTime < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Example: 1 frame at 24000/1001 gives (45,045,000 + 12,000) / 24,000 = 1877.
    /// </summary>
    internal static long TransFrameTo45kHz(long llFrame, uint dwFps, uint dwFpsScale)
    {
        long value;
        if (llFrame < 0L)
        {
            value = llFrame * -1L;
        }
        else
        {
            value = llFrame;
        }
        long half = dwFps + 1u >> 1;
        value = value * 45000L;
        value = value * dwFpsScale;
        value = (value + half) / dwFps;
        long result;
        if (llFrame < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Example: 1877 at 24000/1001 gives (45,048,000 + 22,522,500) / 45,045,000 = 1.
    /// </summary>
    internal static long Trans45kHzToFrame(long llTime, uint dwFps, uint dwFpsScale)
    {
        long value;
        if (llTime < 0L)
        {
            value = llTime * -1L;
        }
        else
        {
            value = llTime;
        }
        long half = dwFpsScale * 45000L + 1L >> 1;
        value = value * dwFps;
        value = (value + half) / (dwFpsScale * 45000L);
        long result;
        if (llTime < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Rounds using half of dwSamplePerSec. Example: 48,000 samples at 48,000 per second give
    /// 10,000,000, and 1 sample gives (10,000,000 + 24,000) / 48,000 = 208.
    /// </summary>
    internal static long TransSampleTo100nsec(long llSampleNum, uint dwSamplePerSec)
    {
        long value;
        if (llSampleNum < 0L)
        {
            value = llSampleNum * -1L;
        }
        else
        {
            value = llSampleNum;
        }
        value = value * 10000000L;
        value = (value + (dwSamplePerSec >> 1)) / dwSamplePerSec;
        long result;
        if (llSampleNum < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Example: 1 sample at 48,000 per second gives (90,000 + 24,000) / 48,000 = 2.
    /// </summary>
    internal static long TransSampleTo90kHz(long llSampleNum, uint dwSamplePerSec)
    {
        long value;
        if (llSampleNum < 0L)
        {
            value = llSampleNum * -1L;
        }
        else
        {
            value = llSampleNum;
        }
        value = value * 90000L;
        value = (value + (dwSamplePerSec >> 1)) / dwSamplePerSec;
        long result;
        if (llSampleNum < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Example: 10,000,000 at 48,000 gives 48,000, and 104 ticks give (4,992,000 + 5,000,000) /
    /// 10,000,000 = 0.
    /// </summary>
    internal static long Trans100nsecToSample(long ll100nsec, uint dwSamplePerSec)
    {
        long value;
        if (ll100nsec < 0L)
        {
            value = ll100nsec * -1L;
        }
        else
        {
            value = ll100nsec;
        }
        value = value * dwSamplePerSec;
        value = (value + 5000000L) / 10000000L;
        long result;
        if (ll100nsec < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Example: 90,000 at 44,100 per second gives 44,100.
    /// </summary>
    internal static long Trans90kHzToSample(long ll90kHz, uint dwSamplePerSec)
    {
        long value;
        if (ll90kHz < 0L)
        {
            value = ll90kHz * -1L;
        }
        else
        {
            value = ll90kHz;
        }
        value = value * dwSamplePerSec;
        value = (value + 45000L) / 90000L;
        long result;
        if (ll90kHz < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Example: 1 frame at 30000/1001 gives (27,027,000,000 + 15,000) / 30,000 = 900,900.
    /// </summary>
    internal static long TransFrameTo27MHz(long llFrame, uint dwFps, uint dwFpsScale)
    {
        long value;
        if (llFrame < 0L)
        {
            value = llFrame * -1L;
        }
        else
        {
            value = llFrame;
        }
        long half = dwFps + 1u >> 1;
        value = value * 27000000L;
        value = value * dwFpsScale;
        value = (value + half) / dwFps;
        long result;
        if (llFrame < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Truncates the magnitude, so negative times also move toward zero. Example: 10,009,999 at
    /// 30000/1001 gives 300,299,970,000 / 10,010,000,000 = 29, and -10,009,999 gives -29.
    /// </summary>
    internal static long Trans100nsecToFrameRoundDown(long llTime, uint dwFps, uint dwFpsScale)
    {
        long value;
        if (llTime < 0L)
        {
            value = llTime * -1L;
        }
        else
        {
            value = llTime;
        }
        value = value * dwFps;
        value = value / (dwFpsScale * 10000000L);
        long result;
        if (llTime < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Adds the divisor minus 1 before dividing. Example: at 30000/1001, 10,009,999 gives 30,
    /// 10,010,000 stays 30 rather than 31, and a single tick already gives 1.
    /// </summary>
    internal static long Trans100nsecToFrameRoundUp(long llTime, uint dwFps, uint dwFpsScale)
    {
        long value;
        if (llTime < 0L)
        {
            value = llTime * -1L;
        }
        else
        {
            value = llTime;
        }
        long roundUp = dwFpsScale * 10000000L - 1L;
        value = value * dwFps;
        value = (value + roundUp) / (dwFpsScale * 10000000L);
        long result;
        if (llTime < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Multiplies ticks by 45/10000 and rounds. Example: 10,000,000 gives 45,000; 111 gives (4,995
    /// + 5,000) / 10,000 = 0, and 112 gives 1.
    /// </summary>
    internal static long Trans100nsecTo45kHz(long ll100nsec)
    {
        long value;
        if (ll100nsec < 0L)
        {
            value = ll100nsec * -1L;
        }
        else
        {
            value = ll100nsec;
        }
        value = value * 45L;
        value = (value + 5000L) / 10000L;
        long result;
        if (ll100nsec < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Multiplies by 20000/90 and rounds. Example: 45,000 gives 10,000,000, and 1 gives (20,000 +
    /// 45) / 90 = 222.
    /// </summary>
    internal static long Trans45kHzTo100nsec(long ll45kHz)
    {
        long value;
        if (ll45kHz < 0L)
        {
            value = ll45kHz * -1L;
        }
        else
        {
            value = ll45kHz;
        }
        value = value * 20000L;
        value = (value + 45L) / 90L;
        long result;
        if (ll45kHz < 0L)
        {
            result = value * -1L;
        }
        else
        {
            result = value;
        }
        return result;
    }
}
