// Stand-in for Android.Telephony.TelephonyManager (Mono.Android): the phone's identity; the IMEI comes from setting DEVICE_ID.
namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        /// <summary>
        /// Checks no permission here, unlike Android, which throws SecurityException when the app
        /// lacks READ_PHONE_STATE.
        /// </summary>
        public string DeviceId => System.Environment.GetEnvironmentVariable("DEVICE_ID") ?? "358240051111110";

        public string DeviceSoftwareVersion => "01";

        public string Line1Number => "+919800000001";

        public string NetworkCountryIso => "in";

        public string NetworkOperator => "40445";

        public string NetworkOperatorName => "Airtel";

        public string SimCountryIso => "in";

        public string SimOperator => "40445";

        public string SimOperatorName => "Airtel";

        public string SimSerialNumber => "8991000900000000001";

        public string SubscriberId => "404450000000001";
    }
}
