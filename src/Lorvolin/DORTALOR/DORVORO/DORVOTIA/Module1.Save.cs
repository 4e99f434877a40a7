// Saving, engine side: the writer glue on the media engine stand-in (stubs/MediaEngine/ContentWriter.cs).
// The content-info writer and the stream creator wrappers hold GCHandles to one
// MediaEngine.ContentWriter, which writes the output recording and lists the files it created.
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.DORTALOR.DORVORO.DORVOTIA;

internal unsafe partial class Module1
{
    /// <summary>Time the stream creator takes for each percent it writes, so a save can be watched and canceled.</summary>
    internal const int SaveStepMilliseconds = 20;

    /// <summary>Creates the content-info writer of a new output (nothing written yet).</summary>
    internal static CContentInfoWriterWrapper* CreateContentInfoWriter()
    {
        CContentInfoWriterWrapper* e = ContentInfoWriterWrapperConstruct((CContentInfoWriterWrapper*)@new((nuint)sizeof(CContentInfoWriterWrapper)));
        e->writer = EngineHandle(new MediaEngine.ContentWriter());
        return e;
    }

    /// <summary>Creates the stream creator that writes the streams of writer's output.</summary>
    internal static CStreamCreatorWrapper* CreateStreamCreator(CContentInfoWriterWrapper* writer)
    {
        CStreamCreatorWrapper* e = StreamCreatorWrapperConstruct((CStreamCreatorWrapper*)@new((nuint)sizeof(CStreamCreatorWrapper)));
        e->creator = EngineHandle(EngineObject(writer->writer));
        return e;
    }

    internal static void DeleteStreamCreator(CStreamCreatorWrapper* e)
    {
        FreeEngineHandle(ref e->creator);
        delete(e);
    }

    /// <summary>
    /// Writes count ranges of list (each a scene's content-info reader and stream times) as a
    /// recording at path. progress gets 0..100; false from it stops the writing. 0 written,
    /// 1 (S_FALSE) stopped, leaving the partial file among the writer's real files.
    /// </summary>
    internal static int StreamCreator_Write(CStreamCreatorWrapper* creator, string path, _SCStrmInfo* list, int count, Func<int, bool> progress)
    {
        if (creator == null || !(EngineObject(creator->creator) is MediaEngine.ContentWriter writer)) return E_POINTER;
        List<MediaEngine.PlayRange> ranges = new List<MediaEngine.PlayRange>();
        for (int i = 0; i < count; i++)
            ranges.Add(new MediaEngine.PlayRange((MediaEngine.Scene)EngineObject(list[i].objSceneCutList), list[i].begin, list[i].end));
        int shown = 0;
        return writer.Write(path, ranges, percent =>
        {
            Thread.Sleep(SaveStepMilliseconds * (percent - shown));
            shown = percent;
            return progress(percent);
        }) ? 0 : 1;
    }

    /// <summary>Tears the writer down and deletes it (flags bit 0), as its deleting destructor.</summary>
    internal static void* DeleteContentInfoWriter(CContentInfoWriterWrapper* writer, uint flags) =>
        ContentInfoWriterWrapperDeletingDestroy(writer, flags);

    /// <summary>Calls back with each real file the writer created until the callback returns 0.</summary>
    internal static int EnumContRealFile(IContentInfoBase* info, delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int> callback, void* userData)
    {
        if (!(EngineObject(info) is MediaEngine.ContentWriter writer)) return E_POINTER;
        _CI_REALSTREAM_LINK_ELEMENT_GET element;
        string[] files = writer.CreatedFiles.ToArray();
        for (int i = 0; i < files.Length; i++)
            using (String2TCHAR path = new String2TCHAR(files[i]))
                if (callback(path.ToTCHAR(), (uint)i, &element, null, userData) == 0) break;
        return 0;
    }

    /// <summary>The stand-in's writer creates no relational files: nothing to call back with.</summary>
    internal static int EnumContRelationalFile(IContentInfoBase* info, delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int> callback, void* userData) =>
        EngineObject(info) is MediaEngine.ContentWriter ? 0 : E_POINTER;

    internal static void ContentInfoWriterWrapperDestroy(CContentInfoWriterWrapper* e) => FreeEngineHandle(ref e->writer);
}
