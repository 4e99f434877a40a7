/*
 * Declares the main window's texts as read-only strings, one per resource id, on top of
 * IResource's property collection. MainViewString reads each text from the resource file. The main
 * view model takes its labels, erase names, format type names and message templates from these
 * properties.
 */
namespace Lorvolin.Application.DiscFormatter.Resource.MainView
{
    /// <summary>
    /// Texts of the main window (resource file en\MainView.xml beside the exe).
    /// </summary>
    public interface IMainViewString : Framework.Resource.IResource
    {
        /// <summary>
        /// Labels of the window's controls; QuickErase and FullErase also fill in the erase name in
        /// the format confirmation.
        /// </summary>
        string AppTitleName { get; }
        string Drive { get; }
        string DiscInfo { get; }
        string FormatType { get; }
        string Option { get; }
        string QuickErase { get; }
        string FullErase { get; }
        string Update { get; }
        string Start { get; }
        string Exit { get; }
        string DiscStatus_NotPresented { get; }
        string DiscStatus_PhysicalUnformatted { get; }
        string DiscStatus_Blank { get; }
        string FormatType_Blank { get; }
        string FileSystem_UDF102 { get; }
        string FileSystem_UDF150 { get; }
        string FileSystem_UDF200 { get; }
        string FileSystem_UDF201 { get; }
        string FileSystem_UDF250 { get; }
        string FileSystem_UDF260 { get; }
        string FileSystem_FAT { get; }
        string FileSystem_FAT12 { get; }
        string FileSystem_FAT16 { get; }
        string FileSystem_FAT32 { get; }
        string FileSystem_exFAT { get; }
        string FileSystem_NTFS { get; }
        string FileSystem_Unknown { get; }
        string DiscType_DVDRAM { get; }
        string DiscType_DVDRW { get; }
        string DiscType_DVDPlusRW { get; }
        string DiscType_DVDR { get; }
        string DiscType_DVDPlusR { get; }
        string DiscType_DVDROM { get; }
        string DiscType_BDRE { get; }
        string DiscType_BDR { get; }
        string DiscType_BDROM { get; }
        string DiscType_CDR { get; }
        string DiscType_CDRW { get; }
        string DiscType_Unknown { get; }
        string ProtectStatus_ON { get; }
        string ProtectStatus_OFF { get; }
        /// <summary>
        /// FormatTypeText returns one of these for each FormatType; None has no entry and gives an
        /// empty string.
        /// </summary>
        string FormatType_UDF102 { get; }
        string FormatType_UDF200 { get; }
        string FormatType_UDF250 { get; }
        string FormatType_UDF260 { get; }
        string FormatType_AVCHD { get; }
        string FormatType_VR { get; }
        /// <summary>
        /// Templates for string.Format. ConfirmFormat takes the drive, the format type text and the
        /// erase text as {0}, {1} and {2}. Protected and ProtectedRefused take the drive name, and
        /// FormatFailed and EjectFailed take the error message as {0}.
        /// </summary>
        string Message_ConfirmFormat { get; }
        string Message_Protected { get; }
        string Message_ProtectedRefused { get; }
        string Message_FormatCompleted { get; }
        string Message_FormatFailed { get; }
        string Message_EjectFailed { get; }
    }
}
