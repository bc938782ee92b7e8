/*
 * Drives the viewer's camera dialog through reflection on its private members, not by clicking.
 * open points the working directory at the output folder or at a fresh temporary exe/data tree and
 * builds a new config and dialog. search sets the RS232 box and runs the search handler; execute
 * runs the execute handler. Both return the result label's text. The working directory is shared
 * by the whole process, which is why this assembly disables test parallelization.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CalmeVan;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CSAPI.Tests
{
    /// <summary>
    /// The viewer's camera dialog (configOfCam) on the camera layer: opening lists the interfaces,
    /// "Search for Connected Cameras" fills in the cameras found.
    /// </summary>
    public class CameraDialogTests
    {
        /// <summary>
        /// Reaches configOfCam's private instance fields and handlers.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Opens the dialog from a working directory whose ..\data\cydetor_config holds dataFile
        /// (none if null); without dataFile, from the output folder with the shipped data file.
        /// </summary>
        static configOfCam open(string dataFile, bool absent, out config3DViewer cfg)
        {
            // Reset on every call because an earlier test may have left the directory inside its
            // temporary tree.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (dataFile != null || absent)
            {
                // A new tree per call, so no test sees another's data file. With absent set and no
                // dataFile, the data folder exists but stays empty.
                string root = Path.Combine(Path.GetTempPath(), "csapi-tests-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(root, "exe"));
                Directory.CreateDirectory(Path.Combine(root, "data"));
                if (dataFile != null)
                {
                    File.WriteAllText(Path.Combine(root, "data", "cydetor_config"), dataFile);
                }
                Environment.CurrentDirectory = Path.Combine(root, "exe");
            }
            cfg = new config3DViewer();
            // The first flag picks the mode: with true, execute reports "Loading", and with false
            // it reports "Saving".
            return new configOfCam(ref cfg, true, false);
        }

        static string search(configOfCam dialog, bool useRs232)
        {
            ((CheckBox)typeof(configOfCam).GetField("checkBox_useRS232", Private).GetValue(dialog)).Checked = useRs232;
            // Called as a click would call it: null sender and empty arguments. The label then
            // holds what the handler reported.
            typeof(configOfCam).GetMethod("btn_cfgToCam_autoDetect_Click", Private).Invoke(dialog, new object[] { null, EventArgs.Empty });
            return ((Label)typeof(configOfCam).GetField("label_exec_res", Private).GetValue(dialog)).Text;
        }

        static string execute(configOfCam dialog)
        {
            typeof(configOfCam).GetMethod("btn_cfgOfCam_execute_Click", Private).Invoke(dialog, new object[] { null, EventArgs.Empty });
            return ((Label)typeof(configOfCam).GetField("label_exec_res", Private).GetValue(dialog)).Text;
        }

        [Fact]
        public void SearchShowsTheConnectedCameras()
        {
            config3DViewer cfg;
            configOfCam dialog = open(null, false, out cfg);

            // With RS232 ticked, the shipped data file yields three connections.
            Assert.Equal("3 camera connection found!", search(dialog, true));
            ComboBox list = (ComboBox)typeof(configOfCam).GetField("comboBox_cfgOfCam", Private).GetValue(dialog);
            Assert.Equal("Camera Link port 0 (frame grabber 1, channel A)  <Type>Stereo line-scan camera 3D   <SN>000123", list.Items[0]);
            Assert.Equal("Dual Camera (Slave)", cfg.camConnInfoArr[1].camType);
            CamConnectionInfo com3 = cfg.camConnInfoArr[2];
            Assert.Equal(new[] { "RS232", "3", "Compact Camera", "1-2-0", "<Unknown Product Type>", "000045" },
                new[] { com3.connectionType, com3.portNo.ToString(), com3.camType, com3.fwVer, com3.prodType, com3.sn });
        }

        [Fact]
        public void SearchWithoutDataFileFindsNoCamera()
        {
            config3DViewer cfg;
            configOfCam dialog = open(null, true, out cfg);

            Assert.Equal("CYDETOR initialization failed!", ((Label)typeof(configOfCam).GetField("label_exec_res", Private).GetValue(dialog)).Text);
            Assert.StartsWith("No camera found!", search(dialog, true));
            // nothing to load from or save to: reported, not thrown from the worker
            Assert.Equal("Loading failed! No camera connection selected.", execute(dialog));
            // A second dialog on the same config, built with false, shows the saving branch
            // failing the same way.
            Assert.Equal("Saving failed! No camera connection selected.", execute(new configOfCam(ref cfg, false, false)));
        }

        [Fact]
        public void CameraGoesToItsOwnPortTypeAndPortsWithoutComNumberAreKept()
        {
            config3DViewer cfg;
            configOfCam dialog = open("port;CL;Camera Link port 0\nport;CL;Camera Link port 1\nport;RS232;USB Serial Port (COM1)\n"
                + "port;RS232;Virtual serial port\ncamera;CL;1;AB-12-345;10212;Stereo;2.0.7\n", false, out cfg);

            // The fourth port, "Virtual serial port", has no COM number, so it keeps -1 as its
            // port number.
            Assert.Equal(-1, cfg.camConnInfoArr[3].portNo);
            // RS232 unticked, so only the Camera Link camera on port 1 counts.
            Assert.Equal("1 camera connection found!", search(dialog, false));
            // The camera sits on CL port 1, index 1. From "AB-12-345" only "345" is kept, and the
            // COM1 entry, which has no camera, gets an empty serial.
            Assert.Equal("345", cfg.camConnInfoArr[1].sn);
            Assert.Equal("", cfg.camConnInfoArr[2].sn);
        }
    }
}
