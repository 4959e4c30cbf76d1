// A hand-written client for the company's web service in the shape of the generated web-reference proxy:
// each call POSTs its arguments as a JSON object to Url + method name and reads the result and out values back.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuateNo.PRINELIA_App_Service
{
    /// <summary>
    /// Every public method goes through Call, which blocks on HttpClient.Send, so each call holds
    /// its thread until the server answers or the request times out.
    /// </summary>
    public class Service
    {
        /// <summary>
        /// A single HttpClient is shared by all Service instances for the life of the process; its
        /// Timeout decides when the timeout branch of Call fires.
        /// </summary>
        static readonly HttpClient http = new HttpClient();

        /// <summary>
        /// Read once when the instance is created, falling back to the local default when the
        /// variable is unset. A trailing slash is optional because Call trims it: "base/" with
        /// "SaveATP" gives "base/SaveATP".
        /// </summary>
        public string Url { get; set; } = Environment.GetEnvironmentVariable("QUATENO_SERVICE_URL") ?? "http://127.0.0.1:5080/";

        /// <summary>
        /// The seven Save methods differ only in the method name: each sends {"json": json} and
        /// reads &lt;name&gt;Result and &lt;name&gt;ResultSpecified from the reply.
        /// </summary>
        public void SaveATP(string json, out int SaveATPResult, out bool SaveATPResultSpecified) => Save("SaveATP", json, out SaveATPResult, out SaveATPResultSpecified);
        public void SaveFormerDetail(string json, out int SaveFormerDetailResult, out bool SaveFormerDetailResultSpecified) => Save("SaveFormerDetail", json, out SaveFormerDetailResult, out SaveFormerDetailResultSpecified);
        public void SaveAgroCustomer(string json, out int SaveAgroCustomerResult, out bool SaveAgroCustomerResultSpecified) => Save("SaveAgroCustomer", json, out SaveAgroCustomerResult, out SaveAgroCustomerResultSpecified);
        public void SaveMeetings(string json, out int SaveMeetingsResult, out bool SaveMeetingsResultSpecified) => Save("SaveMeetings", json, out SaveMeetingsResult, out SaveMeetingsResultSpecified);
        public void SaveOfficeWork(string json, out int SaveOfficeWorkResult, out bool SaveOfficeWorkResultSpecified) => Save("SaveOfficeWork", json, out SaveOfficeWorkResult, out SaveOfficeWorkResultSpecified);
        public void SaveEmployeeAttendance(string json, out int SaveEmployeeAttendanceResult, out bool SaveEmployeeAttendanceResultSpecified) => Save("SaveEmployeeAttendance", json, out SaveEmployeeAttendanceResult, out SaveEmployeeAttendanceResultSpecified);
        public void InsertFarmerDemoFollowUp(string json, out int InsertFarmerDemoFollowUpResult, out bool InsertFarmerDemoFollowUpResultSpecified) => Save("InsertFarmerDemoFollowUp", json, out InsertFarmerDemoFollowUpResult, out InsertFarmerDemoFollowUpResultSpecified);

        /// <summary>
        /// Returns the App_Login_HistoryResult member cast to string, so a missing member gives
        /// null, whereas the int and bool casts elsewhere throw.
        /// </summary>
        public string App_Login_History(string json) => (string)Call("App_Login_History", new { json })["App_Login_HistoryResult"];

        /// <summary>
        /// Json.NET writes dbFile as a base64 string under "dbFile", next to "deviceId".
        /// </summary>
        public void save_db_Bkup(byte[] dbFile, string deviceId, out int save_db_BkupResult, out bool save_db_BkupResultSpecified)
        {
            JObject r = Call("save_db_Bkup", new { dbFile, deviceId });
            save_db_BkupResult = (int)r["save_db_BkupResult"];
            save_db_BkupResultSpecified = (bool)r["save_db_BkupResultSpecified"];
        }

        /// <summary>
        /// Calls without arguments still POST, with the empty JSON object {} as their body.
        /// </summary>
        public string GetOfflineDataAccess() => (string)Call("GetOfflineDataAccess", new { })["GetOfflineDataAccessResult"];
        public string Get_FollowUp_Detail(string mobileNo) => (string)Call("Get_FollowUp_Detail", new { mobileNo })["Get_FollowUp_DetailResult"];
        public string GetStateAll() => (string)Call("GetStateAll", new { })["GetStateAllResult"];

        /// <summary>
        /// The Specified flags are sent as ordinary members beside the ids, so an id is sent even
        /// when its flag is false.
        /// </summary>
        public string GetJurisdictionByLevelIdAndParantJurisdictionId(int levelId, bool levelIdSpecified, int parentId, bool parentIdSpecified) =>
            (string)Call("GetJurisdictionByLevelIdAndParantJurisdictionId", new { levelId, levelIdSpecified, parentId, parentIdSpecified })["GetJurisdictionByLevelIdAndParantJurisdictionIdResult"];

        /// <summary>
        /// Builds the member names from method: for "SaveATP" it reads "SaveATPResult" and
        /// "SaveATPResultSpecified", so the reply must use exactly those names.
        /// </summary>
        void Save(string method, string json, out int result, out bool resultSpecified)
        {
            JObject r = Call(method, new { json });
            result = (int)r[method + "Result"];
            resultSpecified = (bool)r[method + "ResultSpecified"];
        }

        // POSTs the arguments and returns the answer; transport failures surface as WebException.
        JObject Call(string method, object args)
        {
            // Anonymous-type args become a JSON object named after the C# parameters, e.g. new {
            // mobileNo } gives {"mobileNo": ...}; the request is disposed when Call returns.
            using var request = new HttpRequestMessage(HttpMethod.Post, Url.TrimEnd('/') + "/" + method)
            {
                Content = new StringContent(JsonConvert.SerializeObject(args), Encoding.UTF8, "application/json")
            };
            try
            {
                using HttpResponseMessage response = http.Send(request);
                // A non-2xx answer becomes a ProtocolError WebException carrying the numeric
                // status, e.g. 500 gives "The request failed with HTTP status 500: ...".
                if (!response.IsSuccessStatusCode)
                    throw new WebException("The request failed with HTTP status " + (int)response.StatusCode + ": " + response.ReasonPhrase + ".", WebExceptionStatus.ProtocolError);
                // The body must be a JSON object; an array or non-JSON text makes JObject.Parse
                // throw, and the catches below do not turn that into a WebException.
                using var reader = new StreamReader(response.Content.ReadAsStream());
                return JObject.Parse(reader.ReadToEnd());
            }
            catch (HttpRequestException e)
            {
                // Failures that HttpClient reports as HttpRequestException become ConnectFailure,
                // with the original kept as InnerException.
                throw new WebException(e.Message, e, WebExceptionStatus.ConnectFailure, null);
            }
            catch (TaskCanceledException e)
            {
                // HttpClient signals its timeout as TaskCanceledException; no cancellation token
                // is passed here, so that case is reported as Timeout.
                throw new WebException("The operation has timed out.", e, WebExceptionStatus.Timeout, null);
            }
        }
    }

    /// <summary>
    /// Carries only the error, cancellation flag and user state of a completed logout call; the
    /// constructor is internal, so only this assembly creates them.
    /// </summary>
    public class logoutCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal logoutCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState)
        {
        }
    }
}
