// Replacement for the .NET Framework type System.Device.Location.GeoCoordinate (System.Device.dll),
// which .NET 10 lacks: only the members the OM parts use (the two constructors, Latitude and
// Longitude).
namespace System.Device.Location
{
   /// <summary>
   /// A geographical location given by latitude and longitude in degrees. A location made with the
   /// parameterless constructor is unknown: both values are NaN.
   /// </summary>
   public class GeoCoordinate
   {
      public GeoCoordinate()
         : this(double.NaN, double.NaN)
      {
      }

      public GeoCoordinate(double latitude, double longitude)
      {
         Latitude = latitude;
         Longitude = longitude;
      }

      public double Latitude { get; private set; }

      public double Longitude { get; private set; }

      public override string ToString()
      {
         if (double.IsNaN(Latitude) || double.IsNaN(Longitude))
         {
            return "Unknown";
         }
         return string.Format(Globalization.CultureInfo.InvariantCulture, "{0}, {1}", Latitude, Longitude);
      }
   }
}
