// The play-quality table (CPowerCheckIni) read from its settings file.
using Lorvolin.DORTALOR.DORVORO.DORVOTIA;

internal unsafe partial class Module1
{
    /// <summary>The play-quality settings file beside the exe.</summary>
    internal const string PowerCheckIniName = "PowerCheck.ini";

    /// <summary>
    /// Fills the table from the [PlayQuality] section of an INI file, one "name=bit rate" line per
    /// quality (names of at most 5 characters), parsed by ParseBitrate in the file's order into a
    /// null-terminated array. Returns the number of qualities; 0, with the table left empty, when
    /// the file or the section is missing.
    /// </summary>
    internal static int CPowerCheckIniRead(CPowerCheckIni* e, string iniFile)
    {
        CPowerCheckIniClear(e);
        char* section = stackalloc char[4096];
        uint length;
        fixed (char* name = "PlayQuality", file = iniFile)
            length = GetPrivateProfileSectionW(name, section, 4096u, file);
        int count = 0;
        for (char* line = section; length != 0 && *line != '\0'; line += wcslen(line) + 1u) count++;
        if (count == 0) return 0;
        _PlayQuality** qualities = (_PlayQuality**)@new((nuint)((count + 1) * sizeof(_PlayQuality*)));
        char* next = section;
        for (int i = 0; i < count; i++)
            next = ParseBitrate(next, qualities[i] = (_PlayQuality*)@new((nuint)sizeof(_PlayQuality)));
        qualities[count] = null;
        e->qualities = qualities;
        return count;
    }
}
