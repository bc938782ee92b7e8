// Stand-in for HALCON's iconic object (HalconDotNet.HObject), kept minimal: a list of images, each with width,
// height, channels and its pixels (byte, ushort or float; channels interleaved, rows without padding).
using System;
using System.Collections.Generic;

namespace HalconDotNet
{
  public class HObject
  {
    internal class Image
    {
      public int Width;
      public int Height;
      public int Channels;
      public Array Data;

      public Image(int width, int height, int channels, Array data)
      {
        Width = width;
        Height = height;
        Channels = channels;
        Data = data;
      }
    }

    internal readonly List<Image> images = new List<Image>();

    public HObject()
    {
    }

    internal HObject(Image image)
    {
      images.Add(image);
    }

    public int CountObj()
    {
      return images.Count;
    }

    public void GetImageSize(out int width, out int height)
    {
      width = images[0].Width;
      height = images[0].Height;
    }

    /// <summary>The value of a pixel of the first image.</summary>
    public double GetGrayval(int row, int column, int channel = 0)
    {
      Image image = images[0];
      return Convert.ToDouble(image.Data.GetValue((row * image.Width + column) * image.Channels + channel));
    }

    public static int LoadNew(IntPtr proc, int parIndex, int err, out HObject obj)
    {
      HObject output;
      HalconAPI.Frame(proc).OutputIconic.TryGetValue(parIndex, out output);
      obj = output ?? new HObject();
      return err;
    }
  }
}
