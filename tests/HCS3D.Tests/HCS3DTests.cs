/*
 * Tests HCS3D's static operators, one group per test, each on its own handle made by Create or
 * with explicit parameters and cleared before the assertions. Results are HTuple and HObject
 * outputs, compared either as numbers or through HTuple's printed form, where "[96]" is one
 * integer and "['true']" one string. The raw pair from DalviniaAcquireImage feeds stereo, results
 * and ROI tests; conversions between pixels, millimetres and gray values are checked against each
 * other rather than against fixed numbers.
 */
using System.IO;
using HalconDotNet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HalconExtension.Tests
{
  // The 27 operators through HCS3D's static calls, one test per group. Every handle starts from
  // CS3Dxl.ini: 128 x 32 images, dStart 0, dEnd 24, so the acquired pair is shifted by 8 pixels.
  public class HCS3DTests
  {
    /// <summary>
    /// Every handle from here has minKkf set to 0.1 on top of the ini defaults.
    /// </summary>
    private static HTuple Create()
    {
      HTuple handle;
      HCS3D.CreateDalviniaHandle(new HTuple("minKkf"), new HTuple(0.1), out handle);
      return handle;
    }

    [Fact]
    public void HandleTakesParametersTellsTheVersionAndIsUnknownAfterClear()
    {
      HTuple handle, width, invert, method, range, major, minor, build;
      // Names and values pair by position; the second value is passed as a string.
      HCS3D.CreateDalviniaHandle(new HTuple("imgWidth", "invertTransportDirection"), new HTuple(96, "true"), out handle);
      HCS3D.DalviniaSetParam(handle, "matchingMethod", "SEMI_GLOBAL_MATCHING");
      HCS3D.DalviniaSetParam(handle, "heightRangeLimitInPx", new[] { 2, 20 });
      HCS3D.DalviniaGetParam(handle, "imgWidth", out width);
      HCS3D.DalviniaGetParam(handle, "invertTransportDirection", out invert);
      HCS3D.DalviniaGetParam(handle, "matchingMethod", out method);
      HCS3D.DalviniaGetParam(handle, "heightRangeLimitInPx", out range);
      // A two-value parameter prints as [2,20], so the whole tuple round-trips.
      Assert.Equal("[96] ['true'] ['SEMI_GLOBAL_MATCHING'] [2,20]", width + " " + invert + " " + method + " " + range);
      // Only checks that the version query succeeds.
      HCS3D.DalviniaGetVersion(handle, out major, out minor, out build);

      HCS3D.ClearDalviniaHandle(handle);
      // A cleared handle must be rejected by later operators.
      HOperatorException e = Assert.Throws<HOperatorException>(() => HCS3D.DalviniaGetParam(handle, "imgWidth", out width));
      Assert.Contains("unknown handle in operator DalviniaGetParam", e.Message);
    }

    [Fact]
    public void StereoOnTheAcquiredPairFindsItsShift()
    {
      HTuple handle = Create(), z, model3DId;
      HObject images = new HObject(), height, rect, p3D, depth;
      // The empty object receives the acquired pair, two images as asserted below.
      HCS3D.DalviniaAcquireImage(images, handle);
      HCS3D.DalviniaAdjustCalibration(images, handle);
      HCS3D.DalviniaStereo(out height, out rect, out p3D, handle, out model3DId);
      HCS3D.DalviniaGetResult(out depth, handle, "OUT_TYPE_DEPTH");
      HCS3D.DalviniaPxToMm(handle, "height", 8, out z);
      HCS3D.DalviniaCancel(handle);
      HCS3D.ClearDalviniaHandle(handle);

      Assert.Equal(2, images.CountObj());
      // gray = 1 + (d - dStart) * 65534 / (dEnd - dStart) for d = 8
      Assert.Equal(21846, height.GetGrayval(16, 64));
      Assert.Equal(21846, depth.GetGrayval(16, 64));
      Assert.Equal(images.GetGrayval(16, 64, 1), rect.GetGrayval(16, 64, 1));
      // The 3D value for the pixel must equal the height of an 8-pixel shift to three decimals.
      Assert.Equal(z.D, p3D.GetGrayval(16, 64, 2), 3);
    }

    [Fact]
    public void ConversionsBetweenPixelsMillimetresAndGrayAgree()
    {
      HTuple handle = Create(), mm, px, grayMm, byteMm, distance;
      HCS3D.DalviniaPxToMm(handle, "distance", 8, out mm);
      // Pixels to millimetres and back must return the 8 pixels.
      HCS3D.DalviniaMmToPx(handle, "distance", mm, out px);
      // 21846 is the uint2 gray value for disparity 8, so it must map to the same millimetres.
      HCS3D.DalviniaGrayToMm(handle, "uint2", 21846, out grayMm);
      // 21846 / 256 truncates to 85, a slightly smaller disparity, expected between the 8-pixel
      // and 0-pixel values.
      HCS3D.DalviniaGrayToMm(handle, "byte", 21846 / 256, out byteMm);
      HCS3D.DalviniaPxToMm(handle, "distance", 0, out distance);
      HCS3D.ClearDalviniaHandle(handle);

      Assert.Equal(8, px.I);
      Assert.Equal(mm.D, grayMm.D, 3);
      Assert.True(byteMm.D > mm.D && byteMm.D < distance.D);
    }

    [Fact]
    public void CoordinatesGoToRectifiedCentralAnd3d()
    {
      HTuple handle = Create(), y, x, yc, xc, x3, y3, z3, xr, yr, zr, xg, yg, zg, height;
      HCS3D.DalviniaSetParam(handle, "offsetImageB", 5);
      // With offsetImageB 5, raw column 50 becomes rectified column 45 and row 10 stays.
      HCS3D.DalviniaRawimagecoordToRectcoord(handle, 3, 10, 50, 1, out y, out x);
      HCS3D.DalviniaRectimagecoordsToPerspectivecorrectedrectcoords(handle, 3, 10, 50, 10, 42, out yc, out xc);
      // Expected 46 is the midpoint of columns 50 and 42; raw 47 minus the offset 5 gives the same
      // 42.
      HCS3D.DalviniaRawimagecoordsToPerspectivecorrectedrectcoords(handle, 3, 10, 50, 10, 47, out yr, out xr);
      Assert.Equal("[10] [45] [10] [46] [46]", y + " " + x + " " + yc + " " + xc + " " + xr);

      // Both points have disparity 8 (50 - 42, 60 - 52), so z equals the 8-pixel height.
      HCS3D.DalviniaRectimagecoordTo3d(handle, 32, new[] { 10, 20 }, new[] { 50, 60 }, new[] { 10, 20 }, new[] { 42, 52 }, out x3, out y3, out z3);
      HCS3D.DalviniaRawimagecoordTo3d(handle, 3, 32, 10, 50, 10, 47, out xr, out yr, out zr);
      HCS3D.DalviniaGrayTo3d(handle, 32, 10, 50, "uint2", 21846, out xg, out yg, out zg);
      HCS3D.DalviniaPxToMm(handle, "height", 8, out height);
      HCS3D.ClearDalviniaHandle(handle);
      Assert.Equal(2, z3.Length);
      Assert.Equal(height.D, z3.D, 3);
      Assert.Equal(x3.D + " " + y3.D + " " + z3.D, xr.D + " " + yr.D + " " + zr.D);
      Assert.Equal(z3.D, zg.D, 3);
      Assert.Equal(50 * 0.03, xg.D, 3);
    }

    [Fact]
    public void ConfigGoesToFileAndCameraAndBack()
    {
      string file = Path.Combine(Path.GetTempPath(), "HCS3D.Tests.config.ini");
      HTuple handle = Create(), fromFile, fromCamera;
      HCS3D.DalviniaSetParam(handle, "minKkf", 0.25);
      HCS3D.DalviniaSaveConfigToFile(handle, file);
      HCS3D.DalviniaSetParam(handle, "minKkf", 0.5);
      // Saved after changing to 0.5, so file and camera hold different values; loading each back
      // tells them apart.
      HCS3D.DalviniaSaveConfigToCamera(handle, "CL", 7);
      HCS3D.DalviniaLoadConfigFromFile(handle, file);
      HCS3D.DalviniaGetParam(handle, "minKkf", out fromFile);
      HCS3D.DalviniaLoadConfigFromCamera(handle, "CL", 7);
      HCS3D.DalviniaGetParam(handle, "minKkf", out fromCamera);
      HCS3D.ClearDalviniaHandle(handle);
      File.Delete(file);
      Assert.Equal("[0.25] [0.5]", fromFile + " " + fromCamera);
    }

    [Fact]
    public void RoiIsSetEnabledAndShapesTheResults()
    {
      HTuple handle = Create(), y1, x1, y2, x2, enabled, model3DId;
      HObject images = new HObject(), height, rect, p3D;
      // Rows 4..19 and columns 10..49, inclusive, give a 40 x 16 height image.
      HCS3D.DalviniaRoiSet(handle, 4, 10, 19, 49);
      HCS3D.DalviniaRoiEnable(handle);
      HCS3D.DalviniaRoiGet(handle, out y1, out x1, out y2, out x2);
      HCS3D.DalviniaAcquireImage(images, handle);
      HCS3D.DalviniaStereo(out height, out rect, out p3D, handle, out model3DId);
      // Disabling resets roiEnable to 'false' while the ROI corners stay as set.
      HCS3D.DalviniaRoiDisable(handle);
      HCS3D.DalviniaGetParam(handle, "roiEnable", out enabled);
      HCS3D.ClearDalviniaHandle(handle);

      int width, rows;
      height.GetImageSize(out width, out rows);
      Assert.Equal("[4] [10] [19] [49] 40 x 16 ['false']", y1 + " " + x1 + " " + y2 + " " + x2 + " " + width + " x " + rows + " " + enabled);
    }
  }
}
