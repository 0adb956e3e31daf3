using System;
using System.IO;

namespace EvteTo.Security.CredentialStore
{
   /// <summary>
   /// Creates the credential store of the current user.
   /// </summary>
   public static class CredentialStoreFactory
   {
      private const string STORE_FILE_NAME = "credstore.xml";

      /// <summary>
      /// The store file in the user's application-data folder.
      /// </summary>
      public static string DefaultStoreFile
      {
         get
         {
            return Path.Combine(
               Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
               "EvteTo", "credstore", STORE_FILE_NAME);
         }
      }

      public static ICredentialStore CreateCredentialStore()
      {
         return CreateCredentialStore(true);
      }

      /// <summary>
      /// Creates the store. With <paramref name="createFolder"/> the store's folder is created
      /// at once; otherwise it is created when the first password is saved.
      /// </summary>
      public static ICredentialStore CreateCredentialStore(bool createFolder)
      {
         var store = new FileCredentialStore(DefaultStoreFile);
         if (createFolder)
         {
            Directory.CreateDirectory(Path.GetDirectoryName(DefaultStoreFile));
         }
         return store;
      }
   }
}
