/*
 * Defines the data and contract for a positioning service. IPositionService is started and stopped
 * and reports its Status. It raises PositionUpdated with a Position or Error with an ErrorCode,
 * and can also return one Position asynchronously. Position and Heading are set once in their
 * constructors and only read afterwards, so a received instance keeps its values. A failure
 * reaches callers either through the Error event or as a thrown PositionException; both carry the
 * same ErrorCode type.
 */
using System;

namespace Velrenia.IndoorPositioning.Positioning
{
    /// <summary>
    /// Carries only the error code and no message text, so handlers branch on the ErrorCode value.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        private readonly ErrorCode _error;

        public ErrorEventArgs(ErrorCode errorCode)
        {
            _error = errorCode;
        }

        public ErrorCode ErrorCode
        {
            get
            {
                return _error;
            }
        }
    }

    /// <summary>
    /// Stores the three values exactly as given, since nothing here checks ranges or normalises the
    /// angles.
    /// </summary>
    public class Heading
    {
        private readonly float _headingDegrees;
        private readonly float _headingAccuracy;
        private readonly float _headingArbitraryNorthDegrees;

        public Heading(float headingDegrees, float headingAccuracy, float headingArbitraryNorthDegrees)
        {
            _headingDegrees = headingDegrees;
            _headingAccuracy = headingAccuracy;
            _headingArbitraryNorthDegrees = headingArbitraryNorthDegrees;
        }

        public float HeadingDegrees
        {
            get
            {
                return _headingDegrees;
            }
        }

        public float HeadingAccuracy
        {
            get
            {
                return _headingAccuracy;
            }
        }

        public float HeadingArbitraryNorthDegrees
        {
            get
            {
                return _headingArbitraryNorthDegrees;
            }
        }
    }

    /// <summary>
    /// Latitude, longitude and altitude are always present. Accuracies, floor level and accuracy
    /// level are nullable, so a source can leave them unset and callers must check HasValue before
    /// use.
    /// </summary>
    public class Position
    {
        private readonly double _latitude;
        private readonly double _longitude;
        private readonly float? _horizontalAccuracy;
        private readonly float? _verticalAccuracy;
        private readonly int? _floorLevel;
        private readonly double _altitude;
        private readonly ExpectedAccuracyLevel? _expectedAccuracyLevel;

        /// <summary>
        /// The parameter order (altitude before floorLevel, with the accuracies after it) differs
        /// from the field order, so positional callers must follow this list.
        /// </summary>
        public Position(double latitude, double longitude, double altitude, int? floorLevel, float? horizontalAccuracy, float? verticalAccuracy, ExpectedAccuracyLevel? expectedAccuracyLevel)
        {
            _latitude = latitude;
            _longitude = longitude;
            _horizontalAccuracy = horizontalAccuracy;
            _verticalAccuracy = verticalAccuracy;
            _altitude = altitude;
            _expectedAccuracyLevel = expectedAccuracyLevel;
            _floorLevel = floorLevel;
        }

        public double Latitude
        {
            get
            {
                return _latitude;
            }
        }

        public double Longitude
        {
            get
            {
                return _longitude;
            }
        }

        public float? HorizontalAccuracy
        {
            get
            {
                return _horizontalAccuracy;
            }
        }

        public float? VerticalAccuracy
        {
            get
            {
                return _verticalAccuracy;
            }
        }

        public int? FloorLevel
        {
            get
            {
                return _floorLevel;
            }
        }

        public double Altitude
        {
            get
            {
                return _altitude;
            }
        }

        public ExpectedAccuracyLevel? ExpectedAccuracyLevel
        {
            get
            {
                return _expectedAccuracyLevel;
            }
        }

    }

    public class PositionException : ApplicationException
    {
        private ErrorCode _error;

        /// <summary>
        /// The exception message is the enum member's name, for example "LocationTimeout", as
        /// produced by ToString.
        /// </summary>
        public PositionException(ErrorCode errorCode)
            : base(errorCode.ToString())
        {
            setError(errorCode);
        }

        public ErrorCode ErrorCode
        {
            get
            {
                return _error;
            }
        }

        /// <summary>
        /// This is called only from the constructor, so ErrorCode is fixed after construction even
        /// though the field is not readonly.
        /// </summary>
        private void setError(ErrorCode errorCode)
        {
            _error = errorCode;
        }

    }

    public class PositionUpdatedEventArgs : EventArgs
    {
        private Position _position;

        public PositionUpdatedEventArgs(Position position)
        {
            setPosition(position);
        }

        public Position Position
        {
            get
            {
                return _position;
            }
        }

        private void setPosition(Position position)
        {
            _position = position;
        }
    }


    /// <summary>
    /// Values are implicit and run from 0 to 13, so default(ErrorCode) reads as AlreadyRunning
    /// rather than UnknownError.
    /// </summary>
    public enum ErrorCode
    {
        AlreadyRunning,
        AlreadyStopped,
        BluetoothNotAvailable,
        BluetoothPoweredOff,
        CameraAccessError,
        CameraNotSupported,
        CannotSetPropertyWhileRunning,
        ConfigurationFailed,
        ConnectionFailed,
        DeviceNotSupported,
        LocationAccessError,
        LocationDisabled,
        LocationTimeout,
        UnknownError
    }

    /// <summary>
    /// Unknown is 0 and therefore the default. Position wraps this enum in a nullable, so null (not
    /// supplied) stays distinct from an explicit Unknown.
    /// </summary>
    public enum ExpectedAccuracyLevel
    {
        Unknown,
        Low,
        Medium,
        High
    }

    public interface IPositionService
    {
        Status Status { get; }

        void Start();

        void Stop();

        event EventHandler<ErrorEventArgs> Error;

        event EventHandler<PositionUpdatedEventArgs> PositionUpdated;

        /// <summary>
        /// Returns a single Position as a task, as an alternative to subscribing to
        /// PositionUpdated.
        /// </summary>
        System.Threading.Tasks.Task<Position> GetCurrentPositionAsync();
    }

    public enum Status
    {
        /// <summary>
        /// Disabled is 0, so an uninitialised Status reads as Disabled.
        /// </summary>
        Disabled,
        Enabled
    }
}
