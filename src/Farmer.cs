/*
 * Runs one data-entry screen for a farmer record, which is saved either to a web service or to a
 * local database. OnCreate binds the views, hides the demo section and starts a background thread
 * that fills the state, farmer-type, irrigation and crop spinners from local tables. Choosing a
 * state loads its districts. Each spinner handler turns the chosen row back into an id kept in a
 * field, and row 0 is always a placeholder. The save handler checks the required boxes, parses the
 * numeric ones and builds a CreateFormerDTO from those ids and boxes, the photo path and the
 * coordinates that OnLocationChanged writes to the application object. It then stores the record
 * on a worker thread and returns to the dashboard when that succeeds.
 */
using System;
using Android.App;
using Android.OS;
using System.IO;
using Android.Content.PM;
using Environment = Android.OS.Environment;
using Android.Provider;
using Java.IO;
using System.Net;
using Android.Views;
using Android.Content;
using Android.Widget;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Locations;
using Android.Telephony;
using Android.Database;
using Android.Database.Sqlite;
using Android.Runtime;
using System.Text;
using AndroidHUD;
using QuateNo.PRINELIA_App_Service;
using Newtonsoft.Json;
using QuateNo.UReports;
using Android.Media;

namespace QuateNo
{
    /// <summary>
    /// Orientation, keyboard and screen-size changes are handled in place instead of recreating the
    /// activity, so the picked ids, the loaded lists and the photo path in the fields survive a
    /// rotation. ParentActivity makes DashboardActivity the target of up navigation.
    /// </summary>
    [Activity(Label = "QuateNo", ParentActivity = typeof(DashboardActivity), ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class Farmer : Activity, ILocationListener
    {
        /// <summary>
        /// Static, so the folder outlives this activity and is shared by every Farmer instance.
        /// OnCreate and CreateDirectoryForPictures set it, and the camera handler builds new photo
        /// files inside it.
        /// </summary>
        static Java.IO.File _dir;

        /// <summary>
        /// Holds the one click sound from the View button. The old player is released before a new
        /// one is created, so at most one is held at a time.
        /// </summary>
        MediaPlayer _player;

        /// <summary>
        /// Static path of the photo file the camera app is told to write. Each camera press
        /// replaces it, and OnActivityResult reads whatever it points to when the camera app
        /// returns.
        /// </summary>
        static Java.IO.File _file;

        /// <summary>
        /// Shows the latest photo after it has been shrunk to fit 960 by 1260.
        /// </summary>
        ImageView _imageView;

        /// <summary>
        /// Neither the request code nor the result code is checked. The location settings screen
        /// opened by get_Location also uses request code 0, so returning from it, or backing out of
        /// the camera, runs the same steps on the file as it stands.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Blocks the UI thread for half a second before the file is touched.
            System.Threading.Thread.Sleep(500);
            base.OnActivityResult(requestCode, resultCode, data);
            // Without a camera app no photo file was ever set up, so there is nothing to read.
            if (_file == null) return;
            // The media-scan broadcast asks the system to index the new file, so it appears in
            // gallery apps.
            Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);

            Android.Net.Uri contentUri = Android.Net.Uri.FromFile(_file);
            mediaScanIntent.SetData(contentUri);
            SendBroadcast(mediaScanIntent);
            // Passed below as width 960 then height 1260, the bounds for the resized bitmap.
            int desiredHeight = 1260;
            int desiredWidth = 960;

            // The Bitmap is disposed when this block ends, after the view has been given it and
            // its bytes have been taken.
            using (Bitmap bitmap = BitmapHelpers.LoadAndResizeBitmap(_file.Path, desiredWidth, desiredHeight))
            {
                BitmapHelpers.RecycleBitmap(_imageView);

                _imageView.SetImageBitmap(bitmap);
                // A null bitmap, for example when the camera app wrote nothing, also clears the
                // bytes, so no bytes from an earlier photo remain.
                if (bitmap != null)
                {
                    _bytesforImage = BitmapHelpers.BufferFromImage(bitmap);
                }
                else
                {
                    _bytesforImage = null;
                }
            }
        }

        /// <summary>
        /// Floating labels, one above each input. Most start invisible and appear when their box
        /// gains focus.
        /// </summary>
        TextView lbl_Mobile, lbl_Name, lbl_State, lbl_District, lbl_Village, lbl_Taluka, lbl_LandLeased, lbl_LandOwned, lbl_IrrigationType, lbl_FarmerType, lbl_OtherCrop, lbl_SelectCrop, lbl_Comments, lbl_Demo_Quantity, lbl_DemoArea, lbl_FarmerAssociate;
        EditText txt_Name, txt_Mobile, txt_Taluka, txt_Village, txt_LandOwned, txt_LandLeased, txt_Comments, txt_OtherCrop, txt_DemoArea, txt_FarmerAssociate,txt_Demo_Quantity;
        Spinner spinner_State, spinner_District, spinner_FarmerType, spinner_IrrigationType, spinner_SelectCrop, spinner_OtherCrop;
        RadioButton radio_DemoDome, radio_OnlyVisit, radio_DemoQuantity1, radio_DemoQuantity2, radio_DemoQuantity3, radio_Basal, radio_TopDressing;
        Button btn_Save, btn_View, btn_Camera;
        /// <summary>
        /// Containers toggled as a group by the Demo Done and Only Visit radios. The district
        /// container is looked up but is not part of that group.
        /// </summary>
        LinearLayout Linearsave_Lable, Linearsave_Image, Linearsave_HeaderDemoQuality, Linearsave_HeaderDemoQualityRadio, Linearsave_HeaderApplicationType, Linearsave_RadioApplicationType, Linearsave_Demo_Area, Linearsave_FormerAssociate, Linearsave_HerderCostCultivation, Linearsave_District;
        ImageButton btngallery;
        /// <summary>
        /// Each list runs parallel to its spinner shifted by one: spinner row n is list entry n -
        /// 1, because row 0 is the "Select" placeholder.
        /// </summary>
        List<CreateFormerDTO> obj_FormerTypeDTO;
        List<IrrigationDTO> obj_IrrigationDTO;
        List<CropDTO> obj_selectCropDTO;
        List<CropDTO> obj_otherCropDTO;
        List<JurisdictionDTO> obj_stateDTO;
        /// <summary>
        /// Replaced each time a state is chosen and its districts reload.
        /// </summary>
        List<JurisdictionDTO> obj_districtDTO;
        /// <summary>
        /// Ids of the chosen state and district. Both start at 0 and stay 0 until a real row is
        /// picked; choosing a new state resets the district to 0.
        /// </summary>
        public int _stateid;
        public int _districtid;

        /// <summary>
        /// Ids written by the spinner handlers. A spinner left on its placeholder leaves 0 here,
        /// and 0 is what gets saved.
        /// </summary>
        private int _M_Crop_Id = 0;
        private int _M_Crop_Other_Id = 0;
        private int _M_Irrigation_Type_Id = 0;
        private int _M_Farmer_Type_Id = 0;

        LocationManager locMgr;
        /// <summary>
        /// Only Mobile starts as an empty string; the two coordinate strings stay null until
        /// OnLocationChanged first runs in this instance.
        /// </summary>
        string Lattitude, Longitude, Mobile = "";

        /// <summary>
        /// Absolute path of the file the camera was last pointed at. It is set when the camera
        /// starts, before any photo exists, and is saved as the record's image name.
        /// </summary>
        string _ViewforImage;
        string _ImageName;
        /// <summary>
        /// Bytes of the last photo shown, or null when that load produced no bitmap.
        /// </summary>
        byte[] _bytesforImage;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Must come before SetContentView, since Android rejects window feature requests once
            // content has been set.
            Window.RequestFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.Farmer);

            lbl_Mobile = FindViewById<TextView>(Resource.Id.Lbl_Mobile);
            // Invisible rather than Gone, so each label keeps its space and the form does not
            // shift when it appears. The state, district, irrigation, farmer-type and crop labels
            // are never hidden.
            lbl_Mobile.Visibility = ViewStates.Invisible;

            lbl_Name = FindViewById<TextView>(Resource.Id.Lbl_Name);
            lbl_Name.Visibility = ViewStates.Invisible;

            lbl_State = FindViewById<TextView>(Resource.Id.Lbl_State);

            lbl_District = FindViewById<TextView>(Resource.Id.Lbl_District);

            lbl_Village = FindViewById<TextView>(Resource.Id.Lbl_Village);
            lbl_Village.Visibility = ViewStates.Invisible;

            lbl_Taluka = FindViewById<TextView>(Resource.Id.Lbl_Taluka);
            lbl_Taluka.Visibility = ViewStates.Invisible;

            lbl_LandLeased = FindViewById<TextView>(Resource.Id.Lbl_LandLeased);
            lbl_LandLeased.Visibility = ViewStates.Invisible;

            lbl_LandOwned = FindViewById<TextView>(Resource.Id.Lbl_LandOwned);
            lbl_LandOwned.Visibility = ViewStates.Invisible;

            lbl_IrrigationType = FindViewById<TextView>(Resource.Id.Lbl_IrrigationType);

            lbl_FarmerType = FindViewById<TextView>(Resource.Id.Lbl_FarmerType);

            lbl_OtherCrop = FindViewById<TextView>(Resource.Id.Lbl_OtherCrop);
            lbl_OtherCrop.Visibility = ViewStates.Invisible;

            lbl_SelectCrop = FindViewById<TextView>(Resource.Id.Lbl_SelectCrop);

            lbl_Comments = FindViewById<TextView>(Resource.Id.Lbl_Comments);
            lbl_Comments.Visibility = ViewStates.Invisible;

            lbl_Demo_Quantity = FindViewById<TextView>(Resource.Id.lblDemoQuantity);
            lbl_Demo_Quantity.Visibility = ViewStates.Invisible;

            lbl_DemoArea = FindViewById<TextView>(Resource.Id.lblDemoArea);
            lbl_DemoArea.Visibility = ViewStates.Invisible;

            lbl_FarmerAssociate = FindViewById<TextView>(Resource.Id.lblFarmerAssociate);
            lbl_FarmerAssociate.Visibility = ViewStates.Invisible;

            #region Text Events

            // Every text box gets a Click and a FocusChange handler that together drive its
            // floating label and hint.
            txt_Name = FindViewById<EditText>(Resource.Id.Txt_Name);
            txt_Name.Click += Txt_Name_Click;
            txt_Name.FocusChange += Txt_Name_FocusChange;

            txt_Mobile = FindViewById<EditText>(Resource.Id.Txt_Mobile);
            // The mobile box also checks the local farmer table on every change of its text.
            txt_Mobile.TextChanged += Txt_Mobile_TextChanged;
            txt_Mobile.Click += Txt_Mobile_Click;
            txt_Mobile.FocusChange += Txt_Mobile_FocusChange;

            txt_Taluka = FindViewById<EditText>(Resource.Id.Txt_Taluka);
            txt_Taluka.Click += Txt_Taluka_Click;
            txt_Taluka.FocusChange += Txt_Taluka_FocusChange;

            txt_Village = FindViewById<EditText>(Resource.Id.Txt_Village);
            txt_Village.Click += Txt_Village_Click;
            txt_Village.FocusChange += Txt_Village_FocusChange;

            txt_LandOwned = FindViewById<EditText>(Resource.Id.Txt_LandOwned);
            txt_LandOwned.Click += Txt_LandOwned_Click;
            txt_LandOwned.FocusChange += Txt_LandOwned_FocusChange;

            txt_LandLeased = FindViewById<EditText>(Resource.Id.Txt_LandLeased);
            txt_LandLeased.Click += Txt_LandLeased_Click;
            txt_LandLeased.FocusChange += Txt_LandLeased_FocusChange;

            txt_Comments = FindViewById<EditText>(Resource.Id.Txt_Comments);
            txt_Comments.Click += Txt_Comments_Click;
            txt_Comments.FocusChange += Txt_Comments_FocusChange;

            txt_OtherCrop = FindViewById<EditText>(Resource.Id.Txt_OtherCrop);
            txt_OtherCrop.Click += Txt_OtherCrop_Click;
            txt_OtherCrop.FocusChange += Txt_OtherCrop_FocusChange;

            txt_DemoArea = FindViewById<EditText>(Resource.Id.txtDemoArea);
            txt_DemoArea.Click += Txt_DemoArea_Click;
            txt_DemoArea.FocusChange += Txt_DemoArea_FocusChange;

            txt_FarmerAssociate = FindViewById<EditText>(Resource.Id.txtfarmerAssociate);
            txt_FarmerAssociate.Click += Txt_FarmerAssociate_Click;
            txt_FarmerAssociate.FocusChange += Txt_FarmerAssociate_FocusChange;

            txt_Demo_Quantity = FindViewById<EditText>(Resource.Id.txtDemoQuantity);
            txt_Demo_Quantity.Click += Txt_Demo_Quantity_Click;
            txt_Demo_Quantity.FocusChange += Txt_Demo_Quantity_FocusChange;
            #endregion

            #region Spinner 
            spinner_State = FindViewById<Spinner>(Resource.Id.spinner_State);
            spinner_District = FindViewById<Spinner>(Resource.Id.spinner_District);
            spinner_FarmerType = FindViewById<Spinner>(Resource.Id.spinner_FarmerType);
            spinner_IrrigationType = FindViewById<Spinner>(Resource.Id.spinner_IrrigationType);
            spinner_SelectCrop = FindViewById<Spinner>(Resource.Id.spinner_SelectCrop);
            #endregion

            #region Radio button
            radio_DemoDome = FindViewById<RadioButton>(Resource.Id.radDemoDome);
            radio_OnlyVisit = FindViewById<RadioButton>(Resource.Id.radOnlyVisit);

            radio_Basal = FindViewById<RadioButton>(Resource.Id.radBasal);
            radio_TopDressing = FindViewById<RadioButton>(Resource.Id.radTopDressing);
            #endregion

            _imageView = FindViewById<ImageView>(Resource.Id.myImageView);

            #region Linear Layout

            Linearsave_Lable = FindViewById<LinearLayout>(Resource.Id.save_LinLable);
            Linearsave_Image = FindViewById<LinearLayout>(Resource.Id.save_Linimage);

            Linearsave_HeaderDemoQuality = FindViewById<LinearLayout>(Resource.Id.save_LinHeaderDemoQuality);
            Linearsave_HeaderDemoQualityRadio = FindViewById<LinearLayout>(Resource.Id.save_LinHeaderDemoQualityRadio);
            Linearsave_HeaderApplicationType = FindViewById<LinearLayout>(Resource.Id.save_LinHeaderApplicationType);
            Linearsave_RadioApplicationType = FindViewById<LinearLayout>(Resource.Id.save_LinRadioApplicationType);
            Linearsave_Demo_Area = FindViewById<LinearLayout>(Resource.Id.save_LindemoArea);
            Linearsave_HerderCostCultivation = FindViewById<LinearLayout>(Resource.Id.save_LinHeaderCostCultivation);
            Linearsave_FormerAssociate = FindViewById<LinearLayout>(Resource.Id.save_LinformerAssociate);
            Linearsave_District = FindViewById<LinearLayout>(Resource.Id.Linear_District);
            #endregion

            #region ImageButton
            btn_Camera = FindViewById<Button>(Resource.Id.btncamera);
            btngallery = FindViewById<ImageButton>(Resource.Id.btngallery);
            btn_Save = FindViewById<Button>(Resource.Id.btnSave);
            btn_View = FindViewById<Button>(Resource.Id.btnView);
            #endregion

            // SrcIn recolours each box's background drawable to black while keeping its shape, so
            // the underline shows black.
            txt_Name.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Mobile.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Taluka.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Village.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_LandOwned.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_LandLeased.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Comments.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_OtherCrop.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_DemoArea.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_FarmerAssociate.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Demo_Quantity.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);

            #region button Events
            // The two radios only change visibility. Whichever is checked at save time decides the
            // saved demo type.
            radio_DemoDome.Click += Btn_DemoDome;
            radio_OnlyVisit.Click += Btn_OnlyVisit;
            btn_Save.Click += Btn_Save_Click;
            btn_View.Click += Btn_View_Click;
            btn_Camera.Click += MyButton_Click;
            #endregion

            // The demo section starts hidden, which matches the Only Visit view, until Demo Done
            // is clicked.
            Linearsave_Lable.Visibility = ViewStates.Gone;
            Linearsave_Image.Visibility = ViewStates.Gone;
            Linearsave_HeaderDemoQuality.Visibility = ViewStates.Gone;
            Linearsave_HeaderDemoQualityRadio.Visibility = ViewStates.Gone;
            Linearsave_HeaderApplicationType.Visibility = ViewStates.Gone;
            Linearsave_RadioApplicationType.Visibility = ViewStates.Gone;
            Linearsave_Demo_Area.Visibility = ViewStates.Gone;
            Linearsave_HerderCostCultivation.Visibility = ViewStates.Gone;
            Linearsave_FormerAssociate.Visibility = ViewStates.Gone;

            // Returns at once; the spinners get their items later when the background thread posts
            // back to the UI thread.
            Load_Spinner_Data();

            // The folder and a first file named "GPS" plus the tick count in lowercase hex are
            // prepared only when a camera app exists. Ticks of 255 would give "GPSff.jpg".
            if (IsThereAnAppToTakePictures())
            {
                CreateDirectoryForPictures();
                // Sets the same Pictures/GPS path that CreateDirectoryForPictures has just
                // assigned.
                _dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "GPS");
                _file = new Java.IO.File(_dir, string.Format("GPS{0}.jpg", System.DateTime.Now.Ticks.ToString("x")));
            }
        }

        /// <summary>
        /// Plays the selection sound, then opens the farmer report screen. The player is not
        /// released here once the sound ends.
        /// </summary>
        void Btn_View_Click(object sender, EventArgs e)
        {
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.selection);
            _player.Start();

            Intent intent = new Intent(this, typeof(ReportFarmer));
            StartActivity(intent);
        }
        /// <summary>
        /// Called from the save handler on the UI thread, where RunOnUiThread runs each action at
        /// once. Registration alone yields no position; coordinates come later through
        /// OnLocationChanged, so the save that triggered this still uses the values it read first.
        /// </summary>
        void get_Location()
        {
            locMgr = GetSystemService(Android.Content.Context.LocationService) as LocationManager;

            // A missing or disabled GPS provider brings up a dialog whose OK button opens the
            // location settings. The code then goes on to try the other providers without waiting
            // for the user.
            if (!locMgr.AllProviders.Contains(LocationManager.GpsProvider) || !locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                RunOnUiThread(() =>
                {
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                    Android.App.AlertDialog alertDialog = alert.Create();
                    alertDialog.SetTitle("Internet");
                    alertDialog.SetMessage("Please Switch On Your GPS!!");
                    alertDialog.SetButton("OK", (s, ev) =>
                    {
                        Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                        // Request code 0 is the one the camera also uses, so coming back from
                        // settings also runs OnActivityResult.
                        StartActivityForResult(intent, 0);
                    });
                    alertDialog.SetButton2("Cancel", (s, ev) =>
                    {
                        Toast.MakeText(this, "Please Switch On Your GPS!!", ToastLength.Short).Show();
                    });
                    alertDialog.Show();
                });
            }
            // Initialize the location manager
            TelephonyManager myTelephonyManager = (TelephonyManager)GetSystemService(Context.TelephonyService);
            locMgr = GetSystemService(Android.Content.Context.LocationService) as LocationManager;
            // GPS is preferred, with updates at most every 2000 ms and only after 1 m of movement.
            if (locMgr.AllProviders.Contains(LocationManager.GpsProvider) && locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                RunOnUiThread(() =>
                {
                    locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 2000, 1, this);
                });
            }
            else if (locMgr.AllProviders.Contains(LocationManager.NetworkProvider) && locMgr.IsProviderEnabled(LocationManager.NetworkProvider))
            {
                RunOnUiThread(() =>
                {
                    locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 4000, 1, this);
                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "The Network Provider does not exist or is not enabled!", ToastLength.Long).Show();
                });
            }
            // Besides the provider chosen above, the best enabled coarse, medium-power provider is
            // also registered at 2 s and 1 m. Updates from both reach the same listener, and the
            // most recent one wins. There is none when GPS and network are both off.
            Criteria locationCriteria = new Criteria();
            // Coarse accuracy at medium power lets the network provider qualify. The true argument
            // limits the choice to enabled providers, so GetBestProvider returns null when none is
            // enabled.
            locationCriteria.Accuracy = Accuracy.Coarse;
            locationCriteria.PowerRequirement = Power.Medium;
            string locationProvider = locMgr.GetBestProvider(locationCriteria, true);
            RunOnUiThread(() =>
            {
                if (locationProvider != null) locMgr.RequestLocationUpdates(locationProvider, 2000, 1, this);
            });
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
        /// Shared pattern for every text box. Gaining focus shows the label in the accent colour
        /// and clears the hint. Losing focus with an empty box hides the label and restores the
        /// hint; with text, the label stays and turns grey so the field's name stays above the
        /// value.
        /// </summary>
        private void Txt_Demo_Quantity_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Demo_Quantity.Visibility = ViewStates.Visible;
                lbl_Demo_Quantity.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Demo_Quantity.Hint = "";
            }
            else
            {
                // Only a truly empty string counts as empty here, so a box holding spaces keeps
                // its grey label.
                if (txt_Demo_Quantity.Text == "" || txt_Demo_Quantity.Text == null)
                {
                    lbl_Demo_Quantity.Visibility = ViewStates.Invisible;
                    txt_Demo_Quantity.Hint = "Demo Quantity";
                }
                else if (txt_Demo_Quantity.Text != "" || txt_Demo_Quantity.Text != null)
                {
                    lbl_Demo_Quantity.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        /// <summary>
        /// Tapping applies the gained-focus styling, which covers a tap on a box that already has
        /// focus and so raises no focus change.
        /// </summary>
        private void Txt_Demo_Quantity_Click(object sender, EventArgs e)
        {
            lbl_Demo_Quantity.Visibility = ViewStates.Visible;
            lbl_Demo_Quantity.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Demo_Quantity.Hint = "";
        }
        /// <summary>
        /// Same label pattern for the associate box, which belongs to the demo section.
        /// </summary>
        private void Txt_FarmerAssociate_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_FarmerAssociate.Visibility = ViewStates.Visible;
                lbl_FarmerAssociate.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_FarmerAssociate.Hint = "";
            }
            else
            {
                if (txt_FarmerAssociate.Text == "" || txt_FarmerAssociate.Text == null)
                {
                    lbl_FarmerAssociate.Visibility = ViewStates.Invisible;
                    // The restored hint matches the placeholder text for this box.
                    txt_FarmerAssociate.Hint = "Farmer Associate";
                }
                else if (txt_FarmerAssociate.Text != "" || txt_FarmerAssociate.Text != null)
                {
                    lbl_FarmerAssociate.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_FarmerAssociate_Click(object sender, EventArgs e)
        {
            lbl_FarmerAssociate.Visibility = ViewStates.Visible;
            lbl_FarmerAssociate.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_FarmerAssociate.Hint = "";
        }
        /// <summary>
        /// Same label pattern for the demo area box, whose number is saved as the area in square
        /// feet.
        /// </summary>
        private void Txt_DemoArea_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_DemoArea.Visibility = ViewStates.Visible;
                lbl_DemoArea.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_DemoArea.Hint = "";
            }
            else
            {
                if (txt_DemoArea.Text == "" || txt_DemoArea.Text == null)
                {
                    lbl_DemoArea.Visibility = ViewStates.Invisible;
                    txt_DemoArea.Hint = "Demo Area";
                }
                else if (txt_DemoArea.Text != "" || txt_DemoArea.Text != null)
                {
                    lbl_DemoArea.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_DemoArea_Click(object sender, EventArgs e)
        {
            lbl_DemoArea.Visibility = ViewStates.Visible;
            lbl_DemoArea.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_DemoArea.Hint = "";
        }
        /// <summary>
        /// Same label pattern for the free-text other-crop box, which is saved as typed next to the
        /// crop picked in the crop spinner.
        /// </summary>
        private void Txt_OtherCrop_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_OtherCrop.Visibility = ViewStates.Visible;
                lbl_OtherCrop.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_OtherCrop.Hint = "";
            }
            else
            {
                if (txt_OtherCrop.Text == "" || txt_OtherCrop.Text == null)
                {
                    lbl_OtherCrop.Visibility = ViewStates.Invisible;
                    txt_OtherCrop.Hint = "Other Crop";
                }
                else if (txt_OtherCrop.Text != "" || txt_OtherCrop.Text != null)
                {
                    lbl_OtherCrop.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_OtherCrop_Click(object sender, EventArgs e)
        {
            lbl_OtherCrop.Visibility = ViewStates.Visible;
            lbl_OtherCrop.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_OtherCrop.Hint = "";
        }
        /// <summary>
        /// Same label pattern for the village box. Its restored hint is the text "Block " as
        /// written, not the word village.
        /// </summary>
        private void Txt_Village_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Village.Visibility = ViewStates.Visible;
                lbl_Village.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Village.Hint = "";
            }
            else
            {
                if (txt_Village.Text == "" || txt_Village.Text == null)
                {
                    lbl_Village.Visibility = ViewStates.Invisible;
                    txt_Village.Hint = @"Block ";
                }
                else if (txt_Village.Text != "" || txt_Village.Text != null)
                {
                    lbl_Village.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_Village_Click(object sender, EventArgs e)
        {
            lbl_Village.Visibility = ViewStates.Visible;
            lbl_Village.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Village.Hint = "";
        }
        /// <summary>
        /// Same label pattern for the taluka box, whose restored hint reads "Panchayat".
        /// </summary>
        private void Txt_Taluka_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Taluka.Visibility = ViewStates.Visible;
                lbl_Taluka.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Taluka.Hint = "";
            }
            else
            {
                if (txt_Taluka.Text == "" || txt_Taluka.Text == null)
                {
                    lbl_Taluka.Visibility = ViewStates.Invisible;
                    txt_Taluka.Hint = "Panchayat";
                }
                else if (txt_Taluka.Text != "" || txt_Taluka.Text != null)
                {
                    lbl_Taluka.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_Taluka_Click(object sender, EventArgs e)
        {
            lbl_Taluka.Visibility = ViewStates.Visible;
            lbl_Taluka.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Taluka.Hint = "";
        }
        /// <summary>
        /// Same label pattern for the comments box. Comments are optional and saved trimmed.
        /// </summary>
        private void Txt_Comments_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Comments.Visibility = ViewStates.Visible;
                lbl_Comments.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Comments.Hint = "";
            }
            else
            {
                if (txt_Comments.Text == "" || txt_Comments.Text == null)
                {
                    lbl_Comments.Visibility = ViewStates.Invisible;
                    txt_Comments.Hint = "Commnents";
                }
                else if (txt_Comments.Text != "" || txt_Comments.Text != null)
                {
                    lbl_Comments.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_Comments_Click(object sender, EventArgs e)
        {
            lbl_Comments.Visibility = ViewStates.Visible;
            lbl_Comments.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Comments.Hint = "";
        }
        /// <summary>
        /// Same label pattern for leased land, which the save handler parses as a decimal count of
        /// acres.
        /// </summary>
        private void Txt_LandLeased_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_LandLeased.Visibility = ViewStates.Visible;
                lbl_LandLeased.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_LandLeased.Hint = "";
            }
            else
            {
                if (txt_LandLeased.Text == "" || txt_LandLeased.Text == null)
                {
                    lbl_LandLeased.Visibility = ViewStates.Invisible;
                    txt_LandLeased.Hint = "Land Leased";
                }
                else if (txt_LandLeased.Text != "" || txt_LandLeased.Text != null)
                {
                    lbl_LandLeased.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_LandLeased_Click(object sender, EventArgs e)
        {
            lbl_LandLeased.Visibility = ViewStates.Visible;
            lbl_LandLeased.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_LandLeased.Hint = "";
        }
        /// <summary>
        /// Same label pattern for owned land, parsed as a decimal count of acres when saving.
        /// </summary>
        private void Txt_LandOwned_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_LandOwned.Visibility = ViewStates.Visible;
                lbl_LandOwned.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_LandOwned.Hint = "";
            }
            else
            {
                if (txt_LandOwned.Text == "" || txt_LandOwned.Text == null)
                {
                    lbl_LandOwned.Visibility = ViewStates.Invisible;
                    txt_LandOwned.Hint = "Land Owned";
                }
                else if (txt_LandOwned.Text != "" || txt_LandOwned.Text != null)
                {
                    lbl_LandOwned.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_LandOwned_Click(object sender, EventArgs e)
        {
            lbl_LandOwned.Visibility = ViewStates.Visible;
            lbl_LandOwned.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_LandOwned.Hint = "";
        }
        /// <summary>
        /// Same label pattern for the name box, which the save handler requires.
        /// </summary>
        private void Txt_Name_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Name.Visibility = ViewStates.Visible;
                lbl_Name.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Name.Hint = "";
            }
            else
            {
                if (txt_Name.Text == "" || txt_Name.Text == null)
                {
                    lbl_Name.Visibility = ViewStates.Invisible;
                    txt_Name.Hint = "Name";
                }
                else if (txt_Name.Text != "" || txt_Name.Text != null)
                {
                    lbl_Name.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_Name_Click(object sender, EventArgs e)
        {
            lbl_Name.Visibility = ViewStates.Visible;
            lbl_Name.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Name.Hint = "";
        }
        /// <summary>
        /// Same label pattern for the mobile box. Its text is also checked for duplicates on every
        /// change.
        /// </summary>
        private void Txt_Mobile_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Mobile.Visibility = ViewStates.Visible;
                lbl_Mobile.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Mobile.Hint = "";
            }
            else
            {
                if (txt_Mobile.Text == "" || txt_Mobile.Text == null)
                {
                    lbl_Mobile.Visibility = ViewStates.Invisible;
                    txt_Mobile.Hint = "Mobile Number";
                }
                else if (txt_Mobile.Text != "" || txt_Mobile.Text != null)
                {
                    lbl_Mobile.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }
        private void Txt_Mobile_Click(object sender, EventArgs e)
        {
            lbl_Mobile.Visibility = ViewStates.Visible;
            lbl_Mobile.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Mobile.Hint = "";
        }
        /// <summary>
        /// Runs on every keystroke and opens a new DbHelper each time. The trimmed text is passed
        /// to the duplicate check, so "98 " and "98" are looked up alike. A count above zero means
        /// the number is already stored locally.
        /// </summary>
        private void Txt_Mobile_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            DbHelper dbVals = new DbHelper(this);
            int excuteCount = 0;

            excuteCount = dbVals.Get_Tbl_Farmer_Check_MobileNo_dblocal(txt_Mobile.Text.Trim());
            if (excuteCount > 0)  
            {
                Intent i = new Intent(this, typeof(Farmer));
                i.SetFlags(ActivityFlags.ClearTop);

                AndHUD.Shared.ShowErrorWithStatus(this, "Mobile Number already exists!!!!", MaskType.Clear, TimeSpan.FromSeconds(4));
                // Clearing the box raises TextChanged again, this time with an empty string, which
                // runs the lookup once more.
                txt_Mobile.Text = string.Empty;
                return;
            }
        }

        #region Camera

        /// <summary>
        /// Asks the package manager which activities answer the image-capture intent.
        /// MatchDefaultOnly counts only those that accept the default category, as
        /// StartActivityForResult needs. A null or empty result means no camera app.
        /// </summary>
        bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            IList<ResolveInfo> availableActivities = PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// Mkdirs also creates any missing parent folders. Its result is not checked, so a failed
        /// create goes unnoticed until the camera writes there.
        /// </summary>
        private void CreateDirectoryForPictures()
        {
            _dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), "GPS");
            if (!_dir.Exists())
            {
                _dir.Mkdirs();
            }
        }

        /// <summary>
        /// Each press makes a new file named from the current tick count and points the camera app
        /// at it through ExtraOutput. OnActivityResult then reads that file. Without a camera app
        /// no activity can take the intent, so the press does nothing.
        /// </summary>
        private void MyButton_Click(object sender, EventArgs eventArgs)
        {
            if (!IsThereAnAppToTakePictures()) return;
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            // This name uses the "_GPS_" prefix, unlike the first file set in OnCreate. Ticks of
            // 26 would give "_GPS_1a.jpg".
            _file = new Java.IO.File(_dir, string.Format("_GPS_{0}.jpg", System.DateTime.Now.Ticks.ToString("x")));
            intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(_file));
            StartActivityForResult(intent, 0);
            // Stored as soon as the camera starts, so a cancelled capture still leaves this path
            // to be saved.
            _ViewforImage = _file.AbsolutePath;
        }
        #endregion

        /// <summary>
        /// Shows all nine demo containers. Values typed into them stay put when Only Visit hides
        /// them again, and the save reads them either way.
        /// </summary>
        private void Btn_DemoDome(object sender, System.EventArgs e)
        {
            Linearsave_Lable.Visibility = ViewStates.Visible;
            Linearsave_Image.Visibility = ViewStates.Visible;
            Linearsave_HeaderDemoQuality.Visibility = ViewStates.Visible;
            Linearsave_HeaderDemoQualityRadio.Visibility = ViewStates.Visible;
            Linearsave_HeaderApplicationType.Visibility = ViewStates.Visible;
            Linearsave_RadioApplicationType.Visibility = ViewStates.Visible;
            Linearsave_Demo_Area.Visibility = ViewStates.Visible;
            Linearsave_HerderCostCultivation.Visibility = ViewStates.Visible;
            Linearsave_FormerAssociate.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Hides the same nine containers without clearing their boxes.
        /// </summary>
        private void Btn_OnlyVisit(object sender, System.EventArgs e)
        {
            Linearsave_Lable.Visibility = ViewStates.Gone;
            Linearsave_Image.Visibility = ViewStates.Gone;
            Linearsave_HeaderDemoQuality.Visibility = ViewStates.Gone;
            Linearsave_HeaderDemoQualityRadio.Visibility = ViewStates.Gone;
            Linearsave_HeaderApplicationType.Visibility = ViewStates.Gone;
            Linearsave_RadioApplicationType.Visibility = ViewStates.Gone;
            Linearsave_Demo_Area.Visibility = ViewStates.Gone;
            Linearsave_HerderCostCultivation.Visibility = ViewStates.Gone;
            Linearsave_FormerAssociate.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// One background thread loads four lookup tables in turn: states, farmer types, irrigation
        /// types and crops. Each list is filled off the UI thread, then a posted action builds the
        /// adapter with the placeholder at row 0 and attaches the selection handler. Only a
        /// WebException counts as a failed load and leaves that list null.
        /// </summary>
        private void Load_Spinner_Data()
        {
            Thread thread = new Thread(() =>
            {
                DbHelper dbVals = new DbHelper(this);
                List<string> strlst = new List<string>();
                strlst.Add("-----Select----");
                try
                {
                    obj_stateDTO = new List<JurisdictionDTO>();

                    ICursor cursor = dbVals.Get_Jurisdiction_State();
                    while (cursor.MoveToNext())
                    {
                        // Columns are found by name, so each table must return these column names.
                        obj_stateDTO.Add(new JurisdictionDTO { M_Jurisdiction_Id = cursor.GetInt(cursor.GetColumnIndex("M_Jurisdiction_Id")), Jurisdiction_Name_Eng = cursor.GetString(cursor.GetColumnIndex("Jurisdiction_Name_Eng")) });
                    }
                    cursor.Close();
                }
                catch (WebException)
                {
                    obj_stateDTO = null;
                }
                // A failed state load shows a toast and leaves the state spinner with no adapter,
                // so no state can be picked and no districts load.
                if (obj_stateDTO != null)
                {
                    RunOnUiThread(() =>
                    {
                        for (int iterator = 0; iterator < obj_stateDTO.Count; iterator++)
                        {
                            strlst.Add(obj_stateDTO[iterator].Jurisdiction_Name_Eng);
                        }

                        var arrList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, strlst);
                        // The handler is attached before the adapter is set, so the initial
                        // selection of row 0 reaches it. Row 0 maps to index -1, matches no entry
                        // and changes nothing.
                        spinner_State.ItemSelected += Spinner_State_ItemSelected;
                        spinner_State.Adapter = arrList;
                    });
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Unable To Load State!!", ToastLength.Long).Show();
                    });
                }
                List<string> strlstformertype = new List<string>();
                strlstformertype.Add("----Select----");
                try
                {
                    obj_FormerTypeDTO = new List<CreateFormerDTO>();

                    ICursor cursor = dbVals.Get_Farmer_Type();
                    while (cursor.MoveToNext())
                    {
                        obj_FormerTypeDTO.Add(new CreateFormerDTO { M_Farmer_Type_Id = cursor.GetInt(cursor.GetColumnIndex("M_Farmer_Type_Id")), Farmer_Type = cursor.GetString(cursor.GetColumnIndex("Farmer_Type")) });
                    }
                    cursor.Close();
                }
                catch (WebException)
                {
                    obj_FormerTypeDTO = null;
                }
                if (obj_FormerTypeDTO != null)
                {
                    RunOnUiThread(() =>
                    {
                        for (int iterator = 0; iterator < obj_FormerTypeDTO.Count; iterator++)
                        {
                            strlstformertype.Add(obj_FormerTypeDTO[iterator].Farmer_Type);
                        }

                        var arrList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, strlstformertype);
                        spinner_FarmerType.ItemSelected += Spinner_FarmerType_ItemSelected;
                        spinner_FarmerType.Adapter = arrList;
                    });
                }
                else
                {
                    // Unlike states, a failed farmer-type load still gets an adapter holding only
                    // the placeholder.
                    RunOnUiThread(() =>
                    {
                        var arrList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, strlstformertype);
                        spinner_FarmerType.ItemSelected += Spinner_FarmerType_ItemSelected;
                        spinner_FarmerType.Adapter = arrList;
                    });
                }
                List<string> strlstIrrigationType = new List<string>();
                // Each remaining table is read through a new DbHelper that replaces the previous
                // reference.
                dbVals = new DbHelper(this);
                strlstIrrigationType.Add("----Select----");
                try
                {
                    obj_IrrigationDTO = new List<IrrigationDTO>();

                    ICursor cursor = dbVals.Get_Irrigation_Type();
                    while (cursor.MoveToNext())
                    {
                        obj_IrrigationDTO.Add(new IrrigationDTO { M_Irrigation_Type_Id = cursor.GetInt(cursor.GetColumnIndex("M_Irrigation_Type_Id")), Irrigation_Type = cursor.GetString(cursor.GetColumnIndex("Irrigation_Type")) });
                    }
                    cursor.Close();
                }
                catch (WebException)
                {
                    obj_IrrigationDTO = null;
                }
                if (obj_IrrigationDTO != null)
                {
                    RunOnUiThread(() =>
                    {
                        for (int iterator = 0; iterator < obj_IrrigationDTO.Count; iterator++)
                        {
                            strlstIrrigationType.Add(obj_IrrigationDTO[iterator].Irrigation_Type);
                        }

                        var arrList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, strlstIrrigationType);
                        spinner_IrrigationType.ItemSelected += Spinner_IrrigationType_ItemSelected;
                        spinner_IrrigationType.Adapter = arrList;
                    });
                }
                else
                {
                    // A failed irrigation load leaves a spinner that offers only the placeholder,
                    // so the id stays 0.
                    RunOnUiThread(() =>
                    {
                        var arrList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, strlstIrrigationType);
                        spinner_IrrigationType.ItemSelected += Spinner_IrrigationType_ItemSelected;
                        spinner_IrrigationType.Adapter = arrList;
                    });
                }
                List<string> strlstSelectCrop = new List<string>();
                dbVals = new DbHelper(this);
                strlstSelectCrop.Add("----Select----");
                try
                {
                    obj_selectCropDTO = new List<CropDTO>();

                    ICursor cursor = dbVals.Get_Crop_Type();
                    while (cursor.MoveToNext())
                    {
                        obj_selectCropDTO.Add(new CropDTO { M_Crop_Id = cursor.GetInt(cursor.GetColumnIndex("M_Crop_Id")), Crop_Name = cursor.GetString(cursor.GetColumnIndex("Crop_Name")) });
                    }
                    cursor.Close();
                }
                catch (WebException)
                {
                    obj_selectCropDTO = null;
                }
                if (obj_selectCropDTO != null)
                {
                    RunOnUiThread(() =>
                    {
                        if (obj_selectCropDTO != null)
                        {
                            for (int iterator = 0; iterator < obj_selectCropDTO.Count; iterator++)
                            {
                                strlstSelectCrop.Add(obj_selectCropDTO[iterator].Crop_Name);
                            }
                        }
                        var arrList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, strlstSelectCrop);
                        spinner_SelectCrop.ItemSelected += Spinner_SelectCrop_ItemSelected;
                        spinner_SelectCrop.Adapter = arrList;
                    });
                }
                else
                {
                    // A failed crop load also falls back to a placeholder-only spinner.
                    RunOnUiThread(() =>
                    {
                        var arrList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, strlstSelectCrop);
                        spinner_SelectCrop.ItemSelected += Spinner_SelectCrop_ItemSelected;
                        spinner_SelectCrop.Adapter = arrList;
                    });
                }
            });
            thread.Start();
        }

        /// <summary>
        /// Loads the states the same way as the first part of Load_Spinner_Data, but behind a
        /// progress dialog. Both paths hide the dialog, and the early return on success means the
        /// toast only appears after a failure.
        /// </summary>
        private void Load_State_Spinner()
        {
            var progress = ProgressDialog.Show(this, "Please wait...", "Loading State..", true);
            new Thread(new ThreadStart(delegate
            {
                DbHelper dbVals = new DbHelper(this);
                dbVals = new DbHelper(this);
                string i = "";

                List<string> strlst = new List<string>();
                strlst.Add("-----Select----");
                try
                {
                    obj_stateDTO = new List<JurisdictionDTO>();

                    ICursor cursor = dbVals.Get_Jurisdiction_State();
                    while (cursor.MoveToNext())
                    {
                        obj_stateDTO.Add(new JurisdictionDTO { M_Jurisdiction_Id = cursor.GetInt(cursor.GetColumnIndex("M_Jurisdiction_Id")), Jurisdiction_Name_Eng = cursor.GetString(cursor.GetColumnIndex("Jurisdiction_Name_Eng")) });
                    }
                    cursor.Close();
                }
                catch (WebException)
                {
                    obj_stateDTO = null;
                }
                if (obj_stateDTO != null)
                {
                    RunOnUiThread(() =>
                    {
                        progress.Hide();
                        for (int iterator = 0; iterator < obj_stateDTO.Count; iterator++)
                        {
                            strlst.Add(obj_stateDTO[iterator].Jurisdiction_Name_Eng);
                        }

                        var arrList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, strlst);
                        spinner_State.ItemSelected += Spinner_State_ItemSelected;
                        spinner_State.Adapter = arrList;
                    });
                    // Without this return the failure toast below would also show after a
                    // successful load.
                    return;
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        progress.Hide();
                    });
                }

                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Unable To Load State!!", ToastLength.Long).Show();
                });
            })).Start();
        }

        /// <summary>
        /// Row 0 is the placeholder, so row n maps to list entry n - 1. Choosing the placeholder
        /// matches no entry, which keeps the earlier state id and does not reload the districts.
        /// A new state drops the district picked under the old one.
        /// </summary>
        private void Spinner_State_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            // obj_stateDTO is read without a null check. This handler is attached only after that
            // list has loaded, so it is never null here. Position 3 gives i = 2, the third state.
            for (int i = 0; i < obj_stateDTO.Count; i++)
            {
                if (i == (e.Position - 1))
                {
                    _stateid = obj_stateDTO[i].M_Jurisdiction_Id;
                    _districtid = 0;
                    // Every real state choice starts a district reload with its own progress
                    // dialog and thread.
                    Load_District_Spinner(_stateid);
                }
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name, so the query uses the id passed in. The
        /// dialog is shown on the calling UI thread before the worker starts.
        /// </summary>
        private void Load_District_Spinner(int _stateid)
        {
            DbHelper dbVals = new DbHelper(this);
            dbVals = new DbHelper(this);
            var progress = ProgressDialog.Show(this, "Please wait...", "Loading District..", true);
            new Thread(new ThreadStart(delegate
            {
                string i = "";
                List<string> strlstDistict = new List<string>();
                strlstDistict.Add("----Select----");
                try
                {
                    obj_districtDTO = new List<JurisdictionDTO>();

                    ICursor cursor = dbVals.Get_Jurisdiction_District(_stateid);
                    while (cursor.MoveToNext())
                    {
                        obj_districtDTO.Add(new JurisdictionDTO { M_Jurisdiction_Id = cursor.GetInt(cursor.GetColumnIndex("M_Jurisdiction_Id")), Jurisdiction_Name_Eng = cursor.GetString(cursor.GetColumnIndex("Jurisdiction_Name_Eng")) });
                    }
                    cursor.Close();
                }
                catch (WebException)
                {
                    // A failed load leaves the district list null, which the district handler
                    // checks for.
                    obj_districtDTO = null;
                }
                if (obj_districtDTO != null)
                {
                    RunOnUiThread(() =>
                    {
                        progress.Hide();
                        if (obj_districtDTO != null)
                        {
                            for (int iterator = 0; iterator < obj_districtDTO.Count; iterator++)
                            {
                                strlstDistict.Add(obj_districtDTO[iterator].Jurisdiction_Name_Eng);
                            }
                        }
                        var arrList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, strlstDistict);
                        // Each reload adds the handler once more. After three state choices it
                        // runs three times per district pick, each time writing the same id.
                        spinner_District.ItemSelected += Spinner_District_ItemSelected;
                        spinner_District.Adapter = arrList;
                    });
                    return;
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        progress.Hide();
                    });
                }

                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Unable To Load District!!", ToastLength.Long).Show();
                });
            })).Start();
        }

        /// <summary>
        /// Maps row n to district entry n - 1. Row 0 finds no entry, so the id stays as the state
        /// handler left it: 0 after a state change, or the earlier district otherwise.
        /// </summary>
        private void Spinner_District_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (obj_districtDTO != null)
            {
                for (int i = 0; i < obj_districtDTO.Count; i++)
                {
                    if (i == (e.Position - 1))
                    {
                        _districtid = obj_districtDTO[i].M_Jurisdiction_Id;
                    }
                }
            }
        }

        /// <summary>
        /// Same row-to-id mapping for the other-crop list. While that list is null the id stays 0.
        /// </summary>
        private void Spinner_OtherCrop_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (obj_otherCropDTO != null)
            {
                for (int i = 0; i < obj_otherCropDTO.Count; i++)
                {
                    if (i == (e.Position - 1))
                    {
                        _M_Crop_Other_Id = obj_otherCropDTO[i].M_Crop_Id;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the crop row to its id. Position 2 gives i = 1, the second crop loaded.
        /// </summary>
        private void Spinner_SelectCrop_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (obj_selectCropDTO != null)
            {
                for (int i = 0; i < obj_selectCropDTO.Count; i++)
                {
                    if (i == (e.Position - 1))
                    {
                        _M_Crop_Id = obj_selectCropDTO[i].M_Crop_Id;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the irrigation row to its id. Row 0 leaves the last value, so picking the
        /// placeholder after a real type keeps that type.
        /// </summary>
        private void Spinner_IrrigationType_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (obj_IrrigationDTO != null)
            {
                for (int i = 0; i < obj_IrrigationDTO.Count; i++)
                {
                    if (i == (e.Position - 1))
                    {
                        _M_Irrigation_Type_Id = obj_IrrigationDTO[i].M_Irrigation_Type_Id;
                    }
                }
            }

        }

        /// <summary>
        /// Maps the farmer-type row to its id, with the same offset and the same handling of row 0.
        /// </summary>
        private void Spinner_FarmerType_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (obj_FormerTypeDTO != null)
            {
                for (int i = 0; i < obj_FormerTypeDTO.Count; i++)
                {
                    if (i == (e.Position - 1))
                    {
                        _M_Farmer_Type_Id = obj_FormerTypeDTO[i].M_Farmer_Type_Id;
                    }
                }
            }

        }

        /// <summary>
        /// Runs on the UI thread. It checks the required boxes, builds the record from the boxes,
        /// the spinner ids and the app-wide coordinates, then stores it on a worker thread. State,
        /// district, crop and type choices are not required; any left unpicked are saved as 0.
        /// </summary>
        private void Btn_Save_Click(object sender, System.EventArgs e)
        {
            #region Validation
            // Name, mobile, village and taluka must be non-empty, and one of the two visit radios
            // must be checked. Every failure shows the same message, so the user is not told which
            // box is missing.
            if (txt_Name.Text == "" || txt_Name.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            if (txt_Mobile.Text == "" || txt_Mobile.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            if (txt_Village.Text == "" || txt_Village.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            if (txt_Taluka.Text == "" || txt_Taluka.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            if (radio_DemoDome.Checked == false && radio_OnlyVisit.Checked == false)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            // Both app-wide coordinates still equal the string "0" only before any fix has
            // arrived. The location request does not stop the save, which goes on with those "0"
            // values.
            if (((GlobalApp)this.Application).Lat == "0" && ((GlobalApp)this.Application).Long == "0")
            {
                get_Location();
            }
            #endregion

            CreateFormerDTO obj_CreateFormerDTO = null;
            obj_CreateFormerDTO = new CreateFormerDTO();

            // The coordinates come from the application object, so a fix obtained on another
            // screen is reused here.
            obj_CreateFormerDTO.Latitude = ((GlobalApp)this.Application).Lat;
            obj_CreateFormerDTO.Longitude = ((GlobalApp)this.Application).Long;

            obj_CreateFormerDTO.Farmer_Name = txt_Name.Text.Trim();
            obj_CreateFormerDTO.Mobile_No = txt_Mobile.Text.Trim();
            Mobile = txt_Mobile.Text.Trim();
            // Saved as 0 when no state or district was picked.
            obj_CreateFormerDTO.StateId = _stateid;
            obj_CreateFormerDTO.DistrictId = _districtid;
            obj_CreateFormerDTO.Village = txt_Village.Text.Trim();
            obj_CreateFormerDTO.taluka = txt_Taluka.Text.Trim();
            // An empty or blank box is saved as 0. Any other text is parsed with the current
            // culture; text that is not a number, for example "2 acres" or "1,5" under a culture
            // that uses a dot for decimals, stops the save with the validation message.
            decimal number;
            if (txt_LandOwned.Text.Trim() == string.Empty || txt_LandOwned.Text == null)
            {
                obj_CreateFormerDTO.Land_Owned_In_Acres = decimal.Zero;
            }
            else if (decimal.TryParse(txt_LandOwned.Text.Trim(), out number))
            {
                obj_CreateFormerDTO.Land_Owned_In_Acres = number;
            }
            else
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            // Leased land follows the same empty-or-decimal rule as owned land.
            if (txt_LandLeased.Text.Trim() == string.Empty || txt_LandLeased.Text == null)
            {
                obj_CreateFormerDTO.Land_Leased_In_Acres = decimal.Zero;
            }
            else if (decimal.TryParse(txt_LandLeased.Text.Trim(), out number))
            {
                obj_CreateFormerDTO.Land_Leased_In_Acres = number;
            }
            else
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            obj_CreateFormerDTO.Comments = txt_Comments.Text.Trim();
            // The three lookup ids are 0 for any spinner left on its placeholder.
            obj_CreateFormerDTO.M_Farmer_Type_Id = _M_Farmer_Type_Id;
            obj_CreateFormerDTO.M_Irrigation_Type_Id = _M_Irrigation_Type_Id;
            obj_CreateFormerDTO.M_Crop_Id = _M_Crop_Id;
            obj_CreateFormerDTO.Other_Crop = txt_OtherCrop.Text.Trim();
            obj_CreateFormerDTO.Created_By = ((GlobalApp)this.Application).Person_Id;
            // The saved demo type is the radio's visible text, so changing that label in the
            // layout changes the stored value.
            if (radio_DemoDome.Checked)
            {
                obj_CreateFormerDTO.DemoDetailsType = radio_DemoDome.Text.Trim();
            }
            else if (radio_OnlyVisit.Checked)
            {
                obj_CreateFormerDTO.DemoDetailsType = radio_OnlyVisit.Text.Trim();
            }
            // With neither radio checked the application type keeps the DTO's default.
            if (radio_Basal.Checked)
            {
                obj_CreateFormerDTO.Application_Type = radio_Basal.Text.Trim();
            }
            else if (radio_TopDressing.Checked)
            {
                obj_CreateFormerDTO.Application_Type = radio_TopDressing.Text.Trim();
            }
            // Demo area and demo quantity below follow the same parse rule and are read even when
            // the demo section is hidden.
            if (txt_DemoArea.Text.Trim() == string.Empty || txt_DemoArea.Text == null)
            {
                obj_CreateFormerDTO.Area_In_Sq_Ft = decimal.Zero;
            }
            else if (decimal.TryParse(txt_DemoArea.Text.Trim(), out number))
            {
                obj_CreateFormerDTO.Area_In_Sq_Ft = number;
            }
            else
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }

            obj_CreateFormerDTO.Associated_Party_Name = txt_FarmerAssociate.Text.Trim();

            if (txt_Demo_Quantity.Text.Trim() == string.Empty || txt_Demo_Quantity.Text == null)
            {
                obj_CreateFormerDTO.Quantity_In_Kg = decimal.Zero;
            }
            else if (decimal.TryParse(txt_Demo_Quantity.Text.Trim(), out number))
            {
                obj_CreateFormerDTO.Quantity_In_Kg = number;
            }
            else
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            // Null when the camera was never started on this screen, otherwise the path the camera
            // was last pointed at.
            obj_CreateFormerDTO.Image_Name1 = _ViewforImage;

            //get GPS address
            try
            {
                // Uses this activity's coordinate strings, not the app-wide ones. They are null
                // until OnLocationChanged runs here, and Double.Parse then throws; any exception
                // saves an empty address.
                Geocoder geoCoder = new Geocoder(this);
                obj_CreateFormerDTO.GPSAddress = BitmapHelpers.get_Address_From_Locton(Double.Parse(Lattitude), Double.Parse(Longitude), geoCoder);
            }
            catch
            {
                obj_CreateFormerDTO.GPSAddress = "";
            }

            // The dialog stays up until one of the result branches hides it on the UI thread.
            var progress = ProgressDialog.Show(this, "Please wait...", "While We Save Your Details...", true);
            new System.Threading.Thread(new ThreadStart(delegate
            {
                // The choice between the service and the local table comes from an application
                // setting, not from a live connectivity check.
                if (DetectNetwork())
                {
                    bool resultSpecified = true;
                    int excuteCount = -1;
                    // The whole DTO goes to the service as one JSON string. The count comes back
                    // through an out parameter, with resultSpecified as its companion flag.
                    string obj_CreateFormervalues = JsonConvert.SerializeObject(obj_CreateFormerDTO);
                    QuateNo.PRINELIA_App_Service.Service obj_Service = new QuateNo.PRINELIA_App_Service.Service();
                    // A failed call (no network, service down) counts as -1 too.
                    try { obj_Service.SaveFormerDetail(obj_CreateFormervalues, out excuteCount, out resultSpecified); }
                    catch (WebException) { excuteCount = -1; }

                    // -1 means the call failed. A positive count means the record was stored. Zero
                    // or any other negative value ends in the generic error.
                    if (excuteCount == -1)
                    {
                        RunOnUiThread(() =>
                        {
                            progress.Hide();
                        });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Communicate With Service...!!!", MaskType.Clear, TimeSpan.FromSeconds(4));
                    }
                    else if (excuteCount > 0)
                    {
                        RunOnUiThread(() =>
                        {
                            progress.Hide();
                        });

                        // ClearTop brings the existing dashboard to the front and drops screens
                        // above it. The dashboard receives the success text in DisplayMSG, and
                        // Finish closes this form.
                        var i = new Intent(this, typeof(DashboardActivity));
                        i.SetFlags(ActivityFlags.ClearTop);
                        i.PutExtra("DisplayMSG", "Farmer Details Saved Successfully!!");
                        StartActivity(i);
                        Finish();
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            progress.Hide();
                        });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unspecified Error!!!!", MaskType.Clear, TimeSpan.FromSeconds(4));
                    }
                }
                else
                {
                    // Offline path: the record goes into the local farmer table, and the bool
                    // result picks the success or error branch.
                    DbHelper dbVals = new DbHelper(this);
                    try
                    {
                        if (dbVals.Save_Tbl_Farmer(obj_CreateFormerDTO))
                        {
                            RunOnUiThread(() =>
                            {
                                progress.Hide();
                            });
                            // Same return to the dashboard as the online path, with a message that
                            // says the record was kept offline.
                            var i = new Intent(this, typeof(DashboardActivity));
                            i.SetFlags(ActivityFlags.ClearTop);
                            i.PutExtra("DisplayMSG", "Farmer Details Saved Successfully Offline!!!");
                            StartActivity(i);
                            Finish();
                        }
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                progress.Hide();
                            });
                            AndHUD.Shared.ShowErrorWithStatus(this, "Unable To save Farmer Details!!!!", MaskType.Clear, TimeSpan.FromSeconds(4));
                        }
                    }
                    catch (WebException)
                    {
                        obj_CreateFormerDTO = null;
                    }
                }

            })).Start();

        }

        #region Checking Connectivity

        /// <summary>
        /// True sends saves to the web service and false keeps them in the local database. It
        /// reports that setting only, not whether a network is reachable.
        /// </summary>
        public bool DetectNetwork()
        {
            return ((GlobalApp)this.Application).dataSaveModeOnServer;
        }

        #endregion

        #region OnLocationChanged
        /// <summary>
        /// Writes each fix both to this activity's fields, which the address lookup uses, and to
        /// the application object, which the saved coordinates use. Once set, the app-wide values
        /// no longer equal "0", so later saves skip get_Location.
        /// </summary>
        public void OnLocationChanged(Android.Locations.Location location)
        {
            // ToString uses the current culture, and the Double.Parse in the save handler uses it
            // too, so a value such as "18,5" still reads back on a comma-decimal device.
            Lattitude = location.Latitude.ToString();
            ((GlobalApp)this.Application).Lat = Lattitude;

            Longitude = location.Longitude.ToString();
            ((GlobalApp)this.Application).Long = Longitude;

        }
        #endregion

        /// <summary>
        /// The three remaining listener methods are required by ILocationListener and left empty.
        /// Provider changes are ignored, and the last coordinates stay in place after GPS is
        /// switched off.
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
