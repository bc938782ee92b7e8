using System;

namespace CalmeVan
{
    /// <summary>
    /// One camera connection of the camera dialog: the port (type "CL" or "RS232" and number) with
    /// its description, and the camera found on it by the detection (empty until then).
    /// </summary>
    public class CamConnectionInfo
    {
        public string connectionType;
        public int portNo;
        public string camType;
        public string fwVer;
        public string desc;
        public string prodType;
        public string sn;

        public CamConnectionInfo(string _connectionType, int _portNo, string _camType, string _fwVer, string _desc, string _prodType, string _sn)
        {
            connectionType = _connectionType;
            portNo = _portNo;
            camType = _camType;
            fwVer = _fwVer;
            desc = _desc;
            prodType = _prodType;
            sn = _sn;
        }
    }
}
