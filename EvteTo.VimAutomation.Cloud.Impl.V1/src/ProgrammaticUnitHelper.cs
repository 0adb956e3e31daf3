/*
 * Converts a quantity in an OVF allocation unit string into bytes. Spaces are removed and case is
 * ignored before matching. It accepts the "byte*2^n" form with n from 0 to 60, and fixed byte,
 * kilobyte, megabyte and gigabyte names, all binary multiples. Any other unit, or null, returns
 * false with bytes set to 0.
 */
using System;
using System.Globalization;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Reads the programmatic units of OVF resource allocation items ("byte", "byte * 2^20",
    /// "KB", "MegaBytes", ...).
    /// </summary>
    internal static class ProgrammaticUnitHelper
    {
        /// <summary>
        /// The number of bytes of quantity in the given unit; false when the unit is not a byte unit.
        /// </summary>
        public static bool TryGetBytes(string allocationUnits, decimal quantity, out decimal bytes)
        {
            bytes = 0;
            if (allocationUnits == null)
            {
                return false;
            }
            // For example, "Byte * 2^20" becomes "byte*2^20", which the prefix check below
            // matches.
            string unit = allocationUnits.Replace(" ", string.Empty).ToLowerInvariant();
            decimal factor;
            if (unit.StartsWith("byte*2^", StringComparison.Ordinal))
            {
                int exponent;
                // The exponent is limited to 0..60 so that 1L << exponent fits in a long.
                // "byte*2^30" gives a factor of 1073741824, while "byte*2^-1" and "byte*2^x"
                // return false.
                if (!int.TryParse(unit.Substring("byte*2^".Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out exponent) ||
                     exponent < 0 || exponent > 60)
                {
                    return false;
                }
                factor = 1L << exponent;
            }
            else
            {
                switch (unit)
                {
                    case "byte":
                    case "bytes":
                        factor = 1;
                        break;
                    case "kb":
                    case "kilobytes":
                        // "KB" means 1024 bytes, not 1000; the same binary steps hold for MB and
                        // GB.
                        factor = 1L << 10;
                        break;
                    case "mb":
                    case "megabytes":
                        factor = 1L << 20;
                        break;
                    case "gb":
                    case "gigabytes":
                        factor = 1L << 30;
                        break;
                    default:
                        return false;
                }
            }
            // For example, quantity 512 with "MB" gives 512 * 1048576 = 536870912 bytes. Decimal
            // multiplication throws OverflowException when the product goes past decimal's range.
            bytes = quantity * factor;
            return true;
        }
    }
}
