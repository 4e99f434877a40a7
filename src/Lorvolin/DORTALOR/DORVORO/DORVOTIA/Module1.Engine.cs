// Module1's glue to the media engine stand-in (readers, player, frame grabs, real file names,
// teardowns) and the C runtime start-up members Module1.cs calls.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorvolin.DORTALOR.DORVORO.DORVOTIA;

internal unsafe partial class Module1
{
    /// <summary>HRESULT E_NOTIMPL: what the unreached reader creation (CreateStreamInfoReader) returns.</summary>
    internal const int E_NOTIMPL = unchecked((int)0x80004001);

    // ---- Media engine: the stand-in (stubs/MediaEngine). A wrapper's interface pointer is a
    // GCHandle to the engine object: one MediaEngine.Scene serves as both the content-info and the
    // stream-info reader of a scene, a MediaEngine.Player as the player. ----

    /// <summary>HRESULT E_POINTER: a wrapper whose engine object is not there.</summary>
    internal const int E_POINTER = unchecked((int)0x80004003);

    /// <summary>A new handle to an engine object, kept as a wrapper's interface pointer.</summary>
    internal static void* EngineHandle(object engineObject) => (void*)GCHandle.ToIntPtr(GCHandle.Alloc(engineObject));

    /// <summary>The engine object behind a wrapper's interface pointer; null for none.</summary>
    internal static object EngineObject(void* handle) => handle == null ? null : GCHandle.FromIntPtr((IntPtr)handle).Target;

    internal static void FreeEngineHandle(ref void* handle)
    {
        if (handle != null) GCHandle.FromIntPtr((IntPtr)handle).Free();
        handle = null;
    }

    /// <summary>Opens a scene of a recording: its content-info and stream-info readers.</summary>
    internal static void OpenScene(MediaEngine.Scene scene, ref CContentInfoReaderWrapper* content, ref CStreamInfoReaderWrapper* stream)
    {
        content = ContentInfoReaderWrapperConstruct((CContentInfoReaderWrapper*)@new((nuint)sizeof(CContentInfoReaderWrapper)));
        content->reader = EngineHandle(scene);
        stream = StreamInfoReaderWrapperConstruct((CStreamInfoReaderWrapper*)@new((nuint)sizeof(CStreamInfoReaderWrapper)));
        stream->reader = EngineHandle(scene);
    }

    /// <summary>Creates the player; it shows its frames in window.</summary>
    internal static CContStreamPlayerWrapper* CreateContStreamPlayer(System.Windows.Forms.Control window)
    {
        CContStreamPlayerWrapper* e = ContStreamPlayerWrapperConstruct((CContStreamPlayerWrapper*)@new((nuint)sizeof(CContStreamPlayerWrapper)));
        e->player = EngineHandle(new MediaEngine.Player(window));
        return e;
    }

    /// <summary>Grabs the frame at t100ns (a time of the scene's stream; set to the frame's own time)
    /// as an HBITMAP of w x h; 0 ok. The caller DeleteObjects it.</summary>
    internal static int GetFrameBitmap(CStreamInfoReaderWrapper* reader, ref long t100ns, uint w, uint h, ref HBITMAP__* bitmap)
    {
        bitmap = null;
        if (reader == null || !(EngineObject(reader->reader) is MediaEngine.Scene scene)) return E_POINTER;
        using (System.Drawing.Bitmap frame = scene.GetFrameBitmap(ref t100ns, (int)w, (int)h))
            bitmap = (HBITMAP__*)frame.GetHbitmap();
        return 0;
    }

    /// <summary>Real (recorded) file of a scene's content: index 0 is the scene's own file, the next
    /// ones those of the scenes after it; null when unknown.</summary>
    internal static string GetRealFileName(CContentInfoReaderWrapper* reader, uint index)
    {
        if (reader == null || !(EngineObject(reader->reader) is MediaEngine.Scene scene)) return null;
        int i = scene.Index + (int)index;
        return i < scene.Owner.Scenes.Count ? scene.Owner.GetRealFileName(i) : null;
    }

    /// <summary>Creates the stream-info reader of class guid into e; 0 ok. Unreached: the stand-in's
    /// readers are opened per scene by OpenScene.</summary>
    internal static int CreateStreamInfoReader(CStreamInfoReaderWrapper* e, _GUID guid)
    {
        return E_NOTIMPL;
    }

    /// <summary>Teardowns: release the engine objects a wrapper holds.</summary>
    internal static void ContStreamPlayerWrapperDestroy(CContStreamPlayerWrapper* e)
    {
        (EngineObject(e->player) as IDisposable)?.Dispose();
        FreeEngineHandle(ref e->player);
        e->loader = null;
    }
    internal static void ContentInfoReaderWrapperDestroy(CContentInfoReaderWrapper* e) => FreeEngineHandle(ref e->reader);
    internal static void StreamInfoReaderWrapperDestroy(CStreamInfoReaderWrapper* e) { FreeEngineHandle(ref e->reader); e->loader = null; }

    // ---- C runtime start-up (unreached by the application) ----

    private static sbyte* emptyAnsi;
    private static object moduleLock;
    private static readonly List<IntPtr> exitCallbacks = new List<IntPtr>();

    /// <summary>ANSI string resource id; no string table here, so always the empty string.</summary>
    internal static sbyte* LoadAnsiStringResource(uint id)
    {
        if (emptyAnsi == null) { emptyAnsi = (sbyte*)Marshal.AllocHGlobal(1); *emptyAnsi = 0; }
        return emptyAnsi;
    }

    internal static void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* e) { }
    internal static void StoreLockObject(object value) => moduleLock = value;
    internal static object GetLockObject() => moduleLock;
    internal static void ReleaseLockObject() => moduleLock = null;

    internal static int _atexit_m_appdomain(delegate*<void> function)
    {
        lock (exitCallbacks) exitCallbacks.Add((IntPtr)function);
        return 0;
    }

    /// <summary>Runs the registered exit callbacks, last registered first, once.</summary>
    internal static void _app_exit_callback()
    {
        IntPtr[] callbacks;
        lock (exitCallbacks) { callbacks = exitCallbacks.ToArray(); exitCallbacks.Clear(); }
        for (int i = callbacks.Length - 1; i >= 0; i--) ((delegate*<void>)callbacks[i])();
    }

    internal static void __clean_type_info_names() { }
}
