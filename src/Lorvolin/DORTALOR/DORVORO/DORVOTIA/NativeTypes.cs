// Native structs and handles that Module1.cs and the editor name. Layouts follow the offsets the
// code uses, with every pointer a real pointer-sized field, so they hold on 64-bit Mono.
using System.Runtime.InteropServices;

// ---- Win32 handles and structs (global, as Module1 names them) ----
public struct HWND__ { public int unused; }
public struct HBITMAP__ { public int unused; }
public struct HINSTANCE__ { public int unused; }
public struct HRSRC__ { public int unused; }
[StructLayout(LayoutKind.Sequential)]
public struct _SYSTEMTIME { public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; }
[StructLayout(LayoutKind.Sequential)]
public unsafe struct _GUID { public uint Data1; public ushort Data2, Data3; public fixed byte Data4[8]; }
public struct _FILETIME { public uint dwLowDateTime, dwHighDateTime; }
public struct _ULARGE_INTEGER { public ulong QuadPart; }
public struct _SECURITY_ATTRIBUTES { }
public struct _WIN32_FIND_DATAW { }
public enum _GET_FILEEX_INFO_LEVELS { GetFileExInfoStandard, GetFileExMaxInfoLevel }
public struct _VCS_PL_FILE_INFO { }
public struct _VCS_PL_MAIN_INFO { }
public struct _VCS_PL_MCHAP_INFO { }
public struct _VCS_PL_ACHAP_INFO { }
public struct tagACTCTXW { }
public struct _EXCEPTION_POINTERS { }

// ---- Media engine data (global) ----
/// <summary>Content-info interface of the media engine; opaque.</summary>
public struct IContentInfoBase { }
public struct _CI_REALSTREAM_LINK_ELEMENT_GET { }
public struct _CI_RELATIONALFILE_LINK_ELEMENT_GET { }

/// <summary>Play-quality table: a null-terminated array of entries at +0.</summary>
public unsafe struct CPowerCheckIni { public _PlayQuality** qualities; }

/// <summary>One play-quality entry: its name (6 UTF-16 chars) at +0, its bit rate at +12.</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public unsafe struct _PlayQuality { [FieldOffset(0)] public fixed char name[6]; [FieldOffset(12)] public int bitrate; }

/// <summary>Encoder parameter item, 88 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 88)]
public struct _SIR_ITEM { }

/// <summary>.mtv information: vendor id (32 chars of ANSI) at +0, fields up to +87.</summary>
[StructLayout(LayoutKind.Sequential, Size = 88)]
public unsafe struct CMtvInfoStruct { public fixed sbyte venderId[32]; }

public unsafe struct CMtvFile { public HINSTANCE__* module; }

/// <summary>Engine DLL loader: module handle, then its factory entry.</summary>
public unsafe struct CDllLoader { public HINSTANCE__* module; public void* entry; }

/// <summary>UTF-16 to ANSI converter: the source pointer, then a 520-byte buffer.</summary>
public unsafe struct WCharStr2CharStr { public char* source; public fixed sbyte buffer[520]; }

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    /// <summary>Player of a joined play list: its loader, then the player interface.</summary>
    public unsafe struct CContStreamPlayerWrapper { public void* loader; public void* player; }

    /// <summary>Stream-info reader: its loader, then the reader interface.</summary>
    public unsafe struct CStreamInfoReaderWrapper { public void* loader; public void* reader; }

    /// <summary>Content-info reader: the interface at +0 (an IContentInfoBase).</summary>
    public unsafe struct CContentInfoReaderWrapper { public void* reader; }

    /// <summary>Content-info writer: the interface at +0 (an IContentInfoBase).</summary>
    public unsafe struct CContentInfoWriterWrapper { public void* writer; }

    /// <summary>Stream creator: its loader, then the creator interface.</summary>
    public unsafe struct CStreamCreatorWrapper { public void* loader; public void* creator; }

    /// <summary>
    /// One range handed to the save dialog: the scene's content-info reader interface, then the
    /// range's begin and end stream times. 24 bytes on 32 and 64-bit alike (the code strides 24).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe struct _SCStrmInfo
    {
        [FieldOffset(0)] public void* objSceneCutList;
        [FieldOffset(8)] public long begin;
        [FieldOffset(16)] public long end;
    }
}
