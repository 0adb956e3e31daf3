// Replacement of the Spring.NET REST client written for this project: a message that is read.
using System;
using System.IO;

namespace Spring.Http
{
   /// <summary>
   /// An HTTP message whose headers and body stream are read, such as a response.
   /// </summary>
   public interface IHttpInputMessage
   {
      HttpHeaders Headers { get; }

      Stream Body { get; }
   }
}
