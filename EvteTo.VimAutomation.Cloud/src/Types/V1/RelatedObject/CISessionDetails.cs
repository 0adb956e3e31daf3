namespace EvteTo.VimAutomation.Cloud.Types.V1.RelatedObject
{
   /// <summary>
   /// The endpoint and token of a session opened on a cloud server by another product, with
   /// which a connection to that server can be made without logging in again.
   /// </summary>
   public class CISessionDetails
   {
      /// <summary>
      /// Constructs a CISessionDetails instance.
      /// </summary>
      /// <param name="uri">The uri of the server's session.</param>
      /// <param name="sessionId">The authorization token of the session (x-vcloud-authorization header).</param>
      public CISessionDetails(string uri, string sessionId)
      {
         Uri = uri;
         SessionId = sessionId;
      }

      /// <summary>
      /// The uri of the server's session.
      /// </summary>
      public string Uri { get; private set; }

      /// <summary>
      /// The authorization token of the session, sent in the x-vcloud-authorization header.
      /// </summary>
      public string SessionId { get; private set; }
   }
}
