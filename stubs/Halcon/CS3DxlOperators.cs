// Stand-in for the operators of the native CS3Dxl HALCON extension package, in the order of their local
// index (HCS3D.cs). They run on the stereo engine stand-in through the 3D API wrapper (cSharpWrapperApi).
// A handle is one wrapper with its own engine, made from CS3Dxl.ini (and the calibration it names) beside
// the program, then given the name/value pairs of CreateDalviniaHandle; the names are the members of
// DALVINIAConfig. No camera delivers images here, so DalviniaAcquireImage makes a stereo pair: a random
// texture seen by camera B shifted by a disparity a third into the height range dStart..dEnd.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using cSharpWrapper;

namespace HalconDotNet
{
  internal static unsafe class CS3DxlOperators
  {
    private class DalviniaHandle
    {
      public cSharpWrapperApi Api;
      /// <summary>The last acquired pair (BGR), the source of DalviniaStereo.</summary>
      public HObject.Image[] Images;
      public int Acquisitions;
    }

    private static readonly Dictionary<long, DalviniaHandle> handles = new Dictionary<long, DalviniaHandle>();
    private static long lastHandle;
    private static long lastModel;
    private const int timeoutMs = 30000;
    private const int ALREADY_STARTED = -91;

    internal static readonly KeyValuePair<string, HalconAPI.Operator>[] Table =
    {
      Op("DalviniaGetResult", GetResult),
      Op("DalviniaStereo", Stereo),
      Op("DalviniaAcquireImage", AcquireImage),
      Op("DalviniaAdjustCalibration", AdjustCalibration),
      Op("DalviniaMmToPx", (f, h) => { int px; return h.Api.mmToDisp(&px, (float) f.InputCtrl[2].D, Absolute(f.InputCtrl[1])) < 0 ? HalconAPI.H_ERR_ENGINE : Out(f, 0, px); }),
      Op("DalviniaPxToMm", (f, h) => OutConverted(f, 0, Float((p, v, a) => h.Api.dispToMm(p, v, a), (float) f.InputCtrl[2].D, Absolute(f.InputCtrl[1])))),
      Op("DalviniaGrayToMm", (f, h) => OutConverted(f, 0, Float((p, v, a) => h.Api.grayToMm(p, (ushort) v), Gray(f.InputCtrl[1], f.InputCtrl[2].D), false))),
      Op("DalviniaCancel", (f, h) => Status(h.Api.stopBlocking())),
      Op("DalviniaRawimagecoordsToPerspectivecorrectedrectcoords", (f, h) => CentralView(f, h.Api.config.offsetImageA, h.Api.config.offsetImageB)),
      Op("DalviniaRectimagecoordsToPerspectivecorrectedrectcoords", (f, h) => CentralView(f, 0, 0)),
      Op("DalviniaRawimagecoordToRectcoord", RawToRect),
      Op("DalviniaRectimagecoordTo3d", (f, h) => To3d(f, 0, Floats(f, 3), Floats(f, 2), Floats(f, 5), Floats(f, 4), (n, ax, ay, bx, by, r) => h.Api.rectImageCoordsTo3D(n, f.InputCtrl[1].I, ax, ay, bx, by, ref r))),
      Op("DalviniaRawimagecoordTo3d", (f, h) => To3d(f, 0, Floats(f, 4), Floats(f, 3), Floats(f, 6), Floats(f, 5), (n, ax, ay, bx, by, r) => h.Api.rawImageCoordsTo3D(n, (channel) f.InputCtrl[1].I, f.InputCtrl[2].I, ax, ay, bx, by, ref r))),
      Op("DalviniaGrayTo3d", GrayTo3d),
      Op("DalviniaSaveConfigToFile", (f, h) => Status(h.Api.saveConfig(f.InputCtrl[1].S))),
      Op("DalviniaLoadConfigFromFile", (f, h) => Loaded(h, h.Api.loadConfig(f.InputCtrl[1].S))),
      Op("DalviniaSaveConfigToCamera", (f, h) => Status(h.Api.saveConfigToCamera(f.InputCtrl[1].S, f.InputCtrl[2].I))),
      Op("DalviniaLoadConfigFromCamera", (f, h) => Loaded(h, h.Api.loadConfigFromCamera(f.InputCtrl[1].S, f.InputCtrl[2].I))),
      Op("DalviniaGetVersion", GetVersion),
      Op("DalviniaRoiDisable", (f, h) => { h.Api.config.roiEnable = false; return SetConfig(h); }),
      Op("DalviniaRoiEnable", (f, h) => { h.Api.config.roiEnable = true; return SetConfig(h); }),
      Op("DalviniaRoiGet", RoiGet),
      Op("DalviniaRoiSet", RoiSet),
      Op("DalviniaGetParam", (f, h) => Out(f, 0, ToTuple(GetMember(h.Api.config, f.InputCtrl[1].S)))),
      Op("DalviniaSetParam", (f, h) => { SetMember(h.Api.config, f.InputCtrl[1].S, f.InputCtrl[2].values); return SetConfig(h); }),
      Op("ClearDalviniaHandle", Clear),
      new KeyValuePair<string, HalconAPI.Operator>("CreateDalviniaHandle", Create)
    };

    /// <summary>An operator on the handle in input slot 0.</summary>
    private static KeyValuePair<string, HalconAPI.Operator> Op(string name, Func<HalconAPI.CallFrame, DalviniaHandle, int> run)
    {
      return new KeyValuePair<string, HalconAPI.Operator>(name, frame =>
      {
        DalviniaHandle handle;
        lock (handles)
          handles.TryGetValue(Convert.ToInt64(frame.InputCtrl[0].values[0]), out handle);
        return handle == null ? HalconAPI.H_ERR_UNKNOWN_HANDLE : run(frame, handle);
      });
    }

    private static int Status(int ret)
    {
      return ret < 0 ? HalconAPI.H_ERR_ENGINE : HalconAPI.H_MSG_TRUE;
    }

    private static int Out(HalconAPI.CallFrame frame, int slot, params object[] values)
    {
      frame.OutputCtrl[slot] = new HTuple(values);
      return HalconAPI.H_MSG_TRUE;
    }

    private static int OutConverted(HalconAPI.CallFrame frame, int slot, float? value)
    {
      return value == null ? HalconAPI.H_ERR_ENGINE : Out(frame, slot, (double) value);
    }

    private delegate int Conversion(float* result, float value, bool absolute);

    private static float? Float(Conversion convert, float value, bool absolute)
    {
      float result;
      return convert(&result, value, absolute) < 0 ? (float?) null : result;
    }

    /// <summary>Distance type: 'distance' to the camera or 'height' over the zero plane.</summary>
    private static bool Absolute(HTuple distanceType)
    {
      switch (distanceType.S)
      {
        case "distance": return true;
        case "height": return false;
      }
      throw new ArgumentException(distanceType.S);
    }

    /// <summary>Gray value type: 'uint2' as in the height image, or 'byte', its high byte.</summary>
    private static ushort Gray(HTuple grayValueType, double gray)
    {
      switch (grayValueType.S)
      {
        case "uint2": return (ushort) gray;
        case "byte": return (ushort) (gray * 256);
      }
      throw new ArgumentException(grayValueType.S);
    }

    private static float[] Floats(HalconAPI.CallFrame frame, int slot)
    {
      return frame.InputCtrl[slot].values.Select(v => Convert.ToSingle(v, CultureInfo.InvariantCulture)).ToArray();
    }

    private static int SetConfig(DalviniaHandle handle)
    {
      // The engine keeps its old values when the new ones don't fit: config follows the engine again.
      int ret = handle.Api.setConfig();
      handle.Api.getConfig();
      return Status(ret);
    }

    private static int Loaded(DalviniaHandle handle, int ret)
    {
      handle.Api.getConfig();
      return Status(ret);
    }

    /// <summary>The last result of the given outImgType as an image; an engine error is OR-ed into ret.</summary>
    private static HObject Result(cSharpWrapperApi api, outImgType type, ref int ret)
    {
      int width, height, channels;
      ulong bytes;
      int status = api.getDestImgInfo(type, &width, &height, &channels, &bytes);
      ret |= status;
      if (status < 0)
        return new HObject();
      byte[] buffer = new byte[bytes];
      fixed (byte* p = buffer)
      {
        byte* q = p;
        ret |= api.getLastImage(type, &q);
      }
      int elementSize = (int) (bytes / (ulong) (width * height * channels));
      // 3D points come as one 12-byte element: three float channels.
      if (elementSize > 4)
      {
        channels *= elementSize / 4;
        elementSize = 4;
      }
      Array data = elementSize == 1 ? buffer : elementSize == 2 ? (Array) new ushort[buffer.Length / 2] : new float[buffer.Length / 4];
      if (elementSize > 1)
        Buffer.BlockCopy(buffer, 0, data, 0, buffer.Length);
      return new HObject(new HObject.Image(width, height, channels, data));
    }

    /// <summary>An outImgType by name or number.</summary>
    private static outImgType ResultType(HTuple resultType)
    {
      return (outImgType) Enum.Parse(typeof(outImgType), Convert.ToString(resultType.values[0], CultureInfo.InvariantCulture));
    }

    private static int GetResult(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      int ret = 0;
      frame.OutputIconic[1] = Result(handle.Api, ResultType(frame.InputCtrl[1]), ref ret);
      return Status(ret);
    }

    /// <summary>The viewer's calculation sequence on the last acquired pair.</summary>
    private static int Stereo(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      cSharpWrapperApi api = handle.Api;
      if (handle.Images == null)
        return HalconAPI.H_ERR_NO_IMAGES;
      int ret = 0;
      for (int cam = 0; cam < api.config.numCams; cam++)
      {
        HObject.Image image = handle.Images[cam];
        ret |= api.setSrcImgInfo(cam, image.Width, image.Height, 3, 24, image.Width * 3, (ulong) image.Data.Length);
        ret |= api.setSrcImgChannelOrder(cam, channelOrder.CO_BGR);
      }
      int started = api.start();
      if (ret < 0 || (started < 0 && started != ALREADY_STARTED))
        return HalconAPI.H_ERR_ENGINE;
      // The engine copies an image when it is marked loaded.
      for (int cam = 0; cam < api.config.numCams; cam++)
        fixed (byte* p = (byte[]) handle.Images[cam].Data)
        {
          ret |= api.setSrcImgPtr(cam, p);
          ret |= api.setSrcImgLoaded(cam);
        }
      if (ret < 0 || (ret = api.getNextImgBlocking(timeoutMs)) < 0)
        return Status(ret);
      frame.OutputIconic[1] = Result(api, outImgType.OUT_TYPE_DEPTH, ref ret);
      frame.OutputIconic[2] = Result(api, api.config.numChannelsUsedForCalculation == 3 ? outImgType.OUT_TYPE_XYZ : outImgType.OUT_TYPE_RESCALED_DISPARITY, ref ret);
      frame.OutputIconic[3] = Result(api, outImgType.OUT_TYPE_3D_POINTS_XYZ, ref ret);
      // The engine has no 3D object models: the id counts the point clouds (p3D) made so far.
      Out(frame, 0, ++lastModel);
      return Status(ret);
    }

    private static int AcquireImage(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      DALVINIAConfig config = handle.Api.config;
      int width = config.imgWidth + Math.Max(config.offsetImageA, config.offsetImageB);
      int height = config.imgHeight > 0 ? config.imgHeight : config.imgWidth;
      // Camera B sees at column x what A sees at x + shift, so that the engine finds the disparity in
      // the cut views (imgWidth columns from each camera's offset).
      int disparity = config.dStart + (config.dEnd - config.dStart) / 3;
      int shift = config.offsetImageA - config.offsetImageB + disparity;
      int textureWidth = width + Math.Abs(shift), first = Math.Min(0, shift);
      byte[] texture = new byte[textureWidth * height * 3];
      new Random(++handle.Acquisitions).NextBytes(texture);
      byte[] a = new byte[width * height * 3], b = new byte[width * height * 3];
      for (int y = 0; y < height; y++)
      {
        Array.Copy(texture, (y * textureWidth - first) * 3, a, y * width * 3, width * 3);
        Array.Copy(texture, (y * textureWidth + shift - first) * 3, b, y * width * 3, width * 3);
      }
      handle.Images = new[] { new HObject.Image(width, height, 3, a), new HObject.Image(width, height, 3, b) };
      HObject images = frame.InputIconic[1];
      images.images.Clear();
      images.images.AddRange(handle.Images);
      return HalconAPI.H_MSG_TRUE;
    }

    private static int AdjustCalibration(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      List<HObject.Image> images = frame.InputIconic[1].images;
      fixed (byte* a = (byte[]) images[0].Data)
      fixed (byte* b = images.Count > 1 ? (byte[]) images[1].Data : null)
        return Loaded(handle, handle.Api.adjustCalibration(a, b));
    }

    /// <summary>
    /// The central view between the two cameras: the mean of the rectified positions in A and B
    /// (raw positions first lose the cut offsets of A and B).
    /// </summary>
    private static int CentralView(HalconAPI.CallFrame frame, int offsetA, int offsetB)
    {
      float[] yA = Floats(frame, 2), xA = Floats(frame, 3), yB = Floats(frame, 4), xB = Floats(frame, 5);
      Out(frame, 0, yA.Select((y, i) => (object) ((y + yB[i]) / 2.0)).ToArray());
      return Out(frame, 1, xA.Select((x, i) => (object) ((x - offsetA + xB[i] - offsetB) / 2.0)).ToArray());
    }

    /// <summary>Raw to rectified: the cut offset of camera cameraNr (0 = A, 1 = B); rows stay.</summary>
    private static int RawToRect(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      int offset = frame.InputCtrl[4].I == 0 ? handle.Api.config.offsetImageA : handle.Api.config.offsetImageB;
      Out(frame, 0, Floats(frame, 2).Select(y => (object) (double) y).ToArray());
      return Out(frame, 1, Floats(frame, 3).Select(x => (object) (double) (x - offset)).ToArray());
    }

    private delegate int Coordinates3D(int n, float[] xA, float[] yA, float[] xB, float[] yB, float[,] result);

    private static int To3d(HalconAPI.CallFrame frame, int slot, float[] xA, float[] yA, float[] xB, float[] yB, Coordinates3D convert)
    {
      float[,] result = new float[xA.Length, 3];
      int ret = convert(xA.Length, xA, yA, xB, yB, result);
      for (int c = 0; c < 3; c++)
        Out(frame, slot + c, Enumerable.Range(0, xA.Length).Select(i => (object) (double) result[i, c]).ToArray());
      return Status(ret);
    }

    /// <summary>The height image's gray value back to its disparity (helper.cs), then as a point pair.</summary>
    private static int GrayTo3d(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      DALVINIAConfig config = handle.Api.config;
      float[] y = Floats(frame, 2), x = Floats(frame, 3);
      float[] xB = frame.InputCtrl[5].values.Select((g, i) => (float) (x[i] - (config.dStart + (Gray(frame.InputCtrl[4], Convert.ToDouble(g)) - 1) * (config.dEnd - config.dStart) / 65534.0))).ToArray();
      return To3d(frame, 0, x, y, xB, y, (n, ax, ay, bx, by, r) => handle.Api.rectImageCoordsTo3D(n, frame.InputCtrl[1].I, ax, ay, bx, by, ref r));
    }

    private static int GetVersion(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      Version version = typeof(DALVINIA.Engine).Assembly.GetName().Version;
      Out(frame, 0, version.Major);
      Out(frame, 1, version.Minor);
      return Out(frame, 2, version.Build);
    }

    private static int RoiGet(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      DALVINIAConfig config = handle.Api.config;
      Out(frame, 0, config.roiY);
      Out(frame, 1, config.roiX);
      Out(frame, 2, config.roiY + config.roiHeight - 1);
      return Out(frame, 3, config.roiX + config.roiWidth - 1);
    }

    private static int RoiSet(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      DALVINIAConfig config = handle.Api.config;
      config.roiY = frame.InputCtrl[1].I;
      config.roiX = frame.InputCtrl[2].I;
      config.roiHeight = frame.InputCtrl[3].I - config.roiY + 1;
      config.roiWidth = frame.InputCtrl[4].I - config.roiX + 1;
      return SetConfig(handle);
    }

    private static MemberInfo Member(string name)
    {
      return typeof(DALVINIAConfig).GetMember(name, BindingFlags.Public | BindingFlags.Instance)
        .First(m => m is PropertyInfo || (m is FieldInfo && !((FieldInfo) m).FieldType.IsPointer));
    }

    private static object GetMember(DALVINIAConfig config, string name)
    {
      MemberInfo member = Member(name);
      return member is PropertyInfo ? ((PropertyInfo) member).GetValue(config, null) : ((FieldInfo) member).GetValue(config);
    }

    /// <summary>Bools as 'true'/'false', enums by name, arrays element by element.</summary>
    private static object[] ToTuple(object value)
    {
      if (value == null)
        return new object[0];
      if (value is Array)
        return ((Array) value).Cast<object>().ToArray();
      if (value is bool)
        return new object[] { (bool) value ? "true" : "false" };
      if (value is Enum)
        return new object[] { value.ToString() };
      return new object[] { value };
    }

    private static object FromElement(object value, Type type)
    {
      if (type == typeof(bool))
        return value is string ? bool.Parse((string) value) : Convert.ToInt64(value) != 0;
      if (type.IsEnum)
        return Enum.Parse(type, Convert.ToString(value, CultureInfo.InvariantCulture));
      return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    private static void SetMember(DALVINIAConfig config, string name, object[] values)
    {
      MemberInfo member = Member(name);
      Type type = member is PropertyInfo ? ((PropertyInfo) member).PropertyType : ((FieldInfo) member).FieldType;
      object value;
      if (type.IsArray)
      {
        Array array = Array.CreateInstance(type.GetElementType(), values.Length);
        for (int i = 0; i < values.Length; i++)
          array.SetValue(FromElement(values[i], type.GetElementType()), i);
        value = array;
      }
      else
        value = FromElement(values[0], type);
      if (member is PropertyInfo)
        ((PropertyInfo) member).SetValue(config, value, null);
      else
        ((FieldInfo) member).SetValue(config, value);
    }

    private static int Clear(HalconAPI.CallFrame frame, DalviniaHandle handle)
    {
      lock (handles)
        handles.Remove(Convert.ToInt64(frame.InputCtrl[0].values[0]));
      return Status(handle.Api.stopBlocking());
    }

    private static int Create(HalconAPI.CallFrame frame)
    {
      string folder = AppDomain.CurrentDomain.BaseDirectory;
      // The engine stand-in's own assembly is the library it is made from.
      IntPtr library = Marshal.StringToHGlobalAnsi(Path.Combine(folder, "DalviniaEngine.dll"));
      IntPtr configFile = Marshal.StringToHGlobalAnsi(Path.Combine(folder, "CS3Dxl.ini"));
      cSharpWrapperApi api = new cSharpWrapperApi((sbyte*) library, (sbyte*) configFile);
      Marshal.FreeHGlobal(library);
      Marshal.FreeHGlobal(configFile);
      if (api.config == null)
        return HalconAPI.H_ERR_ENGINE;
      // Named with its folder, so that a config saved elsewhere still finds it.
      api.config.calibrationFile = Path.Combine(folder, api.config.calibrationFile);
      HTuple names = frame.InputCtrl[0], values = frame.InputCtrl[1];
      for (int i = 0; i < names.Length; i++)
        SetMember(api.config, (string) names.values[i], new[] { values.values[i] });
      DalviniaHandle handle = new DalviniaHandle();
      handle.Api = api;
      int ret = SetConfig(handle);
      if (ret != HalconAPI.H_MSG_TRUE)
        return ret;
      lock (handles)
      {
        handles[++lastHandle] = handle;
        return Out(frame, 0, lastHandle);
      }
    }
  }
}
