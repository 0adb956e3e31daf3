/*
 * Keeps an in-process log in a temporary file that is deleted when its stream closes, with one
 * writer and one reader sharing the same FileStream. Writes are kept only between StartLogging and
 * StopLogging. ReadLog flushes pending writes, returns up to 8192 characters from the saved read
 * position, and empties the file once a read returns fewer. Each static operation holds one lock,
 * so writes and reads never move the shared stream position under each other. Dispose closes the
 * writer, which closes the shared stream.
 */
using System;
using System.IO;

namespace EvteTo.VimAutomation.Logging.SoapInterceptor
{
   public class LoggingHelper : IDisposable
   {
      private const int STREAM_BUFFER_SIZE = 65536;
      private static readonly int READ_BUFFER_SIZE = 8192;
      
      private static bool s_shouldLog;
      private static readonly StreamWriter s_logWriter;
      private static readonly StreamReader s_logReader;
      private static long s_readerPossition;
      private static readonly object s_lock = new object();
      
      static LoggingHelper()
      {
         var filePath = Path.GetTempFileName();
         var fileStream = new FileStream(
            filePath,
            FileMode.Create,
            FileAccess.ReadWrite,
            FileShare.None,
            STREAM_BUFFER_SIZE,
            FileOptions.DeleteOnClose);
         
         s_logWriter = new StreamWriter(fileStream);
         s_logReader = new StreamReader(fileStream);
         s_readerPossition = 0;
      }

      public static void WriteLog(string entry)
      {
         lock (s_lock)
         {
            if (s_shouldLog == false)
            {
               return;
            }
            // The reader moves the shared stream position, so each write first seeks to the end to
            // append rather than overwrite.
            s_logWriter.BaseStream.Seek(0, SeekOrigin.End);
            s_logWriter.Write(entry);
         }
      }

      public static string ReadLog()
      {
         lock (s_lock)
         {
            // Flushing pushes the writer's buffered text into the file so the reader sees every
            // entry written so far.
            s_logWriter.Flush();

            s_logReader.BaseStream.Seek(s_readerPossition, SeekOrigin.Begin);
            var buffer = new char[READ_BUFFER_SIZE];
            var readBytes = s_logReader.Read(buffer, 0, READ_BUFFER_SIZE);
            var result = new string(buffer, 0, readBytes);
            s_readerPossition = s_logReader.BaseStream.Position;

            // Once all the logged data has been read, the log is
            // truncated and the reading possition is set to zero
            if (readBytes < READ_BUFFER_SIZE)
            {
               s_logReader.BaseStream.SetLength(0);
               s_readerPossition = 0;
            }

            return result;
         }
      }

      public static void StartLogging()
      {
         lock (s_lock)
         {
            s_shouldLog = true;
         }
      }

      public static void StopLogging()
      {
         lock (s_lock)
         {
            s_shouldLog = false;
         }
      }

      public void Dispose()
      {
         s_logWriter.Close();
      }
   }
}
