/*
 * Lets the user pick one camera connection and either load that camera's configuration into the
 * 3D-viewer configuration or save the viewer's configuration to it; a constructor flag chooses
 * which. The constructor either builds the connection list from the camera interface or reuses the
 * list already stored in the config's camConnInfoArr, and fills the combo box so that item index
 * equals array index. Auto-detect asks the interface for attached cameras and fills serial number,
 * type and firmware into matching list entries, then rebuilds the combo box. Execute sends the
 * selected entry's connection type and port number to the load or save call, which runs behind a
 * progress form, and prints the result code as text.
 */
using CS_API;
using cSharpWrapper;
using System;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;

namespace CalmeVan
{
    /// <summary>
    ///  configOfCam is a form, that enables the execution of the config3DViewer into 
    /// and from a camera.
    /// </summary>
    public partial class configOfCam : Form
    {
        /// <summary>
        /// m_viewerCfg - configuration, that was given by the constructor of the form
        /// </summary>
        config3DViewer m_viewerCfg;

        /// <summary>
        /// m_camera - cs_camera object (csharpwrapper)
        /// </summary>
        CLanvovioCameraIf m_camera;

        /// <summary>
        /// m_numCams - number of detected cameras
        /// </summary>
        short m_numCams = 0;

        /// <summary>
        /// m_useLoadFunc - use the upload or the download function 
        /// </summary>
        bool m_useLoadFunc;

        /// <summary>
        /// m_usedInOffline - true if this form is used in a data import (without a camera)
        /// </summary>
        bool m_usedInOffline;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="_cfg">current 3D_Viewer config</param>
        /// <param name="_useLoadFunc">use the upload or the download function</param>
        /// <param name="_usedInOffline">true if clicked from offline data</param>
        public configOfCam(ref config3DViewer _cfg, Boolean _useLoadFunc, Boolean _usedInOffline)
        {
            // Must run first: it creates every label, button and the combo box that the following
            // lines write to.
            InitializeComponent();

            // Replaces the designer's "0" placeholder texts with empty text, so fields stay blank
            // until a connection is shown.
            label_cfgOfCam_portNo_res.Text =
            label_cfgOfCam_camType_res.Text =
            label_cfgOfCam_firmwareVer_res.Text =
            label_cfgOfCam_CPNo_res.Text =
            label_cfgOfCam_SN_res.Text =
            label_cfgOfCam_connectionDescription_res.Text =
            label_cfgOfCam_connectionType_res.Text =
            label_exec_res.Text = "";

            m_viewerCfg = _cfg;
            m_numCams = 0;

            // m_useLoadFunc is read again in btn_cfgOfCam_execute_Click to choose between load and
            // save; the title and button text set below follow the same flag.
            m_useLoadFunc = _useLoadFunc;
            m_usedInOffline = _usedInOffline;
            if (_useLoadFunc)
            {
                this.Text = "Load Configuration File from Camera";
                btn_cfgOfCam_execute.Text = "Load Config from Camera";
            }
            else
            {
                this.Text = "Save Configuration File To Camera";
                btn_cfgOfCam_execute.Text = "Save Config To Camera";
            }

            /*
             * Tool Tip
             */
            String toolTip_autoDetect = "Click this button to detect all the connected cameras. \nPlease make sure that the current camera connection is not used by other tools such as CST.";
            String toolTip_choseCamera = "Select one camera connection, and its information will be shown.";
            // The Execute tip text depends on the load flag, just as the button caption does.
            String toolTip_loadSaveCfg = _useLoadFunc ? "The configuration of the selected camera will be load to 3D-Viewer." : "The configuration of 3D-Viewer will be saved into the selected camera.";
            String toolTip_res = "The result of detection cameras, or of the saving/loading process will be shown here.";
            String toolTip_found = "The found connections are listed here.";
            String tooltip_connType = "Select the connection type for detection. By default will cameras with Camera Link detected.";

            // Both connection-type check boxes share one tip text.
            toolTip1.SetToolTip(this.checkBox_useCL, tooltip_connType);
            toolTip1.SetToolTip(this.checkBox_useRS232, tooltip_connType);

            toolTip1.SetToolTip(this.comboBox_cfgOfCam, toolTip_found);
            toolTip1.SetToolTip(this.btn_cfgOfCam_autoDetect, toolTip_autoDetect);
            toolTip1.SetToolTip(this.grpBx_cfgOfCam, toolTip_choseCamera);
            toolTip1.SetToolTip(this.btn_cfgOfCam_execute, toolTip_loadSaveCfg);
            toolTip1.SetToolTip(this.grpBx_exec_res, toolTip_res);


            /*
             * start to detect cameras
             */
            m_camera = CS_API.CS_API.InitCsCameraIf(@"..\data\cydetor_config");
            // When initialization fails, m_camera stays null and the combo box stays empty.
            // Auto-detect then finds no camera, and load or save reports that no connection is
            // selected.
            if (m_camera == null)
            {
                label_exec_res.Text = "CYDETOR initialization failed!";
                return;
            }
            // The interface indices are split by count: indices below countOfCL become Camera Link
            // entries and all later ones become RS232 entries.
            short interfaceCount = m_camera.number_of_available_interfaces;
            short countOfCL = m_camera.no_of_cameraLink_ports;
            short countOfRs232 = m_camera.no_of_rs232_ports;

            // A negative Camera Link count is clamped to 0, so the RS232 loop then covers every
            // interface index.
            if (countOfCL < 0)
            {
                countOfCL = 0;
            }

            // The list is built only when none exists yet; an existing array is shown as it is,
            // without querying the interface.
            if (_cfg.camConnInfoArr == null)
            {
                // With zero interfaces the array stays null and the combo box stays empty.
                if (interfaceCount > 0)
                {
                    _cfg.camConnInfoArr = new CamConnectionInfo[interfaceCount];

                    for (short i = 0; i < interfaceCount; ++i)
                    {
                        var sb = new StringBuilder("", CS_API.CS_API.MAX_ERROR_TEXT_LENGTH);
                        m_camera.get_interface_description(i, sb);
                    }

                    // Camera Link entries use the interface index as port number. Camera type,
                    // serial number, firmware and product type stay empty strings until
                    // auto-detect fills them. Example: countOfCL 2 and interfaceCount 5 give CL
                    // ports 0 and 1, and indices 2 to 4 are parsed as RS232.
                    for (short i = 0; i < countOfCL && i < interfaceCount; ++i)
                    {
                        var sb = new StringBuilder("", CS_API.CS_API.MAX_ERROR_TEXT_LENGTH);
                        m_camera.get_interface_description(i, sb);

                        _cfg.camConnInfoArr[i] = new CamConnectionInfo("CL", i, "", "", sb.ToString(), "", "");
                    }

                    // Entries from countOfCL up to interfaceCount are treated as RS232; the port
                    // number comes from the first digits after "COM" in the description, e.g. "...
                    // COM12 ..." gives 12. If "COM" is absent, IndexOf returns -1, so the search
                    // restarts at index 2; when no digits follow, the port number is -1.
                    for (short i = countOfCL; i < interfaceCount; ++i)
                    {
                        var sb = new StringBuilder("", CS_API.CS_API.MAX_ERROR_TEXT_LENGTH);
                        m_camera.get_interface_description(i, sb);
                        String desc = sb.ToString();

                        int pos_COM = desc.IndexOf("COM");
                        Match comMatch = Regex.Match(desc.Substring(pos_COM + 3), @"\d+");
                        int comNo = comMatch.Success ? Int32.Parse(comMatch.Value) : -1;

                        _cfg.camConnInfoArr[i] = new CamConnectionInfo("RS232", comNo, "", "", sb.ToString(), "", "");
                    }

                    // Items are added in array order, so SelectedIndex can be used directly as an
                    // index into camConnInfoArr.
                    for (int i = 0; i < interfaceCount; ++i)
                    {
                        comboBox_cfgOfCam.Items.Add(_cfg.camConnInfoArr[i].desc);
                    }

                    // Show the current list of cameras
                    if (interfaceCount > 0)
                    {
                        // Setting the selection raises SelectedIndexChanged; the labels are also
                        // filled directly from entry 0 here.
                        comboBox_cfgOfCam.SelectedIndex = 0;

                        label_cfgOfCam_connectionDescription_res.Text = _cfg.camConnInfoArr[0].desc;
                        label_cfgOfCam_connectionType_res.Text = _cfg.camConnInfoArr[0].connectionType;
                        label_cfgOfCam_portNo_res.Text = _cfg.camConnInfoArr[0].portNo.ToString();
                        label_cfgOfCam_camType_res.Text = _cfg.camConnInfoArr[0].camType;
                        label_cfgOfCam_firmwareVer_res.Text = _cfg.camConnInfoArr[0].fwVer;
                        label_cfgOfCam_CPNo_res.Text = _cfg.camConnInfoArr[0].prodType;
                        label_cfgOfCam_SN_res.Text = _cfg.camConnInfoArr[0].sn;
                    }
                }
            }

            // If the array or the struct of camera-info is already defined, just show them fast
            else
            {
                // Entries that already have a serial number from an earlier auto-detect show type
                // and serial number after the description, e.g. "desc  <Type>X   <SN>123".
                for (int i = 0; i < _cfg.camConnInfoArr.Length; ++i)
                {
                    if (_cfg.camConnInfoArr[i].sn != "")
                    {
                        comboBox_cfgOfCam.Items.Add(_cfg.camConnInfoArr[i].desc
                            + "  <Type>" + _cfg.camConnInfoArr[i].prodType
                            + "   <SN>" + _cfg.camConnInfoArr[i].sn);
                    }
                    else
                    {
                        comboBox_cfgOfCam.Items.Add(_cfg.camConnInfoArr[i].desc);
                    }
                }


                // Show the current list of cameras
                if (_cfg.camConnInfoArr.Length > 0)
                {
                    comboBox_cfgOfCam.SelectedIndex = 0;

                    label_cfgOfCam_connectionDescription_res.Text = _cfg.camConnInfoArr[0].desc;
                    label_cfgOfCam_connectionType_res.Text = _cfg.camConnInfoArr[0].connectionType;
                    label_cfgOfCam_portNo_res.Text = _cfg.camConnInfoArr[0].portNo.ToString();
                    label_cfgOfCam_camType_res.Text = _cfg.camConnInfoArr[0].camType;
                    label_cfgOfCam_firmwareVer_res.Text = _cfg.camConnInfoArr[0].fwVer;
                    label_cfgOfCam_CPNo_res.Text = _cfg.camConnInfoArr[0].prodType;
                    label_cfgOfCam_SN_res.Text = _cfg.camConnInfoArr[0].sn;
                }
            }
        }


        /// <summary>
        /// getCamConnectionInfoArr returns the current camera information
        /// </summary>
        public CamConnectionInfo[] getCamConnectionInfoArr()
        {
            // Returns the array held by m_viewerCfg, which auto-detect updates entry by entry.
            return m_viewerCfg.camConnInfoArr;
        }


        /// <summary>
        ///  EVENTS
        /// </summary>

        private void btn_cfgToCam_autoDetect_Click(object sender, EventArgs e)
        {
            // The form is disabled while the background search runs, so no second click can start,
            // and it is enabled again once getExecutionRes has returned.
            label_exec_res.Text = "";
            this.Enabled = false;

            // The delegate returns 0 without a camera interface; otherwise it returns
            // autodetect_cameras with the two check box states as the connection types to search.
            ProgressbarFormWithBgworker task = new ProgressbarFormWithBgworker("Search existing camera connection", 
                "Detection of camera connection can last several minutes.\n"
                + "Please wait till the process is finished.", delegate { return m_numCams 
                    = (m_camera == null) ? (short)0 : m_camera.autodetect_cameras(checkBox_useCL.Checked, checkBox_useRS232.Checked); });

            // The result is cast back to short and overwrites the value the delegate assigned.
            m_numCams = (short)task.getExecutionRes();
            this.Enabled = true;
            // Both conditions are needed: detected cameras only update entries already in the list
            // and never add new ones.
            if(m_numCams > 0 && m_viewerCfg.camConnInfoArr != null)
            {

                label_exec_res.Text = m_numCams.ToString() + " camera connection found!";
                // One information instance is reused for every camera index in the loop.
                CS_CAMERA_INFORMATION_STRUCT cs_camera_information = new CS_CAMERA_INFORMATION_STRUCT();
                for (uint i = 0; i < m_numCams; ++i)
                {

                    m_camera.get_camera_information(i, cs_camera_information);
                    // A serial port number takes precedence over a Camera Link port. If both are
                    // -1, the type stays "" and therefore matches no list entry, since entries are
                    // only ever "CL" or "RS232".
                    int portNo = -1;
                    String connectionType = "";
                    if (cs_camera_information.serialPortNo != -1)
                    {
                        portNo = cs_camera_information.serialPortNo;
                        connectionType = "RS232";
                    }
                    else if (cs_camera_information.camLinkPortNo != -1)
                    {
                        portNo = cs_camera_information.camLinkPortNo;
                        connectionType = "CL";
                    }

                    // A detected camera is matched to a list entry by connection type and port
                    // number; a camera whose port is not in the list is dropped.
                    for (int j = 0; j < m_viewerCfg.camConnInfoArr.Length; ++j)
                    {
                        if (m_viewerCfg.camConnInfoArr[j].portNo == portNo && m_viewerCfg.camConnInfoArr[j].connectionType == connectionType)
                        {
                            // The serial number keeps only the text after the last '-', e.g.
                            // "AB-12-345" gives "345"; without '-', LastIndexOf returns -1 and
                            // Substring(0) keeps the whole string.
                            m_viewerCfg.camConnInfoArr[j].sn = cs_camera_information.cameraSerialNumber.ToString();
                            int loc = m_viewerCfg.camConnInfoArr[j].sn.LastIndexOf('-');
                            m_viewerCfg.camConnInfoArr[j].sn = m_viewerCfg.camConnInfoArr[j].sn.Substring(loc + 1);
                            m_viewerCfg.camConnInfoArr[j].camType = helper.getCameraType(cs_camera_information.productTypeId);
                            m_viewerCfg.camConnInfoArr[j].prodType = cs_camera_information.productType;
                            // The interface's placeholder product text is shown as an explicit
                            // unknown marker.
                            if (m_viewerCfg.camConnInfoArr[j].prodType == "No ProductID defined")
                            {
                                m_viewerCfg.camConnInfoArr[j].prodType = "<Unknown Product Type>";
                            }


                            // The description is replaced by the full one from detection, so the
                            // combo text for this entry changes when the list is rebuilt below.
                            m_viewerCfg.camConnInfoArr[j].desc = cs_camera_information.fullInterfaceDescription;
                            // Firmware is shown as three parts joined by '-', e.g. parts 1, 4 and
                            // 2 give "1-4-2".
                            m_viewerCfg.camConnInfoArr[j].fwVer = cs_camera_information.get_firmwareVersion(0).ToString() + "-"
                                                    + cs_camera_information.get_firmwareVersion(1).ToString() + "-"
                                                                                                               + cs_camera_information.get_firmwareVersion(2).ToString();
                        }
                    }
                }

                // The combo box is rebuilt in array order so that item indices still match array
                // indices, now with type and serial number where known.
                comboBox_cfgOfCam.Items.Clear();
                for (int i = 0; i < m_viewerCfg.camConnInfoArr.Length; ++i)
                {

                    if (m_viewerCfg.camConnInfoArr[i].sn != "")
                    {
                        comboBox_cfgOfCam.Items.Add(m_viewerCfg.camConnInfoArr[i].desc
                            + "  <Type>" + m_viewerCfg.camConnInfoArr[i].prodType
                            + "   <SN>" + m_viewerCfg.camConnInfoArr[i].sn);
                    }
                    else
                    {
                        comboBox_cfgOfCam.Items.Add(m_viewerCfg.camConnInfoArr[i].desc);
                    }
                }

                // After a search the selection always returns to the first entry, whichever entry
                // was selected before.
                comboBox_cfgOfCam.SelectedIndex = 0;

                label_cfgOfCam_connectionDescription_res.Text = m_viewerCfg.camConnInfoArr[0].desc;
                label_cfgOfCam_connectionType_res.Text = m_viewerCfg.camConnInfoArr[0].connectionType;
                label_cfgOfCam_portNo_res.Text = m_viewerCfg.camConnInfoArr[0].portNo.ToString();
                label_cfgOfCam_camType_res.Text = m_viewerCfg.camConnInfoArr[0].camType;
                label_cfgOfCam_firmwareVer_res.Text = m_viewerCfg.camConnInfoArr[0].fwVer;
                label_cfgOfCam_CPNo_res.Text = m_viewerCfg.camConnInfoArr[0].prodType;
                label_cfgOfCam_SN_res.Text = m_viewerCfg.camConnInfoArr[0].sn;

                return;
            }
            else
            {
                // This text is also shown when cameras were found but no connection list exists to
                // match them against.
                label_exec_res.Text = "No camera found! Please check the connection with the camera"
                                   + " or close any other active camera connection used by other tools, such as CST\n"
                                   + "Or choose the correct connection type 'Camera Link'/'USB Serial Port'.";
            }
        }


        private void btn_cfgToCam_close_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void comboBox_cfgToCam_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is used directly as an array index, relying on the combo box and
            // camConnInfoArr having the same order.
            if (m_viewerCfg.camConnInfoArr != null)
            {
                int idx = comboBox_cfgOfCam.SelectedIndex;

                if (m_viewerCfg.camConnInfoArr != null)
                {
                    label_cfgOfCam_connectionDescription_res.Text = m_viewerCfg.camConnInfoArr[idx].desc;
                    label_cfgOfCam_connectionType_res.Text = m_viewerCfg.camConnInfoArr[idx].connectionType;
                    label_cfgOfCam_portNo_res.Text = m_viewerCfg.camConnInfoArr[idx].portNo.ToString();
                    label_cfgOfCam_camType_res.Text = m_viewerCfg.camConnInfoArr[idx].camType;
                    label_cfgOfCam_firmwareVer_res.Text = m_viewerCfg.camConnInfoArr[idx].fwVer;
                    label_cfgOfCam_CPNo_res.Text = m_viewerCfg.camConnInfoArr[idx].prodType;
                    label_cfgOfCam_SN_res.Text = m_viewerCfg.camConnInfoArr[idx].sn;
                }
            }
        }


        private void btn_cfgOfCam_load_Click(object sender, EventArgs e)
        {
            label_exec_res.Text = "";

            int idx = comboBox_cfgOfCam.SelectedIndex;
            String err_text = "";
            Int32 err_textLen = 0;

            // SelectedIndex is -1 when nothing is selected, e.g. when the list was never built.
            if (idx < 0)
            {
                label_exec_res.Text = "Loading failed! No camera connection selected.";
                return;
            }

            // The form stays disabled until getExecutionRes returns the load result.
            this.Enabled = false;

            // The delegate captures idx and addresses the camera by the entry's connection type
            // and port number.
            ProgressbarFormWithBgworker task = new ProgressbarFormWithBgworker("Loading config from camera",
                "Loading config from camera could last several seconds to several minutes. \n"
                + "Please wait till the process is finished.", delegate { return m_viewerCfg.api.loadConfigFromCamera(m_viewerCfg.camConnInfoArr[idx].connectionType, m_viewerCfg.camConnInfoArr[idx].portNo); });

            int ret = task.getExecutionRes();
            this.Enabled = true;

            // In offline use a negative result is not reported, and the method goes on to
            // getConfig and reinitialize and can end with the success text.
            if (ret < 0 && !m_usedInOffline)
            {
                // errorToString fills err_text with the text for ret, limited by the configured
                // maximum length and using the configured language.
                m_viewerCfg.api.errorToString(ref err_text, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref err_textLen, ret, m_viewerCfg.m_generalSettings.m_errTextLang);
                label_exec_res.Text = "Loading failed! ERR: " + ret + ". " + err_text;
                return;
            }

            // Runs only after the load returned no error or the form is in offline use, and before
            // reinitialize.
            m_viewerCfg.api.getConfig();


            // Re-initialize camera
            ret = m_viewerCfg.api.reinitialize();
            // As after the load, a failing reinitialize is reported only outside offline use.
            if (ret < 0 && !m_usedInOffline)
            {
                m_viewerCfg.api.errorToString(ref err_text, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref err_textLen, ret, m_viewerCfg.m_generalSettings.m_errTextLang);
                label_exec_res.Text = "Reinitialization after loading failed! ERR: " + ret + ". " + err_text;
                return;
            }

            label_exec_res.Text = "Loading successful!";
        }


        private void btn_cfgOfCam_save_Click(object sender, EventArgs e)
        {
            label_exec_res.Text = "";
            // The index chooses the entry whose connection type and port number are passed to the
            // save call.
            int idx = comboBox_cfgOfCam.SelectedIndex;
            
            String err_text = "";
            Int32 err_textLen = 0;


            // Without a selection nothing is sent and the form stays enabled.
            if (idx < 0)
            {
                label_exec_res.Text = "Saving failed! No camera connection selected.";
                return;
            }

            // The form stays disabled until getExecutionRes returns the save result.
            this.Enabled = false;
            ProgressbarFormWithBgworker task = new ProgressbarFormWithBgworker("Saving config to camera",
                "Saving config from camera could last several seconds to several minutes. \n"
                + "Please wait till the process is finished.", delegate { return m_viewerCfg.api.saveConfigToCamera(m_viewerCfg.camConnInfoArr[idx].connectionType, m_viewerCfg.camConnInfoArr[idx].portNo); });

            int ret = task.getExecutionRes();
            this.Enabled = true;

            // In offline use a negative result falls through to the success text.
            if (ret < 0 && !m_usedInOffline)
            {
                m_viewerCfg.api.errorToString(ref err_text, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref err_textLen, ret, m_viewerCfg.m_generalSettings.m_errTextLang);
                label_exec_res.Text = "Saving failed! ERR: " + ret + ". " + err_text;
                return;
            }
            else
            {
                label_exec_res.Text = "Savinging successful!";
            }
        }

        private void btn_cfgOfCam_execute_Click(object sender, EventArgs e)
        {
            // The constructor flag decides the action; both handlers read the current combo box
            // selection.
            if (m_useLoadFunc)
                btn_cfgOfCam_load_Click(sender, e);
            else
                btn_cfgOfCam_save_Click(sender, e);
        }

        private void comboBox_cfgOfCam_Enter(object sender, EventArgs e)
        {
            // On focus the helper is given the combo box, to select its content.
            helper.SelectComboBoxContent((ComboBox)sender);
        }

        private void forbidComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press as handled discards typed characters, so the selection can
            // only change by picking an item from the list.
            e.Handled = true;
        }
    }
}
