using System;

namespace EvteTo.VimAutomation.Sdk.Types.V1
{
   /// <summary>
   /// The name and version of one loaded module assembly.
   /// </summary>
   public class SnapinVersion
   {
      public SnapinVersion(string name, Version version)
      {
         Name = name;
         Version = version;
      }

      public string Name { get; private set; }

      public Version Version { get; private set; }

      public override string ToString()
      {
         return string.Format("{0} {1}", Name, Version);
      }
   }
}
