using EvteTo.VimAutomation.Cloud.Shared;

namespace EvteTo.VimAutomation.PCloud.Views.Util
{
   /// <summary>
   /// The XML converter of the PI service: it reads and writes the PCloud schema types.
   /// </summary>
   public class PCloudXmlSerializableHttpMessageConverter : CloudXmlSerializableHttpMessageConverter
   {
      public PCloudXmlSerializableHttpMessageConverter()
         : base(DataHelper.Instance)
      {
      }
   }
}
