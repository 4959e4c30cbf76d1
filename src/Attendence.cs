/*
 * Lets an employee mark the day's attendance as present or absent, then sends it to a web service
 * or to the local database. OnCreate wires up the views. The save handler checks the choice,
 * starts location updates while the app-wide coordinates both equal "0", builds an
 * EmployeeAttendanceDTO and hands it to a background thread. That thread uses the app-wide
 * dataSaveModeOnServer flag to pick server or offline storage, and on success returns to the
 * dashboard with a message. Location callbacks write coordinates into both this activity and the
 * GlobalApp object, which later saves read.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using System.Threading;


namespace QuateNo
{
    /// <summary>
    /// Portrait only, and ScreenSize and Orientation changes are handled by the activity itself, so
    /// it is not recreated for them and its fields, such as the location manager, are kept.
    /// </summary>
    [Activity(Label = "QuateNo", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation, ParentActivity = typeof(DashboardActivity))]
    public class Attendence : Activity, ILocationListener
    {
        RadioButton radio_Present, radio_Absent;
        EditText txt_DetailOfWork;
        Button btn_Save,btn_View;
        TextView lbl_DetailOfWork;
        /// <summary>
        /// Text of the latest fix's latitude and longitude. They stay null until OnLocationChanged
        /// runs, and the save handler then falls back to an empty address.
        /// </summary>
        string Lattitude;
        string Longitude;
        /// <summary>
        /// Set only by get_Location, so it stays null on this screen until a save has requested
        /// location.
        /// </summary>
        LocationManager locMgr;
        /// <summary>
        /// Holds the click-sound player so the next View click can release it before creating
        /// another.
        /// </summary>
        Android.Media.MediaPlayer _player;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Window.RequestFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.Attendence);

            radio_Present = FindViewById<RadioButton>(Resource.Id.radio_Present);
            radio_Absent = FindViewById<RadioButton>(Resource.Id.radio_Absent);
            txt_DetailOfWork = FindViewById<EditText>(Resource.Id.txt_DetailOfWork);
            lbl_DetailOfWork = FindViewById<TextView>(Resource.Id.lbl_DetailOfWork);
            // The caption starts hidden and shows as a floating label once the work-detail field
            // is clicked or focused.
            lbl_DetailOfWork.Visibility = ViewStates.Invisible;
            txt_DetailOfWork.Click += txt_DetailOfWork_Click;
            txt_DetailOfWork.FocusChange += txt_DetailOfWork_FocusChange;


            btn_Save = FindViewById<Button>(Resource.Id.btn_Save);
            btn_View = FindViewById<Button>(Resource.Id.btn_View);
            btn_Save.Click += btn_Save_Click;
            btn_View.Click += Btn_View_Click;



        }
        private void get_Location()
        {
            // Get the location services
            locMgr = GetSystemService(Context.LocationService) as Android.Locations.LocationManager;
            // Asks the user to turn on GPS when the device has no GPS provider or it is switched
            // off. The dialog does not block, so the provider requests below run straight away.
            if (!locMgr.AllProviders.Contains(LocationManager.GpsProvider) || !locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                Android.App.AlertDialog.Builder ald = new Android.App.AlertDialog.Builder(this);
                Android.App.AlertDialog alert = ald.Create();
                alert.SetTitle("Internet");
                alert.SetMessage("Please Switch On Your GPS!!");
                alert.SetButton("OK", (s, ev) =>
                {
                    Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                    // Opens the system location settings screen.
                    StartActivityForResult(intent, 0);


                });

                alert.SetButton2("Cancel", (s, ev) =>
                {
                    Toast.MakeText(this, "Please Switch On Your GPS!!", ToastLength.Short).Show();
                });
                alert.Show();


            }
            TelephonyManager telePhonyManager = (TelephonyManager)GetSystemService(Context.TelephonyService);

            locMgr = GetSystemService(Context.LocationService) as Android.Locations.LocationManager;
            // GPS is preferred, with updates every 2 s or 1 m. The network provider is the
            // fallback, at 4 s or 1 m.
            if (locMgr.AllProviders.Contains(LocationManager.GpsProvider) && locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 2000, 1, this);

            }
           
            else if (locMgr.AllProviders.Contains(LocationManager.NetworkProvider) && locMgr.IsProviderEnabled(LocationManager.NetworkProvider))
            {
                locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 4000, 1, this);
            }
            else
            {
                Toast.MakeText(this, "The Network Provider does not exist or is not enabled!", ToastLength.Long).Show();
            }

            // A further request goes to the best enabled provider for coarse accuracy at medium
            // power, so this listener can receive updates from a second provider as well.
            Criteria locationCriteria = new Criteria();
            locationCriteria.Accuracy= Accuracy.Coarse;
            locationCriteria.PowerRequirement=Android.Locations.Power.Medium;
            string locationProvider = locMgr.GetBestProvider(locationCriteria, true);
            if (locationProvider != null)
                locMgr.RequestLocationUpdates(locationProvider, 2000, 1, this);
        }

        protected override void OnDestroy()
        {
            // The location updates requested on save stop when this screen is finished.
            locMgr?.RemoveUpdates(this);
            base.OnDestroy();
        }

        private void Btn_View_Click(object sender, EventArgs e)
        { _player?.Release();
            _player = Android.Media.MediaPlayer.Create(this, Resource.Raw.Click);
            _player.Start();
            Intent i = new Intent(this, typeof(UReports.ReportAttendence));
            this.StartActivity(i);
        }

        private void txt_DetailOfWork_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Gaining focus turns the caption blue and clears the hint, so the two do not overlap.
            if (e.HasFocus)
            {
                lbl_DetailOfWork.Visibility = ViewStates.Visible;
                lbl_DetailOfWork.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_DetailOfWork.Hint = "";
            }
            else
            {
                
                // When focus is lost, an empty field goes back to showing only the hint. A filled
                // one keeps the caption but greys it.
                if (txt_DetailOfWork.Text == ""|| txt_DetailOfWork.Text == null)
                {
                    lbl_DetailOfWork.Visibility = ViewStates.Invisible;
                    txt_DetailOfWork.Hint = "Details of Work";
                }
                else if (txt_DetailOfWork.Text !=""|| txt_DetailOfWork.Text != null)
                {
                    lbl_DetailOfWork.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
                
            }
        }

        private void txt_DetailOfWork_Click(object sender, EventArgs e)
        {
            // Repeats the focus-gain styling, because clicking a field that already has focus
            // raises no FocusChange.
            lbl_DetailOfWork.Visibility = ViewStates.Visible;
            lbl_DetailOfWork.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_DetailOfWork.Hint = "";
        }

        private void btn_Save_Click(object sender, EventArgs eventArgs)
        {
            
            // Nothing is saved unless one of the two radio buttons is checked.
            if(radio_Present.Checked == false && radio_Absent.Checked == false)
            {
                Toast.MakeText(this, "Please Select Attendence!!!", ToastLength.Long).Show();
                return;
            }

            // Both coordinates equal to "0" means no fix has been stored, so location updates are
            // started. Updates arrive asynchronously, so this save still uses the values already
            // held.
            if (((GlobalApp)Application).Lat=="0" && ((GlobalApp)Application).Long == "0")
            {
                get_Location();
            }

            EmployeeAttendanceDTO obj_Attendence = null;
            obj_Attendence = new EmployeeAttendanceDTO();
            obj_Attendence.Employee_ID = ((GlobalApp)Application).Person_Id;
            obj_Attendence.Latitude = ((GlobalApp)Application).Lat;
            obj_Attendence.Longitude = ((GlobalApp)Application).Long;
            // Only the device's local date is sent, formatted year-month-day.
            obj_Attendence.Attendance_Date= DateTime.Now.ToString("yyyy-MM-dd");
            // Present maps to 1 and Absent to 0. The earlier check ensures one of these branches
            // runs.
            if (radio_Present.Checked)
            {
                obj_Attendence.Attendance_Status =1;
            }
            else if (radio_Absent.Checked)
            {
                obj_Attendence.Attendance_Status = 0;
            }
            // Any failure here, including double.Parse on a null coordinate before the first fix,
            // leaves GPSAddress empty instead of stopping the save.
            try
            {
                Geocoder geocoder = new Geocoder(this);
            obj_Attendence.GPSAddress = BitmapHelpers.get_Address_From_Locton(double.Parse(Lattitude), double.Parse(Longitude), geocoder);
            }
            catch
            {
                obj_Attendence.GPSAddress = "";
            }
            ProgressDialog progress = ProgressDialog.Show(this, "Please wait...", "While We Save Attendence...", true);

            // The server call and the database write run off the UI thread. Progress-dialog
            // changes are posted back through RunOnUiThread.
            new Thread(new ThreadStart(delegate
            {
                // DetectNetwork only reads the app-wide flag and does not probe connectivity.
                if (DetectNetwork())
                {
                    bool resultSpecified = true;
                    int retVal = -1;
                    PRINELIA_App_Service.Service WebService = new PRINELIA_App_Service.Service();
                    String jsonAttendance = Newtonsoft.Json.JsonConvert.SerializeObject(obj_Attendence);
                    try
                    {
                        // A WebException is turned into -1 and reported as a communication
                        // failure. Other exceptions are not caught here.
                        WebService.SaveEmployeeAttendance(jsonAttendance, out retVal, out resultSpecified);
                    }
                    catch (System.Net.WebException)
                    {
                        retVal = -1;
                    }
                    if (retVal == -1)
                    {
                        RunOnUiThread(() => { progress.Hide(); });
                        AndroidHUD.AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Communicate With Server...!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4));
                        return;
                    }
                    // A positive return means success. Zero, or any negative value other than -1,
                    // is reported as an unspecified error.
                    if (retVal > 0)
                    {

                        RunOnUiThread(() => { progress.Dismiss(); });
                        Intent intent = new Intent(this, typeof(DashboardActivity));
                        // ClearTop closes the activities above the dashboard on the back stack,
                        // and Finish removes this screen. DisplayMSG carries the message for the
                        // dashboard to show.
                        intent.SetFlags(ActivityFlags.ClearTop);
                        intent.PutExtra("DisplayMSG", "Attendence Marked Successfully!!");
                        this.StartActivity(intent);
                        Finish();
                    }
                    else
                    {

                        RunOnUiThread(() => { progress.Hide(); });
                        AndroidHUD.AndHUD.Shared.ShowErrorWithStatus(this, "Unspecified Error!!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4));
                        return;
                    }
                }
                else
                {
                    DbHelper dbinsert = new DbHelper(this);
                    // The offline path stores the same DTO through DbHelper, and its boolean
                    // result decides between success and error.
                    if (dbinsert.Sve_EMployee_Attandance(obj_Attendence))
                    {

                        RunOnUiThread(() => { progress.Dismiss(); });
                        Intent intent = new Intent(this, typeof(DashboardActivity));
                        intent.SetFlags(ActivityFlags.ClearTop);
                        intent.PutExtra("DisplayMSG", "Attendence Marked Successfully Offline!!");
                        this.StartActivity(intent);
                        Finish();
                    }
                    else
                    {
                        RunOnUiThread(() => { progress.Hide(); });
                        AndroidHUD.AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Mark Attendence Offline!!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4));
                        return;
                    }
                }
            })).Start();
        }
        public bool DetectNetwork()
        {
            // True sends saves to the server; false sends them to local storage.
            return ((GlobalApp)Application).dataSaveModeOnServer;
        }
        #region location
        public void OnLocationChanged(Android.Locations.Location location)
        {


            // Each fix is stored both here, for the address lookup, and in GlobalApp. Once
            // GlobalApp no longer holds "0", later saves skip get_Location.
            Lattitude = location.Latitude.ToString();
            ((GlobalApp)Application).Lat = this.Lattitude;
            Longitude = location.Longitude.ToString();
            ((GlobalApp)Application).Long = this.Longitude;

        }

        /// <summary>
        /// This and the other two empty callbacks below exist only because ILocationListener
        /// requires them.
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
    }
}
