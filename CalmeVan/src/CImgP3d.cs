/*
 * Moves a dense grid of 3D points, three floats per pixel in row-major order, between memory and a
 * package. A loose package is the "_p3d.dalvinia" file itself, written and read as raw floats in
 * native byte order; an archive holds the same data as an entry with that suffix. The existence
 * checks store the path that the loose-file save and load use, so one must be called first. Both
 * transfer methods do nothing and report Success when doCalc3DPoints is off.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace CalmeVan{
/*
============================
P3d File Management
============================
*/
public class CImgP3d{
  /// <summary>
  /// x, y and z for each pixel; the point at column i, row j starts at index (j × width + i) × 3.
  /// </summary>
  public float[] m_p3dInFloat;
  private String m_componentFilePath;

/*
-----------------------------Import/Export Functions------
 */
  public Boolean sourceFileExists(String _packageName)
  {
    if(Path.GetExtension(_packageName) == ".dalvinia"){
      m_componentFilePath = _packageName;
      return File.Exists(m_componentFilePath);
    }
    else
    {
      Boolean success = false;
	  using (ZipArchive archive = ZipFile.OpenRead(_packageName))
	  {
		foreach (ZipArchiveEntry entry in archive.Entries)
		{
		  if (entry.FullName.EndsWith("_p3d.dalvinia", StringComparison.OrdinalIgnoreCase))
		  {
			success = true;
		  }
		}
	  }
      return success;
    }
  }
  
  /// <summary>
  /// For archives the package path is stored, but the check still reports false.
  /// </summary>
  public Boolean targetFileExists(String _packageName){
    if(Path.GetExtension(_packageName) == ".dalvinia"){
      m_componentFilePath = _packageName;
      return File.Exists(m_componentFilePath);
    }
    else{
        m_componentFilePath = _packageName;
    }
    return false;
  }
  
  public Package3dGlobals.Package3dErr saveDataAs(config3DViewer _configuration, String _packageName)
  {
    if (_configuration.api.config.doCalc3DPoints){
      if (m_p3dInFloat == null)
      {
        return Package3dGlobals.Package3dErr.P3dDataIsNull;
      }
      int sizeW;   
      int sizeH;
      sizeW = helper.getRealWidth(_configuration);
      sizeH = helper.getRealHeight(_configuration);
      if(Path.GetExtension(_packageName) == ".dalvinia"){
        try{
      	  // The output window starts at (0, 0) and spans the full configured size, so every point
      	  // in the grid is written.
      	  int startW = 0;
	      int startH = 0;
	      int sizeOutputW = sizeW;
	      int sizeOutputH = sizeH;
		  FileStream fStream = new FileStream(m_componentFilePath, FileMode.Create ,FileAccess.Write);
		  byte[] point3dInByte = new byte[3*sizeof(float)];
		  float[] point3dInFloat = new float[3];
          for (int j = startH; j<(startH+sizeOutputH); j++){
          	for (int i = startW; i<(startW+sizeOutputW); i++){
          	  // For width 4, the point at column 1, row 2 starts at 2 × 12 + 3 = 27.
          	  int idx = j*sizeW*3 + i*3;
		      point3dInFloat[0] = m_p3dInFloat[idx];
		      point3dInFloat[1] = m_p3dInFloat[idx+1];
		      point3dInFloat[2] = m_p3dInFloat[idx+2];
		      // Each point becomes 12 bytes in the machine's byte order, written one byte at a
		      // time.
		      Buffer.BlockCopy(point3dInFloat, 0, point3dInByte, 0, 3*sizeof(float));
		      for (int k=0; k<3*sizeof(float); k++){
          		fStream.WriteByte(point3dInByte[k]);
              }
            }
          }
          fStream.Flush();
          fStream.Close();
          return Package3dGlobals.Package3dErr.Success;
        }
        catch{
          return Package3dGlobals.Package3dErr.P3dSaveFailed;
        }
      }
      else{
		try{
		  //Data input init
	      byte[] dataFull = new byte[m_p3dInFloat.Length*4];
		  Buffer.BlockCopy(m_p3dInFloat, 0, dataFull, 0, m_p3dInFloat.Length * 4);
	      using (System.IO.MemoryStream ms = new System.IO.MemoryStream()){
		    ms.Write(dataFull, 0, m_p3dInFloat.Length*4);
            ms.Seek(0, System.IO.SeekOrigin.Begin);
	    
	        using (FileStream zipFileStream = new FileStream(_packageName, FileMode.OpenOrCreate))
	        {
	          using (ZipArchive archive = new ZipArchive(zipFileStream, ZipArchiveMode.Update, true))
	          {
	            //Create a new entry for the 3D points file
	            //Create a stream to write to it
	            ZipArchiveEntry zipArchiveEntry = archive.CreateEntry(Path.GetFileNameWithoutExtension(_packageName) + "_p3d.dalvinia", CompressionLevel.Optimal);
	          
	            using (Stream zipEntryStreamCfg = zipArchiveEntry.Open())
	            {
	              ms.CopyTo(zipEntryStreamCfg);
			      zipEntryStreamCfg.Close();
	            }
	          }
	          zipFileStream.Close();
	        } 
	      }
          return Package3dGlobals.Package3dErr.Success;
        }
        catch (Exception){
          return Package3dGlobals.Package3dErr.P3dSaveFailed;
        }
      }
    }
    else return Package3dGlobals.Package3dErr.Success;
  }
      
  public Package3dGlobals.Package3dErr loadDataFrom(config3DViewer _configuration, String _packageName){  
    if (_configuration.api.config.doCalc3DPoints){
      int sizeW = helper.getRealWidth(_configuration);
      int sizeH = helper.getRealHeight(_configuration);

      if(Path.GetExtension(_packageName) == ".dalvinia"){
        try{
          //Data input init
	      FileStream fs = new FileStream(m_componentFilePath, FileMode.Open, FileAccess.Read);
	      long index = 0;
	      // The array is sized from the configuration and filled with successive floats, so a
	      // shorter file leaves the remaining values at 0.
	      m_p3dInFloat = new float[sizeW*sizeH*3];
	      Boolean endOfData = false;
	      while(!endOfData){
	        float[] point3dInOneFloat = new float[1];
	        byte[] point3dInByte = new byte[sizeof(float)];
	        // Bytes are collected four at a time; if the file ends partway through a float, those
	        // 1 to 3 trailing bytes are dropped.
	        for(int k=0; k<sizeof(float); k++){
	      	  if (!endOfData){
	          	int byt = fs.ReadByte();
	          		if (byt == -1){
	          			endOfData = true;
	          			break;
	          		}
          		point3dInByte[k] = Convert.ToByte(byt);
          	  }
          	  else{
          	    //This return should never happen
	          	return Package3dGlobals.Package3dErr.P3dLoadfailed;
	          }
          	}
	  	  if(!endOfData){	
	            Buffer.BlockCopy(point3dInByte, 0, point3dInOneFloat, 0, point3dInByte.Length);
	            // A file holding more than width × height × 3 floats fails with
	            // P3dLoadFileSizeNotMatch.
	            if (index >= sizeW * sizeH * 3){
	              return Package3dGlobals.Package3dErr.P3dLoadFileSizeNotMatch;
	            }
	      	    m_p3dInFloat[index] = point3dInOneFloat[0];
	      	    index++;
	        }
	      }
	      fs.Close();
	      fs.Dispose(); 
	      return Package3dGlobals.Package3dErr.Success;
        }
        catch (Exception){
          return Package3dGlobals.Package3dErr.P3dLoadfailed;
        }
      }else{
        try{
          using (ZipArchive archive = ZipFile.OpenRead(_packageName))
		  {
		    foreach (ZipArchiveEntry entry in archive.Entries)
			{
		      // Each matching entry replaces the array, so the last one in the archive wins.
		      if (entry.FullName.EndsWith("_p3d.dalvinia", StringComparison.OrdinalIgnoreCase))
		      {
			    Stream compressedFileStream = entry.Open();
                using (MemoryStream memoryStreamDecompr = new MemoryStream())
                {
                  compressedFileStream.CopyTo(memoryStreamDecompr);
                  byte[] data = memoryStreamDecompr.ToArray();
                  int sizeByte = data.Length;
                  // Archive loads size the array from the entry itself, not from the
                  // configuration. A byte length that is not a multiple of 4 makes BlockCopy
                  // throw, which is reported as P3dLoadfailed.
                  m_p3dInFloat = new float[sizeByte/4];
                  Buffer.BlockCopy(data, 0, m_p3dInFloat, 0, sizeByte);
                }            	
                compressedFileStream.Close();
		      }
		    }
		    // Success is returned even when no entry matched, leaving m_p3dInFloat as it was.
		    return Package3dGlobals.Package3dErr.Success;
		  }
        }
        catch (Exception){
          return Package3dGlobals.Package3dErr.P3dLoadfailed;
        }
      }
    }
    else return Package3dGlobals.Package3dErr.Success;
  }
}
}
