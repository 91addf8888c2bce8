/*
 * Lists the files directly inside a given folder.
 */
using System.Collections.Generic;
using System.IO;

namespace Utilities
{
  public class FileUtility
  {
    private static IEnumerable<FileInfo> GetFileList(string folderPath)
    {
      var folder = new DirectoryInfo(folderPath);
      // Only top-level files are returned; subfolders are not searched.
      return folder.GetFiles("*.*");
    }
  }
}
