using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace EvteTo.VimAutomation.ViCore.Util10.Settings
{
   /// <summary>
   /// One store of settings: name/value pairs kept as text. A store with a file path is read from
   /// that file when created and written back by <see cref="Save"/>; a store without one (the
   /// session store) lives in memory only.
   /// </summary>
   public class ViCoreSettings
   {
      private readonly object _lock = new object();
      private readonly Dictionary<string, string> _settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      private readonly string _filePath;

      /// <summary>
      /// Creates a store kept in memory only.
      /// </summary>
      public ViCoreSettings()
      {
      }

      /// <summary>
      /// Creates a store backed by filePath. A missing or unreadable file gives an empty store.
      /// </summary>
      public ViCoreSettings(string filePath)
      {
         _filePath = filePath;
         Load();
      }

      /// <summary>
      /// The file the store is saved to; null for the session store.
      /// </summary>
      public string FilePath
      {
         get { return _filePath; }
      }

      /// <summary>
      /// Sets a setting; a null value removes it, so the next scope decides.
      /// </summary>
      public void AddSetting(string name, object value)
      {
         lock (_lock)
         {
            if (value == null)
            {
               _settings.Remove(name);
            }
            else
            {
               _settings[name] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
         }
      }

      /// <summary>
      /// True when the store sets name.
      /// </summary>
      public bool HasSetting(string name)
      {
         lock (_lock)
         {
            return _settings.ContainsKey(name);
         }
      }

      /// <summary>
      /// The value of name converted to T; default(T) (null for nullable types) when the store
      /// does not set it or the stored text does not convert.
      /// </summary>
      public T GetSetting<T>(string name)
      {
         string text;
         lock (_lock)
         {
            if (!_settings.TryGetValue(name, out text))
            {
               return default(T);
            }
         }
         var targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
         try
         {
            if (targetType == typeof(string))
            {
               return (T)(object)text;
            }
            if (targetType.IsEnum)
            {
               return (T)Enum.Parse(targetType, text, true);
            }
            return (T)TypeDescriptor.GetConverter(targetType).ConvertFromInvariantString(text);
         }
         catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is NotSupportedException || ex is OverflowException)
         {
            return default(T);
         }
      }

      /// <summary>
      /// Writes the store to its file, creating the folder if needed. The session store has no
      /// file and is not written.
      /// </summary>
      public void Save()
      {
         if (_filePath == null)
         {
            return;
         }
         XDocument document;
         lock (_lock)
         {
            document = new XDocument(
               new XElement("Settings",
                  _settings.OrderBy(pair => pair.Key, StringComparer.OrdinalIgnoreCase)
                     .Select(pair => new XElement("Setting", new XAttribute("Name", pair.Key), new XAttribute("Value", pair.Value)))));
         }
         Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
         document.Save(_filePath);
      }

      private void Load()
      {
         if (!File.Exists(_filePath))
         {
            return;
         }
         try
         {
            var document = XDocument.Load(_filePath);
            foreach (var element in document.Root.Elements("Setting"))
            {
               var name = (string)element.Attribute("Name");
               var value = (string)element.Attribute("Value");
               if (name != null && value != null)
               {
                  _settings[name] = value;
               }
            }
         }
         catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Xml.XmlException)
         {
            // A damaged or unreadable file counts as an empty store; the next Save replaces it.
            _settings.Clear();
         }
      }
   }
}
