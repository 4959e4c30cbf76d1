namespace QuateNo
{
    /// <summary>
    /// One login session of the app, with device, SIM and location details. Times and dates are
    /// held as text.
    /// </summary>
    public class tbl_AppLoginHistory
    {
        public int AppLoginHistory_Id { get; set; }
        public int AppLoginHistory_UserId { get; set; }
        public string AppLoginHistory_AppVersion { get; set; }
        public string codeName { get; set; }
        public string codeNum { get; set; }
        public string sdkNum { get; set; }
        public string KernelVersion { get; set; }
        public string DeviceID { get; set; }
        public string DeviceSoftwareVersion { get; set; }
        public string Line1Number { get; set; }
        public string NetworkCountryIso { get; set; }
        public string NetworkOperator { get; set; }
        public string NetworkOperatorName { get; set; }
        public string SimCountryIso { get; set; }
        public string SimOperator { get; set; }
        public string SimOperatorName { get; set; }
        public string SimSerialNumber { get; set; }
        public string SubscriberId { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string GPSAddress { get; set; }
        public string Login_Time { get; set; }
        public string Logout_Time { get; set; }
        /// <summary>
        /// Is_Active and is_Synced are integer flags. Any integer fits; nothing here limits them to
        /// 0 or 1.
        /// </summary>
        public int Is_Active { get; set; }
        public int is_Synced { get; set; }
        public string Sync_Date { get; set; }
        public string AddedOn { get; set; }
    }
}
