/*
 * Wraps a set of native camera procedures in static C# methods that pass HALCON tuples and iconic
 * objects across the interop boundary. Each wrapper asks PreCallUser for a call handle by its
 * fixed local index, stores its inputs into numbered slots, and prepares its output slots with
 * InitOCT. It then runs CallProcedure, unpins the input tuples, and loads the outputs back while
 * passing the status code from step to step. PostCall gets the final status. The only shared state
 * is the cached procedure offset, which PreCallUser fetches on first use and every later call
 * reuses. Apart from CreateDalviniaHandle, every wrapper needs a handle that CreateDalviniaHandle
 * returned.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using HalconDotNet;

namespace HalconDotNet
{
  public class HCS3D
  {
    /// <summary>
    /// Base procedure number shared by all wrappers; -1 means not fetched yet. Once it reads
    /// non-negative it is never fetched again, so every later call adds its local index to this
    /// cached value.
    /// </summary>
    private static int offset = -1;

    /// <summary>
    /// Native export in the CS3Dxl library that reports the base procedure number; PreCallUser
    /// treats a negative return as "not available yet".
    /// </summary>
    [DllImport("CS3Dxl", EntryPoint = "HCS3DGetOffset")]
    private static extern int HCS3DGetOffset();
    /// <summary>
    /// Turns a wrapper's local index into a live call handle. It fetches the offset lazily and
    /// tries once more after an empty PreCall/PostCall round trip before it gives up. The local
    /// indices 0 to 26 used below must match the native procedure order, since a wrong index
    /// silently calls a different procedure.
    /// </summary>
    private static IntPtr PreCallUser(int localProcIndex)
    {
      if (HCS3D.offset < 0)
        HCS3D.offset = HCS3DGetOffset();
      // The first query failed, so it runs a full PreCall/PostCall cycle on procedure 0 and then
      // asks for the offset a second time.
      if (HCS3D.offset < 0)
      {
        IntPtr proc = HalconAPI.PreCall(0);
        HalconAPI.PostCall(proc, 2);
        HCS3D.offset = HCS3DGetOffset();
        // Only a second negative answer ends the call, with an error raised through
        // HOperatorException, so no procedure is ever started with a negative offset.
        if (HCS3D.offset < 0)
          HOperatorException.throwInfo(2205, "<unknown>");
      }
      // Example: with an offset of 1000, local index 24 (DalviniaSetParam) calls procedure 1024.
      return HalconAPI.PreCall(HCS3D.offset + localProcIndex);
    }

    public static void DalviniaGetResult(out HObject resultImage, HTuple DALVINIAHandle, 
      HTuple resultType)
    {
      // Control inputs use slots 0 and 1, while the single object output uses slot 1; object and
      // control parameters are numbered separately, as DalviniaStereo shows.
      IntPtr proc = HCS3D.PreCallUser(0);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, resultType);
      // The output slot is prepared before CallProcedure so the native side has somewhere to write
      // the result image.
      HalconAPI.InitOCT(proc, 1);
      int err = HalconAPI.CallProcedure(proc);
      // Input tuples are unpinned only after the native call returns, so their data stays in place
      // for the whole call.
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(resultType);
      // LoadNew takes the status so far and returns the updated one, so a failure from
      // CallProcedure reaches PostCall even though the object load still runs.
      err = HObject.LoadNew(proc, 1, err, out resultImage);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaStereo(out HObject heightImage, out HObject rect, 
      out HObject p3D, HTuple DALVINIAHandle, out HTuple model3DId)
    {
      // Three object outputs in slots 1 to 3 and one control output in slot 0 are all prepared
      // before the call and are loaded in that order afterwards.
      IntPtr proc = HCS3D.PreCallUser(1);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.InitOCT(proc, 1);
      HalconAPI.InitOCT(proc, 2);
      HalconAPI.InitOCT(proc, 3);
      HalconAPI.InitOCT(proc, 0);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      // Each load takes the status from the one before it, so an error from the call or from any
      // earlier load reaches PostCall unchanged.
      err = HObject.LoadNew(proc, 1, err, out heightImage);
      err = HObject.LoadNew(proc, 2, err, out rect);
      err = HObject.LoadNew(proc, 3, err, out p3D);
      // The control output is read as an integer tuple.
      err = HTuple.LoadNew(proc, 0, HTupleType.INTEGER, err, out model3DId);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaAcquireImage(HObject images, HTuple DALVINIAHandle)
    {
      // The images go into object input slot 1 and the handle into control slot 0. There are no
      // outputs, so no InitOCT step is needed.
      IntPtr proc = HCS3D.PreCallUser(2);
      HalconAPI.Store(proc, 1, images);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      int err = HalconAPI.CallProcedure(proc);
      // Only the handle tuple is unpinned, because the images are an HObject rather than a tuple.
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.PostCall(proc, err);
      // Keeps the images object reachable until after PostCall, so the garbage collector cannot
      // collect it while the native call is still using it.
      GC.KeepAlive((object) images);
    }

    public static void DalviniaAdjustCalibration(HObject images, HTuple DALVINIAHandle)
    {
      IntPtr proc = HCS3D.PreCallUser(3);
      HalconAPI.Store(proc, 1, images);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.PostCall(proc, err);
      // Same lifetime rule as in DalviniaAcquireImage: the images must outlive the native call.
      GC.KeepAlive((object) images);
    }

    public static void DalviniaMmToPx(HTuple DALVINIAHandle, HTuple distanceType, 
      HTuple distanceInMm, out HTuple pxValue)
    {
      // Converts a millimetre distance into pixels for the given distance type; all three inputs
      // are unpinned after the call.
      IntPtr proc = HCS3D.PreCallUser(4);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, distanceType);
      HalconAPI.Store(proc, 2, distanceInMm);
      HalconAPI.InitOCT(proc, 0);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(distanceType);
      HalconAPI.UnpinTuple(distanceInMm);
      // The pixel result is requested as integers, while DalviniaPxToMm returns doubles for the
      // reverse direction.
      err = HTuple.LoadNew(proc, 0, HTupleType.INTEGER, err, out pxValue);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaPxToMm(HTuple DALVINIAHandle, HTuple distanceType, 
      HTuple pxValue, out HTuple distanceInMm)
    {
      // Reverse of DalviniaMmToPx with the same slot layout: handle, distance type, value in slots
      // 0 to 2.
      IntPtr proc = HCS3D.PreCallUser(5);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, distanceType);
      HalconAPI.Store(proc, 2, pxValue);
      HalconAPI.InitOCT(proc, 0);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(distanceType);
      HalconAPI.UnpinTuple(pxValue);
      // Millimetre results are requested as doubles.
      err = HTuple.LoadNew(proc, 0, HTupleType.DOUBLE, err, out distanceInMm);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaGrayToMm(HTuple DALVINIAHandle, HTuple grayValueType, 
      HTuple grayValue, out HTuple distanceInMm)
    {
      // Same slot layout as DalviniaPxToMm, but it takes a gray value and a gray value type
      // instead of a pixel value.
      IntPtr proc = HCS3D.PreCallUser(6);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, grayValueType);
      HalconAPI.Store(proc, 2, grayValue);
      HalconAPI.InitOCT(proc, 0);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(grayValueType);
      HalconAPI.UnpinTuple(grayValue);
      err = HTuple.LoadNew(proc, 0, HTupleType.DOUBLE, err, out distanceInMm);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaCancel(HTuple DALVINIAHandle)
    {
      // Takes only the handle and returns nothing; any failure shows only in the status passed to
      // PostCall.
      IntPtr proc = HCS3D.PreCallUser(7);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaRawimagecoordsToPerspectivecorrectedrectcoords(
      HTuple DALVINIAHandle, HTuple channel, HTuple yRawA, HTuple xRawA, HTuple yRawB, 
      HTuple xRawB, out HTuple yRectPC, out HTuple xRectPC)
    {
      // The two point sets A and B are passed as y/x pairs, y before x, in slots 2 to 5 after the
      // handle and channel.
      IntPtr proc = HCS3D.PreCallUser(8);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, channel);
      HalconAPI.Store(proc, 2, yRawA);
      HalconAPI.Store(proc, 3, xRawA);
      HalconAPI.Store(proc, 4, yRawB);
      HalconAPI.Store(proc, 5, xRawB);
      HalconAPI.InitOCT(proc, 0);
      HalconAPI.InitOCT(proc, 1);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(channel);
      HalconAPI.UnpinTuple(yRawA);
      HalconAPI.UnpinTuple(xRawA);
      HalconAPI.UnpinTuple(yRawB);
      HalconAPI.UnpinTuple(xRawB);
      // No result type is requested here, so both coordinate tuples are loaded as the native side
      // returns them, unlike the double loads in DalviniaRawimagecoordToRectcoord.
      err = HTuple.LoadNew(proc, 0, err, out yRectPC);
      err = HTuple.LoadNew(proc, 1, err, out xRectPC);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaRectimagecoordsToPerspectivecorrectedrectcoords(
      HTuple DALVINIAHandle, HTuple channel, HTuple yRectA, HTuple xRectA, HTuple yRectB, 
      HTuple xRectB, out HTuple yRectPC, out HTuple xRectPC)
    {
      // Same layout and outputs as the raw variant above, but the inputs are already rectified
      // coordinates.
      IntPtr proc = HCS3D.PreCallUser(9);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, channel);
      HalconAPI.Store(proc, 2, yRectA);
      HalconAPI.Store(proc, 3, xRectA);
      HalconAPI.Store(proc, 4, yRectB);
      HalconAPI.Store(proc, 5, xRectB);
      HalconAPI.InitOCT(proc, 0);
      HalconAPI.InitOCT(proc, 1);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(channel);
      HalconAPI.UnpinTuple(yRectA);
      HalconAPI.UnpinTuple(xRectA);
      HalconAPI.UnpinTuple(yRectB);
      HalconAPI.UnpinTuple(xRectB);
      err = HTuple.LoadNew(proc, 0, err, out yRectPC);
      err = HTuple.LoadNew(proc, 1, err, out xRectPC);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaRawimagecoordToRectcoord(HTuple DALVINIAHandle, HTuple channel, 
      HTuple yRaw, HTuple xRaw, HTuple cameraNr, out HTuple yRect, out HTuple xRect)
    {
      // Maps one raw y/x point set to rectified coordinates; cameraNr in slot 4 selects which
      // camera's raw image the point belongs to.
      IntPtr proc = HCS3D.PreCallUser(10);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, channel);
      HalconAPI.Store(proc, 2, yRaw);
      HalconAPI.Store(proc, 3, xRaw);
      HalconAPI.Store(proc, 4, cameraNr);
      HalconAPI.InitOCT(proc, 0);
      HalconAPI.InitOCT(proc, 1);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(channel);
      HalconAPI.UnpinTuple(yRaw);
      HalconAPI.UnpinTuple(xRaw);
      HalconAPI.UnpinTuple(cameraNr);
      // Both rectified coordinates are requested as doubles.
      err = HTuple.LoadNew(proc, 0, HTupleType.DOUBLE, err, out yRect);
      err = HTuple.LoadNew(proc, 1, HTupleType.DOUBLE, err, out xRect);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaRectimagecoordTo3d(HTuple DALVINIAHandle, HTuple imageHeight, 
      HTuple yA, HTuple xA, HTuple yB, HTuple xB, out HTuple x, out HTuple y, 
      out HTuple z)
    {
      // Takes the image height and two rectified y/x pairs and returns x, y and z as double tuples
      // in output slots 0 to 2.
      IntPtr proc = HCS3D.PreCallUser(11);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, imageHeight);
      HalconAPI.Store(proc, 2, yA);
      HalconAPI.Store(proc, 3, xA);
      HalconAPI.Store(proc, 4, yB);
      HalconAPI.Store(proc, 5, xB);
      HalconAPI.InitOCT(proc, 0);
      HalconAPI.InitOCT(proc, 1);
      HalconAPI.InitOCT(proc, 2);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(imageHeight);
      HalconAPI.UnpinTuple(yA);
      HalconAPI.UnpinTuple(xA);
      HalconAPI.UnpinTuple(yB);
      HalconAPI.UnpinTuple(xB);
      // The outputs are read in the order x, y, z, which is not the y-before-x order of the
      // inputs.
      err = HTuple.LoadNew(proc, 0, HTupleType.DOUBLE, err, out x);
      err = HTuple.LoadNew(proc, 1, HTupleType.DOUBLE, err, out y);
      err = HTuple.LoadNew(proc, 2, HTupleType.DOUBLE, err, out z);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaRawimagecoordTo3d(HTuple DALVINIAHandle, HTuple channel, 
      HTuple imageHeight, HTuple yA, HTuple xA, HTuple yB, HTuple xB, out HTuple x, 
      out HTuple y, out HTuple z)
    {
      // Same as DalviniaRectimagecoordTo3d, but for raw coordinates, with an added channel input that
      // shifts every later input slot by one.
      IntPtr proc = HCS3D.PreCallUser(12);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, channel);
      HalconAPI.Store(proc, 2, imageHeight);
      HalconAPI.Store(proc, 3, yA);
      HalconAPI.Store(proc, 4, xA);
      HalconAPI.Store(proc, 5, yB);
      HalconAPI.Store(proc, 6, xB);
      HalconAPI.InitOCT(proc, 0);
      HalconAPI.InitOCT(proc, 1);
      HalconAPI.InitOCT(proc, 2);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(channel);
      HalconAPI.UnpinTuple(imageHeight);
      HalconAPI.UnpinTuple(yA);
      HalconAPI.UnpinTuple(xA);
      HalconAPI.UnpinTuple(yB);
      HalconAPI.UnpinTuple(xB);
      err = HTuple.LoadNew(proc, 0, HTupleType.DOUBLE, err, out x);
      err = HTuple.LoadNew(proc, 1, HTupleType.DOUBLE, err, out y);
      err = HTuple.LoadNew(proc, 2, HTupleType.DOUBLE, err, out z);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaGrayTo3d(HTuple DALVINIAHandle, HTuple imageHeight, 
      HTuple inY, HTuple inX, HTuple grayType, HTuple grayValue, out HTuple x, 
      out HTuple y, out HTuple z)
    {
      // Takes one y/x point plus a gray value and its type instead of a second point, and returns
      // x, y, z as doubles in the same slots as the other 3D wrappers.
      IntPtr proc = HCS3D.PreCallUser(13);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, imageHeight);
      HalconAPI.Store(proc, 2, inY);
      HalconAPI.Store(proc, 3, inX);
      HalconAPI.Store(proc, 4, grayType);
      HalconAPI.Store(proc, 5, grayValue);
      HalconAPI.InitOCT(proc, 0);
      HalconAPI.InitOCT(proc, 1);
      HalconAPI.InitOCT(proc, 2);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(imageHeight);
      HalconAPI.UnpinTuple(inY);
      HalconAPI.UnpinTuple(inX);
      HalconAPI.UnpinTuple(grayType);
      HalconAPI.UnpinTuple(grayValue);
      err = HTuple.LoadNew(proc, 0, HTupleType.DOUBLE, err, out x);
      err = HTuple.LoadNew(proc, 1, HTupleType.DOUBLE, err, out y);
      err = HTuple.LoadNew(proc, 2, HTupleType.DOUBLE, err, out z);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaSaveConfigToFile(HTuple DALVINIAHandle, HTuple filename)
    {
      // Writes the handle's configuration to the named file; DalviniaLoadConfigFromFile at index
      // 15 reads it back with the same two slots.
      IntPtr proc = HCS3D.PreCallUser(14);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, filename);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(filename);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaLoadConfigFromFile(HTuple DALVINIAHandle, HTuple filename)
    {
      // Loads the configuration from the named file into the handle, using the same slot layout as
      // DalviniaSaveConfigToFile.
      IntPtr proc = HCS3D.PreCallUser(15);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, filename);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(filename);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaSaveConfigToCamera(HTuple DALVINIAHandle, HTuple connectionType, 
      HTuple port)
    {
      // Sends the configuration to the camera over the given connection type and port; the
      // matching load at index 17 uses the same three slots.
      IntPtr proc = HCS3D.PreCallUser(16);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, connectionType);
      HalconAPI.Store(proc, 2, port);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(connectionType);
      HalconAPI.UnpinTuple(port);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaLoadConfigFromCamera(HTuple DALVINIAHandle, 
      HTuple connectionType, HTuple port)
    {
      // Reads the configuration back from the camera using the same connection type and port slots
      // as DalviniaSaveConfigToCamera.
      IntPtr proc = HCS3D.PreCallUser(17);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, connectionType);
      HalconAPI.Store(proc, 2, port);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(connectionType);
      HalconAPI.UnpinTuple(port);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaGetVersion(HTuple DALVINIAHandle, out HTuple majorVersion, 
      out HTuple minorVersion, out HTuple buildVersion)
    {
      // Returns the major, minor and build numbers as three separate integer tuples in output
      // slots 0 to 2.
      IntPtr proc = HCS3D.PreCallUser(18);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.InitOCT(proc, 0);
      HalconAPI.InitOCT(proc, 1);
      HalconAPI.InitOCT(proc, 2);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      err = HTuple.LoadNew(proc, 0, HTupleType.INTEGER, err, out majorVersion);
      err = HTuple.LoadNew(proc, 1, HTupleType.INTEGER, err, out minorVersion);
      err = HTuple.LoadNew(proc, 2, HTupleType.INTEGER, err, out buildVersion);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaRoiDisable(HTuple DALVINIAHandle)
    {
      // Takes only the handle and has no outputs; it is paired with DalviniaRoiEnable at the next
      // index.
      IntPtr proc = HCS3D.PreCallUser(19);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaRoiEnable(HTuple DALVINIAHandle)
    {
      // Takes only the handle and has no outputs, like DalviniaRoiDisable at the index before it.
      IntPtr proc = HCS3D.PreCallUser(20);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.PostCall(proc, err);
    }

    /// <summary>
    /// The ROI corners come back as integers in the order y1, x1, y2, x2, the same slot order
    /// DalviniaRoiSet takes.
    /// </summary>
    public static void DalviniaRoiGet(HTuple DALVINIAHandle, out HTuple y1, out HTuple x1, 
      out HTuple y2, out HTuple x2)
    {
      IntPtr proc = HCS3D.PreCallUser(21);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.InitOCT(proc, 0);
      HalconAPI.InitOCT(proc, 1);
      HalconAPI.InitOCT(proc, 2);
      HalconAPI.InitOCT(proc, 3);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      err = HTuple.LoadNew(proc, 0, HTupleType.INTEGER, err, out y1);
      err = HTuple.LoadNew(proc, 1, HTupleType.INTEGER, err, out x1);
      err = HTuple.LoadNew(proc, 2, HTupleType.INTEGER, err, out y2);
      err = HTuple.LoadNew(proc, 3, HTupleType.INTEGER, err, out x2);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaRoiSet(HTuple DALVINIAHandle, HTuple y1, HTuple x1, HTuple y2, 
      HTuple x2)
    {
      // The corners go into slots 1 to 4 in the same y1, x1, y2, x2 order in which DalviniaRoiGet
      // returns them.
      IntPtr proc = HCS3D.PreCallUser(22);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, y1);
      HalconAPI.Store(proc, 2, x1);
      HalconAPI.Store(proc, 3, y2);
      HalconAPI.Store(proc, 4, x2);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(y1);
      HalconAPI.UnpinTuple(x1);
      HalconAPI.UnpinTuple(y2);
      HalconAPI.UnpinTuple(x2);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaGetParam(HTuple DALVINIAHandle, HTuple paramName, 
      out HTuple paramValue)
    {
      // The value is loaded without a requested type, so one wrapper can serve parameters of any
      // type.
      IntPtr proc = HCS3D.PreCallUser(23);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, paramName);
      HalconAPI.InitOCT(proc, 0);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(paramName);
      err = HTuple.LoadNew(proc, 0, err, out paramValue);
      HalconAPI.PostCall(proc, err);
    }

    public static void DalviniaSetParam(HTuple DALVINIAHandle, HTuple paramName, 
      HTuple paramValue)
    {
      // Counterpart of DalviniaGetParam, with the value as an extra input in slot 2 instead of an
      // output.
      IntPtr proc = HCS3D.PreCallUser(24);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      HalconAPI.Store(proc, 1, paramName);
      HalconAPI.Store(proc, 2, paramValue);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.UnpinTuple(paramName);
      HalconAPI.UnpinTuple(paramValue);
      HalconAPI.PostCall(proc, err);
    }

    public static void ClearDalviniaHandle(HTuple DALVINIAHandle)
    {
      // Ends the handle's life; after this call the handle must not be passed to any other
      // wrapper.
      IntPtr proc = HCS3D.PreCallUser(25);
      HalconAPI.Store(proc, 0, DALVINIAHandle);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(DALVINIAHandle);
      HalconAPI.PostCall(proc, err);
    }

    public static void CreateDalviniaHandle(HTuple paramName, HTuple paramValue, 
      out HTuple DALVINIAHandle)
    {
      // Creates the handle from parallel name/value tuples. The handle comes back as an integer in
      // output slot 0 and stays valid until ClearDalviniaHandle is called.
      IntPtr proc = HCS3D.PreCallUser(26);
      // There is no handle input, so the name and value tuples take slots 0 and 1 themselves.
      HalconAPI.Store(proc, 0, paramName);
      HalconAPI.Store(proc, 1, paramValue);
      HalconAPI.InitOCT(proc, 0);
      int err = HalconAPI.CallProcedure(proc);
      HalconAPI.UnpinTuple(paramName);
      HalconAPI.UnpinTuple(paramValue);
      err = HTuple.LoadNew(proc, 0, HTupleType.INTEGER, err, out DALVINIAHandle);
      HalconAPI.PostCall(proc, err);
    }
  }
}
