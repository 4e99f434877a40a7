// Members of Module1 that the decompiled tree calls but does not contain.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorvolin.DORTALOR.DORVORO.DORVOTIA;

internal unsafe partial class Module1
{
    /// <summary>HRESULT E_NOTIMPL: what the media-engine entry points return until one is wired.</summary>
    internal const int E_NOTIMPL = unchecked((int)0x80004001);

    // ---- Media engine (its loader is absent from the tree) ----

    /// <summary>Grabs the frame at t100ns as an HBITMAP of w x h; 0 ok. The caller DeleteObjects it.</summary>
    internal static int GetFrameBitmap(CStreamInfoReaderWrapper* reader, ref long t100ns, uint w, uint h, ref HBITMAP__* bitmap)
    {
        // media engine: wired in the loading step
        bitmap = null;
        return E_NOTIMPL;
    }

    /// <summary>Same as GetFrameBitmap (the in/out picture's grab).</summary>
    internal static int jkg(CStreamInfoReaderWrapper* reader, ref long t100ns, uint w, uint h, ref HBITMAP__* bitmap) =>
        GetFrameBitmap(reader, ref t100ns, w, h, ref bitmap);

    /// <summary>Real (recorded) file name of the content's index-th stream; null when unknown.</summary>
    internal static string GetRealFileName(CContentInfoReaderWrapper* reader, uint index)
    {
        // media engine: wired in the loading step
        return null;
    }

    /// <summary>Tears the writer down and deletes it (flags bit 0), as its deleting destructor.</summary>
    internal static void* DeleteContentInfoWriter(CContentInfoWriterWrapper* writer, uint flags) =>
        ContentInfoWriterWrapperDeletingDestroy(writer, flags);

    internal static int EnumContRealFile(IContentInfoBase* info, delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int> callback, void* userData)
    {
        // media engine: wired in the loading step
        return E_NOTIMPL;
    }

    internal static int EnumContRelationalFile(IContentInfoBase* info, delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int> callback, void* userData)
    {
        // media engine: wired in the loading step
        return E_NOTIMPL;
    }

    /// <summary>Creates the stream-info reader of class guid into e; 0 ok.</summary>
    internal static int jjn(CStreamInfoReaderWrapper* e, _GUID guid)
    {
        // media engine: wired in the loading step
        return E_NOTIMPL;
    }

    /// <summary>Teardowns: release the engine objects a wrapper holds (none until the engine is wired).</summary>
    internal static void jjc(CContentInfoWriterWrapper* e) { /* media engine: wired in the loading step */ e->writer = null; }
    internal static void jmt(CContStreamPlayerWrapper* e) { /* media engine: wired in the loading step */ e->player = null; e->loader = null; }
    internal static void jku(CContentInfoReaderWrapper* e) { /* media engine: wired in the loading step */ e->reader = null; }
    internal static void jkw(CStreamInfoReaderWrapper* e) { /* media engine: wired in the loading step */ e->reader = null; e->loader = null; }

    // ---- C runtime start-up (unreached by the application) ----

    private static sbyte* emptyAnsi;
    private static object moduleLock;
    private static readonly List<IntPtr> exitCallbacks = new List<IntPtr>();

    /// <summary>ANSI string resource id; no string table here, so always the empty string.</summary>
    internal static sbyte* jgc(uint id)
    {
        if (emptyAnsi == null) { emptyAnsi = (sbyte*)Marshal.AllocHGlobal(1); *emptyAnsi = 0; }
        return emptyAnsi;
    }

    internal static void jcc(b.LanguageSupport* e) { }
    internal static void jdh(object value) => moduleLock = value;
    internal static object jdi() => moduleLock;
    internal static void jdj() => moduleLock = null;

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
