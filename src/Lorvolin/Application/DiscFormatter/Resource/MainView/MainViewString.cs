/*
 * Supplies the main window's texts from a resource file. Each property passes its id, together
 * with "DiscFormatter", to one ResourceReader that the constructor creates. Nothing is cached in
 * this class, so every property access goes to the reader. Each id string matches its property's
 * name, and the class carries the resource name "MainView". The ResourceProperty tags mark every
 * text the interface declares.
 */
using Framework.Resource;

namespace Lorvolin.Application.DiscFormatter.Resource.MainView
{
    /// <summary>
    /// The main window's texts, read by ResourceReader from en\MainView.xml beside the exe. An id
    /// missing from the file reads as an empty string.
    /// </summary>
    [ResourceAttribute("MainView")]
    public class MainViewString : BaseResource, IMainViewString
    {
        /// <summary>
        /// The file name handed to the ResourceReader; changing it changes which file every text
        /// comes from.
        /// </summary>
        public const string FileName = "MainView.xml";

        public MainViewString()
        {
            // Fills the inherited _reader once per instance, and every getter below shares it.
            _reader = new ResourceReader(string.Empty, FileName);
        }

        /// <summary>
        /// The single lookup path for all texts, so the reader call and its "DiscFormatter"
        /// argument need changing only here.
        /// </summary>
        private string Get(string id)
        {
            // The id passed in must match the file's entry; each getter passes its own property
            // name, and renaming a property without its string keeps the old id.
            return _reader.GetString("DiscFormatter", id);
        }

        /// <summary>
        /// Control and button labels; QuickErase and FullErase also name the erase option in the
        /// format confirmation message.
        /// </summary>
        [ResourceProperty] public string AppTitleName { get { return Get("AppTitleName"); } }
        [ResourceProperty] public string Drive { get { return Get("Drive"); } }
        [ResourceProperty] public string DiscInfo { get { return Get("DiscInfo"); } }
        [ResourceProperty] public string FormatType { get { return Get("FormatType"); } }
        [ResourceProperty] public string Option { get { return Get("Option"); } }
        [ResourceProperty] public string QuickErase { get { return Get("QuickErase"); } }
        [ResourceProperty] public string FullErase { get { return Get("FullErase"); } }
        [ResourceProperty] public string Update { get { return Get("Update"); } }
        [ResourceProperty] public string Start { get { return Get("Start"); } }
        [ResourceProperty] public string Exit { get { return Get("Exit"); } }
        [ResourceProperty] public string DiscStatus_NotPresented { get { return Get("DiscStatus_NotPresented"); } }
        [ResourceProperty] public string DiscStatus_PhysicalUnformatted { get { return Get("DiscStatus_PhysicalUnformatted"); } }
        [ResourceProperty] public string DiscStatus_Blank { get { return Get("DiscStatus_Blank"); } }
        [ResourceProperty] public string FormatType_Blank { get { return Get("FormatType_Blank"); } }
        /// <summary>
        /// One text for each FileSystem value that DiscInfo can report, Unknown included.
        /// </summary>
        [ResourceProperty] public string FileSystem_UDF102 { get { return Get("FileSystem_UDF102"); } }
        [ResourceProperty] public string FileSystem_UDF150 { get { return Get("FileSystem_UDF150"); } }
        [ResourceProperty] public string FileSystem_UDF200 { get { return Get("FileSystem_UDF200"); } }
        [ResourceProperty] public string FileSystem_UDF201 { get { return Get("FileSystem_UDF201"); } }
        [ResourceProperty] public string FileSystem_UDF250 { get { return Get("FileSystem_UDF250"); } }
        [ResourceProperty] public string FileSystem_UDF260 { get { return Get("FileSystem_UDF260"); } }
        [ResourceProperty] public string FileSystem_FAT { get { return Get("FileSystem_FAT"); } }
        [ResourceProperty] public string FileSystem_FAT12 { get { return Get("FileSystem_FAT12"); } }
        [ResourceProperty] public string FileSystem_FAT16 { get { return Get("FileSystem_FAT16"); } }
        [ResourceProperty] public string FileSystem_FAT32 { get { return Get("FileSystem_FAT32"); } }
        [ResourceProperty] public string FileSystem_exFAT { get { return Get("FileSystem_exFAT"); } }
        [ResourceProperty] public string FileSystem_NTFS { get { return Get("FileSystem_NTFS"); } }
        [ResourceProperty] public string FileSystem_Unknown { get { return Get("FileSystem_Unknown"); } }
        /// <summary>
        /// Names of disc types; an unrecognised disc maps to DiscType_Unknown.
        /// </summary>
        [ResourceProperty] public string DiscType_DVDRAM { get { return Get("DiscType_DVDRAM"); } }
        [ResourceProperty] public string DiscType_DVDRW { get { return Get("DiscType_DVDRW"); } }
        [ResourceProperty] public string DiscType_DVDPlusRW { get { return Get("DiscType_DVDPlusRW"); } }
        [ResourceProperty] public string DiscType_DVDR { get { return Get("DiscType_DVDR"); } }
        [ResourceProperty] public string DiscType_DVDPlusR { get { return Get("DiscType_DVDPlusR"); } }
        [ResourceProperty] public string DiscType_DVDROM { get { return Get("DiscType_DVDROM"); } }
        [ResourceProperty] public string DiscType_BDRE { get { return Get("DiscType_BDRE"); } }
        [ResourceProperty] public string DiscType_BDR { get { return Get("DiscType_BDR"); } }
        [ResourceProperty] public string DiscType_BDROM { get { return Get("DiscType_BDROM"); } }
        [ResourceProperty] public string DiscType_CDR { get { return Get("DiscType_CDR"); } }
        [ResourceProperty] public string DiscType_CDRW { get { return Get("DiscType_CDRW"); } }
        [ResourceProperty] public string DiscType_Unknown { get { return Get("DiscType_Unknown"); } }
        /// <summary>
        /// Texts for the protection state, on and off.
        /// </summary>
        [ResourceProperty] public string ProtectStatus_ON { get { return Get("ProtectStatus_ON"); } }
        [ResourceProperty] public string ProtectStatus_OFF { get { return Get("ProtectStatus_OFF"); } }
        /// <summary>
        /// Format type names that appear in the format type list through the main view model's
        /// FormatTypeText.
        /// </summary>
        [ResourceProperty] public string FormatType_UDF102 { get { return Get("FormatType_UDF102"); } }
        [ResourceProperty] public string FormatType_UDF200 { get { return Get("FormatType_UDF200"); } }
        [ResourceProperty] public string FormatType_UDF250 { get { return Get("FormatType_UDF250"); } }
        [ResourceProperty] public string FormatType_UDF260 { get { return Get("FormatType_UDF260"); } }
        [ResourceProperty] public string FormatType_AVCHD { get { return Get("FormatType_AVCHD"); } }
        [ResourceProperty] public string FormatType_VR { get { return Get("FormatType_VR"); } }
        /// <summary>
        /// Templates that the main view model fills through string.Format with the drive name, the
        /// type and erase texts, or an error message, depending on the message.
        /// </summary>
        [ResourceProperty] public string Message_ConfirmFormat { get { return Get("Message_ConfirmFormat"); } }
        [ResourceProperty] public string Message_Protected { get { return Get("Message_Protected"); } }
        [ResourceProperty] public string Message_ProtectedRefused { get { return Get("Message_ProtectedRefused"); } }
        [ResourceProperty] public string Message_FormatCompleted { get { return Get("Message_FormatCompleted"); } }
        [ResourceProperty] public string Message_FormatFailed { get { return Get("Message_FormatFailed"); } }
        [ResourceProperty] public string Message_EjectFailed { get { return Get("Message_EjectFailed"); } }
    }
}
