/*
 * Converts DateTime values to Unix seconds or milliseconds and back. It also shifts Unix seconds
 * between the device clock and the server clock by CoreStore.Current.DeltaTime, which is read on
 * every call. Server seconds are client seconds plus the delta, and ClientCurrentSeconds subtracts
 * it, so the two conversions undo each other.
 */
using System;

namespace Shared.Core.Extender
{
    /// <summary>Unix times in seconds and milliseconds; "server" times add CoreStore's offset to the server clock.</summary>
    public static class DateTimeExtender
    {
        public const long Seconds1970 = 0;

        /// <summary>
        /// Converts the DateTime it is given, not the present moment.
        /// </summary>
        public static long CurrentSeconds(this DateTime dateTime)
        {
            return ToOffset(dateTime).ToUnixTimeSeconds();
        }

        public static long CurrentSeconds(this DateTimeOffset dateTime)
        {
            return dateTime.ToUnixTimeSeconds();
        }

        public static long CurrentMillis(this DateTime dateTime)
        {
            return ToOffset(dateTime).ToUnixTimeMilliseconds();
        }

        public static long CurrentMillis(this DateTimeOffset dateTime)
        {
            return dateTime.ToUnixTimeMilliseconds();
        }

        public static DateTime Second2DateTime(this long seconds)
        {
            // Gives device-local time with Kind Local.
            return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime;
        }

        public static DateTime Second2DateTime(this int seconds)
        {
            return Second2DateTime((long)seconds);
        }

        public static long ServerCurrentSeconds(this DateTime dateTime)
        {
            // With a delta of 30, a client time of 1000 seconds becomes 1030.
            return CurrentSeconds(dateTime) + CoreStore.Current.DeltaTime;
        }

        public static long ServerCurrentSeconds(this DateTimeOffset dateTime)
        {
            return CurrentSeconds(dateTime) + CoreStore.Current.DeltaTime;
        }

        public static long ServerCurrentSeconds(this long clientSeconds)
        {
            return clientSeconds + CoreStore.Current.DeltaTime;
        }

        public static long ClientCurrentSeconds(this long serverSeconds)
        {
            // With a delta of 30, server second 1030 maps back to 1000.
            return serverSeconds - CoreStore.Current.DeltaTime;
        }

        public static DateTime ClientCurrentDate(this long serverSeconds)
        {
            return Second2DateTime(ClientCurrentSeconds(serverSeconds));
        }

        private static DateTimeOffset ToOffset(DateTime dateTime)
        {
            // A value whose Kind is Unspecified is taken as device-local time, so a value from
            // elsewhere shifts by the device's UTC offset.
            return dateTime.Kind == DateTimeKind.Utc ? new DateTimeOffset(dateTime) : new DateTimeOffset(DateTime.SpecifyKind(dateTime, DateTimeKind.Local));
        }
    }
}
