// Replacement of the Spring.NET REST client written for this project: HTTP headers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;

namespace Spring.Http
{
   /// <summary>
   /// HTTP headers keyed by name without regard to case. Add appends a value; the indexer reads all
   /// values of a name joined by commas and replaces them on write.
   /// </summary>
   public class HttpHeaders : NameValueCollection
   {
      private const string ACCEPT = "Accept";
      private const string CONTENT_TYPE = "Content-Type";
      private const string CONTENT_LENGTH = "Content-Length";

      public HttpHeaders()
         : base(StringComparer.OrdinalIgnoreCase)
      {
      }

      /// <summary>
      /// The media types of the Accept header, or an empty array when it is absent.
      /// </summary>
      public MediaType[] Accept
      {
         get
         {
            string value = this[ACCEPT];
            List<MediaType> result = new List<MediaType>();
            if (!String.IsNullOrEmpty(value))
            {
               foreach (string part in value.Split(','))
               {
                  if (part.Trim().Length > 0)
                  {
                     result.Add(MediaType.Parse(part));
                  }
               }
            }
            return result.ToArray();
         }
         set
         {
            if (value == null || value.Length == 0)
            {
               Remove(ACCEPT);
            }
            else
            {
               this[ACCEPT] = String.Join(", ", Array.ConvertAll(value, mediaType => mediaType.ToString()));
            }
         }
      }

      /// <summary>
      /// The media type of the Content-Type header, or null when it is absent.
      /// </summary>
      public MediaType ContentType
      {
         get
         {
            string value = this[CONTENT_TYPE];
            return String.IsNullOrEmpty(value) ? null : MediaType.Parse(value);
         }
         set
         {
            if (value == null)
            {
               Remove(CONTENT_TYPE);
            }
            else
            {
               this[CONTENT_TYPE] = value.ToString();
            }
         }
      }

      /// <summary>
      /// The Content-Length header, or -1 when it is absent.
      /// </summary>
      public long ContentLength
      {
         get
         {
            long length;
            string value = this[CONTENT_LENGTH];
            if (value != null && Int64.TryParse(value.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out length))
            {
               return length;
            }
            return -1;
         }
         set
         {
            if (value < 0)
            {
               Remove(CONTENT_LENGTH);
            }
            else
            {
               this[CONTENT_LENGTH] = value.ToString(CultureInfo.InvariantCulture);
            }
         }
      }
   }
}
