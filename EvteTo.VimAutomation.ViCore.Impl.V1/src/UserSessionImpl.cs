/*
 * Holds one user session's details as plain mutable properties. The constructor rejects a null or
 * empty key, locale or user name with ArgumentException. The public setters do no such checks, so
 * these values can later be set to null or empty. Full name, message locale and both times are
 * stored as given.
 */
using System;
using EvteTo.VimAutomation.ViCore.Interop.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   internal class UserSessionImpl : UserSession
   {
      #region Member variables

      private string _fullName;
      private string _key;
      private DateTime _lastActiveTime;
      private string _locale;
      private DateTime _loginTime;
      private string _messageLocale;
      private string _userName;
      private string _soapSessionKey;

      #endregion

      #region Constructors

	   public UserSessionImpl(
		   string fullName,
		   string key,
		   DateTime lastActiveTime,
		   string locale,
		   DateTime loginTime,
		   string messageLocale,
		   string userName,
		   string soapSessionId
	   )
      {
         // The thrown ArgumentException carries the parameter name as its message, not as
         // ParamName. The key is checked first, then the locale, then the user name, so only the
         // first failing one is reported.
         if (string.IsNullOrEmpty(key)) throw new ArgumentException("key");
         if (string.IsNullOrEmpty(locale)) throw new ArgumentException("locale");
         if (string.IsNullOrEmpty(userName)) throw new ArgumentException("userName");

         _fullName = fullName;
         _key = key;
         _lastActiveTime = lastActiveTime;
         _locale = locale;
         _loginTime = loginTime;
         _messageLocale = messageLocale;
         _userName = userName;
         // The soapSessionId argument is stored and exposed as SoapSessionKey.
         _soapSessionKey = soapSessionId;
      }

      #endregion

      #region Properties

      public string FullName { get { return _fullName; } set { _fullName = value; } }

      public string Key { get { return _key; } set { _key = value; } }

      public DateTime LastActiveTime { get { return _lastActiveTime; } set { _lastActiveTime = value; } }

      public string Locale { get { return _locale; } set { _locale = value; } }

      public DateTime LoginTime { get { return _loginTime; } set { _loginTime = value; } }

      public string MessageLocale { get { return _messageLocale; } set { _messageLocale = value; } }

      public string UserName { get { return _userName; } set { _userName = value; } }

      public string SoapSessionKey { get { return _soapSessionKey; } set { _soapSessionKey = value; } }

      #endregion
   }
}
