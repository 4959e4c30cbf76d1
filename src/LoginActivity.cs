/*
 * Login screen that signs a user in against the local database and can pull server data into that
 * database for offline use. On API 23 and up, both buttons go through GetPermissionAsync, which
 * stores the requested action in pendingTask. The action runs at once if phone-state permission is
 * already held; otherwise OnRequestPermissionsResult resumes it after the user answers. Login and
 * sync each run on a new thread behind a progress dialog. A location listener keeps the latest
 * coordinates, which the login-history record uses along with device and telephony details. A
 * successful login stores the person id in GlobalApp and opens the dashboard.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Provider;
using Android.Media;
using Java.IO;
using Android.Graphics.Drawables;
using System.Net;
using System.Data;
using System.Threading.Tasks;
using AndroidHUD;
using Android.Net;
using Android;
using Android.Telephony;
using Android.Locations;

namespace QuateNo
{
    [Activity(Label = "QuateNo", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation, ParentActivity= typeof(LoginActivity))]
    public class LoginActivity : Activity, ILocationListener
    {
        /// <summary>
        /// All of these are requested in one call, but only ReadPhoneState is checked beforehand.
        /// OnRequestPermissionsResult looks only at grantResults[0], which matches this array's
        /// first entry, so ReadPhoneState must stay first.
        /// </summary>
        private readonly string[] PermissionsLocation =
       {
                    Manifest.Permission.ReadPhoneState,
                    Manifest.Permission.Camera,
                    Manifest.Permission.ReadContacts,  
                    Manifest.Permission.AccessFineLocation,
                    Manifest.Permission.ReadExternalStorage,
                     Manifest.Permission.WriteExternalStorage,
                    Manifest.Permission.AccessCoarseLocation
       };
        /// <summary>
        /// Holds the login sound player; it is released before being replaced.
        /// </summary>
        private MediaPlayer _player;
        Button btnLogin, btnSync;
        EditText txtUserName, txtPassword;
        TextView lbl_UserName, lbl_Password;
        /// <summary>
        /// Latest fix as culture-formatted strings; both stay null until the first
        /// OnLocationChanged call.
        /// </summary>
        private string Lattitude;
        private string Longitude;

        /// <summary>
        /// Assigned in get_Location and used again in OnDestroy to unregister this listener.
        /// </summary>
        LocationManager locMgr;

        private const int RequestLocationId = 0;
        /// <summary>
        /// The field labels start hidden and appear only when their field is used. The async click
        /// lambdas await the task methods, so the dialogs and threads they start are tied to this
        /// activity.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // RequestFeature must come before SetContentView, or Android throws because content
            // already exists.
            this.Window.RequestFeature(WindowFeatures.NoTitle);

            SetContentView(Resource.Layout.LoginActivityView);
            lbl_UserName = FindViewById<TextView>(Resource.Id.UserName);
            lbl_UserName.Visibility = Android.Views.ViewStates.Invisible;
            lbl_Password = FindViewById<TextView>(Resource.Id.Password);
            lbl_Password.Visibility = Android.Views.ViewStates.Invisible;
            txtUserName = FindViewById<EditText>(Resource.Id.txtUserName);
            txtPassword = FindViewById<EditText>(Resource.Id.txtPassword);
            txtUserName.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txtPassword.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);

            txtUserName.Click += TxtUserName_Click;
            txtUserName.FocusChange += TxtUserName_FocusChange;
            txtPassword.Click += TxtPassword_Click;
            txtPassword.FocusChange += TxtPassword_FocusChange;
            try
            {
                // Dismisses any HUD still shown by an earlier screen; failures are ignored, so
                // startup continues when none is showing.
                AndHUD.Shared.Dismiss(this);
            }
            catch
            {

            }
            btnLogin = FindViewById<Button>(Resource.Id.btnLogin);
            btnSync = FindViewById<Button>(Resource.Id.btnSync);
			              // The lambdas are async void event handlers; they pass the button and a
			              // fresh EventArgs rather than the originals.
			              btnLogin.Click += async (sender, e) => await BtnLogin_Click(btnLogin, new EventArgs());
            btnSync.Click += async (sender, e) => await BtnSync_Click(btnSync, new EventArgs());
            get_Location();
        }
        /// <summary>
        /// Prefers GPS (2 s minimum interval, 1 m minimum distance), then the network provider (4
        /// s), else shows a toast. It then also registers the best enabled coarse, medium-power
        /// provider, which may add a second provider or re-register one already requested. The
        /// newest fix from any of them wins.
        /// </summary>
        void get_Location()
        {
            locMgr = GetSystemService(Context.LocationService) as LocationManager;
            if (locMgr.AllProviders.Contains(LocationManager.GpsProvider)
                && locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                // OnCreate already runs on the UI thread, so this executes immediately; the
                // callbacks are delivered on that thread's looper.
                RunOnUiThread(() => locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 2000, 1, this));
            }
            else if (locMgr.AllProviders.Contains(LocationManager.NetworkProvider)
                && locMgr.IsProviderEnabled(LocationManager.NetworkProvider))
            {
                RunOnUiThread(() => locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 4000, 1, this));
            }
            else
            {
                RunOnUiThread(() => Toast.MakeText(this,
                    "The Network Provider does not exist or is not enabled!",
                    ToastLength.Long).Show());
            }

            Criteria locationCriteria = new Criteria();
            locationCriteria.Accuracy = Accuracy.Coarse;
            locationCriteria.PowerRequirement = Power.Medium;

            // With enabledOnly true, only enabled providers qualify; null means none, and then no
            // extra request is made.
            string locationProvider = locMgr.GetBestProvider(locationCriteria, true);
            if (locationProvider != null)
            {
                RunOnUiThread(() => locMgr.RequestLocationUpdates(locationProvider, 2000, 1, this));
            }
        }

        /// <summary>
        /// Floating-label behaviour: on focus, the label shows in the highlight colour and the hint
        /// clears. On blur with empty text, the label hides and the hint returns; otherwise the
        /// label stays and turns grey.
        /// </summary>
        private void TxtPassword_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Password.Visibility = Android.Views.ViewStates.Visible;
                lbl_Password.SetTextColor(Color.ParseColor("#01b9f5"));
                this.txtPassword.Hint = "";
            }
            else
            {
                if (this.txtPassword.Text == "" || this.txtPassword.Text == null)
                {
                    lbl_Password.Visibility = Android.Views.ViewStates.Invisible;
                    this.txtPassword.Hint = "Password";
                }
                else
                {
                    if (this.txtPassword.Text != "" || this.txtPassword.Text != null)
                    {
                        lbl_Password.SetTextColor(Color.ParseColor("#6d6969"));
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the focus-gained branch so that a tap on an already focused field still shows
        /// the label.
        /// </summary>
        private void TxtPassword_Click(object sender, EventArgs e)
        {
            lbl_Password.Visibility = Android.Views.ViewStates.Visible;
            lbl_Password.SetTextColor(Color.ParseColor("#01b9f5"));
            this.txtPassword.Hint = "";
        }

        /// <summary>
        /// Same floating-label rules as the password field, with hint text "User Name".
        /// </summary>
        private void TxtUserName_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_UserName.Visibility = Android.Views.ViewStates.Visible;
                lbl_UserName.SetTextColor(Color.ParseColor("#01b9f5"));
                this.txtUserName.Hint = "";
            }
            else
            {
                if (this.txtUserName.Text == "" || this.txtUserName.Text == null)
                {
                    lbl_UserName.Visibility = Android.Views.ViewStates.Invisible;
                    this.txtUserName.Hint = "User Name";
                }
                else
                {
                    if (this.txtUserName.Text != "" || this.txtUserName.Text != null)
                    {
                        lbl_UserName.SetTextColor(Color.ParseColor("#6d6969"));
                    }
                }
            }
        }

        /// <summary>
        /// Tap counterpart of the focus-gained branch for the user name field.
        /// </summary>
        private void TxtUserName_Click(object sender, EventArgs e)
        {
            lbl_UserName.Visibility = Android.Views.ViewStates.Visible;
            lbl_UserName.SetTextColor(Color.ParseColor("#01b9f5"));
            this.txtUserName.Hint = "";

        }

        /// <summary>
        /// Below API 23 there are no runtime permissions, so login runs directly; otherwise it goes
        /// through the permission check with the login task code.
        /// </summary>
        private async Task BtnLogin_Click(object sender, EventArgs e)
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                await btnLoginTask();
            }
            else
            {
                await GetPermissionAsync((int)profilePermissions.READ_PHONE_STATE);
            }
        }

        /// <summary>
        /// Same gate as login, but tagged SYNC_DATA so a later grant resumes sync.
        /// </summary>
        private async Task BtnSync_Click(object sender, EventArgs e)
        {

            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                await btnSyncTask();
            }
            else
            {
                await GetPermissionAsync((int)profilePermissions.SYNC_DATA);
            }

        }

        /// <summary>
        /// Needs an active connection. The blocking web call runs on a new thread, and the UI is
        /// updated through RunOnUiThread. Because this method never awaits, its Task completes as
        /// soon as the thread starts, not when the sync ends.
        /// </summary>
        private async Task btnSyncTask()
        {
            if (DetectNetwork())
            {
                ProgressDialog _progressDialog = ProgressDialog.Show(this, "Please wait...", "Getting Data From Server For Offline Access...", true);
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    //LOAD METHOD WHICH YOU WANT TO EXECUTE WHILE PROGRESS DIALOG IS SHOWING
                    PRINELIA_App_Service.Service s = new PRINELIA_App_Service.Service();
                    String _result = "";
                    try
                    {
                        _result = s.GetOfflineDataAccess();
                    }
                    catch (WebException es)
                    {
                        // Only a WebException becomes "-1"; other exceptions from the call are not
                        // caught here.
                        _result = "-1";
                    }
                    // Both "" and "-1" count as failure and lead to the "Unable To Retrive" toast.
                    if (_result != "" && _result != "-1")
                    {
                        RunOnUiThread(() =>
                        {
                            // Deserialization and every database insert run inside this UI-thread
                            // callback while the dialog stays up.
                            DataSet _reportInfoSet = Newtonsoft.Json.JsonConvert.DeserializeObject<DataSet>(_result);

                            DbHelper dbHelper = new DbHelper(this);
                            if (_reportInfoSet != null)
                            {
                                if (_reportInfoSet.Tables.Count > 0)
                                {
                                    // Tables are taken by fixed position 0 to 15, so the server
                                    // must send them in exactly this order; the guard checks only
                                    // the first table's row count.
                                    if (_reportInfoSet.Tables[0].Rows.Count > 0)
                                    {
                                        dbHelper.insert_M_Irrigation_Type_For_Offile_Access(_reportInfoSet.Tables[0]);
                                        dbHelper.insert_M_Farmer_Type_For_Offile_Access(_reportInfoSet.Tables[1]);
                                        dbHelper.insert_M_Crop_For_Offile_Access(_reportInfoSet.Tables[2]);
                                        dbHelper.insert_M_Follow_Up_Germination_For_Offile_Access(_reportInfoSet.Tables[3]);
                                        dbHelper.insert_M_Follow_Up_Vegetative_For_Offile_Access(_reportInfoSet.Tables[4]);
                                        dbHelper.insert_M_Follow_Up_Flowering_And_Fruiting_For_Offile_Access(_reportInfoSet.Tables[5]);
                                        dbHelper.insert_M_Follow_Up_Yield_Increase_For_Offile_Access(_reportInfoSet.Tables[6]);
                                        dbHelper.insert_M_Follow_Up_Root_Growth_For_Offile_Access(_reportInfoSet.Tables[7]);
                                        dbHelper.insert_M_Follow_Up_Irrigation_For_Offile_Access(_reportInfoSet.Tables[8]);
                                        dbHelper.insert_M_Follow_Up_Pesticide_For_Offile_Access(_reportInfoSet.Tables[9]);
                                        dbHelper.insert_M_Follow_Up_Labor_For_Offile_Access(_reportInfoSet.Tables[10]);
                                        dbHelper.insert_M_Follow_Up_Stem_Girth_For_Offile_Access(_reportInfoSet.Tables[11]);
                                        dbHelper.insert_M_Follow_Up_Qualtity_And_Tast_For_Offile_Access(_reportInfoSet.Tables[12]);
                                        dbHelper.insert_M_Meeting_Type_For_Offile_Access(_reportInfoSet.Tables[13]);
                                        dbHelper.insert_M_Jurisdiction_For_Offile_Access(_reportInfoSet.Tables[14]);
                                        dbHelper.insert_M_Login_Details_For_Offile_Access(_reportInfoSet.Tables[15]);
                                    }
                                }

                                // Shown whenever the set deserialized to non-null, even if the
                                // first table was empty and nothing was inserted.
                                RunOnUiThread(() => Toast.MakeText(this, "Offline Access Enabled!!", ToastLength.Long).Show());
                                RunOnUiThread(() => _progressDialog.Hide());
                            }
                            else
                            {
                                RunOnUiThread(() => Toast.MakeText(this, "Unable To Enable Offline Access!!", ToastLength.Long).Show());
                                RunOnUiThread(() => _progressDialog.Hide());
                            }
                        });
                    }
                    else
                    {
                        // Reached when the server call failed or returned an empty string; the
                        // dialog is hidden either way.
                        RunOnUiThread(() => Toast.MakeText(this, "Unable To Retrive Data From Server!!", ToastLength.Long).Show());
                        RunOnUiThread(() => _progressDialog.Hide());
                    }
                }

                )).Start();
            }
            else
            {
                Toast.MakeText(this, "Please Switch On Your Data Connection!!", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Validates trimmed fields on the UI thread, then checks the credentials on a worker
        /// thread. DbHelper.Login returns a pipe-separated string whose first field is read as the
        /// person id. Any parse failure or non-positive id counts as a failed login.
        /// </summary>
        private async Task btnLoginTask()
        {
            // Whitespace-only input counts as empty, and the method returns before any dialog is
            // created.
            if (txtUserName.Text.Trim() == "")
            {
                Toast.MakeText(this, "Please Fill User Name / e-mail", ToastLength.Short).Show();
                return;
            }
            if (txtPassword.Text.Trim() == "")
            {
                Toast.MakeText(this, "Please Fill Password", ToastLength.Short).Show();
                return;
            }
            String _result = "";
            ProgressDialog _progressDialog = ProgressDialog.Show(this, "Please wait...", "Logging Into System...", true);
            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                //LOAD METHOD WHICH YOU WANT TO EXECUTE WHILE PROGRESS DIALOG IS SHOWING
                DbHelper _db = new DbHelper(this);
                _result = _db.Login(txtUserName.Text.Trim(), txtPassword.Text.Trim());
                // E.g. "12|x" gives Person_Id 12. An empty result gives an empty array, so
                // _values[0] throws and the id becomes 0. With "|abc", the empty entry is dropped,
                // "abc" fails to parse, and the id is 0.
                String[] _values = _result.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    ((GlobalApp)this.Application).Person_Id = Convert.ToInt32(_values[0]);
                }
                catch
                {
                    ((GlobalApp)this.Application).Person_Id = 0;
                }
                // A positive id is the only success test; it remains in GlobalApp for later
                // activities.
                if (((GlobalApp)this.Application).Person_Id > 0)
                {
                    // Releasing the previous player first frees its native resources before a new
                    // one is created.
                    _player?.Release();
                    _player = MediaPlayer.Create(this, Resource.Raw.Window);
                    _player.Start();
                    // The history row is written before navigation, on this worker thread, using
                    // the same DbHelper.
                    insert_Login_History(((GlobalApp)this.Application).Person_Id, "", _db);

                    RunOnUiThread(() => _progressDialog.Dismiss());

                    // The dashboard opens only after the progress dialog has been dismissed.
                    Intent _send = new Intent(this, typeof(DashboardActivity));
                    StartActivity(_send);
                    // Finish removes the login screen from the back stack, so Back does not return
                    // here.
                    Finish();
                }
                else
                {
                    RunOnUiThread(() => _progressDialog.Hide());
                    // Also clears a negative parsed id back to 0, so a failed attempt leaves no id
                    // behind.
                    AndHUD.Shared.ShowErrorWithStatus(this, "Invalid Username / Password!!", MaskType.Clear, TimeSpan.FromSeconds(4));
                    ((GlobalApp)this.Application).Person_Id = 0;
                }
            }

            )).Start();
        }

        /// <summary>
        /// Builds one tbl_AppLoginHistory row from LogCollector values, telephony identifiers, the
        /// last coordinates and a reverse-geocoded address, then saves it through the given
        /// DbHelper.
        /// </summary>
        void insert_Login_History(int UserId, String User_EmailID, DbHelper dbVals)
        {

            tbl_AppLoginHistory _appLoginHistory = new tbl_AppLoginHistory();
            TelephonyManager telephonyManager;

            // Several of these telephony properties require READ_PHONE_STATE, which is why login
            // is gated on that permission from API 23 on.
            telephonyManager = (TelephonyManager)GetSystemService(Context.TelephonyService);

            _appLoginHistory.codeName = LogCollector.GetcodeName();
            _appLoginHistory.codeNum = LogCollector.GetsdkNum();
            _appLoginHistory.sdkNum = LogCollector.GetsdkName();
            _appLoginHistory.AppLoginHistory_AppVersion = LogCollector.GetVersionNumber(this);
            _appLoginHistory.KernelVersion = LogCollector.GetKernelVersion();
            _appLoginHistory.AppLoginHistory_UserId = UserId;
            _appLoginHistory.DeviceID = telephonyManager.DeviceId;
            _appLoginHistory.DeviceSoftwareVersion = telephonyManager.DeviceSoftwareVersion;
            _appLoginHistory.Is_Active = 1;
            _appLoginHistory.Line1Number = telephonyManager.Line1Number;
            _appLoginHistory.NetworkCountryIso = telephonyManager.NetworkCountryIso;
            _appLoginHistory.NetworkOperator = telephonyManager.NetworkOperator;
            _appLoginHistory.NetworkOperatorName = telephonyManager.NetworkOperatorName;
            _appLoginHistory.SimCountryIso = telephonyManager.SimCountryIso;
            _appLoginHistory.SimOperator = telephonyManager.SimOperator;
            _appLoginHistory.SimOperatorName = telephonyManager.SimOperatorName;
            _appLoginHistory.SimSerialNumber = telephonyManager.SimSerialNumber;
            _appLoginHistory.SubscriberId = telephonyManager.SubscriberId;

            // Null when no fix has arrived yet; Double.Parse then throws, and the catch below sets
            // an empty address.
            _appLoginHistory.Latitude = Lattitude;
            _appLoginHistory.Longitude = Longitude;
            try
            {
                var _geo = new Geocoder(this);
                // Parsing uses the current culture, the same culture ToString used in
                // OnLocationChanged, so the strings round-trip.
                _appLoginHistory.GPSAddress = BitmapHelpers.get_Address_From_Locton(Double.Parse(Lattitude), Double.Parse(Longitude), _geo);
            }
            catch
            {
                _appLoginHistory.GPSAddress = "";
            }
            try
            {
                // Only a WebException is caught, and it ends the method silently.
                dbVals.Save_tbl_AppLoginHistory(_appLoginHistory);
            }
            catch (WebException es)
            {
                return;
            }
        }

        /// <summary>
        /// Returns false when there is no active network (ActiveNetworkInfo is null) or the active
        /// one is not connected.
        /// </summary>
        public bool DetectNetwork()
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
            return (activeConnection != null) && (activeConnection.IsConnected);
        }

        /// <summary>
        /// Remembers which action waits for the permission result; -1 means none has been requested
        /// yet.
        /// </summary>
        int pendingTask = -1;
        /// <summary>
        /// Records the task and runs it at once if ReadPhoneState is granted. Otherwise it shows a
        /// rationale dialog whose Yes button requests all permissions, or it requests them
        /// directly. Every request uses code 0, whatever the task; pendingTask tells the actions
        /// apart.
        /// </summary>
        private async Task GetPermissionAsync(int _task)
        {
            pendingTask = _task;
            if (CheckSelfPermission(Manifest.Permission.ReadPhoneState) == Permission.Granted)
            {
                if (_task == (int)profilePermissions.READ_PHONE_STATE)
                {
                    await btnLoginTask();

                }
                else
                {
                    await btnSyncTask();
                }
                return;
            }
            else
            {
                // True only after an earlier denial without "don't ask again", so first-time
                // requests skip the dialog.
                if (ShouldShowRequestPermissionRationale(Manifest.Permission.ReadPhoneState))
                {

                    //Explain to the user why we need to write the permission.
                    AlertDialog.Builder _alert = new AlertDialog.Builder(this);
                    _alert.SetTitle("Farm Assist");
                    _alert.SetMessage("This Feature Needs Some Permission Please Allow Them");
                    _alert.SetNeutralButton("Yes", delegate
                    {
                        RequestPermissions(PermissionsLocation, (int)profilePermissions.READ_PHONE_STATE);
                    });
                    _alert.SetNegativeButton("No", delegate
                    {
                        // No just closes the dialog. No request is made, so nothing runs until the
                        // user taps a button again.
                        return;
                    });
                    _alert.Show();

                }
                else
                {
                    RequestPermissions(PermissionsLocation, (int)profilePermissions.READ_PHONE_STATE
                        );
                }
            }
        }
        /// <summary>
        /// Handles only request code 0. On a grant, it resumes the action stored in pendingTask;
        /// any value other than the login code resumes sync. The method is async void because the
        /// override returns void.
        /// </summary>
        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            switch (requestCode)
            {
                case (int)profilePermissions.READ_PHONE_STATE:
                    {
                        // An empty grantResults array, which Android sends for an interrupted
                        // request, falls into the denied branch.
                        if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                        {
                            Toast.MakeText(this, "Required Permission is Available", ToastLength.Long).Show();
                            if (pendingTask == (int)profilePermissions.READ_PHONE_STATE)
                            {
                                await btnLoginTask();

                            }
                            else
                            {
                                await btnSyncTask();
                            }
                        }
                        else
                        {
                            // On denial the pending action is dropped; the user must tap again.
                            Toast.MakeText(this, "Required Permission is is Denied", ToastLength.Long).Show();
                        }
                        break;
                    }
            }




        }
        /// <summary>
        /// Unregisters this listener from every provider it was registered with, so location
        /// callbacks stop reaching a destroyed activity.
        /// </summary>
        protected override void OnDestroy()
        {
            locMgr.RemoveUpdates(this);
            base.OnDestroy();
        }

        #region ILocationListener implementation

        /// <summary>
        /// Overwrites both strings with the newest fix from whichever registered provider reported
        /// it.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            Lattitude = location.Latitude.ToString();
            Longitude = location.Longitude.ToString();
        }

        /// <summary>
        /// Provider and status callbacks are required by ILocationListener but change nothing here.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {

        }



        #endregion
        /// <summary>
        /// Task codes for pendingTask; READ_PHONE_STATE (0) doubles as the request code of every
        /// permission request.
        /// </summary>
        enum profilePermissions
        {
            READ_PHONE_STATE = 0,
            SYNC_DATA = 1
        }
    }
}
