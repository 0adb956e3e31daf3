/*
 * Rejects a parameter argument that is negative, or zero unless zero is allowed, by finding its
 * sign against zero and throwing a validation error that names the value.
 */
using System;
using System.Management.Automation;

namespace EvteTo.VimAutomation.Sdk.Util10Ps.ParameterValidation
{
   /// <summary>
   /// The argument (a number or a TimeSpan) must be greater than zero, or not negative when zero
   /// is allowed.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
   public class ValidatePositiveAttribute : ValidateArgumentsAttribute
   {
      private readonly bool _allowZero;

      public ValidatePositiveAttribute()
         : this(false)
      {
      }

      public ValidatePositiveAttribute(bool allowZero)
      {
         _allowZero = allowZero;
      }

      protected override void Validate(object arguments, EngineIntrinsics engineIntrinsics)
      {
         var psObject = arguments as PSObject;
         // An argument wrapped in a PSObject is unwrapped so that the type checks below see the
         // real value.
         object value = psObject != null ? psObject.BaseObject : arguments;
         // A null argument is not checked and passes.
         if (value == null)
            return;

         int sign;
         if (value is TimeSpan)
            sign = ((TimeSpan)value).CompareTo(TimeSpan.Zero);
         else if (value is IConvertible)
            sign = Convert.ToDecimal(value).CompareTo(decimal.Zero);
         else
            throw new ValidationMetadataException(string.Format("The argument '{0}' is not a number.", value));

         // With allowZero false, 0 gives sign 0 and is rejected; with allowZero true, only a sign
         // of -1 is rejected.
         if (sign < 0 || (sign == 0 && !_allowZero))
         {
            throw new ValidationMetadataException(string.Format(
               _allowZero ? "The argument '{0}' must not be negative." : "The argument '{0}' must be greater than zero.", value));
         }
      }
   }
}
