/*
 * Collects a work date and a status note for office work, then saves them with the device's
 * coordinates either to a remote service or to the local database. OnCreate wires the views:
 * tapping the date field opens a date picker, and the status field shows or hides a floating label
 * on click and focus. On save, the input is checked, location updates are requested when the
 * app-wide coordinates are both "0", and an OfficeWorkDTO is built from the form and from the
 * coordinates held on GlobalApp. A background thread then sends it as JSON or stores it offline,
 * and on success returns to the dashboard with a message.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using System.Threading;
using AndroidHUD;
using QuateNo.Resources;
using Android.Net;
using Newtonsoft.Json;
using Android.Database.Sqlite;
using Android.Telephony;
using Android.Locations;
using Android.Media;

namespace QuateNo
{
    /// <summary>
    /// Handling orientation and screen-size changes here keeps Android from recreating the activity
    /// on rotation, so typed text, the chosen date and any registered location listener survive.
    /// ParentActivity makes up-navigation lead to DashboardActivity.
    /// </summary>
    [Activity(Label = "QuateNo", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ParentActivity = typeof(DashboardActivity))]
    public class OfficeMeeting : Activity, ILocationListener
    {
        EditText txt_SatusOfWork;
        Button btn_View;
        Button btn_Save;

        TextView _dateDisplay;
        TextView txtViewDate;
        TextView lbl_SelectDate;
        TextView lbl_SatusOfWork;

        LocationManager locMgr;
        /// <summary>
        /// Lattitude and Longitude hold the last fix as strings and are set only in
        /// OnLocationChanged. Until a fix arrives they are null.
        /// </summary>
        String Lattitude;
        string Longitude;
        /// <summary>
        /// Holds the click-sound player so the next tap can release it before creating another.
        /// </summary>
        MediaPlayer _player;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // RequestFeature must come before SetContentView, or Android throws.
            this.Window.RequestFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.OfficeMeeting);

            btn_Save = FindViewById<Button>(Resource.Id.btn_Save);
            btn_View = FindViewById<Button>(Resource.Id.btn_View);

            // The date field is looked up as an EditText. It is later fetched again into
            // _dateDisplay by the same id, so both fields refer to one view.
            txtViewDate = FindViewById<EditText>(Resource.Id.txtViewDate);

            txt_SatusOfWork = FindViewById<EditText>(Resource.Id.txt_SatusOfWork);

            // Turning off focus and long-click means a touch raises Click and opens the picker
            // instead of the keyboard, so the date can only be entered through the picker.
            txtViewDate.Focusable = false;
            txtViewDate.Clickable = true;
            txtViewDate.LongClickable = false;
            txtViewDate.FocusableInTouchMode = false;

            lbl_SelectDate = FindViewById<TextView>(Resource.Id.lbl_SelectDate);

            lbl_SatusOfWork = FindViewById<TextView>(Resource.Id.lbl_SatusOfWork);

            // Both floating labels start hidden and appear only once their field is used.
            lbl_SatusOfWork.Visibility = ViewStates.Invisible;
            // SrcIn tints the field backgrounds, including their underlines, solid black.
            txtViewDate.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_SatusOfWork.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);

            txt_SatusOfWork.Click += Txt_SatusOfWork_Click;
            txt_SatusOfWork.FocusChange += Txt_SatusOfWork_FocusChange;

            lbl_SelectDate.Visibility = ViewStates.Invisible;

            _dateDisplay = FindViewById<EditText>(Resource.Id.txtViewDate);

            btn_Save.Click += btn_Save_Click;
            txtViewDate.Click += TxtViewDate_Click;
            btn_View.Click += Btn_View_Click;
        }

        private void get_Location()
        {
            // The GPS check asks the user to enable GPS but does not wait. The dialog is
            // non-blocking, so the provider checks below run at once with the current settings.
            locMgr = GetSystemService(Context.LocationService) as LocationManager;

            if (!locMgr.AllProviders.Contains(LocationManager.GpsProvider) || !locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                AlertDialog alert = builder.Create();
                alert.SetTitle("Internet");
                alert.SetMessage("Please Switch On Your GPS!!");
                alert.SetButton("OK", (s, ev) =>
                {

                    // OK opens the system location settings. Any change made there takes effect
                    // only on a later save, when this method runs again.
                    Intent i = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                    StartActivityForResult(i, 0);
                });
                alert.SetButton2("Cancel", (s, ev) =>
                {
                    Toast.MakeText(this, "Please Switch On Your GPS!!", ToastLength.Short).Show();
                });
                alert.Show();
            }

            locMgr = GetSystemService(Context.LocationService) as LocationManager;
            // GPS is preferred, with updates every 2000 ms or 1 m of movement. The network
            // provider is the fallback at 4000 ms.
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

            // Independently of the branch above, the best enabled provider for coarse accuracy at
            // medium power is also registered. Passing true limits the choice to enabled
            // providers, and a null result means none qualify.
            Criteria locationCriteria = new Criteria();
            locationCriteria.Accuracy = Accuracy.Coarse;
            locationCriteria.PowerRequirement = Power.Medium;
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

        void Btn_View_Click(object sender, EventArgs e)
        {
            // Releasing the previous player before creating a new one keeps repeated taps from
            // holding several native players.
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.Click);
            _player.Start();

            Intent i = new Intent(this, typeof(QuateNo.UReports.ReportOfficeWork));
            this.StartActivity(i);
        }

        private void Txt_SatusOfWork_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // On focus, the label turns blue and the hint is cleared so the two do not overlap.
            if (e.HasFocus == true)
            {
                lbl_SatusOfWork.Visibility = ViewStates.Visible;
                lbl_SatusOfWork.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_SatusOfWork.Hint = "";
            }
            else
            {
                // Leaving an empty field hides the label and restores the hint. Leaving a filled
                // field keeps the label shown in grey.
                if (txt_SatusOfWork.Text == "" || txt_SatusOfWork.Text == null)
                {
                    lbl_SatusOfWork.Visibility = ViewStates.Invisible;
                    txt_SatusOfWork.Hint = "Status of Work";
                }
                else if (txt_SatusOfWork.Text != "" || txt_SatusOfWork.Text != null)
                    lbl_SatusOfWork.SetTextColor(Color.ParseColor("#6d6969"));
            }
        }

        /// <summary>
        /// A click shows the same focused label state, covering taps on a field that already has
        /// focus, where FocusChange does not fire.
        /// </summary>
        private void Txt_SatusOfWork_Click(object sender, EventArgs e)
        {
            lbl_SatusOfWork.Visibility = ViewStates.Visible;
            lbl_SatusOfWork.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_SatusOfWork.Hint = "";
        }


        void TxtViewDate_Click(object sender, EventArgs e)
        {
            lbl_SelectDate.Visibility = ViewStates.Visible;
            lbl_SelectDate.SetTextColor(Color.ParseColor("#6d6969"));

            // The picker callback writes the date into the shared date view as
            // day/month/four-digit year, zero-padded and separated by slashes.
            DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
            {
                _dateDisplay.Text = time.Date.ToString("dd/MM/yyyy");
            });

            frag.Show(FragmentManager, DatePickerFragment.TAG);
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Each empty check shows a toast and returns before any location request, DTO or
            // thread is created.
            if (txtViewDate.Text == "" || txtViewDate.Text == null)
            {
                Toast.MakeText(this, "Please Select Date!!", ToastLength.Long).Show();
                return;
            }

            if (txt_SatusOfWork.Text == "" || txt_SatusOfWork.Text == null)
            {
                Toast.MakeText(this, "Please Enter Status of Work!!", ToastLength.Long).Show();
                return;
            }

            // Both app-wide coordinates equal to "0" means no fix has been recorded yet, so
            // location updates are requested. The DTO below still takes the values stored at this
            // moment, and later fixes update GlobalApp through OnLocationChanged.
            if (((GlobalApp)this.Application).Lat == "0" && ((GlobalApp)this.Application).Long == "0")
            {
                get_Location();
            }

            OfficeWorkDTO obj_OfficeWorkDTO = null;

            obj_OfficeWorkDTO = new OfficeWorkDTO();

            obj_OfficeWorkDTO.Latitude = ((GlobalApp)this.Application).Lat;
            obj_OfficeWorkDTO.Longitude = ((GlobalApp)this.Application).Long;
            obj_OfficeWorkDTO.Work_Date = txtViewDate.Text.Trim();
            obj_OfficeWorkDTO.Detail_Of_Work_Done = txt_SatusOfWork.Text.Trim();
            obj_OfficeWorkDTO.Created_By = ((GlobalApp)this.Application).Person_Id;

            try
            {
                Geocoder geo = new Geocoder(this);
                // The address comes from this activity's own coordinate fields. If no fix has
                // arrived they are null, double.Parse throws, and the catch saves an empty address
                // instead of stopping the save.
                obj_OfficeWorkDTO.GPSAddress = BitmapHelpers.get_Address_From_Locton(double.Parse(Lattitude), double.Parse(Longitude), geo);
            }
            catch
            {
                obj_OfficeWorkDTO.GPSAddress = "";
            }

            // The dialog is indeterminate and blocks the form while the background thread sends or
            // stores the record.
            ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "While We Save Office Work...", true);
            new Thread(new ThreadStart(delegate
            {
                // The choice between server and offline storage follows the app-wide flag returned
                // by DetectNetwork.
                if (DetectNetwork())
                {
                    Boolean resultSpecified = true;
                    // ret_val starts at -1 and a WebException resets it to -1, so a failed call
                    // and a -1 reply from the service both show the communication error. Any
                    // positive value counts as saved, and zero or other negatives show the
                    // unspecified error.
                    int ret_val = -1;
                    string officeWorkJson = JsonConvert.SerializeObject(obj_OfficeWorkDTO);
                    PRINELIA_App_Service.Service objService = new PRINELIA_App_Service.Service();
                    try
                    {
                        objService.SaveOfficeWork(officeWorkJson, out ret_val, out resultSpecified);
                    }
                    catch (System.Net.WebException)
                    {
                        ret_val = -1;
                    }
                    if (ret_val == -1)
                    {
                        RunOnUiThread(() => { progressDialog.Hide(); });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Communicate With Service...!!!", MaskType.Black, TimeSpan.FromSeconds(4), null, null);
                    }
                    else if (ret_val > 0)
                    {
                        // On success the dialog is dismissed rather than hidden, because the
                        // activity finishes straight after.
                        RunOnUiThread(() => { progressDialog.Dismiss(); });
                        Intent intent = new Intent(this, typeof(DashboardActivity));
                        // ClearTop returns to an existing dashboard and closes the activities
                        // above it. The DisplayMSG extra carries the confirmation text for the
                        // dashboard to show.
                        intent.SetFlags(ActivityFlags.ClearTop);
                        intent.PutExtra("DisplayMSG", "Office Work Saved Successfully!!");
                        this.StartActivity(intent);
                        this.Finish();
                    }
                    else
                    {
                        RunOnUiThread(() => { progressDialog.Hide(); });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unspecified Error!!!!", MaskType.Black, TimeSpan.FromSeconds(4), null, null);
                    }
                }
                else
                {
                    // Offline, the DTO is written through DbHelper. A true result is treated like
                    // a server success, with its own message.
                    DbHelper db = new DbHelper(this);
                    if (db.Sve_M_Office_Work(obj_OfficeWorkDTO))
                    {

                        RunOnUiThread(() => { progressDialog.Dismiss(); });
                        Intent intent = new Intent(this, typeof(DashboardActivity));
                        intent.SetFlags(ActivityFlags.ClearTop);
                        intent.PutExtra("DisplayMSG", "Office Work Details Saved Successfully Offline!!!!");
                        this.StartActivity(intent);
                        this.Finish();
                    }
                    else
                    {
                        RunOnUiThread(() => { progressDialog.Hide(); });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Save Office Work Details!!!!", MaskType.Black, TimeSpan.FromSeconds(4), null, null);
                    }
                }
            })).Start();
        }

        public bool DetectNetwork()
        {
            // The result is the application's dataSaveModeOnServer setting, not a live
            // connectivity query.
            return ((GlobalApp)this.Application).dataSaveModeOnServer;
        }


        /// <summary>
        /// Each fix updates both this activity's fields and GlobalApp, using the current culture's
        /// ToString format. Later saves therefore skip the location request once a fix has been
        /// recorded.
        /// </summary>
        public void OnLocationChanged(Android.Locations.Location location)
        {
            Lattitude = location.Latitude.ToString();
            ((GlobalApp)this.Application).Lat = Lattitude;

            Longitude = location.Longitude.ToString();
            ((GlobalApp)this.Application).Long = Longitude;
        }

        /// <summary>
        /// The remaining ILocationListener callbacks are required by the interface and do nothing
        /// here.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }
    }
}
