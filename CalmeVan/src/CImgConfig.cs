/*
 * Saves and restores the viewer configuration and its calibration file through the configuration
 * object's api. A loose package keeps them as files next to a "_p3d.dalvinia" file; an archive
 * package stores them as zip entries, staged through a temporary folder. The existence checks work
 * out the loose-file paths and keep them in fields, and loadDataFrom reads m_componentFilePath for
 * loose packages, so a check must run first. Loading passes the file to api.loadConfig, then calls
 * getConfig and reinitialize and records the path on the configuration. When _isOffline is set,
 * negative return codes from these api calls are not treated as failures.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace CalmeVan{

/*
============================
Configuration File Management
============================
 */
public class CImgConfig{
  /// <summary>
  /// Path of the "_cfg.ini" file: set by the existence checks for loose packages, or pointed at the
  /// extracted temp copy by loadDataFrom.
  /// </summary>
  private String m_componentFilePath = "";
  /// <summary>
  /// Where the calibration file is written or looked for: the package's folder for loose packages,
  /// the temp folder for archives.
  /// </summary>
  private String m_calibFilePath = "";
  
/*
-----------------------------Import/Export Functions------
 */
  public Boolean targetFileExists(config3DViewer _configuration, String _packageName){
    if (Path.GetExtension(_packageName) == ".dalvinia"){
      int suffixIdx = _packageName.LastIndexOf("_p3d.dalvinia");
      String packageNameTrunc = _packageName.Substring(0, suffixIdx);
      m_componentFilePath = packageNameTrunc + "_cfg.ini";
      int lastSlashPos = _configuration.api.config.calibrationFile.LastIndexOfAny(new char[] { '\\', '/' });
      String calibFileNameOriginal = _configuration.api.config.calibrationFile.Substring(lastSlashPos + 1);
      // The calibration file is expected beside the package; the target counts as present if
      // either it or the configuration file exists.
      m_calibFilePath = Path.Combine(Path.GetDirectoryName(packageNameTrunc), calibFileNameOriginal);
      return File.Exists(m_componentFilePath) || File.Exists(m_calibFilePath);
    }
    else {
      return false;
    }
  }
  
  public Boolean sourceFileExists(config3DViewer _configuration, String _packageName)
  {
    if (Path.GetExtension(_packageName) == ".dalvinia")
    {
      int suffixIdx = _packageName.LastIndexOf("_p3d.dalvinia");
      // A name that lacks "_p3d.dalvinia" is reported as not found.
      if (suffixIdx < 0) return false;
      String packageNameTrunc = _packageName.Substring(0, suffixIdx);
      m_componentFilePath = packageNameTrunc + "_cfg.ini";
      return File.Exists(m_componentFilePath);
    }
    else
    {
      Boolean success = false;
	  using (ZipArchive archive = ZipFile.OpenRead(_packageName))
	  {
		foreach (ZipArchiveEntry entry in archive.Entries)
		{
		  if (entry.FullName.EndsWith("_cfg.ini", StringComparison.OrdinalIgnoreCase))
		  {
			success = true;
		  }
		}
	  }
      return success;
    }
  }
  
  public Package3dGlobals.Package3dErr loadDataFrom(ref config3DViewer _configuration, String _packageName, Boolean _isOffline) 
  {
    if(Path.GetExtension(_packageName) == ".dalvinia")
    {
      try{
		// A negative result from loadConfig stops the load only when online; offline, the method
		// goes on to getConfig and reinitialize.
		if (_configuration.api.loadConfig(m_componentFilePath) < 0 && !_isOffline){
		  return Package3dGlobals.Package3dErr.CfgLoadFailed; 
		}
		_configuration.api.getConfig();
		int returncode = _configuration.api.reinitialize();
		// The path is recorded before the reinitialize result is checked, so it is set even when
		// that step fails.
		_configuration.m_curConfigFileStr = m_componentFilePath;
		if (returncode < 0 && !_isOffline){
		  return Package3dGlobals.Package3dErr.CfgLoadFailed;    
		}
		return Package3dGlobals.Package3dErr.Success;
      }
      catch(Exception){
        return Package3dGlobals.Package3dErr.CfgLoadFailed;
      }
    }
    else{
      try{
        String _cfgFileName = "";
        //Create a temp folder
	    String tempConfigFolderPath = Path.Combine(Path.GetTempPath(), "Lanvovio", "3D", "TempConfig") + Path.DirectorySeparatorChar;
	    // Extracted files go to a fixed folder under the system temp path. The folder is created
	    // on first use and reused, and ExtractToFile is called with true so earlier copies are
	    // overwritten.
	    if (!Directory.Exists(tempConfigFolderPath)){
	      Directory.CreateDirectory(tempConfigFolderPath);
	    }
	    // This full path ends with a separator, so the prefix test below accepts only files inside
	    // the folder and not files in a sibling folder whose name merely starts the same way.
	    String tempFolderFullPath = Path.GetFullPath(tempConfigFolderPath);
		using (ZipArchive archive = ZipFile.OpenRead(_packageName)){
		  foreach (ZipArchiveEntry entry in archive.Entries){
			// Every .ini entry is extracted; the one ending in "_cfg.ini" is remembered as the
			// file to load, and with several such entries the last one wins.
			if (entry.FullName.EndsWith(".ini", StringComparison.OrdinalIgnoreCase)){
              // Entry names containing ".." or a rooted path resolve outside the temp folder, and
              // such entries are skipped.
              String destinationPath = Path.GetFullPath(Path.Combine(tempConfigFolderPath, entry.FullName));
              if (!destinationPath.StartsWith(tempFolderFullPath, StringComparison.OrdinalIgnoreCase)){
                continue;
              }
              entry.ExtractToFile(destinationPath, true);
              if (entry.FullName.EndsWith("_cfg.ini", StringComparison.OrdinalIgnoreCase)){
                _cfgFileName = entry.FullName;
              }
			}
		  }  
		} 
	    // Entry names keep any folder prefix, so this path follows the entry's layout inside the
	    // temp folder.
	    m_componentFilePath = tempConfigFolderPath + _cfgFileName; 
	        
		if (_configuration.api.loadConfig(m_componentFilePath) < 0 && !_isOffline){
		  return Package3dGlobals.Package3dErr.CfgLoadFailed; 
		}
		_configuration.api.getConfig();
		int returncode = _configuration.api.reinitialize();
		_configuration.m_curConfigFileStr = m_componentFilePath;
		if (returncode < 0 && !_isOffline){
		  return Package3dGlobals.Package3dErr.CfgLoadFailed;    
		}
		return Package3dGlobals.Package3dErr.Success;
      }
      catch(Exception){
        return Package3dGlobals.Package3dErr.CfgLoadFailed;
      }     
    }
  }
  
  public Package3dGlobals.Package3dErr saveDataTo(config3DViewer _configuration, String _packageName, Boolean _isOffline){
	if(Path.GetExtension(_packageName) == ".dalvinia"){
	  int suffixIdx = _packageName.LastIndexOf("_p3d.dalvinia");
      String packageNameTrunc = _packageName.Substring(0, suffixIdx);
      m_componentFilePath = packageNameTrunc + "_cfg.ini"; 
      
      int lastSlashPos = _configuration.api.config.calibrationFile.LastIndexOfAny(new char[] { '\\', '/' });
	  String calibFileNameOriginal = _configuration.api.config.calibrationFile.Substring(lastSlashPos+1);
	  m_calibFilePath = Path.Combine(Path.GetDirectoryName(packageNameTrunc), calibFileNameOriginal);
	  
	  // The calibration file is written before the configuration. Offline, failures of either are
	  // ignored and the method falls through to Success.
	  if (_configuration.api.saveCalibration(m_calibFilePath) < 0 && !_isOffline){
	    return Package3dGlobals.Package3dErr.CalibSaveFailed;
	  }	
	  if (_configuration.api.saveConfig(m_componentFilePath, true) < 0 && !_isOffline){
	    return Package3dGlobals.Package3dErr.CfgSaveFailed;
	  }
    }
    else{
      try{
        // Archive packages are staged: both files are first written to the temp folder, then
        // copied into the archive.
        String tempConfigFolderPath = Path.GetTempPath();
        tempConfigFolderPath = Path.Combine(tempConfigFolderPath, "Lanvovio", "3D", "TempConfig") + Path.DirectorySeparatorChar;
	    Directory.CreateDirectory(tempConfigFolderPath);
	    String cfgFileName = Path.GetFileNameWithoutExtension(_packageName) + "_cfg.ini";
	    String cfgFilePath = tempConfigFolderPath + cfgFileName;
		
		int lastSlashPos = _configuration.api.config.calibrationFile.LastIndexOfAny(new char[] { '\\', '/' });
	    String calibFileNameOriginal = _configuration.api.config.calibrationFile.Substring(lastSlashPos+1);
	    m_calibFilePath = tempConfigFolderPath + calibFileNameOriginal;
	    if (_configuration.api.saveCalibration(m_calibFilePath) < 0 && !_isOffline){
	      return Package3dGlobals.Package3dErr.CalibSaveToTempFailed;
	    }	
		if (_configuration.api.saveConfig(cfgFilePath) < 0 && !_isOffline){
		  return Package3dGlobals.Package3dErr.CfgSaveToTempFailed;
		}
		//Now save to archive
		using (FileStream fileToBeZippedStream = new FileStream(cfgFilePath, FileMode.Open, FileAccess.Read))
	    {
	      using (FileStream zipFileStream = new FileStream(_packageName, FileMode.OpenOrCreate))
	      {
	        using (ZipArchive archive = new ZipArchive(zipFileStream, ZipArchiveMode.Update, true))
	        {
	          //Create a new entry for the config file
	          //Create a stream to write to it
	          ZipArchiveEntry zipArchiveEntry = archive.CreateEntry(Path.GetFileNameWithoutExtension(_packageName) + "_cfg.ini", CompressionLevel.Optimal);
	          
	          using (Stream zipEntryStreamCfg = zipArchiveEntry.Open())
	          {
	          	fileToBeZippedStream.CopyTo(zipEntryStreamCfg);
			    zipEntryStreamCfg.Close();
	          }
	        } 
	        zipFileStream.Close();
	      } 
	    } 
	    using (FileStream fileToBeZippedStream = new FileStream(m_calibFilePath, FileMode.Open, FileAccess.Read))
	    {
	      using (FileStream zipFileStream = new FileStream(_packageName, FileMode.OpenOrCreate))
	      {
	        using (ZipArchive archive = new ZipArchive(zipFileStream, ZipArchiveMode.Update, true))
	        {
	          //Create a new entry for the calibration file
	          //Create a stream to write to it
	          ZipArchiveEntry zipArchiveEntry = archive.CreateEntry(Path.GetFileName(m_calibFilePath), CompressionLevel.Optimal);
	          using (Stream zipEntryStreamCalib = zipArchiveEntry.Open())
	          {
	          	fileToBeZippedStream.CopyTo(zipEntryStreamCalib);
				zipEntryStreamCalib.Close();
	          }
	        } 
	        zipFileStream.Close();
	      } 
	    } 
        return Package3dGlobals.Package3dErr.Success;
      }
      catch (Exception){
        // Any exception in the archive branch, even while adding the calibration file, is reported
        // as CfgSaveFailed. The loose-file branch has no handler, so its exceptions reach the
        // caller.
        return Package3dGlobals.Package3dErr.CfgSaveFailed;
      }   
    }
    // Reached only by the loose-file branch, once both api saves have succeeded or offline mode
    // has ignored their results.
    return Package3dGlobals.Package3dErr.Success;
  }
}
}
