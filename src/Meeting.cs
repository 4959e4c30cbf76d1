/*
 * Records a meeting on an Android screen. A worker thread reads meeting types from the local
 * database and loads them into a spinner, and the date comes from a picker. Each text field has a
 * floating label that appears while the field is in use. On save, the type and date are checked
 * and a MeetingsDTO is built from the form and from the coordinates held in GlobalApp. A second
 * worker thread then sends the DTO as JSON to the web service, or stores it through DbHelper,
 * depending on a GlobalApp flag, and returns to the dashboard. The activity also listens for
 * location fixes and copies each one into its fields and into GlobalApp, and a small extension
 * reads an "Instance" property by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Data;
using Java.Lang;
using System.IO;
using System.Threading.Tasks;
using QuateNo.Resources;
using Android.Graphics;
using Net = Android.Net;
using Android.Locations;
using Android.Net;
using AndroidHUD;
using QuateNo.PRINELIA_App_Service;
using Android.Telephony;
using Android.Media;
using Android.Provider;

namespace QuateNo
{
    /// <summary>
    /// Keyboard and orientation changes are declared as handled here, so rotating the device does
    /// not recreate the activity, and the selected type id and loaded type list survive; Up
    /// navigation leads to DashboardActivity.
    /// </summary>
    [Activity(Label = "QuateNo", ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation, ParentActivity = typeof(DashboardActivity))]
    public class Meeting : Activity, ILocationListener
    {
        /// <summary>
        /// The date field; it shares its view id with dateDisplay, so both fields point at the same
        /// widget.
        /// </summary>
        EditText txtViewDate;
        EditText txt_LocationMeeting, txt_Delears, txt_NumberFarmer;
        Spinner spinner_TypeMeeting;
        Button btn_View, btn_Save;
        TextView dateDisplay, lbl_SelectDate, lbl_TypeMeeting, lbl_LocationMeeting, lbl_TotalNoOfDelears, lbl_NumberFarmer;
        /// <summary>
        /// Set by get_Location and released in OnDestroy, so it stays null unless a save ran while
        /// GlobalApp had no coordinates.
        /// </summary>
        LocationManager locMgr;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A window feature has to be requested before SetContentView adds content, so these
            // two calls must stay in this order.
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.Meetings);

            // Made clickable but not focusable, so a tap raises Click and opens the date picker
            // instead of the soft keyboard.
            txtViewDate = FindViewById<EditText>(Resource.Id.change_date_button);
            txtViewDate.Focusable = false;
            txtViewDate.Clickable = true;
            txtViewDate.LongClickable = false;
            txtViewDate.FocusableInTouchMode = false;

            txt_LocationMeeting = FindViewById<EditText>(Resource.Id.txt_LocationMeeting);
            txt_Delears = FindViewById<EditText>(Resource.Id.txt_Delears);
            txt_NumberFarmer = FindViewById<EditText>(Resource.Id.txt_NumberFarmer);

            lbl_TypeMeeting = FindViewById<TextView>(Resource.Id.lbl_TypeMeeting);
            lbl_SelectDate = FindViewById<TextView>(Resource.Id.lbl_SelectDate);
            lbl_LocationMeeting = FindViewById<TextView>(Resource.Id.lbl_LocationMeeting);
            lbl_TotalNoOfDelears = FindViewById<TextView>(Resource.Id.lbl_TotalNoOfDelears);
            lbl_NumberFarmer = FindViewById<TextView>(Resource.Id.lbl_NumberFarmer);

            // The picker callback writes through dateDisplay while validation and the DTO read
            // txtViewDate; both see the same text because they are one widget.
            dateDisplay = FindViewById<TextView>(Resource.Id.change_date_button);
            spinner_TypeMeeting = FindViewById<Spinner>(Resource.Id.spinner_TypeMeeting);
            btn_Save = FindViewById<Button>(Resource.Id.btn_Save);
            btn_View = FindViewById<Button>(Resource.Id.btn_View);
            
            // Labels start hidden and appear only once their field is tapped, focused or holds
            // text, taking the place of the hint.
            lbl_TypeMeeting.Visibility = Android.Views.ViewStates.Invisible;
            lbl_SelectDate.Visibility = Android.Views.ViewStates.Invisible;
            lbl_LocationMeeting.Visibility = Android.Views.ViewStates.Invisible;
            lbl_TotalNoOfDelears.Visibility = Android.Views.ViewStates.Invisible;
            lbl_NumberFarmer.Visibility = Android.Views.ViewStates.Invisible;

            // Click and FocusChange are both wired because a tap on a field that already has focus
            // raises no focus event; the Click handlers repeat the focus-gained branch.
            txt_LocationMeeting.Click += Txt_LocationMeeting_Click;
            txt_LocationMeeting.FocusChange += Txt_LocationMeeting_FocusChange;

            txt_Delears.Click += Lbl_TotalNoOfDelears_Click;
            txt_Delears.FocusChange += Lbl_TotalNoOfDelears_FocusChange;

            txt_NumberFarmer.Click += Txt_NumberFarmer_Click;
            txt_NumberFarmer.FocusChange += Txt_NumberFarmer_FocusChange;

            // Tints each field's background drawable black with SrcIn.
            txt_LocationMeeting.Background.SetColorFilter(Android.Graphics.Color.Black, PorterDuff.Mode.SrcIn);
            txt_Delears.Background.SetColorFilter(Android.Graphics.Color.Black, PorterDuff.Mode.SrcIn);
            txtViewDate.Background.SetColorFilter(Android.Graphics.Color.Black, PorterDuff.Mode.SrcIn);
            txt_NumberFarmer.Background.SetColorFilter(Android.Graphics.Color.Black, PorterDuff.Mode.SrcIn);

            // Returns at once; the spinner gets its adapter later, from the worker thread by way
            // of RunOnUiThread.
            Load_Spinner_Data();
            
            txtViewDate.Click += change_date_button_Click;
            btn_Save.Click += btn_Save_Click;
            btn_View.Click += Btn_View_Click;
        }

        /// <summary>
        /// Holds the current click-sound player so that the next click can release it.
        /// </summary>
        MediaPlayer _player;

        private void Btn_View_Click(object sender, EventArgs e)
        {
            // A new player is made on every click; the one before it is released first.
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.Click);
            _player.Start();

            Intent i = new Intent(this, typeof(UReports.ReportMeeting));
            StartActivity(i);
        }

        /// <summary>
        /// Checks GPS first and, if it is missing or off, offers a dialog that opens the location
        /// settings, without waiting for the answer. It then registers this activity for updates
        /// from GPS, or else from the network provider, and also from the best enabled coarse
        /// provider. No coordinates come back from this call; they arrive later through
        /// OnLocationChanged.
        /// </summary>
        private void get_Location()
        {
            locMgr = GetSystemService(Context.LocationService) as LocationManager;

            if (!locMgr.AllProviders.Contains(LocationManager.GpsProvider) || !locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                RunOnUiThread(() =>
                {
                    var Confirmation = new AlertDialog.Builder(this);
                    AlertDialog alert = Confirmation.Create();
                    alert.SetTitle("Internet");
                    alert.SetMessage("Please Switch On Your GPS!!");
                    alert.SetButton("OK", (s, ev) =>
                    {
                        Intent intent = new Intent(global::Android.Provider.Settings.ActionLocationSourceSettings);
                        StartActivityForResult(intent, 0);
                    });
                    alert.SetButton2("Cancel", (s, ev) =>
                    {
                        Toast.MakeText(this, "Please Switch On Your GPS!!", ToastLength.Short).Show();
                    });
                    alert.Show();
                });
            }

            TelephonyManager tm = (TelephonyManager)GetSystemService(Context.TelephonyService);

            locMgr = GetSystemService(Context.LocationService) as LocationManager;

            // Both intervals use a minimum distance of 1 metre between updates.
            if (locMgr.AllProviders.Contains(LocationManager.GpsProvider) && locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                RunOnUiThread(() =>
                {
                    locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 2000, 1, this);// Starting GPS Tracking like every 2second (here 2000 miliseconds)
                });
            }
            //If Not Then Start Network Tracking 
            else if (locMgr.AllProviders.Contains(LocationManager.NetworkProvider) && locMgr.IsProviderEnabled(LocationManager.NetworkProvider))
            {
                RunOnUiThread(() =>
                {
                    locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 4000, 1, this);// Starting Network Tracking like every 4second (here 4000 miliseconds)
                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "The Network Provider does not exist or is not enabled!", ToastLength.Long).Show();
                });
            }

            Criteria criteriaForLocationService = new Criteria
            {
                Accuracy = Accuracy.Coarse,
                PowerRequirement = Power.Medium
            };

            // Passing true limits the choice to enabled providers, so the result is null when none
            // is on; the null check below then skips registration.
            string locationProvider = locMgr.GetBestProvider(criteriaForLocationService, true);

            RunOnUiThread(() =>
            {
                if (locationProvider != null)
                    locMgr.RequestLocationUpdates(locationProvider, 2000, 1, this);
            });
        }

        protected override void OnDestroy()
        {
            // The location updates requested on save stop when this screen is finished.
            locMgr?.RemoveUpdates(this);
            base.OnDestroy();
        }

        /// <summary>
        /// On focus gain, shows the label in the focus colour and clears the hint. On focus loss,
        /// an empty field hides the label and restores the hint, and a filled field keeps the label
        /// in grey; for example, typing "12" and moving on leaves a grey label above the value.
        /// </summary>
        private void Txt_NumberFarmer_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_NumberFarmer.Visibility = Android.Views.ViewStates.Visible;
                lbl_NumberFarmer.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_NumberFarmer.Hint = "";
            }
            else
            {
                if (txt_NumberFarmer.Text == "" || txt_NumberFarmer.Text == null)
                {
                    lbl_NumberFarmer.Visibility = Android.Views.ViewStates.Invisible;
                    txt_NumberFarmer.Hint = "No. of Farmers";
                }
                else
                {
                    if (txt_NumberFarmer.Text != "" || txt_NumberFarmer.Text != null)
                    {
                        lbl_NumberFarmer.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                    }
                }
            }
        }

        /// <summary>
        /// Same effect as the focus-gained branch, for taps on a field that already has focus.
        /// </summary>
        private void Txt_NumberFarmer_Click(object sender, EventArgs e)
        {
            lbl_NumberFarmer.Visibility = Android.Views.ViewStates.Visible;
            lbl_NumberFarmer.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_NumberFarmer.Hint = "";
        }

        /// <summary>
        /// Same floating-label logic as the farmer field, applied to the dealer count field.
        /// </summary>
        private void Lbl_TotalNoOfDelears_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_TotalNoOfDelears.Visibility = Android.Views.ViewStates.Visible;
                lbl_TotalNoOfDelears.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Delears.Hint = "";
            }
            else
            {
                if (txt_Delears.Text == "" || txt_Delears.Text == null)
                {
                    lbl_TotalNoOfDelears.Visibility = Android.Views.ViewStates.Invisible;
                    txt_Delears.Hint = "No. of Dealers";
                }
                else
                {
                    if (txt_Delears.Text != "" || txt_Delears.Text != null)
                    {
                        lbl_TotalNoOfDelears.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                    }
                }
            }
        }

        /// <summary>
        /// Tap counterpart of the dealer field's focus-gained branch.
        /// </summary>
        private void Lbl_TotalNoOfDelears_Click(object sender, EventArgs e)
        {
            lbl_TotalNoOfDelears.Visibility = Android.Views.ViewStates.Visible;
            lbl_TotalNoOfDelears.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Delears.Hint = "";
        }

        /// <summary>
        /// Same floating-label logic, applied to the meeting location field.
        /// </summary>
        private void Txt_LocationMeeting_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_LocationMeeting.Visibility = Android.Views.ViewStates.Visible;
                lbl_LocationMeeting.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_LocationMeeting.Hint = "";
            }
            else
            {
                if (txt_LocationMeeting.Text == "" || txt_LocationMeeting.Text == null)
                {
                    lbl_LocationMeeting.Visibility = Android.Views.ViewStates.Invisible;
                    txt_LocationMeeting.Hint = "Location og Meeting";
                }
                else
                {
                    if (txt_LocationMeeting.Text != "" || txt_LocationMeeting.Text != null)
                    {
                        lbl_LocationMeeting.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                    }
                }
            }
        }

        /// <summary>
        /// Tap counterpart of the location field's focus-gained branch.
        /// </summary>
        private void Txt_LocationMeeting_Click(object sender, EventArgs e)
        {
            lbl_LocationMeeting.Visibility = Android.Views.ViewStates.Visible;
            lbl_LocationMeeting.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_LocationMeeting.Hint = "";
        }


        /// <summary>
        /// The label is shown in grey at once, before any date is chosen.
        /// </summary>
        private void change_date_button_Click(object sender, EventArgs eventArgs)
        {
            lbl_SelectDate.Visibility = Android.Views.ViewStates.Visible;
            lbl_SelectDate.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));

            // The callback writes the date as two-digit day, two-digit month and four-digit year,
            // separated by slashes; this same string is later sent as Meeting_Date.
            DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
            {
                dateDisplay.Text = time.Date.ToString("dd/MM/yyyy");
            });
            frag.Show(FragmentManager, DatePickerFragment.TAG);
        }

        /// <summary>
        /// Meeting types from the database, with list index i matching spinner position i + 1,
        /// because position 0 holds the placeholder; it is filled on the worker thread and read on
        /// the UI thread.
        /// </summary>
        List<MeetingsDTO> Obj_MeetingDTO;
        private void Load_Spinner_Data()
        {
            // Runs the database read off the UI thread; every view change afterwards goes through
            // RunOnUiThread.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                DbHelper Db = new DbHelper(this);
                var strMeetingType = new List<string>();

                // Position 0 is the placeholder; selecting it leaves the type id at 0, which save
                // rejects.
                strMeetingType.Add("Types of Meeting");
                try
                {
                    Obj_MeetingDTO = new List<MeetingsDTO>();
                    var cur = Db.Get_Meeting_Type_Type();
                    while (cur.MoveToNext())
                    {
                        Obj_MeetingDTO.Add(new MeetingsDTO()
                        {
                            M_Meeting_Type_Id = cur.GetInt(cur.GetColumnIndex("M_Meeting_Type_Id")),
                            Meeting_Type = cur.GetString(cur.GetColumnIndex("Meeting_Type"))
                        });
                    }
                    cur.Close();
                }
                catch (System.Net.WebException)
                {
                    // Only a WebException is caught here; in that case the spinner below gets just
                    // the placeholder entry.
                    Obj_MeetingDTO = null;
                }

                if (Obj_MeetingDTO != null)
                {
                    // Adapter and handler are attached on the UI thread because views may only be
                    // changed there.
                    RunOnUiThread(() =>
                    {
                        {
                            for (int rows = 0; rows < Obj_MeetingDTO.Count; rows++)
                            {
                                strMeetingType.Add(Obj_MeetingDTO[rows].Meeting_Type);
                            }
                            var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, strMeetingType);
                            // The handler is attached before the adapter, so a selection reported
                            // for position 0 when the adapter is set lands in the placeholder
                            // branch.
                            spinner_TypeMeeting.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_TypeMeeting_ItemSelected);
                            spinner_TypeMeeting.Adapter = adapter;
                        }
                    });
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, strMeetingType);
                        spinner_TypeMeeting.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_TypeMeeting_ItemSelected);
                        spinner_TypeMeeting.Adapter = adapter;
                    });
                }
            })).Start();
        }

        /// <summary>
        /// Zero means no meeting type is chosen; btn_Save_Click stops on this value.
        /// </summary>
        int M_Meeting_Type_Id = 0;
        /// <summary>
        /// Maps the spinner position back to a database id by offsetting past the placeholder.
        /// </summary>
        private void spinner_TypeMeeting_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            if (e.Position == 0)
            {
                M_Meeting_Type_Id = 0;
                lbl_TypeMeeting.Visibility = Android.Views.ViewStates.Invisible;
            }
            else
            {

                if (Obj_MeetingDTO != null)
                {
                    // Position 3, for example, matches i = 2 and takes the id of the third loaded
                    // type.
                    for (int i = 0; i < Obj_MeetingDTO.Count; i++)
                    {
                        if (i == e.Position - 1)
                        {
                            M_Meeting_Type_Id = Obj_MeetingDTO[i].M_Meeting_Type_Id;
                            lbl_TypeMeeting.Visibility = Android.Views.ViewStates.Visible;
                            lbl_TypeMeeting.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                        }

                    }
                }
            }

        }
        /// <summary>
        /// Written only by OnLocationChanged and null until the first fix; the address lookup in
        /// save parses them.
        /// </summary>
        string Lattitude, Longitude;

        /// <summary>
        /// Validation and DTO building run on the UI thread; the network or database write runs on
        /// a worker thread behind a progress dialog.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs eventArgs)
        {
            if (M_Meeting_Type_Id == 0)
            {
                Toast.MakeText(this, "Please Select Meeting Type !!!!", ToastLength.Long).Show();
                return;
            }
            if (txtViewDate.Text == string.Empty.Trim() || txtViewDate.Text == null)
            { Toast.MakeText(this, "Please Select Date !!!!", ToastLength.Long).Show(); return; }

            // A "0"/"0" pair means no fix yet, so location requests start here. The DTO below is
            // still built at once from the current values, so this save carries "0" and only later
            // saves see a new fix.
            if (((GlobalApp)this.Application).Lat == "0" && ((GlobalApp)this.Application).Long == "0")
            {
                get_Location();
            }

            MeetingsDTO obj_Meeting = null;
            obj_Meeting = new MeetingsDTO();
            obj_Meeting.M_Meeting_Type_Id = M_Meeting_Type_Id;
            obj_Meeting.Latitude = ((GlobalApp)this.Application).Lat;
            obj_Meeting.Longitude = ((GlobalApp)this.Application).Long;
            obj_Meeting.Meeting_Date = txtViewDate.Text.Trim();
            obj_Meeting.Meeting_Location = txt_LocationMeeting.Text.Trim();
            // Empty counts become 0. Other text goes to Convert.ToInt32, which throws
            // FormatException for text such as "12a" and OverflowException for values past int
            // range; neither is caught in this method.
            if (txt_Delears.Text == string.Empty.Trim() || txt_Delears.Text == null)
            { obj_Meeting.Number_Of_Dealers = 0; }
            else { obj_Meeting.Number_Of_Dealers = Convert.ToInt32(txt_Delears.Text.Trim()); }

            if (txt_NumberFarmer.Text == string.Empty.Trim() || txt_NumberFarmer.Text == null)
            { obj_Meeting.Number_Of_Farmers = 0; }
            else { obj_Meeting.Number_Of_Farmers = Convert.ToInt32(txt_NumberFarmer.Text.Trim()); }
            obj_Meeting.Created_By = ((GlobalApp)this.Application).Person_Id;

            // Before the first fix, double.Parse receives null and throws, and the catch leaves
            // GPSAddress empty; the catch takes any other failure of the lookup the same way.
            try
            {
                Geocoder gCoder = new Geocoder(this);
                obj_Meeting.GPSAddress = BitmapHelpers.get_Address_From_Locton(double.Parse(Lattitude), double.Parse(Longitude), gCoder);
            }
            catch { obj_Meeting.GPSAddress = ""; }
            // The dialog is closed on the UI thread in each branch below, using Dismiss on success
            // and Hide on failure.
            var progressDialog = ProgressDialog.Show(this, "Please wait...", "While We Save Meeting Details...", true);
            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                // The path is chosen by GlobalApp.dataSaveModeOnServer, not by checking
                // connectivity: true posts to the service and false writes to the local database.
                if (DetectNetwork())
                {
                    bool resultSpecified = true;
                    int Result = -1;
                    // Result starts at -1 and stays -1 when the call throws a WebException; a
                    // value above 0 counts as success and anything else shows the unspecified
                    // error.
                    string RequestString = Newtonsoft.Json.JsonConvert.SerializeObject(obj_Meeting);
                    PRINELIA_App_Service.Service Service = new PRINELIA_App_Service.Service();
                    try
                    {
                        Service.SaveMeetings(RequestString, out Result, out resultSpecified);
                    }
                    catch (System.Net.WebException)
                    {
                        Result = -1;
                    }

                    if (Result == -1)
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Communicate With Service...!!!", MaskType.Clear, TimeSpan.FromSeconds(4));
                    }
                    else
                    {
                        if (Result > 0)
                        {
                            RunOnUiThread(() =>
                            {
                                progressDialog.Dismiss();
                            });
                            Task.Factory.StartNew(() =>
                            {
                            });

                            // ClearTop brings an existing dashboard to the front and clears the
                            // activities above it; the dashboard receives its message through the
                            // DisplayMSG extra. Finish ends this screen, so OnDestroy removes the
                            // location updates.
                            Intent i = new Intent(this, typeof(DashboardActivity));
                            i.SetFlags(ActivityFlags.ClearTop);
                            i.PutExtra("DisplayMSG", "ATP Details Saved Successfully!!");
                            StartActivity(i);
                            Finish();
                        }
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                progressDialog.Hide();
                            });
                            AndHUD.Shared.ShowErrorWithStatus(this, "Unspecified Error!!!!", MaskType.Clear, TimeSpan.FromSeconds(4));
                        }
                    }
                }
                else
                {
                    // Offline path: success depends only on the bool from Sve_Meetings.
                    DbHelper Db = new DbHelper(this);
                    if (Db.Sve_Meetings(obj_Meeting))
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                        });
                        Intent i = new Intent(this, typeof(DashboardActivity));
                        i.SetFlags(ActivityFlags.ClearTop);
                        i.PutExtra("DisplayMSG", "Meeting Details Saved Successfully Offline!!!!");
                        StartActivity(i);
                        Finish();
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Save Meeting Details!!!!", MaskType.Clear, TimeSpan.FromSeconds(4));
                    }
                }
            })).Start();
        }
        /// <summary>
        /// Returns the saved mode flag, not live network state.
        /// </summary>
        public bool DetectNetwork()
        {
            return ((GlobalApp)this.Application).dataSaveModeOnServer;
        }

        /// <summary>
        /// Stores each fix as text both here and in GlobalApp, so save's "0"/"0" check and the
        /// coordinates in later saves see the latest reading.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            Lattitude = location.Latitude.ToString();
            ((GlobalApp)this.Application).Lat = Lattitude;
            Longitude = location.Longitude.ToString();
            ((GlobalApp)this.Application).Long = Longitude;
        }

        /// <summary>
        /// Empty bodies that satisfy ILocationListener; provider changes are not acted on.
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

    /// <summary>
    /// Extension on Java.Lang.Object that looks up a public property named "Instance" by
    /// reflection.
    /// </summary>
    public static class ObjectTypeHelper
    {
        /// <summary>
        /// Returns null when the runtime type has no such property or when its value is not a T;
        /// otherwise it returns that value cast to T.
        /// </summary>
        public static T Cast<T>(this Java.Lang.Object obj) where T : class
        {
            var propertyInfo = obj.GetType().GetProperty("Instance");
            return propertyInfo == null ? null : propertyInfo.GetValue(obj, null) as T;
        }
    }
}
