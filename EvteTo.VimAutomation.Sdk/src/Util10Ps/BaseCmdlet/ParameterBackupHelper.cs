using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Reflection;

namespace EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet
{
   /// <summary>
   /// Keeps the values of the parameters of a cmdlet as they were bound, so that what the
   /// processing of one input object puts into them (e.g. objects found by name) does not carry
   /// over to the next one.
   /// </summary>
   public class ParameterBackupHelper
   {
      private readonly PSCmdlet _cmdlet;
      private readonly List<PropertyInfo> _parameters = new List<PropertyInfo>();
      private readonly HashSet<string> _skipList = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      private Dictionary<PropertyInfo, object> _backup;

      public ParameterBackupHelper(PSCmdlet cmdlet)
      {
         if (cmdlet == null)
            throw new ArgumentNullException("cmdlet");
         _cmdlet = cmdlet;
         foreach (PropertyInfo property in cmdlet.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
         {
            if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 &&
                property.IsDefined(typeof(ParameterAttribute), true))
            {
               _parameters.Add(property);
            }
         }
      }

      /// <summary>
      /// Parameters that are neither backed up nor restored.
      /// </summary>
      public void SetPropertySkipList(params string[] propertyNames)
      {
         _skipList.Clear();
         if (propertyNames != null)
            _skipList.UnionWith(propertyNames);
      }

      /// <summary>
      /// Remembers the current values of the parameters.
      /// </summary>
      public void Backup()
      {
         _backup = new Dictionary<PropertyInfo, object>();
         foreach (PropertyInfo property in _parameters)
         {
            if (!_skipList.Contains(property.Name))
               _backup[property] = property.GetValue(_cmdlet, null);
         }
      }

      /// <summary>
      /// Puts back the remembered values into the parameters that have changed since.
      /// </summary>
      public void Restore()
      {
         if (_backup == null)
            return;
         foreach (KeyValuePair<PropertyInfo, object> entry in _backup)
         {
            object current = entry.Key.GetValue(_cmdlet, null);
            if (!ReferenceEquals(current, entry.Value) && !Equals(current, entry.Value))
               entry.Key.SetValue(_cmdlet, entry.Value, null);
         }
      }
   }
}
