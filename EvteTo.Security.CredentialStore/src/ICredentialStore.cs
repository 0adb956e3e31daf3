using System.Collections.Generic;

namespace EvteTo.Security.CredentialStore
{
   /// <summary>
   /// A store of user names and passwords per server, kept for the current user.
   /// </summary>
   public interface ICredentialStore
   {
      /// <summary>
      /// Saves the password of a user on a server, replacing the one stored before.
      /// </summary>
      bool AddPassword(string host, string username, char[] password);

      /// <summary>
      /// Returns the stored password of a user on a server, or null when there is none.
      /// </summary>
      char[] GetPassword(string host, string username);

      /// <summary>
      /// Returns the user names stored for a server.
      /// </summary>
      IEnumerable<string> GetUsernames(string host);

      /// <summary>
      /// Releases the store.
      /// </summary>
      void Close();
   }
}
