/*
 * Stands in for the Windows Runtime location types of Windows.Devices.Geolocation that the program
 * uses (Geolocator, Geoposition, Geocoordinate, PositionChangedEventArgs). There is no location
 * sensor here: the position is the one given in the environment variable TAICHIHOME_GEOPOSITION
 * as "latitude,longitude" (decimal degrees, '.' as decimal point), read on each
 * GetGeopositionAsync. Without a valid value the operation ends with AsyncStatus.Error. When a
 * read finds a position other than the one this Geolocator last reported, PositionChanged is raised.
 */
using System;
using System.Globalization;
using Windows.Foundation;

namespace Windows.Devices.Geolocation
{
    public sealed class Geolocator
    {
        internal const string PositionVariable = "TAICHIHOME_GEOPOSITION";

        private readonly object _lock = new object();
        private Geoposition _lastPosition;

        public event TypedEventHandler<Geolocator, PositionChangedEventArgs> PositionChanged;

        public IAsyncOperation<Geoposition> GetGeopositionAsync()
        {
            AsyncOperation<Geoposition> operation = new AsyncOperation<Geoposition>();
            Geoposition position = ReadPosition();
            if (position == null)
            {
                operation.Finish(AsyncStatus.Error, null);
                return operation;
            }

            bool changed;
            lock (_lock)
            {
                changed = _lastPosition != null
                    && (_lastPosition.Coordinate.Latitude != position.Coordinate.Latitude
                        || _lastPosition.Coordinate.Longitude != position.Coordinate.Longitude);
                _lastPosition = position;
            }
            operation.Finish(AsyncStatus.Completed, position);

            TypedEventHandler<Geolocator, PositionChangedEventArgs> handler = PositionChanged;
            if (changed && handler != null)
                handler(this, new PositionChangedEventArgs(position));
            return operation;
        }

        private static Geoposition ReadPosition()
        {
            string value = Environment.GetEnvironmentVariable(PositionVariable);
            if (string.IsNullOrEmpty(value))
                return null;
            string[] parts = value.Split(',');
            double latitude, longitude;
            if (parts.Length != 2
                || !double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
                || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out longitude)
                || latitude < -90 || latitude > 90 || longitude < -180 || longitude > 180)
                return null;
            return new Geoposition(new Geocoordinate(latitude, longitude));
        }
    }

    public sealed class Geoposition
    {
        internal Geoposition(Geocoordinate coordinate)
        {
            Coordinate = coordinate;
        }

        public Geocoordinate Coordinate { get; private set; }
    }

    public sealed class Geocoordinate
    {
        internal Geocoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; private set; }

        public double Longitude { get; private set; }
    }

    public sealed class PositionChangedEventArgs
    {
        internal PositionChangedEventArgs(Geoposition position)
        {
            Position = position;
        }

        public Geoposition Position { get; private set; }
    }
}
