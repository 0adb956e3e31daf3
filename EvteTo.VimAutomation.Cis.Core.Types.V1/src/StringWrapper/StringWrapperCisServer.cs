/*
 * Presents a plain string as a CisServer. Every CisServer property declared here throws
 * NotSupportedException when read. Only the wrapped String, ExtendedInfo and the conversion
 * methods inherited from StringWrapperImpl return values.
 */
namespace EvteTo.VimAutomation.Cis.Core.Types.V1.StringWrapper
{
   using System;
   using System.Management.Automation;

   /// <summary>
   /// Because this class implements CisServer, IsConvertableTo(typeof(CisServer)) returns true, and
   /// ConvertToVersion&lt;CisServer&gt;() returns this same instance.
   /// </summary>
   public class StringWrapperCisServer : StringWrapperImpl, CisServer
   {
      public StringWrapperCisServer(String str)
         : base(str)
      {
      }

      #region CisServer

      /// <summary>
      /// Ref. count by CIS cmdlets
      /// </summary>
      public int RefCount
      {
         // The wrapper holds no connection state, so it cannot report a count.
         get { throw new NotSupportedException(); }
      }

      public int? Port
      {
         get { throw new NotSupportedException(); }
      }

      #endregion

      #region unsupported stuff

      /// <summary>
      /// The getters below exist to satisfy the interfaces. Each one throws instead of returning a
      /// value, so callers must not read them.
      /// </summary>
      public Uri ServiceUri
      {
         get { throw new NotSupportedException(); }
      }

      public string SessionSecret
      {
         get { throw new NotSupportedException(); }
      }

      public string User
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

      public PSObject CisResource
      {
         get { throw new NotSupportedException(); }
      }

      public PSObject CisResourceState
      {
         get { throw new NotSupportedException(); }
      }

      #endregion
   }

}
