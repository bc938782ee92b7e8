using System;
using System.Text;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CSAPI.Tests
{
    /// <summary>
    /// The camera layer opened on the shipped data file, found as ..\data\cydetor_config from the
    /// output folder as the viewer finds it from its exe folder.
    /// </summary>
    public class CameraInterfaceTests
    {
        public CameraInterfaceTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void OpeningListsThePortsCameraLinkFirst()
        {
            CLanvovioCameraIf camera = CS_API.CS_API.InitCsCameraIf(@"..\data\cydetor_config");

            Assert.Equal(3, camera.number_of_available_interfaces);
            Assert.Equal(2, camera.no_of_cameraLink_ports);
            Assert.Equal(1, camera.no_of_rs232_ports);
            var sb = new StringBuilder("", CS_API.CS_API.MAX_ERROR_TEXT_LENGTH);
            camera.get_interface_description(1, sb);
            Assert.Equal("Camera Link port 1 (frame grabber 1, channel B)", sb.ToString());
            camera.get_interface_description(2, sb);
            Assert.Equal("USB Serial Port (COM3)", sb.ToString());
        }

        [Fact]
        public void AutodetectionReturnsTheListedCamerasOfTheChosenPorts()
        {
            CLanvovioCameraIf camera = CS_API.CS_API.InitCsCameraIf(@"..\data\cydetor_config");
            var info = new CS_CAMERA_INFORMATION_STRUCT();

            Assert.Equal(3, camera.autodetect_cameras(true, true));
            camera.get_camera_information(2, info);
            Assert.Equal(3, info.serialPortNo);
            Assert.Equal(-1, info.camLinkPortNo);
            Assert.Equal("LV3D-20-000045", info.cameraSerialNumber);
            Assert.Equal(10201, info.productTypeId);
            Assert.Equal("No ProductID defined", info.productType);
            Assert.Equal("USB Serial Port (COM3)", info.fullInterfaceDescription);
            Assert.Equal("1-2-0", info.get_firmwareVersion(0) + "-" + info.get_firmwareVersion(1) + "-" + info.get_firmwareVersion(2));

            Assert.Equal(2, camera.autodetect_cameras(true, false));
            camera.get_camera_information(1, info);
            Assert.Equal(1, info.camLinkPortNo);
            Assert.Equal(-1, info.serialPortNo);
            Assert.Equal("LV3D-21-000124", info.cameraSerialNumber);
        }

        [Fact]
        public void MissingDataFileGivesNoInterface()
        {
            Assert.Null(CS_API.CS_API.InitCsCameraIf(@"..\data\no_such_config"));
        }
    }
}
