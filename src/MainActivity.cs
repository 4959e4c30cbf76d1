/*
 * Splash launcher that asks the user to turn on GPS if it is off, waits four seconds, then decides
 * where to go. On Android M and later, a missing READ_PHONE_STATE grant sends the user straight to
 * LoginActivity. Otherwise Check_Prevoius_Login_Status starts location updates and looks up an
 * earlier login on a worker thread, keyed by the device ID. A positive person id is stored in
 * GlobalApp, a history row is saved and the user goes to the dashboard; any other outcome opens
 * LoginActivity. OnLocationChanged fills the coordinate fields that the history row later reads.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using System.Threading.Tasks;
using System.Threading;
using Android.Content;
using Android.Locations;
using Android.Net;
using System.Diagnostics;
using Android.Media;
using Android.Content.PM;
using QuateNo;
using Android.Telephony;

namespace QuateNo
{
    /// <summary>
    /// The splash theme covers the four-second wait, and the screen is locked to portrait.
    /// </summary>
    [Activity(MainLauncher = true,Label="QuateNo", ScreenOrientation = ScreenOrientation.Portrait,  Icon = "@drawable/icon", Theme = "@style/Theme.Splash")]
    public class MainActivity : Activity, ILocationListener
    {

        /// <summary>
        /// Keeps a reference to the player started when a previous login is found.
        /// </summary>
        private MediaPlayer _player;
        /// <summary>
        /// Last fix as text, written by OnLocationChanged and read by insert_Login_History; both
        /// stay null until the first update arrives.
        /// </summary>
        String Lattitude, Longitude;
        LocationManager locMgr;
        /// <summary>
        /// Being async void lets the await hand control back to Android so the splash draws, and
        /// the rest resumes on the UI thread.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {   

             base.OnCreate(savedInstanceState);

                locMgr = GetSystemService(Context.LocationService) as LocationManager;
             
                // The prompt appears when the GPS provider is missing or disabled, but the launch
                // continues after the delay whatever the user picks.
                if ((!(locMgr.AllProviders.Contains(LocationManager.GpsProvider) &&
                            locMgr.IsProviderEnabled(LocationManager.GpsProvider))))
                    {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    AlertDialog dialog = alert.Create();
                             dialog.SetTitle("Internet");
                                dialog.SetMessage("Please Switch On Your GPS!!");
                                dialog.SetButton("OK", (s, ev) =>
                                {
                                    Intent callGPSSettingIntent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                               
                                   StartActivityForResult(callGPSSettingIntent, 0);
                                });
                                dialog.SetButton2("Cancel", (s, ev) =>
                                {
                                    Toast.MakeText(this, "Please Switch On Your GPS!!", ToastLength.Short).Show();
                                });
                                dialog.Show();
                    }

                // Four-second splash pause, which also gives the user time to answer the GPS
                // dialog.
                await Task.Delay(4000);
                // Back during the splash has closed this screen; the launch goes no further.
                if (IsFinishing) return;



             


                // Runtime permissions exist only from API 23, and older versions grant at install,
                // so they go straight to the check.
                if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.M)
                {
                var readPhoneState = this.CheckSelfPermission(Android.Manifest.Permission.ReadPhoneState);


                // The check reads the device ID, which needs READ_PHONE_STATE; without it the user
                // is sent to log in.
                if ((readPhoneState == Android.Content.PM.Permission.Granted))
                {
                    Check_Prevoius_Login_Status();
                }
                else
                {
                    Intent i = new Intent(this, typeof(LoginActivity));
                    // ClearTop plus Finish keeps the splash out of the back stack.
                    i.SetFlags(ActivityFlags.ClearTop);
                    StartActivity(i);
                    this.Finish();
                }
            }
                else
                {
                    Check_Prevoius_Login_Status();
                }



            }


        /// <summary>
        /// Calls action with 0, 10, …, 100 (eleven calls) on a pool thread, 100 ms apart, so about
        /// 1.1 s in all; action runs off the UI thread.
        /// </summary>
        private void ShowProgressDemo(Action<int> action)
        {
            Task.Factory.StartNew(() =>
            {
                for (var i = 0; i <= 100; i += 10)
                {
                    action(i);
                    Thread.Sleep(100);
                }
            });
        }


        /// <summary>
        /// Registers this activity for location fixes, shows a non-cancellable progress dialog,
        /// then does the login lookup and navigation on a new thread.
        /// </summary>
        private void Check_Prevoius_Login_Status()
        {
            var mTelephonyMgr = (TelephonyManager)GetSystemService(TelephonyService);

            locMgr = GetSystemService(Context.LocationService) as LocationManager;

            // GPS is preferred (every 2 s or 1 m), with the network provider as a fallback (4 s, 1
            // m).
            if ((locMgr.AllProviders.Contains(LocationManager.GpsProvider) &&
                        locMgr.IsProviderEnabled(LocationManager.GpsProvider)))
            {
                locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 2000, 1, this);


            }
            else if ((locMgr.AllProviders.Contains(LocationManager.NetworkProvider) &&
                           locMgr.IsProviderEnabled(LocationManager.NetworkProvider)))
            {
                locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 4000, 1, this);

            }
            else
            {
                Toast.MakeText(this, "The Network Provider does not exist or is not enabled!",
                    ToastLength.Long).Show();
            }


            // With enabledOnly true, GetBestProvider returns null when no enabled provider fits,
            // hence the null check.
            Criteria criteriaForLocationService = new Criteria
            {
                Accuracy = Accuracy.Coarse,
                PowerRequirement = Power.Medium
            };

            string bestProvider = locMgr.GetBestProvider(criteriaForLocationService, true);

            // Register for location updates using the Location Manager
            if (bestProvider != null) locMgr.RequestLocationUpdates(bestProvider, 2000, 1, this);


            // Show a ProgressDialog
            string _result = "";



            ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "Checking Login Status...", true);

            // The lookup and save run off the UI thread, so each dismissal of the dialog is posted
            // back with RunOnUiThread.
            new Thread(new ThreadStart(delegate
            {
                DbHelper dbVals = new DbHelper(this);
                try
                {
                    _result = dbVals.get_Previous_login_Status(mTelephonyMgr.DeviceId);
                }
                catch (System.Net.WebException)
                {
                    // A network failure is turned into "-1", which takes the same login path as an
                    // empty reply.
                    _result = "-1";
                }


                if (_result != "" && _result != "-1")
                {
                    // The reply is '|'-separated with the person id first. For example, "42|x"
                    // gives 42, and because empty entries are dropped "|42" also gives 42. A
                    // non-numeric or missing first field falls to the catch, sets 0 and leads to
                    // login.
                    String[] retvals = _result.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        ((GlobalApp)this.Application).Person_Id = Convert.ToInt32(retvals[0]);
                    }
                    catch
                    {
                        ((GlobalApp)this.Application).Person_Id = 0;
                    }

                    if (((GlobalApp)this.Application).Person_Id > 0)
                    {
                        // Plays the raw sound resource to signal a found login.
                        _player = MediaPlayer.Create(this, Resource.Raw.GreenApple);
                        _player.Start();

                        // Saved before leaving, so the coordinates are whatever fix arrived during
                        // the splash and lookup, possibly none.
                        insert_Login_History(((GlobalApp)this.Application).Person_Id, ((GlobalApp)this.Application).Email_Id, dbVals);

                        RunOnUiThread(() =>
                        {        
                            progressDialog.Dismiss();
                        });

                        Intent i = new Intent(this, typeof(DashboardActivity));
                        StartActivity(i);
                        this.Finish();
                    }
                    else
                    {
                        RunOnUiThread(() => progressDialog.Dismiss());
                        Intent i = new Intent(this, typeof(LoginActivity));
                        i.SetFlags(ActivityFlags.ClearTop);
                        StartActivity(i);
                        this.Finish();
                    }
                }
                else
                {
                    RunOnUiThread(() => progressDialog.Dismiss());
                    Intent i = new Intent(this, typeof(LoginActivity));
                    i.SetFlags(ActivityFlags.ClearTop);
                    StartActivity(i);
                    this.Finish();
                }

            })).Start();
        }

        /// <summary>
        /// Builds one tbl_AppLoginHistory row from LogCollector build data, telephony values, the
        /// last coordinates and a geocoded address, then saves it through the caller's DbHelper on
        /// the worker thread.
        /// </summary>
        private void insert_Login_History(int UserId,string User_EmailID,DbHelper dbVals)
        {
            TelephonyManager mTelephonyMgr;
            tbl_AppLoginHistory tbl_AppLogin_Val = new tbl_AppLoginHistory();
            mTelephonyMgr = (TelephonyManager)GetSystemService(TelephonyService);
            tbl_AppLogin_Val.codeName = LogCollector.GetcodeName();

            tbl_AppLogin_Val.codeNum = LogCollector.GetsdkNum();

            tbl_AppLogin_Val.sdkNum = LogCollector.GetsdkName();

            tbl_AppLogin_Val.AppLoginHistory_AppVersion = LogCollector.GetVersionNumber(this);
            tbl_AppLogin_Val.KernelVersion = LogCollector.GetKernelVersion();

            tbl_AppLogin_Val.AppLoginHistory_UserId = UserId;

            tbl_AppLogin_Val.DeviceID = mTelephonyMgr.DeviceId;
            tbl_AppLogin_Val.DeviceSoftwareVersion = mTelephonyMgr.DeviceSoftwareVersion;
            tbl_AppLogin_Val.Is_Active = 1;
            tbl_AppLogin_Val.Line1Number = mTelephonyMgr.Line1Number;
            tbl_AppLogin_Val.NetworkCountryIso = mTelephonyMgr.NetworkCountryIso;
            tbl_AppLogin_Val.NetworkOperator = mTelephonyMgr.NetworkOperator;
            tbl_AppLogin_Val.NetworkOperatorName = mTelephonyMgr.NetworkOperatorName;
            tbl_AppLogin_Val.SimCountryIso = mTelephonyMgr.SimCountryIso;
            tbl_AppLogin_Val.SimOperator = mTelephonyMgr.SimOperator;
            tbl_AppLogin_Val.SimOperatorName = mTelephonyMgr.SimOperatorName;
            tbl_AppLogin_Val.SimSerialNumber = mTelephonyMgr.SimSerialNumber;
            tbl_AppLogin_Val.SubscriberId = mTelephonyMgr.SubscriberId;

            tbl_AppLogin_Val.Latitude = Lattitude;
            tbl_AppLogin_Val.Longitude = Longitude;

            try
            {
                Geocoder geoCoder = new Geocoder(this);

                // The coordinates were produced by ToString in the current culture and
                // double.Parse reads them the same way. Null coordinates or a geocoder failure
                // leave the address empty.
                tbl_AppLogin_Val.GPSAddress = BitmapHelpers.get_Address_From_Locton(double.Parse(Lattitude), double.Parse(Longitude), geoCoder);

            }
            catch
            {
                tbl_AppLogin_Val.GPSAddress = "";
            }


            try
            {
                // A network failure while saving is swallowed so that navigation to the dashboard
                // still happens.
                dbVals.Save_tbl_AppLoginHistory(tbl_AppLogin_Val);
            }
            catch (System.Net.WebException)
            {

            }
        }

        protected override void OnDestroy()
        {
            // Stops updates so the location manager no longer calls back into a destroyed
            // activity.
            locMgr.RemoveUpdates(this);
            base.OnDestroy();
        }

        /// <summary>
        /// Only the latest fix is kept; each update overwrites both strings.
        /// </summary>
        public void OnLocationChanged(Android.Locations.Location location)
        {
            Lattitude = location.Latitude.ToString();
            Longitude = location.Longitude.ToString();
        }

        /// <summary>
        /// Provider and status changes are ignored, and the stored coordinates stay until a new
        /// fix.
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

    }
}
