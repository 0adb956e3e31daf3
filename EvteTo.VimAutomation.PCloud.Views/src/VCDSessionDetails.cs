using System;

namespace EvteTo.VimAutomation.PCloud.Views
{
   /// <summary>
   /// Endpoint and token needed to call the management server directly; a null result from either
   /// GetVCDSession means no session was opened.
   /// </summary>
   public class VCDSessionDetails
   {
      /// <summary>
      /// Constructs a VCDSessionDetails instance.
      /// </summary>
      /// <param name="uri">The session uri.</param>
      /// <param name="sessionId">The session authorization token for x-vcloud-authorization header.</param>
      public VCDSessionDetails(string uri, string sessionId)
      {
         this.Uri = uri;
         this.SessionId = sessionId;
      }
      /// <summary>
      /// Uri for vcd session url.
      /// </summary>
      public string Uri { get; set; }
      /// <summary>
      /// Session id is the authorization token value for x-vcloud-authorization header.
      /// </summary>
      public string SessionId { get; set; }
   }
}
