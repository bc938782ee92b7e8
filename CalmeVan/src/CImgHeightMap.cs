/*
 * Stores a height map as a 16-bit grayscale TIFF, either beside a "_p3d.dalvinia" file or as a
 * "_height.tiff" entry in a zip package. It reads the map back into floats plus an 8-bit RGB
 * display image. Heights are kept as fixed point with 8 fractional bits: saving multiplies by 256
 * and loading divides by 256. For loose packages the existence checks set m_componentFilePath,
 * which both transfer methods read, so one check must be called first. TIFF encoding and decoding
 * use WPF imaging inside local functions, while the display bitmap uses System.Drawing.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO.Compression;
using System.Drawing.Imaging;


namespace CalmeVan{
/*
============================
Heightmap Image Management
============================
*/
public class CImgHeightMap{
  /// <summary>
  /// Heights in row-major order, width × height values. The stored format covers 0 to 65535/256 in
  /// steps of 1/256.
  /// </summary>
  public float[] m_heightmapInFloat;
  public Bitmap m_heightmapImg;
  public Bitmap m_heightmapImgErrRed;
  private String m_componentFilePath = "";  
 
  /// <summary>
  /// Both sizes come from m_heightmapImg, which only a successful loadDataFrom creates.
  /// </summary>
  public int width{get{return m_heightmapImg.Width;}}
  public int height{get{return m_heightmapImg.Height;}}
  
/*
-----------------------------Import/Export Functions------
 */
  public Boolean sourceFileExists(String _packageName){
    // Loose packages prefer "name_height.tiff" and fall back to "name_disp.tiff"; archives only
    // look for "_height.tiff" entries.
    if(Path.GetExtension(_packageName) == ".dalvinia"){
      int suffixIdx = _packageName.LastIndexOf("_p3d.dalvinia");
      String packageNameTrunc = _packageName.Substring(0, suffixIdx);
      m_componentFilePath = packageNameTrunc + "_height.tiff";
      if (!File.Exists(m_componentFilePath)){
        m_componentFilePath = packageNameTrunc + "_disp.tiff";
        return File.Exists(m_componentFilePath);
      }
      return true;
    }
    else{
      Boolean success = false;
	  using (ZipArchive archive = ZipFile.OpenRead(_packageName)){
		foreach (ZipArchiveEntry entry in archive.Entries){
		  if (entry.FullName.EndsWith("_height.tiff", StringComparison.OrdinalIgnoreCase)){
			success = true;
		  }
		}
	  }
      return success;
    }
  }
  
  /// <summary>
  /// The save target is always the "_height.tiff" name, even when sourceFileExists found a
  /// "_disp.tiff" file.
  /// </summary>
  public Boolean targetFileExists(String _packageName){
    if(Path.GetExtension(_packageName) == ".dalvinia"){
      int suffixIdx = _packageName.LastIndexOf("_p3d.dalvinia");
      String packageNameTrunc = _packageName.Substring(0, suffixIdx);
      m_componentFilePath = packageNameTrunc + "_height.tiff";
      return File.Exists(m_componentFilePath);
    }
    return false;
  }
  
  public Package3dGlobals.Package3dErr saveDataAs(config3DViewer _configuration, String _packageName)
  {
    // Unlike the other components, this method checks no configuration flag; it only needs data.
    if(m_heightmapInFloat != null){
      try
      {
        // WPF imaging in a method of its own: where PresentationCore is missing (Mono), loading that
        // method fails here and the save is reported as failed.
        return saveAsTiff();
        Package3dGlobals.Package3dErr saveAsTiff()
        {
	    byte[] byteArray = null;
	    ushort[] heightmapUint16 = null;
	   	int sizeW;   
	    int sizeH;
	    sizeW = helper.getRealWidth(_configuration);
	    sizeH = helper.getRealHeight(_configuration);
	    heightmapUint16 = new ushort[sizeW*sizeH];
	    for (int i = 0; i<sizeH; i++){
	  	  for (int j = 0; j<sizeW; j++){
	  	    int idx = i * sizeW + j;
          	// Example: 12.5 × 256 = 3200 is stored; the cast drops anything finer than 1/256.
          	heightmapUint16[idx] = (ushort) ((m_heightmapInFloat[idx]) * 256);
          }
        }
        byteArray = new byte[sizeH*sizeW*2];      
		Buffer.BlockCopy(heightmapUint16, 0, byteArray, 0, byteArray.Length);
		// res is passed to BitmapSource.Create as both DPI values. It stays 96 unless resolutionX
		// exceeds a threshold by no more than 1e-8, with the thresholds tested smallest first. For
		// example, 0.012 fails the first test and passes the second, giving 1693.
		int res = 96;
		if(_configuration.api.config.resolutionX - (0.01F) < 0.00000001)
		{
			res = 2541;
		}
		else if(_configuration.api.config.resolutionX - (0.015F) < 0.00000001)
		{
			res = 1693;
		}
		else if(_configuration.api.config.resolutionX - (0.03F) < 0.00000001)
		{
			res = 847;
		}
      	BitmapSource img = BitmapSource.Create(sizeW, sizeH, res, res, System.Windows.Media.PixelFormats.Gray16, System.Windows.Media.Imaging.BitmapPalettes.Gray16, byteArray,sizeW*2);
      	TiffBitmapEncoder encoder =  new TiffBitmapEncoder ();
        // The pixel data is Zip-compressed inside the TIFF itself; archive entries are compressed
        // again by the archive.
        encoder.Compression =  TiffCompressOption.Zip ;
        encoder.Frames.Add(BitmapFrame.Create(img));
        if (Path.GetExtension(_packageName) == ".dalvinia"){
        	FileStream stream = new FileStream(m_componentFilePath, FileMode.Create);
        	encoder.Save(stream);
        	stream.Close();
        }
        else{
	      // Update mode keeps the existing entries and CreateEntry appends another with the same
	      // name; loadFromTiff then uses the last matching entry.
	      using (FileStream zipFileStream = new FileStream(_packageName, FileMode.OpenOrCreate))
	      {
	        using (ZipArchive archive = new ZipArchive(zipFileStream, ZipArchiveMode.Update, true))
	        {
	          //Create a new entry for the height map file
	          //Create a stream to write to it
	          ZipArchiveEntry zipArchiveEntry = archive.CreateEntry(Path.GetFileNameWithoutExtension(_packageName) + "_height.tiff", CompressionLevel.Optimal);
	          
	          using (Stream zipEntryStreamCfg = zipArchiveEntry.Open())
	          {
        	    encoder.Save(zipEntryStreamCfg);
			    zipEntryStreamCfg.Close();
	          }
	        }
	        zipFileStream.Close();
	      } 
		}
        return Package3dGlobals.Package3dErr.Success;
        }
      }
      catch (Exception){
        return Package3dGlobals.Package3dErr.HeightMapSaveFailed;
      }
    }
    else{
    	return Package3dGlobals.Package3dErr.HeightMapDataIsNull;
    }
  }
  
  public Package3dGlobals.Package3dErr loadDataFrom(config3DViewer _configuration, String _packageName){
	int sizeW;   
	int sizeH;
	// The expected dimensions come from the configuration, and the file must match them exactly.
	sizeW = helper.getRealWidth(_configuration);
	sizeH = helper.getRealHeight(_configuration);
	try{
	  // WPF imaging in a method of its own: where PresentationCore is missing (Mono), loading that
	  // method fails here and the load is reported as failed.
	  return loadFromTiff();
	  Package3dGlobals.Package3dErr loadFromTiff(){
	BitmapSource img = null;
  	  if (Path.GetExtension(_packageName) == ".dalvinia"){
		// OnLoad decodes the whole frame while the stream is open, so img stays usable after the
		// using block closes the file.
		using (FileStream heightFileStream = new FileStream(m_componentFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)){
		  img = new TiffBitmapDecoder(
                              heightFileStream,
                              BitmapCreateOptions.PreservePixelFormat,
                              BitmapCacheOption.OnLoad).Frames[0];
		}
      }else{
        using(ZipArchive archive = ZipFile.OpenRead(_packageName)){
 		// Each matching entry replaces img, so the last one in the archive wins. With no match,
 		// img stays null and the format check throws, which ends in the error box and
 		// HeightMapLoadFailed.
 		foreach (ZipArchiveEntry entry in archive.Entries){
		  if (entry.FullName.EndsWith("_height.tiff", StringComparison.OrdinalIgnoreCase)){
            Stream compressedFileStream = entry.Open();
            img = new TiffBitmapDecoder(compressedFileStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad).Frames[0];
            compressedFileStream.Close();
     	  }
     	}
   	     }
	  }
	    
	  // Only 16-bit gray images of exactly the configured size are accepted; anything else returns
	  // HeightMapSizeOrFormatNotMatch without changing the stored data.
	  if (img.Format == System.Windows.Media.PixelFormats.Gray16 &&
	  	  img.PixelWidth == sizeW && 
	  	  img.PixelHeight == sizeH){
	    // This 16-bit bitmap only supplies a row stride for the pixel buffer and is disposed
	    // without its contents being used.
	    Bitmap bmp16 = new Bitmap(img.PixelWidth, img.PixelHeight, PixelFormat.Format16bppGrayScale);
	    BitmapData bitmapData = bmp16.LockBits(new Rectangle(0, 0, bmp16.Width, bmp16.Height), ImageLockMode.WriteOnly, bmp16.PixelFormat);
	    int stride = bitmapData.Stride; //The stride may be used for image alignment to 4 byte boundaries

    	m_heightmapInFloat = new float[sizeH*sizeW];
        
        ushort[] pixels;
        // Each row holds stride / 2 ushorts. For width 1001, the 2002 bytes round up to a
        // 2004-byte stride, so row j starts at j × 1002 and the last ushort of each row is
        // padding.
        pixels = new ushort[sizeH*(stride/2)];
		System.Threading.Thread.Sleep(500);
      	img.CopyPixels(pixels, stride, 0);
	    m_heightmapImg = new Bitmap(sizeW, sizeH, PixelFormat.Format24bppRgb);
        BitmapData bmData = m_heightmapImg.LockBits(new Rectangle(0, 0, sizeW, sizeH), ImageLockMode.WriteOnly, m_heightmapImg.PixelFormat); 
        int strideNew = bmData.Stride; //The stride may be used for image alignment to 4 byte boundaries
        int pixelSize = 3;
        byte[] rgbValues = new byte[strideNew * sizeH];
        
        for (int j = 0; j < sizeH; j++){
        	for (int i = 0; i < sizeW; i++){
                // A stored 3200 reads back as 12.5, and the display channels get the value
                // truncated to a byte, 12.
                float val = pixels[j*stride/2+i]/256f; 
                m_heightmapInFloat[j * sizeW + i] = val;
                rgbValues[j * strideNew + i * pixelSize] = (byte)val;
                rgbValues[j * strideNew + i * pixelSize + 1] = (byte)val;
                rgbValues[j * strideNew + i * pixelSize + 2] = (byte)val;
            }
        }
        bmp16.UnlockBits(bitmapData);
        bmp16.Dispose();
        pixels = null;
	    // The padded RGB buffer is copied into the locked display bitmap in one call before it is
	    // unlocked.
	    System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, bmData.Scan0, strideNew*sizeH);
        m_heightmapImg.UnlockBits(bmData);
        return Package3dGlobals.Package3dErr.Success;
      }else{
        return Package3dGlobals.Package3dErr.HeightMapSizeOrFormatNotMatch;
      }
	  }
    }catch(Exception ex){
      // Unlike the other components, this load also shows an error box with the exception message
      // before returning.
      helper.errorOccuredBox("Height map loading error: " + ex.Message);
      return Package3dGlobals.Package3dErr.HeightMapLoadFailed;
    }
  }
}
}
