// Stand-in for Xamarin.Forms.Maps: a map view that keeps its pins and visible region, and a
// geocoder that answers from a small table of addresses (addresses.csv beside this file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;

namespace Xamarin
{
    public static class FormsMaps
    {
        /// <summary>
        /// Does nothing in this stub, whereas the real call sets up the platform map renderers.
        /// </summary>
        public static void Init(Android.Content.Context context, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        Distance(double meters) => Meters = meters;

        public double Meters { get; }

        public static Distance FromKilometers(double kilometers) => new Distance(kilometers * 1000);
    }

    public class MapSpan
    {
        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            const double metersPerDegree = 111320;
            var latitude = 2 * radius.Meters / metersPerDegree;
            var longitude = latitude / Math.Max(Math.Cos(center.Latitude * Math.PI / 180), 1e-6);
            return new MapSpan(center, latitude, longitude);
        }
    }

    public class Pin
    {
        public string Label { get; set; }
        public string Address { get; set; }
        public Position Position { get; set; }
    }

    public class Map : View
    {
        public IList<Pin> Pins { get; } = new List<Pin>();

        public MapSpan VisibleRegion { get; private set; }

        /// <summary>
        /// This stub sets VisibleRegion at once, whereas in Xamarin.Forms.Maps the platform
        /// renderer updates it after the map has moved.
        /// </summary>
        public void MoveToRegion(MapSpan mapSpan) => VisibleRegion = mapSpan;
    }

    public class Geocoder
    {
        /// <summary>
        /// In this stub the address is trimmed and matched without regard to case against an
        /// embedded addresses.csv table, instead of being sent to the platform geocoding service.
        /// </summary>
        public Task<IEnumerable<Position>> GetPositionsForAddressAsync(string address)
        {
            using var reader = new StreamReader(typeof(Geocoder).Assembly.GetManifestResourceStream("addresses.csv"));
            var found = new List<Position>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var fields = line.Split(';');
                if (fields.Length == 3 && string.Equals(fields[0].Trim(), address?.Trim(), StringComparison.OrdinalIgnoreCase))
                    found.Add(new Position(double.Parse(fields[1], System.Globalization.CultureInfo.InvariantCulture),
                        double.Parse(fields[2], System.Globalization.CultureInfo.InvariantCulture)));
            }
            return Task.FromResult<IEnumerable<Position>>(found);
        }
    }
}
