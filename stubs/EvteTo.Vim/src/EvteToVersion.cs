// Stand-in for the VI server and its client binding (EvteTo.Vim): the API version the stand-in speaks.
namespace EvteTo.Vim
{
   /// <summary>
   /// The API version of the binding and of the server stand-in.
   /// </summary>
   public static class EvteToVersion
   {
      /// <summary>The version reported in <see cref="AboutInfo.ApiVersion"/> when the inventory file sets none.</summary>
      public const string ApiVersion = "6.0";
   }
}
