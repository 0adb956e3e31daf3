using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
   /// <summary>
   /// A local patch file to upload to a host, with the files its metadata names (uploaded next to
   /// it, under the same relative paths).
   /// </summary>
   public class HostPatchFileInfoImpl
   {
      private readonly FileInfo _file;
      private readonly List<HostPatchFileInfoImpl> _files = new List<HostPatchFileInfoImpl>();

      public HostPatchFileInfoImpl(string path)
      {
         _file = new FileInfo(path);
      }

      public string FullName
      {
         get { return _file.FullName; }
      }

      public string FileName
      {
         get { return _file.Name; }
      }

      /// <summary>
      /// The folder of the file, the root of the relative paths of the other files.
      /// </summary>
      public string ParentPath
      {
         get { return _file.DirectoryName; }
      }

      public long FileSize
      {
         get { return _file.Exists ? _file.Length : 0; }
      }

      public IList<HostPatchFileInfoImpl> Files
      {
         get { return _files; }
      }

      /// <summary>
      /// The size of the file and of the files added to it.
      /// </summary>
      public long TotalFileSize
      {
         get { return FileSize + _files.Sum(f => f.FileSize); }
      }

      public void AddFile(string path)
      {
         _files.Add(new HostPatchFileInfoImpl(path));
      }
   }
}
