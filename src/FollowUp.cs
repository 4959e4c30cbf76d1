/*
 * Runs the screen that records a follow-up visit for one farmer's demo. On start it binds and
 * styles the views, then one background thread reads ten option lists from the local database into
 * spinners and finally opens a dialog that asks for a mobile number. The number is looked up
 * either through the web service or in the local database, depending on the app-wide flag read by
 * DetectNetwork. The lookup fills the read-only farmer fields and Tbl_Farmer_Id, and the spinner
 * handlers turn each chosen position into an id kept in a field. Save gathers those ids, the
 * comments and the coordinates held in GlobalApp, sends them to the service or the local database
 * the same flag picks, and then returns to the dashboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
 
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Provider;
using Android.Graphics;

using Android.Locations;
using Android.Telephony;
using System.Threading;
using Newtonsoft.Json;

namespace QuateNo
{
    /// <summary>
    /// ParentActivity gives the up button a target of DashboardActivity. Listing Orientation and
    /// ScreenSize in ConfigurationChanges means a rotation does not recreate the activity, so the
    /// ids, lists and farmer data held in fields survive it, and worker threads still update the
    /// live views.
    /// </summary>
    [Activity(Label = "QuateNo", ParentActivity = typeof(DashboardActivity), ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class FollowUp : Activity, Android.Locations.ILocationListener
    {
        /// <summary>
        /// The name, mobile, block, state, district and panchayat boxes are disabled in OnCreate
        /// and only filled by the farmer lookup. The four comment boxes are typed by the user and
        /// read, trimmed, by Save. txtViewDate shows the date chosen in the picker.
        /// </summary>
        private EditText txt_Name, txt_Mobile, txt_Block, txt_Panchayat, txtViewDate, txt_State, txt_District, txt_Comments, txt_CommentsVegetative, txt_CommentsFlowring, txt_FinalComments;
        /// <summary>
        /// spinner_State and spinner_District are filled from the service with no placeholder
        /// entry. The other ten are filled from the local database, and each has "----Select----"
        /// at position 0.
        /// </summary>
        private Spinner spinner_State, spinner_District, spinner_GerminationDenoFollowUp, spinner_DemoVegetative, spinner_Flowring, spinner_YieldIncrease, spinner_RootGrowth,
                        spinner_Irrigation, spinner_Pesticide, spinner_Labor, spinner_StemGirth, spinner_QualityTaste;
        private Button _dateSelectButton, btn_Save, Btn_Mobile;
        /// <summary>
        /// Floating labels for the comment boxes and the date. They stay invisible until their
        /// field is used and are hidden again when a comment box is left empty.
        /// </summary>
        private TextView _dateDisplay, lbl_SelectDate, lbl_Comments, lbl_CommentsVegetative, lbl_CommentsFlowring, lbl_FinalComments;
        /// <summary>
        /// Option rows behind the ten follow-up spinners. Because of the placeholder, row i of a
        /// list sits at spinner position i + 1. A list set to null after a failed read makes its
        /// handler leave the id unchanged.
        /// </summary>
        private List<FollowUpDTO> Obj_GerminationDTO, Obj_VegetableDTO, Obj_FlowringDTO, Obj_YieldDTO, Obj_RootDTO, Obj_IrrigationDTO, Obj_PesticideDTO, Obj_LaborDTO, Obj_StemDTO, Obj_QualityTestDTO;
        /// <summary>
        /// State and district rows from the service. Spinner position p maps straight to row p,
        /// because these spinners have no placeholder.
        /// </summary>
        private List<CreateFormerDTO> obj_stateDTO, obj_districtDTO;
        /// <summary>
        /// Rows returned by the farmer lookup. On the service path only row 0 is used. On the local
        /// path every row is written to the fields in turn.
        /// </summary>
        private List<FollowUpDTO> Obj_FollowUp_Detail;
        /// <summary>
        /// Ids picked in the spinners and copied into the saved record. The follow-up ids are 0
        /// while the placeholder is chosen, and they keep their last value if the selection cannot
        /// be matched to a row.
        /// </summary>
        private int _stateid, _districtid, M_Follow_Up_Germination_Id, M_Follow_Up_Vegetative_Id, M_Follow_Up_Flowering_And_Fruiting_Id, M_Follow_Up_Yield_Increase_Id, M_Follow_Up_Root_Growth_Id,
                        M_Follow_Up_Irrigation_Id, M_Follow_Up_Pesticide_Id, M_Irrigation_Type_Id, M_Follow_Up_Labor_Id, M_Follow_Up_Stem_Girth_Id, M_Follow_Up_Qualtity_And_Tast_Id;


        /// <summary>
        /// Assigned only by get_Location. It stays null if that method never ran, and OnDestroy
        /// allows for that.
        /// </summary>
        private LocationManager locMgr;
        /// <summary>
        /// Set as text by OnLocationChanged and parsed back to double in Save for the address
        /// lookup. They stay null until this activity receives a fix.
        /// </summary>
        private string Lattitude, Longitude;
        /// <summary>
        /// Stays 0 until a lookup succeeds. Save refuses to run while it is 0, so the record can
        /// never be sent without a farmer.
        /// </summary>
        int Tbl_Farmer_Id;


        /// <summary>
        /// Views are bound and wired before Load_Spinner_Data starts, because its worker thread
        /// posts adapters to spinner fields and then opens the mobile dialog. Both need every field
        /// assigned first.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // requestFeature has to come before SetContentView. Android rejects a feature request
            // once content has been added to the window.
            Window.RequestFeature(WindowFeatures.NoTitle);
            // Every FindViewById below depends on this layout being inflated first. Otherwise they
            // return null and the property sets that follow would throw.
            this.SetContentView(Resource.Layout.FollowUp);


            // The comment labels start hidden. The focus and click handlers below show them once
            // their field is in use.
            lbl_Comments = FindViewById<TextView>(Resource.Id.lbl_Comments);
            lbl_Comments.Visibility = ViewStates.Invisible;

            lbl_CommentsVegetative = FindViewById<TextView>(Resource.Id.lbl_CommentsVegetative);
            lbl_CommentsVegetative.Visibility = ViewStates.Invisible;

            lbl_CommentsFlowring = FindViewById<TextView>(Resource.Id.lbl_CommentsFlowring);
            lbl_CommentsFlowring.Visibility = ViewStates.Invisible;

            lbl_FinalComments = FindViewById<TextView>(Resource.Id.lbl_FinalComments);
            lbl_FinalComments.Visibility = ViewStates.Invisible;


            // The farmer detail boxes are disabled so only the lookup in OnDialogClosed can change
            // what they show.
            txt_Name = FindViewById<EditText>(Resource.Id.txt_Name);
            txt_Name.Enabled = false;

            txt_Mobile = FindViewById<EditText>(Resource.Id.txt_Mobile);
            txt_Mobile.Enabled = false;

            txt_Block = FindViewById<EditText>(Resource.Id.txt_Block);
            txt_Block.Enabled = false;

            txt_State = FindViewById<EditText>(Resource.Id.txt_State);
            txt_State.Enabled = false;

            txt_District = FindViewById<EditText>(Resource.Id.txt_District);
            txt_District.Enabled = false;

            txt_Panchayat = FindViewById<EditText>(Resource.Id.txt_Panchayat);
            txt_Panchayat.Enabled = false;


            // Each comment box gets a click handler and a focus handler that apply the same
            // highlighted-label state. A tap on a box that already has focus produces a click but
            // no focus change, so both are needed.
            txt_Comments = FindViewById<EditText>(Resource.Id.txt_Comments);
            txt_Comments.Click += Txt_Comments_Click;
            txt_Comments.FocusChange += Txt_Comments_FocusChange;


            txt_CommentsVegetative = FindViewById<EditText>(Resource.Id.txt_CommentsVegetative);
            txt_CommentsVegetative.Click += Txt_CommentsVegetative_Click;
            txt_CommentsVegetative.FocusChange += Txt_CommentsVegetative_FocusChange;


            txt_CommentsFlowring = FindViewById<EditText>(Resource.Id.txt_CommentsFlowring);
            txt_CommentsFlowring.Click += Txt_CommentsFlowring_Click;
            txt_CommentsFlowring.FocusChange += Txt_CommentsFlowring_FocusChange;


            txt_FinalComments = FindViewById<EditText>(Resource.Id.txt_FinalComments);
            txt_FinalComments.Click += Txt_FinalComments_Click;
            txt_FinalComments.FocusChange += Txt_FinalComments_FocusChange;


            // Turning off focus, including in touch mode, stops the keyboard from opening. A tap
            // then reaches the Click handler at the end of OnCreate, which opens the date picker.
            txtViewDate = FindViewById<EditText>(Resource.Id.txtViewDate);
            txtViewDate.Focusable = false;
            txtViewDate.Clickable = true;
            txtViewDate.LongClickable = false;
            txtViewDate.FocusableInTouchMode = false;

            // The state and district spinners get their adapters from Load_State_Spinner and
            // Load_District_Spinner. The ten follow-up spinners below get theirs from
            // Load_Spinner_Data.
            spinner_State = FindViewById<Spinner>(Resource.Id.spinner_State);
            spinner_District = FindViewById<Spinner>(Resource.Id.spinner_District);

            spinner_GerminationDenoFollowUp = FindViewById<Spinner>(Resource.Id.spinner_GerminationDenoFollowUp);
            spinner_DemoVegetative = FindViewById<Spinner>(Resource.Id.spinner_DemoVegetative);
            spinner_Flowring = FindViewById<Spinner>(Resource.Id.spinner_Flowring);
            spinner_YieldIncrease = FindViewById<Spinner>(Resource.Id.spinner_YieldIncrease);
            spinner_RootGrowth = FindViewById<Spinner>(Resource.Id.spinner_RootGrowth);
            spinner_Irrigation = FindViewById<Spinner>(Resource.Id.spinner_Irrigation);
            spinner_Pesticide = FindViewById<Spinner>(Resource.Id.spinner_Pesticide);

            spinner_Labor = FindViewById<Spinner>(Resource.Id.spinner_Labor);
            spinner_StemGirth = FindViewById<Spinner>(Resource.Id.spinner_StemGirth);
            spinner_QualityTaste = FindViewById<Spinner>(Resource.Id.spinner_QualityTaste);

            btn_Save = FindViewById<Button>(Resource.Id.btn_Save);
            Btn_Mobile = FindViewById<Button>(Resource.Id.Btn_Mobile);


            // The date label is shown, in grey, the first time the picker is opened.
            lbl_SelectDate = FindViewById<TextView>(Resource.Id.lbl_SelectDate);
            lbl_SelectDate.Visibility = ViewStates.Invisible;


            // SrcIn replaces every colour in the background drawable with black and keeps its
            // alpha. This gives each field a black underline whatever the theme colour is.
            txt_Name.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_Mobile.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_Block.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_Panchayat.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);

            txtViewDate.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);

            txt_State.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_District.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);

            txt_Comments.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_CommentsVegetative.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_CommentsFlowring.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);
            txt_FinalComments.Background.SetColorFilter(Color.Black, PorterDuff.Mode.SrcIn);


            // _dateDisplay is found by the same resource id as txtViewDate, so it is the same view
            // and the picker callback writes straight into it.
            txtViewDate.Click += DateSelect_OnClick;
            _dateDisplay = FindViewById<TextView>(Resource.Id.txtViewDate);


            // Starts the worker that fills the ten follow-up spinners. The worker itself opens the
            // mobile-number dialog when it finishes, so the lookup begins only after the lists are
            // ready.
            Load_Spinner_Data();

            btn_Save.Click += Btn_Save_Click;
            // Btn_Mobile lets the user open the number dialog again and load a different farmer.
            Btn_Mobile.Click += Btn_Mobile_Click;
        }


        /// <summary>
        /// Registers this activity for location updates, which later arrive in OnLocationChanged.
        /// When GPS is missing or off, it first shows a dialog offering the location settings. That
        /// dialog does not block, so the registration steps below run right away. Then it requests
        /// GPS updates, or network updates if only that provider is on, or shows a toast. Last, it
        /// also registers with the best enabled provider for medium accuracy and power.
        /// </summary>
        private void get_Location()
        {
            locMgr = GetSystemService(Context.LocationService) as LocationManager;
            if (locMgr.AllProviders.Contains(LocationManager.GpsProvider) && locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {

            }
            else
            {
                // OK opens the system location settings with request code 0. Cancel only repeats
                // the message as a toast. Either way the dialog closes and this activity carries
                // on.
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                Android.App.AlertDialog dialog = alert.Create();
                dialog.SetTitle("Internet");
                dialog.SetMessage("Please Switch On Your GPS!!");
                dialog.SetButton("OK", (s, ev) =>
                {
                    Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                    StartActivityForResult(intent, 0);
                });
                dialog.SetButton2("Cancel", (s, ev) =>
                {
                    Toast.MakeText(this, "Please Switch On Your GPS!!", ToastLength.Short).Show();
                });
                dialog.Show();
            }

            var telephonyManager = (TelephonyManager)GetSystemService(Context.TelephonyService);

            locMgr = GetSystemService(Context.LocationService) as LocationManager;
            if (locMgr.AllProviders.Contains(LocationManager.GpsProvider) && locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                // GPS updates are asked for no more than every 2000 ms, and only after a move of
                // at least 1 metre.
                locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 2000, 1, this);
            }
            else if (locMgr.AllProviders.Contains(LocationManager.NetworkProvider) && locMgr.IsProviderEnabled(LocationManager.NetworkProvider))
            {
                // The network provider is the fallback. It uses the same 1 metre distance but a
                // 4000 ms minimum interval.
                locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 4000, 1, this);
            }
            else
            {
                Toast.MakeText(this, "The Network Provider does not exist or is not enabled!", ToastLength.Long).Show();
            }


            // Medium accuracy and medium power let GetBestProvider choose among whatever providers
            // the device has, not just GPS or network.
            Criteria locationCriteria = new Criteria();
            locationCriteria.Accuracy = Accuracy.Medium;
            locationCriteria.PowerRequirement = Power.Medium;
            // Passing true limits the choice to enabled providers. If none is enabled the result
            // is null and this extra registration is skipped.
            string locationProvider = locMgr.GetBestProvider(locationCriteria, true);
            if (locationProvider != null)
                locMgr.RequestLocationUpdates(locationProvider, 2000, 1, this);
        }


        /// <summary>
        /// The null-conditional call covers the case where no save ever called get_Location, which
        /// leaves locMgr null.
        /// </summary>
        protected override void OnDestroy()
        {
            // The location updates requested on save stop when this screen is finished.
            locMgr?.RemoveUpdates(this);
            base.OnDestroy();
        }



        /// <summary>
        /// Three states. While focused, the label shows in highlight blue and the hint is cleared,
        /// so the label takes the hint's place. On losing focus with an empty box, the label hides
        /// and the hint returns. On losing focus with text, the label stays and turns grey. The
        /// second branch already catches empty text, so the third runs only when text is present.
        /// </summary>
        void Txt_FinalComments_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_FinalComments.Visibility = ViewStates.Visible;
                lbl_FinalComments.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_FinalComments.Hint = "";
            }
            else if (txt_FinalComments.Text == "" || txt_FinalComments.Text == null)
            {
                lbl_FinalComments.Visibility = ViewStates.Invisible;
                txt_FinalComments.Hint = "Final Comments";
            }
            else if (txt_FinalComments.Text != "" || txt_FinalComments.Text != null)
            {
                lbl_FinalComments.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
            }

        }


        /// <summary>
        /// A tap on a box that already has focus raises no focus change, so this repeats the
        /// focused state: visible blue label and no hint.
        /// </summary>
        void Txt_FinalComments_Click(object sender, EventArgs e)
        {
            lbl_FinalComments.Visibility = ViewStates.Visible;
            lbl_FinalComments.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_FinalComments.Hint = "";
        }


        /// <summary>
        /// Uses the same three-state label logic as the final comments box. Here the restored hint
        /// is "Flowering &amp; Fruiting Comments".
        /// </summary>
        void Txt_CommentsFlowring_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_CommentsFlowring.Visibility = ViewStates.Visible;
                lbl_CommentsFlowring.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_CommentsFlowring.Hint = "";
            }
            else if (txt_CommentsFlowring.Text == "" || txt_CommentsFlowring.Text == null)
            {
                lbl_CommentsFlowring.Visibility = ViewStates.Invisible;
                txt_CommentsFlowring.Hint = "Flowering & Fruiting Comments";
            }
            else if (txt_CommentsFlowring.Text != "" || txt_CommentsFlowring.Text != null)
            {
                lbl_CommentsFlowring.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
            }

        }


        /// <summary>
        /// Sets the focused look when the flowering box is tapped while it already holds focus.
        /// </summary>
        void Txt_CommentsFlowring_Click(object sender, EventArgs e)
        {
            lbl_CommentsFlowring.Visibility = ViewStates.Visible;
            lbl_CommentsFlowring.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_CommentsFlowring.Hint = "";
        }


        /// <summary>
        /// Uses the same label logic for the vegetative comments box. Leaving it empty brings back
        /// the "Vegetative Comments" hint.
        /// </summary>
        void Txt_CommentsVegetative_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_CommentsVegetative.Visibility = ViewStates.Visible;
                lbl_CommentsVegetative.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_CommentsVegetative.Hint = "";
            }
            else if (txt_CommentsVegetative.Text == "" || txt_CommentsVegetative.Text == null)
            {
                lbl_CommentsVegetative.Visibility = ViewStates.Invisible;
                txt_CommentsVegetative.Hint = "Vegetative Comments";
            }
            else if (txt_CommentsVegetative.Text != "" || txt_CommentsVegetative.Text != null)
            {
                lbl_CommentsVegetative.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
            }

        }


        /// <summary>
        /// Sets the focused look when the vegetative box is tapped while it already has focus.
        /// </summary>
        void Txt_CommentsVegetative_Click(object sender, EventArgs e)
        {
            lbl_CommentsVegetative.Visibility = ViewStates.Visible;
            lbl_CommentsVegetative.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_CommentsVegetative.Hint = "";
        }


        /// <summary>
        /// Uses the same label logic for the germination comments box, whose empty-state hint is
        /// "Germination Comments".
        /// </summary>
        void Txt_Comments_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Comments.Visibility = ViewStates.Visible;
                lbl_Comments.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Comments.Hint = "";
            }
            else if (txt_Comments.Text == "" || txt_Comments.Text == null)
            {
                lbl_Comments.Visibility = ViewStates.Invisible;
                txt_Comments.Hint = "Germination Comments";
            }
            else if (txt_Comments.Text != "" || txt_Comments.Text != null)
            {
                lbl_Comments.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
            }

        }


        /// <summary>
        /// Sets the focused look when the germination box is tapped while it is already focused.
        /// </summary>
        void Txt_Comments_Click(object sender, EventArgs e)
        {
            lbl_Comments.Visibility = ViewStates.Visible;
            lbl_Comments.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Comments.Hint = "";
        }



        /// <summary>
        /// Opens a new mobile-number dialog. A successful lookup from it overwrites the farmer
        /// fields and Tbl_Farmer_Id, but the spinner choices and comments are kept.
        /// </summary>
        private void Btn_Mobile_Click(object sender, EventArgs e)
        {
            get_Farmer_Moblie();
        }


        /// <summary>
        /// Shows the grey date label, then opens the picker fragment. Its callback writes the
        /// chosen day into the date box as a two-digit day, a two-digit month and a four-digit
        /// year, separated by slashes. The time of day is dropped through time.Date.
        /// </summary>
        private void DateSelect_OnClick(object sender, EventArgs eventArgs)
        {
            lbl_SelectDate.Visibility = ViewStates.Visible;
            lbl_SelectDate.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));


            QuateNo.Resources.DatePickerFragment frag = QuateNo.Resources.DatePickerFragment.NewInstance(delegate (DateTime time)
            {
                _dateDisplay.Text = time.Date.ToString("dd/MM/yyyy");
            });
            frag.Show(FragmentManager, QuateNo.Resources.DatePickerFragment.TAG);
        }


        /// <summary>
        /// The last number returned by the dialog. The lookup thread reads it, so it must be set
        /// before that thread starts.
        /// </summary>
        private string _MobileNo = "";

        /// <summary>
        /// Each call makes a new DialogBoxActivity and subscribes OnDialogClosed to it, so one
        /// dialog never carries duplicate handlers. The dialog fragment is shown through its own
        /// transaction, trans. The entered number comes back later through DialogClosed, not as a
        /// return value.
        /// </summary>
        private void get_Farmer_Moblie()
        {
            var trans = FragmentManager.BeginTransaction();
            var trans1 = FragmentManager.BeginTransaction();
            DialogBoxActivity dialog = new DialogBoxActivity();

            dialog.DialogClosed += OnDialogClosed;

            dialog.Show(trans, "Bet Dialog");
            trans1.Commit();
        }

        /// <summary>
        /// Takes the number from the dialog and runs the farmer lookup on a worker thread behind a
        /// progress dialog. DetectNetwork picks the path. The service path deserializes JSON and
        /// uses the first row. The local path reads a cursor and writes every row to the fields.
        /// Either path shows "Unable To Load Data!!" when nothing usable comes back, and either
        /// leaves Tbl_Farmer_Id unchanged in that case.
        /// </summary>
        void OnDialogClosed(object sender, DialogEventArgs e)
        {
            _MobileNo = e.ReturnValue;

            ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "Loading Follow Up..", true);
            new Thread(new ThreadStart(delegate
            {
                // DetectNetwork only reads the app-wide save-mode flag. It does not check
                // connectivity, so a true value can still end in a WebException, which is handled
                // below.
                if (DetectNetwork())
                {
                    PRINELIA_App_Service.Service ws = new PRINELIA_App_Service.Service();
                    string _result = "";

                    List<string> strlst = new List<string>();
                    try
                    {
                        // A blocking web service call, which is why it runs on this worker thread
                        // and not on the UI thread.
                        _result = ws.Get_FollowUp_Detail(_MobileNo);
                    }
                    catch (System.Net.WebException)
                    {
                        // A network failure is turned into "-1", so it goes down the same failure
                        // branch as an empty reply.
                        _result = "-1";
                    }

                    // Only a reply that is neither empty nor "-1" is parsed. For example, a
                    // WebException gives "-1", which skips the parse and shows the toast.
                    if (_result != "" && _result != "-1")
                    {
                        // The views may only be changed on the UI thread, so both the parse and
                        // the field updates are posted there.
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Hide();

                            Obj_FollowUp_Detail = JsonConvert.DeserializeObject<List<FollowUpDTO>>(_result);
                            // A number the service does not know comes back as an empty list.
                            if (Obj_FollowUp_Detail.Count == 0)
                            {
                                Toast.MakeText(this, "Unable To Load Data!!", ToastLength.Long).Show();
                                return;
                            }

                            // Only row 0 is shown, even if the service returns several rows for
                            // the number.
                            txt_Name.Text = Obj_FollowUp_Detail[0].Farmer_Name;
                            txt_Mobile.Text = Obj_FollowUp_Detail[0].Mobile_No;

                            txt_State.Text = Obj_FollowUp_Detail[0].State_Name;
                            txt_District.Text = Obj_FollowUp_Detail[0].District_Name;

                            txt_Block.Text = Obj_FollowUp_Detail[0].Village;
                            txt_Panchayat.Text = Obj_FollowUp_Detail[0].taluka;

                            // Setting this non-zero is what allows Btn_Save_Click to build and
                            // send a record.
                            Tbl_Farmer_Id = Obj_FollowUp_Detail[0].Tbl_Farmer_Id;
                        });
                    }
                    else
                    {
                        // The hide and the toast are posted separately. Posts from one thread run
                        // in the order they were made, so the toast appears after the progress
                        // dialog closes.
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Unable To Load Data!!", ToastLength.Long).Show();
                        });
                    }
                }
                else
                {
                    try
                    {
                        // This is the offline path. The farmer is read from the local database
                        // instead of the service, into a fresh list.
                        DbHelper db = new DbHelper(this);
                        Obj_FollowUp_Detail = new List<FollowUpDTO>();

                        // The cursor's columns are read by name, so the local query must return
                        // exactly these column names, or GetColumnIndex gives -1 and the read
                        // fails.
                        var _FarmerDetail = db.Get_Tbl_Farmer_Detail_db_local(_MobileNo);
                        // A new cursor starts before the first row, so MoveToNext both advances
                        // and reports whether a row exists. With no rows the loop never runs.
                        while (_FarmerDetail.MoveToNext())
                        {
                            Obj_FollowUp_Detail.Add(new FollowUpDTO
                            {
                                Tbl_Farmer_Id = _FarmerDetail.GetInt(_FarmerDetail.GetColumnIndex("Tbl_Farmer_Id")),
                                Farmer_Name = _FarmerDetail.GetString(_FarmerDetail.GetColumnIndex("Farmer_Name")),
                                Mobile_No = _FarmerDetail.GetString(_FarmerDetail.GetColumnIndex("Mobile_No")),
                                Village = _FarmerDetail.GetString(_FarmerDetail.GetColumnIndex("Village")),
                                taluka = _FarmerDetail.GetString(_FarmerDetail.GetColumnIndex("taluka")),
                                State_Name = _FarmerDetail.GetString(_FarmerDetail.GetColumnIndex("State_Name")),
                                District_Name = _FarmerDetail.GetString(_FarmerDetail.GetColumnIndex("District_Name"))
                            });
                        }

                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });

                        // The cursor is closed only once every row has been copied into
                        // Obj_FollowUp_Detail. Nothing after this reads it.
                        _FarmerDetail.Close();
                    }
                    catch (System.Net.WebException)
                    {
                        // A null list sends control to the failure branch below, which shows the
                        // "Unable To Load Data!!" toast.
                        Obj_FollowUp_Detail = null;
                    }

                    if (Obj_FollowUp_Detail != null)
                    {
                        this.RunOnUiThread(() =>
                        {
                            // Every row overwrites the same fields, so with several rows the last
                            // one is shown. With zero rows nothing is written and Tbl_Farmer_Id
                            // keeps its old value, which is 0 on first use, so Save will refuse.
                            // The progress dialog was already hidden above.
                            for (int i = 0; i < Obj_FollowUp_Detail.Count; i++)
                            {
                                progressDialog.Hide();

                                txt_Name.Text = Obj_FollowUp_Detail[i].Farmer_Name;
                                txt_Mobile.Text = Obj_FollowUp_Detail[i].Mobile_No;

                                txt_State.Text = Obj_FollowUp_Detail[i].State_Name;
                                txt_District.Text = Obj_FollowUp_Detail[i].District_Name;

                                txt_Block.Text = Obj_FollowUp_Detail[i].Village;
                                txt_Panchayat.Text = Obj_FollowUp_Detail[i].taluka;

                                Tbl_Farmer_Id = Obj_FollowUp_Detail[i].Tbl_Farmer_Id;
                            }
                        });
                    }
                    else
                    {
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Unable To Load Data!!", ToastLength.Long).Show();
                        });
                    }
                }
            })).Start();
        }


        /// <summary>
        /// Loads the state list from the service on a worker thread. On success it shows the names
        /// in spinner_State. On an empty reply, "-1" or a WebException it shows "Unable To Load
        /// State!!".
        /// </summary>
        private void Load_State_Spinner()
        {
            ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "Loading State..", true);
            new Thread(new ThreadStart(delegate
            {
                PRINELIA_App_Service.Service ws = new PRINELIA_App_Service.Service();
                string _result = "";

                List<string> strlst = new List<string>();
                try
                {
                    // A blocking service call. Its JSON reply is a list of jurisdictions whose
                    // English names fill the spinner.
                    _result = ws.GetStateAll();
                }
                catch (System.Net.WebException)
                {
                    _result = "-1";
                }

                if (_result != "" && _result != "-1")
                {
                    this.RunOnUiThread(() =>
                    {
                        progressDialog.Hide();

                        obj_stateDTO = JsonConvert.DeserializeObject<List<CreateFormerDTO>>(_result);

                        for (int i = 0; i < obj_stateDTO.Count; i++)
                        {
                            // Names are added in list order, so spinner position p matches
                            // obj_stateDTO[p] exactly.
                            strlst.Add(obj_stateDTO[i].Jurisdiction_Name_Eng);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlst);

                        // The handler is attached before the adapter is set, so the spinner's
                        // first reported selection already reaches Spinner_State_ItemSelected.
                        spinner_State.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(Spinner_State_ItemSelected);
                        spinner_State.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        progressDialog.Hide();
                    });
                    this.RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Unable To Load State!!", ToastLength.Long).Show();
                    });
                }
            })).Start();
        }

        /// <summary>
        /// Finds the row whose index equals the chosen position. For example, position 2 gives
        /// obj_stateDTO[2].M_Jurisdiction_Id. It stores that id as _stateid and starts a district
        /// load for it. Each new state choice starts a new load.
        /// </summary>
        private void Spinner_State_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            for (int i = 0; i < obj_stateDTO.Count; i++)
            {
                if (i == e.Position)
                {
                    _stateid = obj_stateDTO[i].M_Jurisdiction_Id;

                    Load_District_Spinner(_stateid);
                }
            }
        }

        /// <summary>
        /// Fetches the districts under the given state on a worker thread and puts their names in
        /// spinner_District. A WebException gives "" here, where other loads use "-1", but the
        /// check below treats both the same.
        /// </summary>
        private void Load_District_Spinner(int _stateid)
        {
            ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "Loading District..", true);
            new Thread(new ThreadStart(delegate
            {
                PRINELIA_App_Service.Service ws = new PRINELIA_App_Service.Service();
                string _result = "";

                List<string> strlst = new List<string>();
                try
                {
                    // A blocking service call that takes the chosen state id as the parent. Its
                    // other arguments are passed through to the service as they stand.
                    _result = ws.GetJurisdictionByLevelIdAndParantJurisdictionId(3, true, _stateid, true);
                }
                catch (System.Net.WebException)
                {
                    _result = "";
                }

                if (_result != "" && _result != "-1")
                {
                    this.RunOnUiThread(() =>
                    {
                        progressDialog.Hide();

                        // A JSON reply of null deserializes to null. The check below then leaves
                        // the name list empty, and the spinner shows no entries.
                        obj_districtDTO = JsonConvert.DeserializeObject<List<CreateFormerDTO>>(_result);

                        if (obj_districtDTO != null)
                        {
                            for (int i = 0; i < obj_districtDTO.Count; i++)
                            {
                                strlst.Add(obj_districtDTO[i].Jurisdiction_Name_Eng);
                            }
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlst);

                        // As with states, there is no placeholder, so district position p is
                        // obj_districtDTO[p].
                        spinner_District.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(Spinner_District_ItemSelected);
                        spinner_District.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        progressDialog.Hide();
                    });
                    this.RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Unable To Load District!!", ToastLength.Long).Show();
                    });
                }
            })).Start();
        }

        /// <summary>
        /// Maps the chosen district position straight to its row and keeps that row's id in
        /// _districtid. It does nothing if the district list is null.
        /// </summary>
        private void Spinner_District_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            if (obj_districtDTO != null)
            {
                for (int i = 0; i < obj_districtDTO.Count; i++)
                {
                    if (i == e.Position)
                    {
                        _districtid = obj_districtDTO[i].M_Jurisdiction_Id;
                    }
                }
            }
        }


        /// <summary>
        /// Fills all ten follow-up spinners on one worker thread from one DbHelper. Each block
        /// builds a list with the placeholder first, reads a local cursor into its DTO list, then
        /// posts an adapter and handler to the UI thread. After the ten blocks it hides the
        /// progress dialog and opens the mobile-number dialog.
        /// </summary>
        private void Load_Spinner_Data()
        {
            ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "Loading Follow Up..", true);
            new Thread(new ThreadStart(delegate
            {
                DbHelper db = new DbHelper(this);

                string loadStatus = "";

                List<string> strlstGermination = new List<string>();
                // "----Select----" sits at position 0 and stands for no choice. Every handler
                // below subtracts one from the position to find the option row.
                strlstGermination.Add("----Select----");

                try
                {
                    Obj_GerminationDTO = new List<FollowUpDTO>();

                    // Germination options from the local database, read by column name into DTOs
                    // holding an id and a label.
                    var _FlwUpDetail = db.Get_Germination_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_GerminationDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Germination_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Germination_Id")),
                            Germination = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Germination"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    Obj_GerminationDTO = null;
                }

                // If the list is null, the else branch still gives the spinner an adapter, holding
                // only the placeholder, so the screen shows a usable spinner with a single choice.
                if (Obj_GerminationDTO != null)
                {
                    this.RunOnUiThread(() =>
                    {
                        // The label strings are added inside the UI-thread post. Positions 1 to
                        // Count match rows 0 to Count - 1.
                        for (int i = 0; i < Obj_GerminationDTO.Count; i++)
                        {
                            strlstGermination.Add(Obj_GerminationDTO[i].Germination);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstGermination);

                        // The handler is attached before the adapter, so the first reported
                        // selection, the placeholder, sets the germination id to 0.
                        spinner_GerminationDenoFollowUp.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_GerminationDenoFollowUp_ItemSelected);
                        spinner_GerminationDenoFollowUp.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstGermination);

                        spinner_GerminationDenoFollowUp.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_GerminationDenoFollowUp_ItemSelected);
                        spinner_GerminationDenoFollowUp.Adapter = adapter;
                    });
                }


                loadStatus = "";

                List<string> strlstVegetable = new List<string>();
                strlstVegetable.Add("----Select----");

                try
                {
                    Obj_VegetableDTO = new List<FollowUpDTO>();

                    // Vegetative options are read into Obj_VegetableDTO, the list behind
                    // spinner_DemoVegetative.
                    var _FlwUpDetail = db.Get_Vegetative_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_VegetableDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Vegetative_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Vegetative_Id")),
                            Vegetative = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Vegetative"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    Obj_VegetableDTO = null;
                }

                if (Obj_VegetableDTO != null)
                {
                    this.RunOnUiThread(() =>
                    {
                        for (int i = 0; i < Obj_VegetableDTO.Count; i++)
                        {
                            // The vegetative labels follow the placeholder in cursor order, which
                            // keeps the position-minus-one mapping used by
                            // spinner_DemoVegetative_ItemSelected.
                            strlstVegetable.Add(Obj_VegetableDTO[i].Vegetative);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstVegetable);

                        spinner_DemoVegetative.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_DemoVegetative_ItemSelected);
                        spinner_DemoVegetative.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstVegetable);

                        spinner_DemoVegetative.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_DemoVegetative_ItemSelected);
                        spinner_DemoVegetative.Adapter = adapter;
                    });
                }


                loadStatus = "";

                List<string> strlstFlowring = new List<string>();
                strlstFlowring.Add("----Select----");
                try
                {
                    Obj_FlowringDTO = new List<FollowUpDTO>();

                    // Flowering and fruiting options, read by their id and label column names.
                    var _FlwUpDetail = db.Get_Flowering_And_Fruiting_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_FlowringDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Flowering_And_Fruiting_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Flowering_And_Fruiting_Id")),
                            Flowering_And_Fruiting = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Flowering_And_Fruiting"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    Obj_FlowringDTO = null;
                }

                if (Obj_FlowringDTO != null)
                {
                    this.RunOnUiThread(() =>
                    {
                        for (int i = 0; i < Obj_FlowringDTO.Count; i++)
                        {
                            // The flowering labels are appended after the placeholder, so position
                            // k shows row k - 1.
                            strlstFlowring.Add(Obj_FlowringDTO[i].Flowering_And_Fruiting);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstFlowring);

                        spinner_Flowring.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_Flowring_ItemSelected);
                        spinner_Flowring.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstFlowring);

                        spinner_Flowring.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_Flowring_ItemSelected);
                        spinner_Flowring.Adapter = adapter;
                    });
                }


                loadStatus = "";

                List<string> strlstYield = new List<string>();
                strlstYield.Add("----Select----");
                try
                {
                    Obj_YieldDTO = new List<FollowUpDTO>();

                    // Yield options are read into Obj_YieldDTO. Unlike the other blocks, this list
                    // is not nulled on failure.
                    var _FlwUpDetail = db.Get_Yield_Increase_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_YieldDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Yield_Increase_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Yield_Increase_Id")),
                            Yield_Increase = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Yield_Increase"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    loadStatus = null;
                }

                // For the yield list, success is tracked through loadStatus instead of the
                // list field. It is reset to "" before each block and set to null only in the
                // catch.
                if (loadStatus != null)
                {
                    this.RunOnUiThread(() =>
                    {
                        // This loop runs only when loadStatus is not null, so it always sees the
                        // list built in the try above.
                        for (int i = 0; i < Obj_YieldDTO.Count; i++)
                        {
                            strlstYield.Add(Obj_YieldDTO[i].Yield_Increase);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstYield);

                        spinner_YieldIncrease.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_YieldIncrease_ItemSelected);
                        spinner_YieldIncrease.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstYield);

                        spinner_YieldIncrease.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_YieldIncrease_ItemSelected);
                        spinner_YieldIncrease.Adapter = adapter;
                    });
                }


                loadStatus = "";

                List<string> strlstRoot = new List<string>();
                strlstRoot.Add("----Select----");
                try
                {
                    Obj_RootDTO = new List<FollowUpDTO>();

                    // Root growth options are read into Obj_RootDTO for spinner_RootGrowth.
                    var _FlwUpDetail = db.Get_Root_Growth_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_RootDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Root_Growth_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Root_Growth_Id")),
                            Root_Growth = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Root_Growth"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    Obj_RootDTO = null;
                }

                if (Obj_RootDTO != null)
                {
                    this.RunOnUiThread(() =>
                    {
                        for (int i = 0; i < Obj_RootDTO.Count; i++)
                        {
                            // The root growth labels follow the placeholder in the same order as
                            // Obj_RootDTO.
                            strlstRoot.Add(Obj_RootDTO[i].Root_Growth);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstRoot);

                        spinner_RootGrowth.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_RootGrowth_ItemSelected);
                        spinner_RootGrowth.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstRoot);

                        spinner_RootGrowth.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_RootGrowth_ItemSelected);
                        spinner_RootGrowth.Adapter = adapter;
                    });
                }


                loadStatus = "";

                List<string> strlstIrrigation = new List<string>();
                strlstIrrigation.Add("----Select----");
                try
                {
                    Obj_IrrigationDTO = new List<FollowUpDTO>();

                    // Irrigation options are read from their own local query into
                    // Obj_IrrigationDTO.
                    var _FlwUpDetail = db.Get_M_Follow_Up_Irrigation_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_IrrigationDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Irrigation_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Irrigation_Id")),
                            Irrigation = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Irrigation"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    Obj_IrrigationDTO = null;
                }

                if (Obj_IrrigationDTO != null)
                {
                    // Here the label strings are added on the worker thread before the post, not
                    // inside it. The posted lambda only builds the adapter from the finished list.
                    for (int i = 0; i < Obj_IrrigationDTO.Count; i++)
                    {
                        strlstIrrigation.Add(Obj_IrrigationDTO[i].Irrigation);
                    }

                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstIrrigation);

                        spinner_Irrigation.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_Irrigation_ItemSelected);
                        spinner_Irrigation.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstIrrigation);

                        spinner_Irrigation.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_Irrigation_ItemSelected);
                        spinner_Irrigation.Adapter = adapter;
                    });
                }


                loadStatus = "";

                List<string> strlstPesticide = new List<string>();
                strlstPesticide.Add("----Select----");
                try
                {
                    Obj_PesticideDTO = new List<FollowUpDTO>();

                    // Pesticide options are read into Obj_PesticideDTO for spinner_Pesticide.
                    var _FlwUpDetail = db.Get_Pesticide_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_PesticideDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Pesticide_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Pesticide_Id")),
                            Pesticide = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Pesticide"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    Obj_PesticideDTO = null;
                }

                if (Obj_PesticideDTO != null)
                {
                    this.RunOnUiThread(() =>
                    {
                        for (int i = 0; i < Obj_PesticideDTO.Count; i++)
                        {
                            // The pesticide labels are appended after the placeholder so positions
                            // line up with spinner_Pesticide_ItemSelected.
                            strlstPesticide.Add(Obj_PesticideDTO[i].Pesticide);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstPesticide);

                        spinner_Pesticide.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_Pesticide_ItemSelected);
                        spinner_Pesticide.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstPesticide);

                        spinner_Pesticide.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_Pesticide_ItemSelected);
                        spinner_Pesticide.Adapter = adapter;
                    });
                }


                loadStatus = "";

                List<string> strlstLabor = new List<string>();
                strlstLabor.Add("----Select----");
                try
                {
                    Obj_LaborDTO = new List<FollowUpDTO>();

                    // Labour options are read into Obj_LaborDTO for spinner_Labor.
                    var _FlwUpDetail = db.Get_Labor_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_LaborDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Labor_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Labor_Id")),
                            Labor = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Labor"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    Obj_LaborDTO = null;
                }

                if (Obj_LaborDTO != null)
                {
                    this.RunOnUiThread(() =>
                    {
                        for (int i = 0; i < Obj_LaborDTO.Count; i++)
                        {
                            // The labour labels follow "----Select----" in cursor order.
                            strlstLabor.Add(Obj_LaborDTO[i].Labor);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstLabor);

                        spinner_Labor.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_Labor_ItemSelected);
                        spinner_Labor.Adapter = adapter;
                    });

                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstLabor);

                        spinner_Labor.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_Labor_ItemSelected);
                        spinner_Labor.Adapter = adapter;
                    });
                }


                loadStatus = "";

                List<string> strlstStem = new List<string>();
                strlstStem.Add("----Select----");
                try
                {
                    Obj_StemDTO = new List<FollowUpDTO>();

                    // Stem girth options are read into Obj_StemDTO for spinner_StemGirth.
                    var _FlwUpDetail = db.Get_Stem_Girth_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_StemDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Stem_Girth_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Stem_Girth_Id")),
                            Stem_Girth = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Stem_Girth"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    Obj_StemDTO = null;
                }

                if (Obj_StemDTO != null)
                {
                    this.RunOnUiThread(() =>
                    {
                        for (int i = 0; i < Obj_StemDTO.Count; i++)
                        {
                            // The stem girth labels are appended after the placeholder.
                            strlstStem.Add(Obj_StemDTO[i].Stem_Girth);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstStem);

                        spinner_StemGirth.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_StemGirth_ItemSelected);
                        spinner_StemGirth.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstStem);

                        spinner_StemGirth.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_StemGirth_ItemSelected);
                        spinner_StemGirth.Adapter = adapter;
                    });
                }


                loadStatus = "";

                List<string> strlstQualityTest = new List<string>();
                strlstQualityTest.Add("----Select----");
                try
                {
                    Obj_QualityTestDTO = new List<FollowUpDTO>();

                    // Quality and taste options are read by their id and label columns into
                    // Obj_QualityTestDTO.
                    var _FlwUpDetail = db.Get_Qualtity_And_Tast_Type();
                    while (_FlwUpDetail.MoveToNext())
                    {
                        Obj_QualityTestDTO.Add(new FollowUpDTO
                        {
                            M_Follow_Up_Qualtity_And_Tast_Id = _FlwUpDetail.GetInt(_FlwUpDetail.GetColumnIndex("M_Follow_Up_Qualtity_And_Tast_Id")),
                            Qualtity_And_Tast = _FlwUpDetail.GetString(_FlwUpDetail.GetColumnIndex("Qualtity_And_Tast"))
                        });
                    }

                    _FlwUpDetail.Close();
                }
                catch (System.Net.WebException)
                {
                    Obj_QualityTestDTO = null;
                }

                if (Obj_QualityTestDTO != null)
                {
                    this.RunOnUiThread(() =>
                    {
                        for (int i = 0; i < Obj_QualityTestDTO.Count; i++)
                        {
                            // The quality and taste labels fill positions 1 onward of
                            // spinner_QualityTaste.
                            strlstQualityTest.Add(Obj_QualityTestDTO[i].Qualtity_And_Tast);
                        }

                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstQualityTest);

                        spinner_QualityTaste.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_QualityTaste_ItemSelected);
                        spinner_QualityTaste.Adapter = adapter;
                    });
                }
                else
                {
                    this.RunOnUiThread(() =>
                    {
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstQualityTest);

                        spinner_QualityTaste.ItemSelected += new EventHandler<Spinner.ItemSelectedEventArgs>(spinner_QualityTaste_ItemSelected);
                        spinner_QualityTaste.Adapter = adapter;
                    });
                }


                // Posts run in the order they were made, so this hide takes effect only after all
                // ten adapters above have been set.
                this.RunOnUiThread(() =>
                {
                    progressDialog.Hide();
                });

                // Opens the mobile-number dialog as the final step of loading. The farmer prompt
                // therefore appears only once every follow-up list is in place.
                get_Farmer_Moblie();
            })).Start();
        }


        /// <summary>
        /// Position 0 is the placeholder and resets the id to 0. Any other position p picks row p -
        /// 1. For example, position 3 gives Obj_GerminationDTO[2].M_Follow_Up_Germination_Id. A
        /// null list or a position past the end leaves the id unchanged.
        /// </summary>
        private void spinner_GerminationDenoFollowUp_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            if (e.Position == 0)
            {
                M_Follow_Up_Germination_Id = 0;
            }
            else
            {
                if (Obj_GerminationDTO != null)
                {
                    for (int i = 0; i < Obj_GerminationDTO.Count; i++)
                    {
                        if (i == e.Position - 1)
                        {
                            M_Follow_Up_Germination_Id = Obj_GerminationDTO[i].M_Follow_Up_Germination_Id;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Maps the vegetative spinner position to an id, using the same placeholder and offset
        /// rule as the germination handler.
        /// </summary>
        private void spinner_DemoVegetative_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (e.Position == 0)
            {
                M_Follow_Up_Vegetative_Id = 0;
            }
            else
            {
                if (Obj_VegetableDTO != null)
                {
                    for (int i = 0; i < Obj_VegetableDTO.Count; i++)
                    {
                        if (i == e.Position - 1)
                        {
                            M_Follow_Up_Vegetative_Id = Obj_VegetableDTO[i].M_Follow_Up_Vegetative_Id;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// There is no else here. Position 0 sets the id to 0, and the loop then looks for i == -1,
        /// which never matches, so the id stays 0. Position 2, for example, gives
        /// Obj_FlowringDTO[1].
        /// </summary>
        private void spinner_Flowring_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (e.Position == 0)
            {
                M_Follow_Up_Flowering_And_Fruiting_Id = 0;
            }

            if (Obj_FlowringDTO != null)
            {
                for (int i = 0; i < Obj_FlowringDTO.Count; i++)
                {
                    if (i == e.Position - 1)
                    {
                        M_Follow_Up_Flowering_And_Fruiting_Id = Obj_FlowringDTO[i].M_Follow_Up_Flowering_And_Fruiting_Id;
                    }
                }
            }
        }


        /// <summary>
        /// Same rule as the other handlers. Position 0 ends at 0, and position p takes row p - 1 of
        /// Obj_YieldDTO.
        /// </summary>
        private void spinner_YieldIncrease_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (e.Position == 0)
            {
                M_Follow_Up_Yield_Increase_Id = 0;
            }

            if (Obj_YieldDTO != null)
            {
                for (int i = 0; i < Obj_YieldDTO.Count; i++)
                {
                    if (i == e.Position - 1)
                    {
                        M_Follow_Up_Yield_Increase_Id = Obj_YieldDTO[i].M_Follow_Up_Yield_Increase_Id;
                    }
                }
            }
        }


        /// <summary>
        /// Position 0 gives 0. Otherwise the root growth id comes from row position - 1.
        /// </summary>
        private void spinner_RootGrowth_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (e.Position == 0)
            {
                M_Follow_Up_Root_Growth_Id = 0;
            }

            if (Obj_RootDTO != null)
            {
                for (int i = 0; i < Obj_RootDTO.Count; i++)
                {
                    if (i == e.Position - 1)
                    {
                        M_Follow_Up_Root_Growth_Id = Obj_RootDTO[i].M_Follow_Up_Root_Growth_Id;
                    }
                }
            }
        }




        /// <summary>
        /// Position 0 sets the irrigation id to 0. Position p copies the id of Obj_IrrigationDTO[p
        /// - 1].
        /// </summary>
        private void spinner_Irrigation_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            if (e.Position == 0)
            {
                M_Follow_Up_Irrigation_Id = 0;
            }

            if (Obj_IrrigationDTO != null)
            {
                for (int i = 0; i < Obj_IrrigationDTO.Count; i++)
                {
                    if (i == e.Position - 1)
                    {
                        M_Follow_Up_Irrigation_Id = Obj_IrrigationDTO[i].M_Follow_Up_Irrigation_Id;
                    }
                }
            }
        }


        /// <summary>
        /// Position 0 sets the pesticide id to 0. Position p copies Obj_PesticideDTO[p - 1].
        /// </summary>
        private void spinner_Pesticide_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (e.Position == 0)
            {
                M_Follow_Up_Pesticide_Id = 0;
            }

            if (Obj_PesticideDTO != null)
            {
                for (int i = 0; i < Obj_PesticideDTO.Count; i++)
                {
                    if (i == e.Position - 1)
                    {
                        M_Follow_Up_Pesticide_Id = Obj_PesticideDTO[i].M_Follow_Up_Pesticide_Id;
                    }
                }
            }
        }


        /// <summary>
        /// Position 0 sets the labour id to 0. Position p copies Obj_LaborDTO[p - 1].
        /// </summary>
        private void spinner_Labor_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            if (e.Position == 0)
            {
                M_Follow_Up_Labor_Id = 0;
            }

            if (Obj_LaborDTO != null)
            {
                for (int i = 0; i < Obj_LaborDTO.Count; i++)
                {
                    if (i == e.Position - 1)
                    {
                        M_Follow_Up_Labor_Id = Obj_LaborDTO[i].M_Follow_Up_Labor_Id;
                    }
                }
            }
        }


        /// <summary>
        /// Position 0 sets the stem girth id to 0. Position p copies Obj_StemDTO[p - 1].
        /// </summary>
        private void spinner_StemGirth_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            if (e.Position == 0)
            {
                M_Follow_Up_Stem_Girth_Id = 0;
            }

            if (Obj_StemDTO != null)
            {
                for (int i = 0; i < Obj_StemDTO.Count; i++)
                {
                    if (i == e.Position - 1)
                    {
                        M_Follow_Up_Stem_Girth_Id = Obj_StemDTO[i].M_Follow_Up_Stem_Girth_Id;
                    }
                }
            }

        }

        /// <summary>
        /// Position 0 sets the quality and taste id to 0. Position p copies Obj_QualityTestDTO[p -
        /// 1].
        /// </summary>
        private void spinner_QualityTaste_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            if (e.Position == 0)
            {
                M_Follow_Up_Qualtity_And_Tast_Id = 0;
            }

            if (Obj_QualityTestDTO != null)
            {
                for (int i = 0; i < Obj_QualityTestDTO.Count; i++)
                {
                    if (i == e.Position - 1)
                    {
                        M_Follow_Up_Qualtity_And_Tast_Id = Obj_QualityTestDTO[i].M_Follow_Up_Qualtity_And_Tast_Id;
                    }
                }
            }
        }


        /// <summary>
        /// Builds the follow-up record on the UI thread from the fields and views, then sends it on
        /// a worker thread. It goes to the service when DetectNetwork is true and to the local
        /// database otherwise. Success goes back to the dashboard with a message, and failure shows
        /// an error overlay.
        /// </summary>
        private void Btn_Save_Click(object sender, EventArgs e)
        {
            // A farmer must have been loaded first. Without one, nothing is built or sent.
            if (Tbl_Farmer_Id == 0)
            {
                Toast.MakeText(this, "Please Entre Mobile Number!!", ToastLength.Long).Show();
                return;
            }

            // Both coordinates at "0" counts as no fix yet. get_Location only registers listeners,
            // and fixes arrive later through OnLocationChanged, so the values read just below are
            // whatever GlobalApp holds at this moment.
            if (((GlobalApp)Application).Lat == "0" && ((GlobalApp)Application).Long == "0")
            {
                get_Location();
            }


            FollowUpDTO obj_FollowUp = null;

            // Every spinner id, comment and coordinate is copied into the record here. Later
            // changes on screen do not affect what the worker thread sends.
            obj_FollowUp = new FollowUpDTO();

            obj_FollowUp.Latitude = ((GlobalApp)Application).Lat;
            obj_FollowUp.Longitude = ((GlobalApp)Application).Long;

            obj_FollowUp.Tbl_Farmer_Id = Tbl_Farmer_Id;

            obj_FollowUp.M_Follow_Up_Germination_Id = M_Follow_Up_Germination_Id;
            // Comments are trimmed, so text made only of spaces is sent as an empty string.
            obj_FollowUp.Follow_Up_Germination_Comments = txt_Comments.Text.Trim();

            obj_FollowUp.M_Follow_Up_Vegetative_Id = M_Follow_Up_Vegetative_Id;
            obj_FollowUp.Follow_Up_Vegetative_Comments = txt_CommentsVegetative.Text.Trim();

            obj_FollowUp.M_Follow_Up_Flowering_And_Fruiting_Id = M_Follow_Up_Flowering_And_Fruiting_Id;
            obj_FollowUp.Follow_Up_Flowering_And_Fruiting_Comments = txt_CommentsFlowring.Text.Trim();

            obj_FollowUp.M_Follow_Up_Yield_Increase_Id = M_Follow_Up_Yield_Increase_Id;
            obj_FollowUp.M_Follow_Up_Root_Growth_Id = M_Follow_Up_Root_Growth_Id;
            obj_FollowUp.M_Follow_Up_Irrigation_Id = M_Follow_Up_Irrigation_Id;
            obj_FollowUp.M_Follow_Up_Pesticide_Id = M_Follow_Up_Pesticide_Id;
            obj_FollowUp.M_Follow_Up_Labor_Id = M_Follow_Up_Labor_Id;
            obj_FollowUp.M_Follow_Up_Stem_Girth_Id = M_Follow_Up_Stem_Girth_Id;
            obj_FollowUp.M_Follow_Up_Qualtity_And_Tast_Id = M_Follow_Up_Qualtity_And_Tast_Id;
            obj_FollowUp.Final_Comments = txt_FinalComments.Text.Trim();

            // The record's creator comes from the person id held app-wide in GlobalApp.
            obj_FollowUp.Created_By = ((GlobalApp)Application).Person_Id;

            // The address is resolved from this activity's own coordinate strings. If they are
            // still null because no fix has reached this activity, double.Parse throws, and the
            // catch below stores an empty address.
            try
            {
                Geocoder geocoder = new Geocoder(this);
                obj_FollowUp.GPSAddress = BitmapHelpers.get_Address_From_Locton(double.Parse(Lattitude), double.Parse(Longitude), geocoder);
            }
            catch
            {
                // Any failure here, whether parsing or address lookup, gives an empty address
                // rather than stopping the save.
                obj_FollowUp.GPSAddress = "";
            }

            // The progress dialog stays up until one of the branches below hides or dismisses it.
            ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "While We Save Follow Up Details...", true);
            new Thread(new ThreadStart(delegate
            {
                if (DetectNetwork())
                {
                    bool resultSpecified = true;
                    // result starts at -1, so it already means "not completed" before the call.
                    int result = -1;

                    // The whole DTO is sent to the service as one JSON string.
                    var obj_FollowUpItemsData = JsonConvert.SerializeObject(obj_FollowUp);

                    var ws = new PRINELIA_App_Service.Service();
                    // result is read as follows: -1 means the service could not complete, a
                    // positive value means it was saved, and anything else is reported as an
                    // unspecified error.
                    try
                    {
                        // The service reports its outcome through the out parameters and does not
                        // throw, except for transport errors, which are caught below.
                        ws.InsertFarmerDemoFollowUp(obj_FollowUpItemsData, out result, out resultSpecified);
                    }
                    catch (System.Net.WebException)
                    {
                        result = -1;
                    }

                    if (result == -1)
                    {
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                        // The error overlay shows for four seconds. The return leaves the screen
                        // open with all entries intact, so the user can try again.
                        AndroidHUD.AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Communicate With Service...!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4));
                        return;
                    }
                    else if (result > 0)
                    {
                        // Dismiss closes the progress dialog for good, because this activity is
                        // about to finish.
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                        });

                        Task task = Task.Factory.StartNew(() =>
                        {

                        });
                        // ClearTop brings an existing dashboard to the front and removes the
                        // activities above it. DisplayMSG carries the success text for the
                        // dashboard to show.
                        Intent intent = new Intent(this, typeof(DashboardActivity));
                        intent.SetFlags(ActivityFlags.ClearTop);
                        intent.PutExtra("DisplayMSG", "Follow Up Details Saved Successfully!!");
                        StartActivity(intent);
                        // Finishing ends this screen, and OnDestroy stops any location updates.
                        Finish();
                    }
                    else
                    {
                        // Reached for a result of 0 or below -1. The entries are kept for another
                        // try.
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });

                        AndroidHUD.AndHUD.Shared.ShowErrorWithStatus(this, "Unspecified Error!!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4));
                        return;
                    }
                }
                else
                {
                    // Offline path: the same DTO is stored locally, and the returned bool decides
                    // between success and error.
                    DbHelper db = new DbHelper(this);

                    if (db.Sve_Farmer_Demo_Follow_Up(obj_FollowUp))
                    {
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                        });

                        Intent intent = new Intent(this, typeof(DashboardActivity));
                        intent.SetFlags(ActivityFlags.ClearTop);
                        // The message says the save was offline, so the dashboard can tell it
                        // apart from a server save.
                        intent.PutExtra("DisplayMSG", "Demo Follow Up Details Saved Successfully Offline!!!!");
                        StartActivity(intent);
                        Finish();
                    }
                    else
                    {
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });

                        // A failed local save keeps the screen open with everything filled in,
                        // just like a service failure.
                        AndroidHUD.AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Farmer Demo Follow Up Details!!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4));
                        return;
                    }
                }
            })).Start();
        }


        /// <summary>
        /// Returns the app-wide save-mode flag held in GlobalApp. Every path that chooses between
        /// the service and the local database relies on it.
        /// </summary>
        public bool DetectNetwork() { return (((GlobalApp)this.Application).dataSaveModeOnServer); }

        /// <summary>
        /// Each fix is stored both here, for the address lookup in Save, and in GlobalApp, where
        /// Save's "0" check and the record's coordinates read it. The coordinates are stored as
        /// text using the current culture's number format.
        /// </summary>
        public void OnLocationChanged(Android.Locations.Location location)
        {
            Lattitude = location.Latitude.ToString();
            ((GlobalApp)Application).Lat = Lattitude;

            Longitude = location.Longitude.ToString();
            ((GlobalApp)Application).Long = Longitude;
        }

        /// <summary>
        /// The ILocationListener interface requires this provider callback. This screen takes no
        /// action on it.
        /// </summary>
        public void OnProviderDisabled(string provider)
        { }

        /// <summary>
        /// Required by ILocationListener. A provider being enabled needs no handling here.
        /// </summary>
        public void OnProviderEnabled(string provider)
        { }

        /// <summary>
        /// Required by ILocationListener. Status changes are ignored, and only OnLocationChanged
        /// stores data.
        /// </summary>
        public void OnStatusChanged(string provider, Android.Locations.Availability status, Bundle extras)
        { }
    }
}
