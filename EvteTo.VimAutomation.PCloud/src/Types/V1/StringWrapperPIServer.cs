namespace EvteTo.VimAutomation.PCloud.Types.V1
{
   using System;

   /// <summary>
   /// This wraps a plain string, such as a server name, where a PIServer is expected. Only the
   /// String text is usable.
   /// </summary>
   public class StringWrapperPIServer : StringWrapperImpl, PIServer
   {
      public StringWrapperPIServer(String str)
         : base(str)
      {
      }

      #region unsupported stuff

      public string User
      {
         // Every PIServer member throws NotSupportedException, so code receiving one of these
         // must resolve the string to a real connection before reading any member.
         get { throw new NotSupportedException(); }
      }

      public Uri ServiceUri
      {
         get { throw new NotSupportedException(); }
      }

      public string SessionSecret
      {
         get { throw new NotSupportedException(); }
      }

      public bool IsConnected
      {
         get { throw new NotSupportedException(); }
      }

      public string Id
      {
         get { throw new NotSupportedException(); }
      }

      public string Name
      {
         get { throw new NotSupportedException(); }
      }

      public string Uid
      {
         get { throw new NotSupportedException(); }
      }

      #endregion
   }

}
