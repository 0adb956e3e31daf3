// Replacement of the Spring.NET REST client written for this project: a message that is written.
using System;
using System.IO;

namespace Spring.Http
{
   /// <summary>
   /// An HTTP message whose headers are set and whose body is written, when it is sent, by the
   /// Body delegate.
   /// </summary>
   public interface IHttpOutputMessage
   {
      HttpHeaders Headers { get; }

      Action<Stream> Body { get; set; }
   }
}
