using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A name given for a cloud object parameter; the cmdlet replaces it with the objects of that
   /// name on its own servers. Only the name is known, the other members are null.
   /// </summary>
   public abstract class StringWrapperCIObject : VersionedObjectImpl, StringWrapper, CIObject
   {
      protected StringWrapperCIObject(string name)
      {
         String = name;
      }

      public string String { get; private set; }

      public string Name
      {
         get { return String; }
      }

      public string Id
      {
         get { return null; }
      }

      public string Uid
      {
         get { return null; }
      }

      public string Href
      {
         get { return null; }
      }

      public object ExtensionData
      {
         get { return null; }
      }
   }

   public class StringWrapperOrgVdc : StringWrapperCIObject, OrgVdc
   {
      public StringWrapperOrgVdc(string name) : base(name)
      {
      }

      public Org Org
      {
         get { return null; }
      }

      public ProviderVdc ProviderVdc
      {
         get { return null; }
      }
   }

   public class StringWrapperCIVApp : StringWrapperCIObject, CIVApp
   {
      public StringWrapperCIVApp(string name) : base(name)
      {
      }

      public Org Org
      {
         get { return null; }
      }
   }

   public class StringWrapperCIVAppTemplate : StringWrapperCIObject, CIVAppTemplate
   {
      public StringWrapperCIVAppTemplate(string name) : base(name)
      {
      }
   }
}
