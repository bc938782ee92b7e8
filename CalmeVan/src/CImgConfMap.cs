/*
 * Moves a per-pixel confidence map between memory and a package. The package is either a set of
 * loose files beside a "_p3d.dalvinia" file or a zip archive holding "_confmap.dat" entries. For
 * loose packages, the two existence checks work out the file path and store it in
 * m_componentFilePath, so one of them must run before saveDataAs or loadDataFrom, which read that
 * field. The data is kept as raw floats in native byte order, one float per pixel, and loading
 * also builds an 8-bit gray Bitmap for display. Both transfer methods do nothing and report
 * Success when the configuration's doCalcConfMap flag is off.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO.Compression;
using System.Drawing.Imaging;


namespace CalmeVan{
/*
============================
Confidence Map Image Management
============================
*/
public class CImgConfMap{
  /// <summary>
  /// Raw bytes of m_confMapInFloat; rebuilt from the float array on save and filled from the file
  /// or archive entry on load.
  /// </summary>
  public byte[] m_confMapInByte;
  /// <summary>
  /// One confidence value per pixel in row-major order, width × height entries; values are scaled
  /// by 255 for the display image, so 0 to 1 spans the full gray range.
  /// </summary>
  public float[] m_confMapInFloat;
  public Bitmap m_confMapImg;
  /// <summary>
  /// Loose-file location chosen by the existence checks and reused by the save and load methods.
  /// </summary>
  private String m_componentFilePath = "";  
  
  /// <summary>
  /// Both sizes come from m_confMapImg, which only loadDataFrom creates, so these getters need a
  /// successful load first.
  /// </summary>
  public int width{get{return m_confMapImg.Width;}}
  public int height{get{return m_confMapImg.Height;}}
  
/*
-----------------------------Import/Export Functions------
 */
  public Boolean sourceFileExists(String _packageName)
  {
    // For "scan_p3d.dalvinia" the trailing "_p3d.dalvinia" is cut off, leaving "scan". The map is
    // looked for as "scan_confmap.dat" and then as the legacy "scan_confmap.tiff". When the .dat
    // file is missing, the TIFF path stays in m_componentFilePath whether or not it exists.
    if(Path.GetExtension(_packageName) == ".dalvinia")
    {
      int suffixIdx = _packageName.LastIndexOf("_p3d.dalvinia");
      String packageNameTrunc = _packageName.Substring(0, suffixIdx);
      m_componentFilePath = packageNameTrunc + "_confmap.dat";
      if (!File.Exists(m_componentFilePath))
      {
        m_componentFilePath = packageNameTrunc + "_confmap.tiff";
        return File.Exists(m_componentFilePath);
      }
      return true;
    }
    else
    {
      // Archive packages only count a "_confmap.dat" entry, so a TIFF map inside an archive is not
      // recognized; the match ignores case and any folder prefix in the entry name.
      Boolean success = false;
	  using (ZipArchive archive = ZipFile.OpenRead(_packageName))
	  {
		foreach (ZipArchiveEntry entry in archive.Entries)
		{
		  if (entry.FullName.EndsWith("_confmap.dat", StringComparison.OrdinalIgnoreCase))
		  {
			success = true;
		  }
		}
	  }
      return success;
    }
  }
  
  /// <summary>
  /// Unlike sourceFileExists, this points m_componentFilePath only at the .dat name, so a later
  /// save writes the float format even when the package held a TIFF map; archives always report
  /// false here.
  /// </summary>
  public Boolean targetFileExists(String _packageName)
  {
    if(Path.GetExtension(_packageName) == ".dalvinia"){
      int suffixIdx = _packageName.LastIndexOf("_p3d.dalvinia");
      String packageNameTrunc = _packageName.Substring(0, suffixIdx);
      m_componentFilePath = packageNameTrunc + "_confmap.dat";
      return File.Exists(m_componentFilePath);
    }
    return false;
  }
  
  public Package3dGlobals.Package3dErr saveDataAs(config3DViewer _configuration, String _packageName)
  {
    if (_configuration.api.config.doCalcConfMap){
      if (m_confMapInFloat == null)
      {
        return Package3dGlobals.Package3dErr.ConfMapDataIsNull;
      }
      if (Path.GetExtension(_packageName) == ".dalvinia"){
        try{
          FileStream fStream = new FileStream(m_componentFilePath, FileMode.Create ,FileAccess.Write);
          // Four bytes per float; Buffer.BlockCopy copies the array's memory unchanged, so the
          // file holds the floats in the machine's byte order, which loadDataFrom reads back the
          // same way.
          m_confMapInByte = new byte[m_confMapInFloat.Length*4];
          Buffer.BlockCopy(m_confMapInFloat, 0, m_confMapInByte, 0, m_confMapInByte.Length);
          for (int i = 0; i<m_confMapInByte.Length; i++){
          	fStream.WriteByte(m_confMapInByte[i]);
          }
          fStream.Flush();
          fStream.Close();
          return Package3dGlobals.Package3dErr.Success;
        }
        catch{
          return Package3dGlobals.Package3dErr.ConfMapSaveFailed;
        }
      }
      else{
        try{
		  // The whole float array goes into a memory stream that is rewound to the start, so
		  // CopyTo sends every byte into the new entry.
		  m_confMapInByte = new byte[m_confMapInFloat.Length*4];
		  Buffer.BlockCopy(m_confMapInFloat, 0, m_confMapInByte, 0, m_confMapInFloat.Length * 4);
		  System.IO.MemoryStream ms = new MemoryStream();
		  ms.Write(m_confMapInByte, 0, m_confMapInByte.Length);
		  ms.Seek(0, SeekOrigin.Begin);
		  
	      // The package is opened in update mode, which keeps the existing entries. CreateEntry
	      // adds a new entry even when one with the same name is already present, and loadDataFrom
	      // then keeps the last matching entry.
	      using (FileStream zipFileStream = new FileStream(_packageName, FileMode.OpenOrCreate))
	      {
	        using (ZipArchive archive = new ZipArchive(zipFileStream, ZipArchiveMode.Update, true))
	        {
	          //Create a new entry for the confidence map file
	          //Create a stream to write to it
	          ZipArchiveEntry zipArchiveEntry = archive.CreateEntry(Path.GetFileNameWithoutExtension(_packageName) + "_confmap.dat", CompressionLevel.Optimal);
	          
	          using (Stream zipEntryStreamCfg = zipArchiveEntry.Open())
	          {
	          	ms.CopyTo(zipEntryStreamCfg);
			    zipEntryStreamCfg.Close();
	          }
	        }
	        zipFileStream.Close();
	      } 
          return Package3dGlobals.Package3dErr.Success;
        }
        catch (Exception){
          return Package3dGlobals.Package3dErr.ConfMapSaveFailed;
        }
      }
    }
    else return Package3dGlobals.Package3dErr.Success;
  }
  
  public Package3dGlobals.Package3dErr loadDataFrom(config3DViewer _configuration, String _packageName)
  {
    // Width and height come from the configuration, not from the file, so the stored data must
    // match the current image size.
    if (_configuration.api.config.doCalcConfMap){
	  int sizeW;   
      int sizeH;
      sizeW = helper.getRealWidth(_configuration);
      sizeH = helper.getRealHeight(_configuration);
      try{
        if (Path.GetExtension(_packageName) == ".dalvinia"){
          //Data input init	
          m_confMapInByte = new byte[sizeW * sizeH * 4];
	      m_confMapInByte = File.ReadAllBytes(m_componentFilePath);
	      // Legacy TIFF maps hold confidence × 255 in the red channel, so R = 51 gives 0.2. Each
	      // pixel is scaled back and repacked as float bytes so the rest of the method treats both
	      // formats alike. Index k maps to column k % sizeW and row k / sizeW.
	      if (Path.GetExtension(m_componentFilePath) == ".tiff"){
	        //legacy confidence map: gray image of confidence * 255
	        using (Bitmap tiffImg = new Bitmap(m_componentFilePath)){
	          float[] tiffInFloat = new float[sizeW * sizeH];
	          for (int k = 0; k < tiffInFloat.Length; k++) tiffInFloat[k] = tiffImg.GetPixel(k % sizeW, k / sizeW).R / 255f;
	          m_confMapInByte = new byte[tiffInFloat.Length * 4];
	          Buffer.BlockCopy(tiffInFloat, 0, m_confMapInByte, 0, m_confMapInByte.Length);
	        }
	      }
	    }else{
	      // Every entry ending in "_confmap.dat" is decompressed in turn, so with several matches
	      // the last one in the archive is kept.
	      using (ZipArchive archive = ZipFile.OpenRead(_packageName))
	      {
		    foreach (ZipArchiveEntry entry in archive.Entries)
		    {
		      if (entry.FullName.EndsWith("_confmap.dat", StringComparison.OrdinalIgnoreCase))
		      {
	            Stream compressedFileStream = entry.Open();
	            m_confMapInByte = null;
                using (var memoryStreamDecompr = new MemoryStream())
                {
                  compressedFileStream.CopyTo(memoryStreamDecompr);
                  m_confMapInByte = memoryStreamDecompr.ToArray();
                }     
                compressedFileStream.Close();
		      }
		    }
	      }
	    }
	        
	    // Too little data fails the load; bytes beyond width × height floats are ignored.
	    if (m_confMapInByte.Length < sizeW * sizeH * 4)
	      return Package3dGlobals.Package3dErr.ConfMapLoadFailed;
	    // The byte buffer is pinned and read as floats in place, which relies on the same byte
	    // order as when it was written.
	    unsafe{
	      fixed(byte* confMapInBytePtr = m_confMapInByte)
          {
            float* confMapInFloatPtr = (float*)confMapInBytePtr;
	        m_confMapInFloat = new float[sizeH * sizeW];
	        // Display copy: 24-bit RGB with each channel set to confidence × 255, truncated, so
	        // 0.5 gives a gray of 127.
	        m_confMapImg = new Bitmap(sizeW, sizeH, PixelFormat.Format24bppRgb);
            BitmapData bmData = m_confMapImg.LockBits(new Rectangle(0, 0, sizeW, sizeH), ImageLockMode.WriteOnly, m_confMapImg.PixelFormat);
            int stride = bmData.Stride; //The stride may be used for image alignment to 4 byte boundaries
            
            // Rows are padded: a width of 3 pixels needs 9 bytes but the stride is 12, so row j
            // starts at j × stride and the padding bytes stay zero.
            byte[] rgbValues = new byte[stride * sizeH];
            for (int j = 0; j < sizeH; j++){
              for (int i = 0; i < sizeW; i++){
                int idx = j * sizeW + i;
		        m_confMapInFloat[idx] = (confMapInFloatPtr[idx]); 
		        byte val = (byte)(m_confMapInFloat[idx] * 255);
		        rgbValues[j * stride + i * 3] = val;
		        rgbValues[j * stride + i * 3 + 1] = val;
		        rgbValues[j * stride + i * 3 + 2] = val;
              }
            }
            
            // The whole padded buffer is copied into the locked bits in one call before unlocking.
            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, bmData.Scan0, stride*sizeH);
            m_confMapImg.UnlockBits(bmData);
            return Package3dGlobals.Package3dErr.Success;
          }
	    }
      }
      catch(Exception){
        // Any exception, such as a missing file or an unreadable archive, becomes
        // ConfMapLoadFailed.
        return Package3dGlobals.Package3dErr.ConfMapLoadFailed;
      }
    }
    else return Package3dGlobals.Package3dErr.Success;
  }
}
}
