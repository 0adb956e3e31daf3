// Replacement of the Spring.NET REST client written for this project: the HTTP request method.
using System;

namespace Spring.Http
{
   /// <summary>
   /// An HTTP request method. Instances with the same verb are equal, and ToString returns the verb.
   /// </summary>
   public sealed class HttpMethod
   {
      public static readonly HttpMethod GET = new HttpMethod("GET");
      public static readonly HttpMethod POST = new HttpMethod("POST");
      public static readonly HttpMethod PUT = new HttpMethod("PUT");
      public static readonly HttpMethod DELETE = new HttpMethod("DELETE");
      public static readonly HttpMethod HEAD = new HttpMethod("HEAD");
      public static readonly HttpMethod OPTIONS = new HttpMethod("OPTIONS");

      private readonly string _method;

      public HttpMethod(string method)
      {
         if (String.IsNullOrEmpty(method))
         {
            throw new ArgumentNullException("method");
         }
         _method = method.ToUpperInvariant();
      }

      public override string ToString()
      {
         return _method;
      }

      public override bool Equals(object obj)
      {
         HttpMethod other = obj as HttpMethod;
         return other != null && other._method == _method;
      }

      public override int GetHashCode()
      {
         return _method.GetHashCode();
      }

      public static bool operator ==(HttpMethod left, HttpMethod right)
      {
         return Object.Equals(left, right);
      }

      public static bool operator !=(HttpMethod left, HttpMethod right)
      {
         return !Object.Equals(left, right);
      }
   }
}
