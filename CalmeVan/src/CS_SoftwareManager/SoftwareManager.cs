using System;
using System.Runtime.InteropServices;
using System.Text;
namespace CS_SoftwareManager
{
    /// <summary>
    /// Enum with the software manager errors of CSSoftwareManagerDll.dll.
    /// </summary>
    enum CS_SM_ERR
    {
        /// <summary>
        /// Return codes of the software manager library; zero is success and all errors are
        /// negative.
        /// </summary>
        CS_SM_OK =  0,
        CS_SM_NO_REG_PATH = -1,
        CS_SM_NO_REG_ENTRY = -2,
        CS_SM_REG_TYPE_WRONG = -3,
        CS_SM_REG_VALUE_INVALID = -4,
        CS_SM_DELETE_FILE_FAILED = -5,
        CS_SM_FILE_NOT_FOUND = -6,
        CS_SM_CREATE_PROCESS_FAILED = -7,
        CS_SM_GET_DISK_SPACE_FAILED = -8,
        CS_SM_NOT_ENOUGH_LOCAL_SPACE = -9,
        CS_SM_XML_ENTRY_NOT_FOUND = -10,
        CS_SM_NOT_ENOUGH_ARRAY_SPACE = -11,
        CS_SM_UNKNOWN_OPERATING_SYSTEM = -12,
        CS_SM_ARRAYSIZE_TOO_SMALL = -13,
        CS_SM_ENTRY_ID_NOT_EXIST = -14,
        CS_SM_WEB_CONNECTION_NOT_RESOLVABLE = -15,
        CS_SM_REMOTE_FILE_NOT_EXIST =-16,
        CS_SM_DOWNLOAD_FILE_DIFFERENT = -17,
        CS_SM_DOWNLOAD_IS_CANCELLED = -18,
        CS_SM_CERT_NOT_FOUND = -19, 
        CS_SM_RECEIVE_NETWORK_DATA_ERROR = -20,
        CS_SM_OTHER_DOWNLOAD_ERROR = -21,
        CS_SM_INITIALIZE_CURL_FAILED = -22,
        CS_SM_NO_OBJECT_FOUND = -98, /// Not assigned with a valid xml and software file name.
        CS_SM_UNKNOWN_ERROR = -99, /// Unknown error.
        /// <summary>
        /// Below the error range; it signals that an existing local file of the same name is
        /// overwritten.
        /// </summary>
        CS_SM_WARNING_LOCAL_FILE_EXIST_AND_PREPARED = -1001, /// Warning, file exist with the same name as the remote download file. File will be overwritten.
    };

    /// <summary>
    /// Enum with the software known to the software manager.
    /// </summary>
    enum CSSWMExternSupportedSoftware
    {
        SUP_SW_CALMEVAN = 0,
    };

    /// <summary>
    /// Field order and the fixed 1024-char strings must match the native struct layout exactly, or
    /// marshaling misreads every field.
    /// </summary>
    public struct CSSoftwareInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string softwareName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string relDate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string entryVer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string desc;
        /// <summary>
        /// 64-bit, so package sizes above 2 GB fit.
        /// </summary>
        public Int64 packageSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string installedVer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string downloadURL;
    }    

    /// <summary>
    /// A function a callback function of the CSSM.
    /// </summary>
    /// <param name="_ptr">A void pointer which will be given to the callback function.</param>
    /// <param name="_totalToDownload">The total amount of bytes which shall be downloaded.</param>
    /// <param name="_downloaded">The currently downloaded amount.</param>
    /// <param name="_totalToUpload">The total amount of bytes which shall be uploaded.</param>
    /// <param name="_uploaded">The currently uploaded amount.</param>
    /// <returns>An integer value, which indicates an error or to abort the connection.</returns>
    public delegate int callbackDelegate(IntPtr _ptr, double _totalToDownload, double _downloaded, double _totalToUpload, double _uploaded);

    /// <summary>
    /// Class CSSoftwareManager
    /// </summary>
    class CSSoftwareManager
    {
        /// <summary>
        /// Loaded by name through the normal DLL search path, unlike the relative path used for
        /// SystemInfo.dll.
        /// </summary>
        [DllImport("CSSoftwareManagerDll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getNumbersOfSoftwareEntriesC(ref int _numOut, StringBuilder _xmlfile, StringBuilder _software);

        [DllImport("CSSoftwareManagerDll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int checkSoftwareUpdateC(ref int _entryIdOut, ref bool _needUpdateOut, ref bool _installedOut, StringBuilder _xmlfile, StringBuilder _software);

        [DllImport("CSSoftwareManagerDll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSoftwareInfoFromEntryC(ref CSSoftwareInfo _entryInfo, StringBuilder _xmlfile, int _entryId);

        [DllImport("CSSoftwareManagerDll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int installSoftwareC(ref bool _successOut, int _entryId, StringBuilder _xmlfile, StringBuilder _localFileName, int _timedelay = -1);

        [DllImport("CSSoftwareManagerDll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int downloadSoftwareIndexFileC(StringBuilder _localXmlFilename);

        /// <summary>
        /// This entry uses StdCall while the others use Cdecl; it must match how the native
        /// function is exported.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I4)]
        [DllImport("CSSoftwareManagerDll.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int downloadSoftwareC(ref bool _successOut, int _entryId, StringBuilder _xmlfile, StringBuilder _localFileName, callbackDelegate callbackFunc = null);
    }
    

    /// <summary>
    /// Class CSSoftwareManagerWrapper
    /// </summary>
    class CSSoftwareManagerWrapperClass
    {
        /// <summary>
        /// Not used by the wrappers shown here.
        /// </summary>
        private const int MAXPATH = 1024;

              
        /// <summary>
        /// Gets the number of available software entries from the xml file.
        /// </summary>
        /// <param name="_numOut">Output, number of available software entries.</param>
        /// <param name="_xmlfile">Path to the remote or local available software file.</param>
        /// <param name="_software">Software name to check for number of available software entries. Empty means all software. Use case insensitive keyword to select a subsection of software.</param>
        /// <returns>Error or success code.</returns>
        public int getNumbersOfSoftwareEntries(ref int _numOut, string _xmlfile, string _software = "")
        {
            StringBuilder xmlfile = new StringBuilder(_xmlfile);
            StringBuilder software = new StringBuilder(_software);

            // An empty software name counts every entry in the file.
            return CSSoftwareManager.getNumbersOfSoftwareEntriesC(ref _numOut, xmlfile, software);
        }

        /// <summary>
        /// Check if a software update is available.
        /// </summary>
        /// <param name="_entryIdOut">First entry where an update is available, software update must be installed.</param>
        /// <param name="_needUpdateOut">Indicates if an update install is required.</param>
        /// <param name="_installedOut">Indicates if a software is installed (sets to false if not).</param>
        /// <param name="_xmlfile">Path to the remote or local available software file.</param>
        /// <param name="_software">Software name to check for install update. Use case insensitive keyword to select a subsection of software.</param>
        /// <returns>Error or success code.</returns>
        public int checkSoftwareUpdate(ref int _entryIdOut, ref bool _needUpdateOut, ref bool _installedOut, string _xmlfile, string _software)
        {
            StringBuilder xmlFilename = new StringBuilder(_xmlfile);
            StringBuilder softwareName = new StringBuilder(_software);
            return CSSoftwareManager.checkSoftwareUpdateC(ref _entryIdOut, ref _needUpdateOut, ref _installedOut, xmlFilename, softwareName);
        }
        
        /// <summary>
        /// Gets the software information for the given entry out of the given xml file.
        /// </summary>
        /// <param name="_entryInfo">The software information output structure.</param>
        /// <param name="_xmlfile">The path to the available software xml file.</param>
        /// <param name="_entryId">Entry number to get the software information from. -1 for the latest one.</param>
        /// <returns>Error or success code.</returns>
        public int getSoftwareInfoFromEntry(ref CSSoftwareInfo _entryInfo, string _xmlfile, int _entryId)
        {
            StringBuilder xmlFilename = new StringBuilder(_xmlfile);
            return CSSoftwareManager.getSoftwareInfoFromEntryC(ref _entryInfo, xmlFilename, _entryId);
        }

        /// <summary>
        /// Checks if a software is already running and then installs the software.
        /// </summary>
        /// <param name="_successOut">Output that indicates if install succeeded.</param>
        /// <param name="_entryId">Entry number to get the software information from. -1 for the latest one.</param>
        /// <param name="_xmlfile">Path to and the xml-file of the available software.</param>
        /// <param name="_localFileName">Path to and the downloaded software to install. If empty, the manager will try to remove the run install key in the registry.</param>
        /// <param name="_timeDelay">User waiting time for a running software in seconds. If waiting timeDelay passed, the manager alerts the user again for closing the software.</param>
        /// <returns>Error or success code.</returns>
        public int installSoftware(ref bool _successOut, int _entryId, string _xmlfile, string _localFileName, int _timeDelay = -1)
        {
            StringBuilder xmlFilename = new StringBuilder(_xmlfile);
            StringBuilder filename = new StringBuilder(_localFileName);
            // A time delay of -1 is passed through as the library default.
            return CSSoftwareManager.installSoftwareC(ref _successOut, _entryId, xmlFilename, filename, _timeDelay);
        }

        /// <summary>
        /// Downloads the available software xml file and checkes for validy.
        /// </summary>
        /// <param name="_localXmlFilename">Local target filename of the software xml file.</param>
        /// <returns>Error or success code.</returns>
        public int downloadSoftwareIndexFile(string _localXmlFilename)
        {   
            return CSSoftwareManager.downloadSoftwareIndexFileC(new StringBuilder(_localXmlFilename));
        }

        /// <summary>
        /// Downloads a software from the available software xml file.
        /// </summary>
        /// <param name="_successOut">Output that indicates if the download succeeded.</param>
        /// <param name="_entryId">Entry number to get the software information from. -1 for the latest one.</param>        
        /// <param name="_localFilename">The local download filename for the downloaded file.</param>
        /// <param name="_xmlfile">Path to the remote or local available software file.</param>
        /// <param name="callbackFunc">A callback function to return the upload and download status of a running transfer. Can be NULL.</param>
        /// <returns>Error or success code.</returns>
        public int downloadSoftware(ref bool _successOut, int _entryId, string _xmlfile, string _localFilename, callbackDelegate callbackFunc = null)
        {
            StringBuilder xmlFilename = new StringBuilder(_xmlfile);
            StringBuilder filename = new StringBuilder(_localFilename);
            // The delegate must stay referenced by the caller for the whole download, or the
            // garbage collector may collect it while native code still calls it.
            return CSSoftwareManager.downloadSoftwareC(ref _successOut, _entryId, xmlFilename, filename, callbackFunc);
        }        
    }//cl end
}//ns end
