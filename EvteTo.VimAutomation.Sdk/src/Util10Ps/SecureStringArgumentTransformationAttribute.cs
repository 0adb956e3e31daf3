/*
 * Turns a plain string argument into a SecureString through the shared conversion helper, and
 * passes every other value through after unwrapping it from any PSObject.
 */
using System;
using System.Management.Automation;
using System.Security;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.Sdk.Util10Ps
{
   /// <summary>
   /// Lets a SecureString parameter also take a plain string.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
   public class SecureStringArgumentTransformationAttribute : ArgumentTransformationAttribute
   {
      public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
      {
         var psObject = inputData as PSObject;
         object value = psObject != null ? psObject.BaseObject : inputData;
         var text = value as string;
         // A SecureString or null input comes back as is, without conversion.
         return text != null ? EvteTo.VimAutomation.Sdk.Util10.CommonUtil.ConvertStringToSecureString(text) : value;
      }
   }
}
