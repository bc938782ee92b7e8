using System;
using System.Runtime.InteropServices;
using System.Text;
namespace CS_SysInfo
{
    /// <summary>
    /// Enum with error codes for the library SystemInfo.dll.
    /// </summary>
    enum SystemInfoErrorCode
    {
        /// <summary>
        /// Return codes shared by every call into the native system info library.
        /// </summary>
        IsOk = 0,
        /// <summary>
        /// The caller then allocates a buffer of the reported length and calls once more.
        /// </summary>
        NotEnoughCapacity = -1,  /// The _result size is not sufficient. The _resultLength got the required value.
        InvaidOutput = -2, /// An invalid memory was found while gathering the memory information.
    }

    /// <summary>
    /// Wrappers that fill a StringBuilder from the native library and return a fixed fallback text
    /// on failure.
    /// </summary>
    class CSSystemInfo
    {
        /// <summary>
        /// The library is loaded from a path relative to the working directory, so that directory
        /// must be fixed before the first call.
        /// </summary>
        [DllImport(@"..\dlls\SystemInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int getAllDriverInfo(ref StringBuilder _result, ref int _resultLength, int _initialCapacity);
        [DllImport(@"..\dlls\SystemInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int getOperatingSystemInfo(ref StringBuilder _result, ref int _resultLength, int _initialCapacity);
        [DllImport(@"..\dlls\SystemInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int getMemoryInfo(ref StringBuilder _result, ref int _resultLength, int _initialCapacity);
        [DllImport(@"..\dlls\SystemInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int getGpuInfo(ref StringBuilder _result, ref int _resultLength, int _initialCapacity);
        [DllImport(@"..\dlls\SystemInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int getCameraConnectionInfo(ref StringBuilder _result, ref int _resultLength, StringBuilder _cfgFolder, int _initialCapacity);
        [DllImport(@"..\dlls\SystemInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int getFileInfoFromFile(ref StringBuilder _result, ref int _resultLength, StringBuilder _filename, int _initialCapacity);
        [DllImport(@"..\dlls\SystemInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int getFileInfoFromFolder(ref StringBuilder _result, ref int _resultLength, StringBuilder _foldername, int _initialCapacity, bool _useRecursive);
        [DllImport(@"..\dlls\SystemInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int getSoftwareInfo(ref StringBuilder _result, ref int _resultLength, int _initialCapacity);

        /// <summary>
        /// This function gets the system info of the memory of the current system.
        /// </summary>
        /// <returns>Returns the information about memory of the current system.</returns>
        public static string getMemoryInfo()
        {            
            // The size request is capped at one retry: if the second call reports
            // NotEnoughCapacity again, the fallback text is returned.
            StringBuilder result = new StringBuilder(200);
            int resultLength = 0;           
            var setFunctionCode = getMemoryInfo(ref result, ref resultLength, result.Capacity);
            if (setFunctionCode == (int)SystemInfoErrorCode.NotEnoughCapacity)
            {
                // The buffer is resized to the length the first call reported; for example a
                // 200-char buffer is replaced by one of 350 if 350 was reported.
                result = new StringBuilder(resultLength);
                setFunctionCode = getMemoryInfo(ref result, ref resultLength, result.Capacity);
            }
            
            // Any code other than IsOk, including InvaidOutput, gives the fallback text instead of
            // a partial result.
            if (setFunctionCode == (int)SystemInfoErrorCode.IsOk)
            {
                return result.ToString();
            }
            return "No RAM info available.\n";
        }

        /// <summary>
        /// This function gets the driver name and version of the current system.
        /// </summary>
        /// <returns>Returns all driver information.</returns>
        public static string getAllDriverInfo()
        {            
            // Driver lists are long, so the initial buffer is 100000 chars to avoid the second
            // native call in the usual case.
            StringBuilder result = new StringBuilder(100000);
            int resultLength = 0;
            var setFunctionCode = getAllDriverInfo(ref result, ref resultLength, result.Capacity);
            if (setFunctionCode == (int)SystemInfoErrorCode.NotEnoughCapacity)
            {
                result = new StringBuilder(resultLength);
                setFunctionCode = getAllDriverInfo(ref result, ref resultLength, result.Capacity);
            }

            if (setFunctionCode == (int)SystemInfoErrorCode.IsOk)
            {
                return result.ToString();
            }
            return "Driver info cannot be read correctly.\n";
        }

        /// <summary>
        /// This function gets the gpu information of the current system.
        /// </summary>
        /// <returns>Returns all GPU information.</returns>
        public static string getGpuInfo()
        {          
            StringBuilder result = new StringBuilder(200);
            int resultLength = 0;
            var setFunctionCode = getGpuInfo(ref result, ref resultLength, result.Capacity);
            if (setFunctionCode == (int)SystemInfoErrorCode.NotEnoughCapacity)
            {
                result = new StringBuilder(resultLength);
                setFunctionCode = getGpuInfo(ref result, ref resultLength, result.Capacity);
            }

            if (setFunctionCode == (int)SystemInfoErrorCode.IsOk)
            {
                return result.ToString();
            }
            return "No GPU info available.\n";
        }

        /// <summary>
        /// This function returns the basic operating system name and version.
        /// </summary>
        /// <returns>Returns a string that includes basic information on the operating system.</returns>
        public static string getOperatingSystemInfo()
        {            
            StringBuilder result = new StringBuilder(200);
            int resultLength = 0;
            var setFunctionCode = getOperatingSystemInfo(ref result, ref resultLength, result.Capacity);
            if (setFunctionCode == (int)SystemInfoErrorCode.NotEnoughCapacity)
            {
                result = new StringBuilder(resultLength);
                setFunctionCode = getOperatingSystemInfo(ref result, ref resultLength, result.Capacity);
            }

            if (setFunctionCode == (int)SystemInfoErrorCode.IsOk)
            {
                return result.ToString();
            }
            return "No system information available.\n";
        }

        /// <summary>
        /// This function returns all camera configuration file parameters from _foldername.
        /// </summary>
        /// <param name="_foldername">The path to the folder, where all configurations shall be inspected.</param>
        /// <returns>A string containing all configuration parameters.</returns>
        public static string getCameraConnectionInfo(string _foldername)
        {            
            StringBuilder result = new StringBuilder(1000);
            int resultLength = 0;
            // The folder is passed as a StringBuilder to match the native signature; it is reused
            // unchanged for the retry.
            StringBuilder foldername = new StringBuilder(_foldername);
            var setFunctionCode = getCameraConnectionInfo(ref result, ref resultLength, foldername, result.Capacity);
            if (setFunctionCode == (int)SystemInfoErrorCode.NotEnoughCapacity)
            {
                result = new StringBuilder(resultLength);
                setFunctionCode = getCameraConnectionInfo(ref result, ref resultLength, foldername, result.Capacity);
            }

            if (setFunctionCode == (int)SystemInfoErrorCode.IsOk)
            {
                return result.ToString();
            }
            return "No camera connection info available.\n";
        }

        /// <summary>
        /// This function gets the file information from a file.
        /// </summary>
        /// <param name="_filename">The filename where to get the version information from.</param>
        /// <returns>A string containing all version information of the given file.</returns>
        public static string getFileInfoFromFile(string _filename)
        {            
            StringBuilder result = new StringBuilder(200);
            int resultLength = 0;
            StringBuilder filename = new StringBuilder(_filename);
            var setFunctionCode = getFileInfoFromFile(ref result, ref resultLength, filename, result.Capacity);
            if (setFunctionCode == (int)SystemInfoErrorCode.NotEnoughCapacity)
            {
                result = new StringBuilder(resultLength);
                setFunctionCode = getFileInfoFromFile(ref result, ref resultLength, filename, result.Capacity);
            }

            if (setFunctionCode == (int)SystemInfoErrorCode.IsOk)
            {
                return result.ToString();
            }
            // This message mentions a folder although the function reads a single file.
            return "No file info from the given folder available.\n";
        }

        /// <summary>
        /// This function gets the file modification information of all files and all subfolder files from a folder.
        /// </summary>
        /// <param name="_foldername">The folderpath where to inspect the files.</param>
        /// <param name="_useRecursive">A bool indicating if subfolder files shall be included.</param>
        /// <returns>A string with all file modification information.</returns>
        public static string getFileInfoFromFolder(string _foldername, bool _useRecursive)
        {            
            StringBuilder result = new StringBuilder(200);
            int resultLength = 0;
            StringBuilder foldername = new StringBuilder(_foldername);
            // The recursion flag has to be passed again on the retry so both calls scan the same
            // set of files.
            var setFunctionCode = getFileInfoFromFolder(ref result, ref resultLength, foldername, result.Capacity, _useRecursive);
            if (setFunctionCode == (int)SystemInfoErrorCode.NotEnoughCapacity)
            {
                result = new StringBuilder(resultLength);
                setFunctionCode = getFileInfoFromFolder(ref result, ref resultLength, foldername, result.Capacity, _useRecursive);
            }            

            if (setFunctionCode == (int)SystemInfoErrorCode.IsOk)
            {
                return result.ToString();
            }
            return "No file info from the given folder available.\n";
        }

        /// <summary>
        /// This function returns information about the software installed on this computer.
        /// </summary>
        /// <returns>A string with the software information.</returns>
        public static string getSoftwareInfo()
        {           
            // Installed software lists are large, so the initial buffer is 20000 chars.
            StringBuilder result = new StringBuilder(20000);
            int resultLength = 0;            
            var setFunctionCode = getSoftwareInfo(ref result, ref resultLength, result.Capacity);            
            if(setFunctionCode == (int)SystemInfoErrorCode.NotEnoughCapacity)
            {
                result = new StringBuilder(resultLength);
                setFunctionCode = getSoftwareInfo(ref result, ref resultLength, result.Capacity);
            }            

            if (setFunctionCode == (int)SystemInfoErrorCode.IsOk)
            {
                return result.ToString();
            }

            return "Getting software information failed.\n";
        }
    }//cl end
}//ns end
