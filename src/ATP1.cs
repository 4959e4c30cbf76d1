/*
 * Collects one day's field-activity record on a form, checks two required inputs, attaches GPS
 * coordinates and a street address, and saves the record. OnCreate binds every view and wires
 * Click and FocusChange handlers that move each field's floating label between a hint state and a
 * label state. Btn_Save_Click builds an ATPDTO and hands it to a background thread. That thread
 * either sends the record as JSON to the web service or writes it to the local database, depending
 * on a global flag. Coordinates flow through the shared GlobalApp object: OnLocationChanged writes
 * Lat and Long there, and the save path reads them back, so a fix taken on another screen is
 * reused here.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading;
using Android.Locations;
using Android.Graphics;
using Android.Provider;
using Android.Media;
using QuateNo;
using QuateNo.Resources;
using Android.Telephony;
using Android.Net;
using AndroidHUD;
using Newtonsoft.Json;
using QuateNo.PRINELIA_App_Service;

namespace QuateNo
{
    /// <summary>
    /// Declaring Orientation and ScreenSize as handled configuration changes keeps the activity
    /// from being recreated on rotation, so typed text, the player and any registered location
    /// listener survive. ParentActivity points up-navigation at the dashboard.
    /// </summary>
    [Activity(Label = "QuateNo", ConfigurationChanges = ConfigChanges.Orientation
        | ConfigChanges.ScreenSize, ParentActivity = typeof(DashboardActivity))]
    public class ATP1 : Activity, ILocationListener
    {
        /// <summary>
        /// Each input has a matching lbl_ TextView that stays invisible while the field shows its
        /// hint and appears above the field once it is tapped, focused or filled.
        /// </summary>
        EditText txt_Date, txt_CallPoints,
        txt_Distributor, txt_Retailer, txt_FollowUp, txt_FarmerMeeting,
        txt_RetailerMeeting, txt_NightStay, txt_Openkm, txt_Closekm, txt_Officialkm,
        txt_Personalkm, txt_DeviationalComment;

        /// <summary>
        /// Exactly one of these must be checked before a save. The checked button's own text
        /// becomes Atp_Type, and Deviational also reveals the deviation comment section.
        /// </summary>
        RadioButton radio_Planned, radio_Deviational;

        /// <summary>
        /// btn_Save (layout id btnNext) starts the save, _dateSelectButton is never assigned in
        /// this class, and btn_View opens the report screen.
        /// </summary>
        Button btn_Save, _dateSelectButton, btn_View;
        /// <summary>
        /// _dateDisplay and txtViewDate are bound to the same layout id, so they refer to one view.
        /// </summary>
        TextView _dateDisplay, lbl_CallPoints, lbl_SelectDate, lbl_Distributor, lbl_Retailer, txtViewDate, lbl_FollowUp,
            lbl_FarmerMeeting, lbl_RetailerMeeting, lbl_NightStay, lbl_Openkm, lbl_Personalkm, lbl_Closekm, lbl_Officialkm,
            lbl_DeviationalComment;

        //GPS
        LocationManager locMgr;
        /// <summary>
        /// Text forms of the last fix received by OnLocationChanged; the same strings are copied
        /// into GlobalApp, and the save path reads those global copies.
        /// </summary>
        String Lattitude;
        String Longitude;
        /// <summary>
        /// Container for the deviation comment. It starts Gone and is toggled only by the two radio
        /// button handlers.
        /// </summary>
        LinearLayout Linearsave_DeviationalComment;

        /// <summary>
        /// Holds the click-sound player so the next click can release it before creating another.
        /// </summary>
        MediaPlayer _player;

        /// <summary>
        /// Binds every view, sets each floating label to its initial hidden state, tints the field
        /// underlines and attaches all handlers. No location request is made here; get_Location
        /// runs only from the save path.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Android requires window features to be requested before content is set, so this call
            // must stay ahead of SetContentView.
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.ActivityATP);
            Linearsave_DeviationalComment = FindViewById<LinearLayout>(Resource.Id.save_DeviationalComment);
            // Gone rather than Invisible, so the hidden comment section takes no space until
            // Deviational is chosen.
            Linearsave_DeviationalComment.Visibility = ViewStates.Gone;

            txt_CallPoints = FindViewById<EditText>(Resource.Id.txt_CallPoints);
            lbl_CallPoints = FindViewById<TextView>(Resource.Id.lbl_CallPoints);
            // Labels use Invisible, not Gone, so they keep their space and the form does not shift
            // when a label appears on focus.
            lbl_CallPoints.Visibility = ViewStates.Invisible;

            txtViewDate = FindViewById<TextView>(Resource.Id.txtViewDate);
            // Making the date view non-focusable means a tap fires Click and opens the picker
            // without raising the keyboard, so the date can only be set through
            // DateSelect_OnClick.
            txtViewDate.Focusable = false;
            txtViewDate.Clickable = true;
            txtViewDate.LongClickable = false;
            txtViewDate.FocusableInTouchMode = false;
            lbl_SelectDate = FindViewById<TextView>(Resource.Id.lbl_SelectDate);
            lbl_SelectDate.Visibility = ViewStates.Invisible;

            lbl_Distributor = FindViewById<TextView>(Resource.Id.lbl_Distributor);
            lbl_Distributor.Visibility = ViewStates.Invisible;

            txt_Distributor = FindViewById<EditText>(Resource.Id.txt_Distributor);
            lbl_Retailer = FindViewById<TextView>(Resource.Id.lbl_Retailer);
            lbl_Retailer.Visibility = ViewStates.Invisible;
            txt_Retailer = FindViewById<EditText>(Resource.Id.txt_Retailer);
            txt_FollowUp = FindViewById<EditText>(Resource.Id.txt_FollowUp);
            lbl_FollowUp = FindViewById<TextView>(Resource.Id.lbl_FollowUp);
            lbl_FollowUp.Visibility = ViewStates.Invisible;

            lbl_FarmerMeeting = FindViewById<TextView>(Resource.Id.lbl_FarmerMeeting);
            lbl_FarmerMeeting.Visibility = ViewStates.Invisible;
            lbl_RetailerMeeting = FindViewById<TextView>(Resource.Id.lbl_RetailerMeeting);
            lbl_RetailerMeeting.Visibility = ViewStates.Invisible;
            txt_FarmerMeeting = FindViewById<EditText>(Resource.Id.txt_FarmerMeeting);
            txt_RetailerMeeting = FindViewById<EditText>(Resource.Id.txt_RetailerMeeting);
            lbl_NightStay = FindViewById<TextView>(Resource.Id.lbl_NightStay);
            lbl_NightStay.Visibility = ViewStates.Invisible;

            lbl_Openkm = FindViewById<TextView>(Resource.Id.lbl_Openkm);
            lbl_Openkm.Visibility = ViewStates.Invisible;
            lbl_Closekm = FindViewById<TextView>(Resource.Id.lbl_Closekm);
            lbl_Closekm.Visibility = ViewStates.Invisible;
            lbl_Personalkm = FindViewById<TextView>(Resource.Id.lbl_Personalkm);
            lbl_Personalkm.Visibility = ViewStates.Invisible;
            lbl_Officialkm = FindViewById<TextView>(Resource.Id.lbl_Officialkm);
            lbl_Officialkm.Visibility = ViewStates.Invisible;
            lbl_DeviationalComment = FindViewById<TextView>(Resource.Id.lbl_DeviationalComment);
            lbl_DeviationalComment.Visibility = ViewStates.Invisible;

            txt_NightStay = FindViewById<EditText>(Resource.Id.txt_NightStay);
            txt_Openkm = FindViewById<EditText>(Resource.Id.txt_Openkm);
            txt_Closekm = FindViewById<EditText>(Resource.Id.txt_Closekm);
            txt_Officialkm = FindViewById<EditText>(Resource.Id.txt_Officialkm);
            txt_Personalkm = FindViewById<EditText>(Resource.Id.txt_Personalkm);
            txt_DeviationalComment = FindViewById<EditText>(Resource.Id.txt_DeviationalComment);


            // Plain Click handlers only toggle the comment section's visibility; the checked state
            // itself is read at save time.
            radio_Planned = FindViewById<RadioButton>(Resource.Id.chkPlanned);
            radio_Planned.Click += Radio_Planned_Click;
            radio_Deviational = FindViewById<RadioButton>(Resource.Id.chkDeviation);
            radio_Deviational.Click += Radio_Deviational_Click;

            // The save button has the layout id btnNext.
            btn_Save = FindViewById<Button>(Resource.Id.btnNext);
            btn_View = FindViewById<Button>(Resource.Id.btnView);

            // Color for underline EditText button 
            txt_CallPoints.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            // SrcIn with black replaces the color of each field's background drawable, which draws
            // the underline in black.
            txt_Distributor.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txtViewDate.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_NightStay.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_Retailer.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_FollowUp.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_FarmerMeeting.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_RetailerMeeting.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_Openkm.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_Closekm.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_Officialkm.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_Personalkm.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_DeviationalComment.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);



            // Same id as txtViewDate, so the picker callback writes into the view that
            // Btn_Save_Click later reads as ATP_Date.
            _dateDisplay = FindViewById<TextView>(Resource.Id.txtViewDate);

            // Each field gets both Click and FocusChange. Focus covers keyboard and tab
            // navigation, while Click covers a tap on a field that already has focus, where no
            // focus change fires.
            txt_CallPoints.Click += Edit_txt_CallPoints;
            txt_CallPoints.FocusChange += Txt_CallPoints_FocusChange;

            txtViewDate.Click += DateSelect_OnClick;
            // The save button has no other guard against repeated taps; each tap that passes
            // validation starts a new background save.
            btn_Save.Click += Btn_Save_Click;


            txt_Distributor.Click += Txt_Distributor_Click;
            txt_Distributor.FocusChange += Txt_Distributor_FocusChange;

            txt_Retailer.Click += Txt_Retailer_Click;
            txt_Retailer.FocusChange += Txt_Retailer_FocusChange;

            txt_FollowUp.Click += Txt_FollowUp_Click;
            txt_FollowUp.FocusChange += Txt_FollowUp_FocusChange;

            txt_FarmerMeeting.Click += Txt_FarmerMeeting_Click;
            txt_FarmerMeeting.FocusChange += Txt_FarmerMeeting_FocusChange; ;

            txt_RetailerMeeting.Click += Txt_RetailerMeeting_Click;
            txt_RetailerMeeting.FocusChange += Txt_RetailerMeeting_FocusChange;

            txt_NightStay.Click += Txt_NightStay_Click;
            txt_NightStay.FocusChange += Txt_NightStay_FocusChange;

            txt_Openkm.Click += Txt_Openkm_Click;
            txt_Openkm.FocusChange += Txt_Openkm_FocusChange;

            txt_Closekm.Click += Txt_Closekm_Click;
            txt_Closekm.FocusChange += Txt_Closekm_FocusChange;

            txt_Personalkm.Click += Txt_Personalkm_Click;
            txt_Personalkm.FocusChange += Txt_Personalkm_FocusChange;

            txt_Officialkm.Click += Txt_Officialkm_Click;
            txt_Officialkm.FocusChange += Txt_Officialkm_FocusChange;

            txt_DeviationalComment.Click += Txt_DeviationalComment_Click;
            txt_DeviationalComment.FocusChange += Txt_DeviationalComment_FocusChange;

            btn_View.Click += Btn_View_Click;
        }

        /// <summary>
        /// Shows a prompt when GPS is absent or off, then registers this activity for location
        /// updates. Fixes arrive later through OnLocationChanged, so the caller gets no coordinates
        /// back from this method.
        /// </summary>
        private void get_Location()
        {
            locMgr = GetSystemService(Context.LocationService) as LocationManager;
            // The alert appears if the device has no GPS provider or the user has it switched off.
            // The code does not stop here, so the network provider can still be used below.
            if (!locMgr.AllProviders.Contains(LocationManager.GpsProvider) ||
                !locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                AlertDialog alert = builder.Create();
                //set alert for executing the task
                alert.SetTitle("Internet");
                alert.SetMessage("Please Switch On Your GPS!!");
                alert.SetButton("OK", (s, ev) =>
                {
                    // OK opens the system location settings screen so the user can turn GPS on.
                    Intent theIntent = new Intent(Settings.ActionLocationSourceSettings);
                    StartActivityForResult(theIntent, 0);
                });
                alert.SetButton2("Cancel", (s, ev) =>
                {
                    // Cancel only repeats the request as a toast; nothing is registered by this
                    // branch.
                    Toast.MakeText(this, "Please Switch On Your GPS!!", ToastLength.Short).Show();
                });
                alert.Show();
            }
            // Getting Current Location For Getting Latitude & Longitude
            var telephonyManager = (TelephonyManager)this.GetSystemService(Context.TelephonyService);

            locMgr = GetSystemService(Context.LocationService) as LocationManager;
            // GPS is preferred with a 2000 ms minimum interval and a 1 m minimum distance. If GPS
            // is off, the network provider is used with a 4000 ms interval.
            if (locMgr.AllProviders.Contains(LocationManager.GpsProvider)
                        && locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 2000, 1, this);
            }
            else if (locMgr.AllProviders.Contains(LocationManager.NetworkProvider)
                && locMgr.IsProviderEnabled(LocationManager.NetworkProvider))
            {
                locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 4000, 1, this);
            }
            // Coarse accuracy with medium power tends to select the network provider when it is
            // enabled.
            Criteria locationCritera = new Criteria();

            locationCritera.Accuracy = Accuracy.Coarse;
            locationCritera.PowerRequirement = Power.Medium;

            // With enabledOnly set to true this returns only an enabled provider, or null when GPS
            // and network are both off. This listener is then registered with it as well.
            string locationProvider = locMgr.GetBestProvider(locationCritera, true);
            // This is a further registration on top of the one above, so the same listener can be
            // attached to two providers. Each of them writes to the same global coordinates.
            if (locationProvider != null) locMgr.RequestLocationUpdates(locationProvider, 2000, 1, this);
        }

        /// <summary>
        /// Releases the location updates requested in get_Location when the screen ends.
        /// </summary>
        protected override void OnDestroy()
        {
            locMgr?.RemoveUpdates(this);
            base.OnDestroy();
        }

        /// <summary>
        /// Plays a click sound and opens the report screen; this form is left as it is.
        /// </summary>
        private void Btn_View_Click(object sender, EventArgs e)
        {
            // A new player is created on every click; the one from the click before is released.
            _player?.Release();
            // MediaPlayer.Create prepares the raw resource, so Start can be called right away.
            _player = MediaPlayer.Create(this, Resource.Raw.button_click);
            _player.Start();

            Intent i = new Intent(this, typeof(UReports.ReportATP));
            StartActivity(i);
        }

        /// <summary>
        /// Choosing Planned hides the comment section, but text already typed there stays and is
        /// still saved as Reason_For_Deviation.
        /// </summary>
        private void Radio_Planned_Click(object sender, EventArgs e)
        {
            Linearsave_DeviationalComment.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows the reason field. Save does not require it to be filled when Deviational is
        /// checked.
        /// </summary>
        private void Radio_Deviational_Click(object sender, EventArgs e)
        {
            Linearsave_DeviationalComment.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Floating-label behaviour shared by all fields below. On focus the label appears in the
        /// focus color and the hint is cleared so the two texts do not overlap. On blur an empty
        /// field hides the label and restores its hint, while a filled field keeps the label in the
        /// resting color.
        /// </summary>
        private void Txt_DeviationalComment_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_DeviationalComment.Visibility = ViewStates.Visible;
                lbl_DeviationalComment.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_DeviationalComment.Hint = "";
            }
            else
            {
                // Empty or null text counts as unfilled, so the hint string set here must match
                // the layout's original hint to look unchanged.
                if (txt_DeviationalComment.Text == "" || txt_DeviationalComment.Text == null)
                {
                    lbl_DeviationalComment.Visibility = ViewStates.Invisible;
                    txt_DeviationalComment.Hint = "Reason for Deviation";
                }
                else if (txt_DeviationalComment.Text != "" || txt_DeviationalComment.Text != null)
                {
                    // This branch runs whenever the field holds text, because the first condition
                    // already caught the empty case.
                    lbl_DeviationalComment.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap shows the same state as gaining focus, covering a tap on a field that is already
        /// focused.
        /// </summary>
        private void Txt_DeviationalComment_Click(object sender, EventArgs e)
        {
            lbl_DeviationalComment.Visibility = ViewStates.Visible;
            lbl_DeviationalComment.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_DeviationalComment.Hint = "";
        }

        /// <summary>
        /// Same floating-label pattern; the restored hint for this field is "Official km".
        /// </summary>
        private void Txt_Officialkm_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Officialkm.Visibility = ViewStates.Visible;
                lbl_Officialkm.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_Officialkm.Hint = "";
            }
            else
            {
                // An empty field returns to hint mode, so the label disappears again.
                if (txt_Officialkm.Text == "" || txt_Officialkm.Text == null)
                {
                    lbl_Officialkm.Visibility = ViewStates.Invisible;
                    txt_Officialkm.Hint = "Official km";
                }
                else if (txt_Officialkm.Text != "" || txt_Officialkm.Text != null)
                {
                    lbl_Officialkm.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap mirrors the focus-gained branch above.
        /// </summary>
        private void Txt_Officialkm_Click(object sender, EventArgs e)
        {
            lbl_Officialkm.Visibility = ViewStates.Visible;
            lbl_Officialkm.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_Officialkm.Hint = "";
        }

        /// <summary>
        /// Same pattern for personal distance; the hint restored on an empty blur is "Personal km".
        /// </summary>
        private void Txt_Personalkm_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Personalkm.Visibility = ViewStates.Visible;
                lbl_Personalkm.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_Personalkm.Hint = "";
            }
            else
            {
                // Only the empty check decides between hint mode and resting label.
                if (txt_Personalkm.Text == "" || txt_Personalkm.Text == null)
                {
                    lbl_Personalkm.Visibility = ViewStates.Invisible;
                    txt_Personalkm.Hint = "Personal km";
                }
                else if (txt_Personalkm.Text != "" || txt_Personalkm.Text != null)
                {
                    lbl_Personalkm.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap shows the label in the focus color and clears the hint.
        /// </summary>
        private void Txt_Personalkm_Click(object sender, EventArgs e)
        {
            lbl_Personalkm.Visibility = ViewStates.Visible;
            lbl_Personalkm.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_Personalkm.Hint = "";
        }

        /// <summary>
        /// Same pattern for the closing odometer field; the restored hint is "Close km".
        /// </summary>
        private void Txt_Closekm_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Closekm.Visibility = ViewStates.Visible;
                lbl_Closekm.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_Closekm.Hint = "";
            }
            else
            {
                // Whitespace-only text counts as filled here, even though save trims it to empty.
                if (txt_Closekm.Text == "" || txt_Closekm.Text == null)
                {
                    lbl_Closekm.Visibility = ViewStates.Invisible;
                    txt_Closekm.Hint = "Close km";
                }
                else if (txt_Closekm.Text != "" || txt_Closekm.Text != null)
                {
                    lbl_Closekm.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap mirrors the focus-gained branch.
        /// </summary>
        private void Txt_Closekm_Click(object sender, EventArgs e)
        {
            lbl_Closekm.Visibility = ViewStates.Visible;
            lbl_Closekm.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_Closekm.Hint = "";
        }

        /// <summary>
        /// Same pattern for the opening odometer field; the restored hint is "Open km".
        /// </summary>
        private void Txt_Openkm_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Openkm.Visibility = ViewStates.Visible;
                lbl_Openkm.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_Openkm.Hint = "";
            }
            else
            {
                // An empty field hides the label and brings back the hint.
                if (txt_Openkm.Text == "" || txt_Openkm.Text == null)
                {
                    lbl_Openkm.Visibility = ViewStates.Invisible;
                    txt_Openkm.Hint = "Open km";
                }
                else if (txt_Openkm.Text != "" || txt_Openkm.Text != null)
                {
                    lbl_Openkm.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap mirrors the focus-gained branch.
        /// </summary>
        private void Txt_Openkm_Click(object sender, EventArgs e)
        {
            lbl_Openkm.Visibility = ViewStates.Visible;
            lbl_Openkm.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_Openkm.Hint = "";
        }

        /// <summary>
        /// Same pattern for the night-stay count; the restored hint is "No of day(s) for Night
        /// Stay".
        /// </summary>
        private void Txt_NightStay_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_NightStay.Visibility = ViewStates.Visible;
                lbl_NightStay.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_NightStay.Hint = "";
            }
            else
            {
                // An empty field returns to hint mode.
                if (txt_NightStay.Text == "" || txt_NightStay.Text == null)
                {
                    lbl_NightStay.Visibility = ViewStates.Invisible;
                    txt_NightStay.Hint = "No of day(s) for Night Stay";
                }
                else if (txt_NightStay.Text != "" || txt_NightStay.Text != null)
                {
                    lbl_NightStay.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap mirrors the focus-gained branch.
        /// </summary>
        private void Txt_NightStay_Click(object sender, EventArgs e)
        {
            lbl_NightStay.Visibility = ViewStates.Visible;
            lbl_NightStay.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_NightStay.Hint = "";
        }

        /// <summary>
        /// Same pattern for the retailer meeting count; the restored hint is "No of Retailers
        /// Meeting".
        /// </summary>
        private void Txt_RetailerMeeting_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_RetailerMeeting.Visibility = ViewStates.Visible;
                lbl_RetailerMeeting.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_RetailerMeeting.Hint = "";
            }
            else
            {
                // An empty field returns to hint mode.
                if (txt_RetailerMeeting.Text == "" || txt_RetailerMeeting.Text == null)
                {
                    lbl_RetailerMeeting.Visibility = ViewStates.Invisible;
                    txt_RetailerMeeting.Hint = "No of Retailers Meeting";
                }
                else if (txt_RetailerMeeting.Text != "" || txt_RetailerMeeting.Text != null)
                {
                    lbl_RetailerMeeting.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap mirrors the focus-gained branch.
        /// </summary>
        private void Txt_RetailerMeeting_Click(object sender, EventArgs e)
        {
            lbl_RetailerMeeting.Visibility = ViewStates.Visible;
            lbl_RetailerMeeting.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_RetailerMeeting.Hint = "";
        }

        /// <summary>
        /// Same pattern for the farmer meeting count; the restored hint is "No of Farmers Meeting".
        /// </summary>
        private void Txt_FarmerMeeting_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_FarmerMeeting.Visibility = ViewStates.Visible;
                lbl_FarmerMeeting.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_FarmerMeeting.Hint = "";
            }
            else
            {
                // An empty field returns to hint mode.
                if (txt_FarmerMeeting.Text == "" || txt_FarmerMeeting.Text == null)
                {
                    lbl_FarmerMeeting.Visibility = ViewStates.Invisible;
                    txt_FarmerMeeting.Hint = "No of Farmers Meeting";
                }
                else if (txt_FarmerMeeting.Text != "" || txt_FarmerMeeting.Text != null)
                {
                    lbl_FarmerMeeting.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap mirrors the focus-gained branch.
        /// </summary>
        private void Txt_FarmerMeeting_Click(object sender, EventArgs e)
        {
            lbl_FarmerMeeting.Visibility = ViewStates.Visible;
            lbl_FarmerMeeting.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_FarmerMeeting.Hint = "";
        }

        /// <summary>
        /// Same pattern for demo follow-ups; the restored hint is "No of Demo Follow Up".
        /// </summary>
        private void Txt_FollowUp_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_FollowUp.Visibility = ViewStates.Visible;
                lbl_FollowUp.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_FollowUp.Hint = "";
            }
            else
            {
                // An empty field returns to hint mode.
                if (txt_FollowUp.Text == "" || txt_FollowUp.Text == null)
                {
                    lbl_FollowUp.Visibility = ViewStates.Invisible;
                    txt_FollowUp.Hint = "No of Demo Follow Up";
                }
                else if (txt_FollowUp.Text != "" || txt_FollowUp.Text != null)
                {
                    lbl_FollowUp.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap mirrors the focus-gained branch.
        /// </summary>
        private void Txt_FollowUp_Click(object sender, EventArgs e)
        {
            lbl_FollowUp.Visibility = ViewStates.Visible;
            lbl_FollowUp.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_FollowUp.Hint = "";
        }

        /// <summary>
        /// Same pattern for the retailer count; the restored hint is "No of Retailer".
        /// </summary>
        private void Txt_Retailer_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Retailer.Visibility = ViewStates.Visible;
                lbl_Retailer.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_Retailer.Hint = "";
            }
            else
            {
                // An empty field returns to hint mode.
                if (txt_Retailer.Text == "" || txt_Retailer.Text == null)
                {
                    lbl_Retailer.Visibility = ViewStates.Invisible;
                    txt_Retailer.Hint = "No of Retailer";
                }
                else if (txt_Retailer.Text != "" || txt_Retailer.Text != null)
                {
                    lbl_Retailer.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap mirrors the focus-gained branch.
        /// </summary>
        private void Txt_Retailer_Click(object sender, EventArgs e)
        {
            lbl_Retailer.Visibility = ViewStates.Visible;
            lbl_Retailer.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_Retailer.Hint = "";
        }

        /// <summary>
        /// Same pattern for the distributor count; the restored hint is "No of Distributor".
        /// </summary>
        private void Txt_Distributor_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Distributor.Visibility = ViewStates.Visible;
                lbl_Distributor.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_Distributor.Hint = "";
            }
            else
            {
                // An empty field returns to hint mode.
                if (txt_Distributor.Text == "" || txt_Distributor.Text == null)
                {
                    lbl_Distributor.Visibility = ViewStates.Invisible;
                    txt_Distributor.Hint = "No of Distributor";
                }
                else if (txt_Distributor.Text != "" || txt_Distributor.Text != null)
                {
                    lbl_Distributor.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// A tap mirrors the focus-gained branch.
        /// </summary>
        private void Txt_Distributor_Click(object sender, EventArgs e)
        {
            lbl_Distributor.Visibility = ViewStates.Visible;
            lbl_Distributor.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_Distributor.Hint = "";
        }

        /// <summary>
        /// Same pattern for call points, the one text field that save requires; its hint is "Call
        /// Points".
        /// </summary>
        private void Txt_CallPoints_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_CallPoints.Visibility = ViewStates.Visible;
                lbl_CallPoints.SetTextColor(Color.ParseColor("#01b9f5"));
                txt_CallPoints.Hint = "";
            }
            else
            {
                // An empty field returns to hint mode.
                if (txt_CallPoints.Text == "" || txt_CallPoints.Text == null)
                {
                    lbl_CallPoints.Visibility = ViewStates.Invisible;
                    txt_CallPoints.Hint = "Call Points";
                }
                else if (txt_CallPoints.Text != "" || txt_CallPoints.Text != null)
                {
                    lbl_CallPoints.SetTextColor(Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// Tap handler for call points, wired in OnCreate alongside the focus handler.
        /// </summary>
        private void Edit_txt_CallPoints(object sender, EventArgs e)
        {
            lbl_CallPoints.Visibility = ViewStates.Visible;
            lbl_CallPoints.SetTextColor(Color.ParseColor("#01b9f5"));
            txt_CallPoints.Hint = "";
        }
        /// <summary>
        /// Validates the form, builds the record on the UI thread, then saves it on a worker
        /// thread. Every outcome hides the progress dialog, and only success leaves this screen.
        /// </summary>
        private void Btn_Save_Click(object sender, EventArgs e)
        {

            // Only call points and the radio choice are required. The date and every other field
            // may be empty and are sent as empty strings.
            if (txt_CallPoints.Text == "" || txt_CallPoints.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
            }
            else if ((radio_Planned.Checked == false) && (radio_Deviational.Checked == false))
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
            }
            else
            {
                // Location is requested only while both global coordinates still hold the text
                // "0". Updates arrive asynchronously, so this save still uses the values read just
                // below.
                if (((GlobalApp)this.Application).Lat == "0" && ((GlobalApp)this.Application).Long == "0")
                {
                    get_Location();
                }
                ATPDTO obj_ATPDTO = null;
                obj_ATPDTO = new ATPDTO();

                //GPS and Date Time
                obj_ATPDTO.Latitude = ((GlobalApp)this.Application).Lat;
                obj_ATPDTO.Longitude = ((GlobalApp)this.Application).Long;

                // ATP_Date is the picker's text in dd/MM/yyyy form, or whatever the view held if
                // no date was picked.
                obj_ATPDTO.ATP_Date = txtViewDate.Text.Trim();
                obj_ATPDTO.Call_Points = txt_CallPoints.Text.Trim();
                obj_ATPDTO.Distributor = txt_Distributor.Text.Trim();
                obj_ATPDTO.Retailer = txt_Retailer.Text.Trim();
                obj_ATPDTO.Demo_Follow = txt_FollowUp.Text.Trim();

                obj_ATPDTO.Farmer_Meetings = txt_FarmerMeeting.Text.Trim();
                obj_ATPDTO.Retailer_Meetings = txt_RetailerMeeting.Text.Trim();
                obj_ATPDTO.Night_Stay = txt_NightStay.Text.Trim();
                obj_ATPDTO.Opening_Km = txt_Openkm.Text.Trim();
                obj_ATPDTO.Closing_Km = txt_Closekm.Text.Trim();
                obj_ATPDTO.Personel_Km = txt_Personalkm.Text.Trim();
                obj_ATPDTO.Official_Km = txt_Officialkm.Text.Trim();

                obj_ATPDTO.Reason_For_Deviation = txt_DeviationalComment.Text.Trim();
                // Created_By is the logged-in person's id held in GlobalApp.
                obj_ATPDTO.Created_By = ((GlobalApp)this.Application).Person_Id;

                // Atp_Type takes the radio button's displayed label, so changing that label in the
                // layout changes the stored value.
                if (radio_Planned.Checked)
                {
                    obj_ATPDTO.Atp_Type = radio_Planned.Text.Trim();
                }
                else if (radio_Deviational.Checked)
                {
                    obj_ATPDTO.Atp_Type = radio_Deviational.Text.Trim();
                }

                try
                {
                    Geocoder geocoder = new Geocoder(this);
                    // Uses the global coordinates saved above, so a fix from an earlier screen
                    // counts too. The text was produced by ToString under the same culture, so it
                    // parses back.
                    obj_ATPDTO.GPSAddress = BitmapHelpers.get_Address_From_Locton(double.Parse(obj_ATPDTO.Latitude), double.Parse(obj_ATPDTO.Longitude), geocoder);

                }
                catch
                {
                    // Any failure while parsing or geocoding, including no geocoder result, leaves
                    // the address empty and does not block the save.
                    obj_ATPDTO.GPSAddress = "";
                }

                // The dialog is indeterminate and is hidden on every branch of the worker thread.
                ProgressDialog progress = ProgressDialog.Show(this, "Please wait...", "While We Save ATP Details...", true);
                // A plain thread keeps the service call and the database write off the UI thread.
                // View and dialog work inside it is posted with RunOnUiThread.
                new Thread(new ThreadStart(delegate
                {
                    // The global mode flag, not a live connectivity check, decides between server
                    // and offline storage.
                    if (DetectNetwork())
                    {
                        // result starts at -1 so that a call which never assigns it is treated as
                        // an error.
                        Boolean resultSpecified = true; int result = -1;
                        Service service = new Service();
                        // The whole DTO is serialized with Newtonsoft.Json and sent as one JSON
                        // string.
                        String JSON_Value = JsonConvert.SerializeObject(obj_ATPDTO);
                        // A failed call (no network, service down) counts as -1 too.
                        try { service.SaveATP(JSON_Value, out result, out resultSpecified); }
                        catch (System.Net.WebException) { result = -1; }
                        // Outcome codes: -1 is a communication error and any value above 0 is
                        // success. Anything else, for example 0 or -5, falls to the unspecified
                        // error branch.
                        if (result == -1) //Error
                        {
                            RunOnUiThread(() => progress.Hide());
                            AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Communicate With Service...!!!",
                                       MaskType.Clear, TimeSpan.FromSeconds(4), null, null);

                        }
                        else if (result > 0) // Success
                        {
                            // The dialog is hidden before navigating so it is not left attached to
                            // a finishing activity.
                            RunOnUiThread(() => progress.Hide());
                            Intent intent = new Intent(this, typeof(DashboardActivity));
                            // ClearTop returns to the existing dashboard instance and removes
                            // screens stacked above it.
                            intent.SetFlags(ActivityFlags.ClearTop);
                            // The dashboard reads the DisplayMSG extra to show the outcome text.
                            intent.PutExtra("DisplayMSG", "ATP Details Saved Successfully!!!");
                            StartActivity(intent);
                            // Finish closes this form so Back does not return to an already saved
                            // record.
                            Finish();
                        }
                        else //Unspecified Error
                        {
                            RunOnUiThread(() => progress.Hide());
                            AndHUD.Shared.ShowErrorWithStatus(this, "Unspecified Error!!!",
                                      MaskType.Clear, TimeSpan.FromSeconds(4), null, null);
                        }
                    }
                    else
                    {
                        DbHelper obj_DbHelper;
                        // Offline path: the record goes to the local table through DbHelper,
                        // presumably for later upload; the return value alone decides success.
                        obj_DbHelper = new DbHelper(this);

                        if (obj_DbHelper.Save_TBL_ATO(obj_ATPDTO)==true)
                        {
                            RunOnUiThread(() => progress.Hide());
                            Intent intent = new Intent(this, typeof(DashboardActivity));
                            intent.SetFlags(ActivityFlags.ClearTop);
                            // The message differs from the online one so the user can tell the
                            // record was stored only on the device.
                            intent.PutExtra("DisplayMSG", "ATP Details Saved Successfully Offline!!!");
                            StartActivity(intent);
                            Finish();
                            
                        }
                        else
                        {
                            // On failure the form stays open with its values, so the user can try
                            // again.
                            RunOnUiThread(() => progress.Hide());
                            AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Save ATP Details!!!",
                                      MaskType.Clear, TimeSpan.FromSeconds(4), null, null);
                            
                        }
                    }
                })).Start();


            }
        }

        /// <summary>
        /// Shows the date label in the resting color straight away, since the field will hold a
        /// value once a date is chosen, then opens the picker.
        /// </summary>
        void DateSelect_OnClick(object sender, EventArgs eventArgs)
        {
            lbl_SelectDate.Visibility = ViewStates.Visible;
            lbl_SelectDate.SetTextColor(Color.ParseColor("#6d6969"));

            DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
            {
                // Writes day and month as two digits and the year as four, day first, which is the
                // format later sent as ATP_Date.
                _dateDisplay.Text = time.Date.ToString("dd/MM/yyyy");
            });
            // Shown with the activity's FragmentManager and the fragment's own TAG.
            frag.Show(FragmentManager, DatePickerFragment.TAG);
        }

        /// <summary>
        /// Returns the app-wide server-save flag; false sends saves to the local database.
        /// </summary>
        public Boolean DetectNetwork()
        {
            return ((GlobalApp)this.Application).dataSaveModeOnServer;

        }

        #region GPS
        /// <summary>
        /// Each fix overwrites both the local strings and the global Lat and Long. ToString uses
        /// the current culture, the same one double.Parse uses in Btn_Save_Click.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            Lattitude = location.Latitude.ToString();
            ((GlobalApp)this.Application).Lat= Lattitude;
            Longitude = location.Longitude.ToString();
            ((GlobalApp)this.Application).Long= Longitude;
        }

        /// <summary>
        /// Provider on/off changes are ignored; get_Location is rerun only from the save path.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {

        }

        /// <summary>
        /// Nothing is re-registered when a provider comes back on.
        /// </summary>
        public void OnProviderEnabled(string provider)
        {

        }

        /// <summary>
        /// Status changes are ignored; only OnLocationChanged affects saved data.
        /// </summary>
        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {

        }

        #endregion
    }
}
