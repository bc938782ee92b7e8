using System;
using HalconDotNet;

namespace HCS3DExample
{
  /// <summary>
  /// Makes a handle, sets a parameter, runs stereo on an acquired image pair, reads a result,
  /// converts a height value and clears the handle.
  /// </summary>
  public class Program
  {
    public static void Main()
    {
      HTuple handle;
      HCS3D.CreateDalviniaHandle(new HTuple("imgWidth", "minKkf"), new HTuple(96, 0.1), out handle);
      HCS3D.DalviniaSetParam(handle, "windowType", 1);
      HTuple windowType;
      HCS3D.DalviniaGetParam(handle, "windowType", out windowType);
      Console.WriteLine("Handle " + handle + ", windowType " + windowType);

      // Camera B sees the made scene shifted against camera A inside the height range.
      HObject images = new HObject();
      HCS3D.DalviniaAcquireImage(images, handle);
      int width, height;
      images.GetImageSize(out width, out height);
      Console.WriteLine("Acquired " + images.CountObj() + " images of " + width + " x " + height);

      HObject heightImage, rect, p3D;
      HTuple model3DId;
      HCS3D.DalviniaStereo(out heightImage, out rect, out p3D, handle, out model3DId);
      HObject confidence;
      HCS3D.DalviniaGetResult(out confidence, handle, "OUT_TYPE_CONF_MAP");
      heightImage.GetImageSize(out width, out height);
      int row = height / 2, column = width / 2;
      double gray = heightImage.GetGrayval(row, column);
      Console.WriteLine("Height image " + width + " x " + height + ", gray value " + gray + " at (" + row + ", " + column + "), confidence " + confidence.GetGrayval(row, column).ToString("0.00"));
      Console.WriteLine("3D point there: " + p3D.GetGrayval(row, column, 0).ToString("0.000") + ", " + p3D.GetGrayval(row, column, 1).ToString("0.000") + ", " + p3D.GetGrayval(row, column, 2).ToString("0.000") + " mm (model " + model3DId + ")");

      HTuple distance, disparity;
      HCS3D.DalviniaGrayToMm(handle, "uint2", gray, out distance);
      HCS3D.DalviniaMmToPx(handle, "distance", distance, out disparity);
      Console.WriteLine("Distance to the camera " + distance.D.ToString("0.000") + " mm, disparity " + disparity + " px");

      HCS3D.ClearDalviniaHandle(handle);
    }
  }
}
