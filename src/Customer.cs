/*
 * Collects an agro customer's details on one Android screen and saves them either to a web service
 * or to the local database. OnCreate binds the form and gives each text field a floating label
 * driven by its click and focus handlers. It also fills the state spinner from the local database;
 * picking a state loads its districts on a worker thread, and the selection handlers keep _stateid
 * and _districtid in step. Save validates the form, converts the optional numbers, adds
 * coordinates and an address, then sends JSON or writes locally according to an application-wide
 * flag.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Locations;
using Android.Runtime;
using System.Collections.Generic;
using Android.Content;
using System.Net;
using Android.Graphics;
using Android.Content.PM;
using Android.Text;
using System.Linq;
using Java.IO;
using Android.Graphics.Drawables;
using Newtonsoft.Json;
using Android.Media;
using Android.Provider;
using System.Threading;
using Android.Views;
using Android.Telephony;
using Java.Util;
using AndroidHUD;
using QuateNo.PRINELIA_App_Service;
using System.IO;
using QuateNo.Resources;
using System.Net.NetworkInformation;
using Android.Database;

namespace QuateNo
{
    /// <summary>
    /// Orientation and ScreenSize changes are declared as handled, so rotating the device does not
    /// recreate the activity. The chosen ids, loaded lists and typed text therefore stay in these
    /// fields. ParentActivity links the up action to the dashboard.
    /// </summary>
    [Activity(Label = "QuateNo", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ParentActivity = typeof(DashboardActivity))]
    public class Customer : Activity, ILocationListener
    {
        /// <summary>
        /// Form inputs. Each one except the meeting date gets its click and focus handlers in
        /// OnCreate. txt_MeetingDate is filled by the date picker rather than typed.
        /// </summary>
        EditText txt_FirmName, txt_Mobile, txt_Taluka, txt_Village, txt_MeetingDate, txt_Name, txt_AreaServed, txt_FarmerConnectivity, txt_ApproxTurnOver, txt_AssociateRetailers, txt_FieldDemoDone, txt_PlotDemoDone, txt_Order, txt_Package;
        /// <summary>
        /// Floating labels, paired by name with the text fields. Those bound in OnCreate start
        /// invisible and appear when their field is clicked or focused.
        /// </summary>
        TextView lbl_FirmName, lbl_Mobile, lbl_State, lbl_District, lbl_Taluka, lbl_Village, lbl_FieldDemoDone, lbl_PlotDemoDone,lbl_Package,lbl_Order,lbl_Name,lbl_AreaServed,lbl_ApproxTurnOver,lbl_FarmerConnectivity,lbl_AssociateRetailers;
        Spinner spinner_State, spinner_District;
        RadioButton radio_DirectlyToFarmer, radio_DirecttyToDealer;
        Button btn_Save,btn_View;
        /// <summary>
        /// Found by the same view id as txt_MeetingDate, so the date picker's callback writes into
        /// the field that Btn_Save_Click checks.
        /// </summary>
        TextView _dateDisplay;
        TextView lbl_MeetingDate;
        /// <summary>
        /// Jurisdiction rows behind the two spinners. Each spinner shows a placeholder at position
        /// 0, so spinner position p corresponds to list index p - 1. A list is set to null when its
        /// load throws a WebException.
        /// </summary>
        List<JurisdictionDTO> obj_stateDTO, obj_districtDTO;
        /// <summary>
        /// Ids of the chosen state and district, with 0 meaning none chosen. Save refuses to go on
        /// while _districtid is 0, and choosing a new state resets it to 0.
        /// </summary>
        Int32 _stateid = 0, _districtid = 0;

        /// <summary>
        /// Sets up the form in a fixed order: window feature, layout, view lookups with handlers,
        /// background tint, then the state list. The state spinner is filled last, after every view
        /// it touches has been found.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Window features must be requested before SetContentView; Android throws if this call
            // comes after the content is set.
            Window.RequestFeature(WindowFeatures.NoTitle);
		
            SetContentView(Resource.Layout.Farmer_CustomerDetails);

            // Each label starts invisible so the field's hint shows in its place. The click and
            // focus handlers below bring it back.
            lbl_FirmName = FindViewById<TextView>(Resource.Id.Customer_lbl_FirmName); lbl_FirmName.Visibility = ViewStates.Invisible;
            lbl_Mobile = FindViewById<TextView>(Resource.Id.Customer_lbl_Mobile); lbl_Mobile.Visibility = ViewStates.Invisible;
            lbl_Taluka = FindViewById<TextView>(Resource.Id.Customer_lbl_Taluka); lbl_Taluka.Visibility = ViewStates.Invisible;
            lbl_Village = FindViewById<TextView>(Resource.Id.Customer_lbl_Panchayat); lbl_Village.Visibility = ViewStates.Invisible;
            lbl_FieldDemoDone = FindViewById<TextView>(Resource.Id.Customer_lbl_FieldDemo); lbl_FieldDemoDone.Visibility = ViewStates.Invisible;
            lbl_PlotDemoDone = FindViewById<TextView>(Resource.Id.Customer_lbl_PlotDemoDone); lbl_PlotDemoDone.Visibility = ViewStates.Invisible;
            lbl_Package = FindViewById<TextView>(Resource.Id.Customer_lbl_Package); lbl_Package.Visibility = ViewStates.Invisible;
            lbl_Order = FindViewById<TextView>(Resource.Id.Customer_lbl_Order); lbl_Order.Visibility = ViewStates.Invisible;
            lbl_Name = FindViewById<TextView>(Resource.Id.Customer_lbl_Name); lbl_Name.Visibility = ViewStates.Invisible;
            lbl_AreaServed = FindViewById<TextView>(Resource.Id.Customer_lbl_AreaServed); lbl_AreaServed.Visibility = ViewStates.Invisible;
            lbl_ApproxTurnOver = FindViewById<TextView>(Resource.Id.Customer_lbl_ApproxTurnOver); lbl_ApproxTurnOver.Visibility = ViewStates.Invisible;
            lbl_FarmerConnectivity = FindViewById<TextView>(Resource.Id.Customer_lbl_FarmerConnectivity); lbl_FarmerConnectivity.Visibility = ViewStates.Invisible;
            lbl_AssociateRetailers = FindViewById<TextView>(Resource.Id.Customer_lbl_AssociateRetailers); lbl_AssociateRetailers.Visibility = ViewStates.Invisible;



            // Every text field except the meeting date gets both a Click and a FocusChange
            // handler. Both are needed because the first tap on a field only moves focus, while
            // later taps on the focused field raise Click without any focus change.
            txt_FirmName = FindViewById<EditText>(Resource.Id.Customer_txt_FirmName);
            txt_FirmName.Click += txt_FirmName_Click;
            txt_FirmName.FocusChange += txt_FirmName_FocusChange;
            txt_Mobile = FindViewById<EditText>(Resource.Id.Customer_txt_Mobile);
            // The mobile number is checked against the local customer table on every keystroke,
            // not only when focus leaves the field.
            txt_Mobile.TextChanged += Txt_Mobile_TextChanged;
            txt_Mobile.Click += txt_Mobile_Click;
            txt_Mobile.FocusChange += txt_Mobile_FocusChange;
            txt_Taluka = FindViewById<EditText>(Resource.Id.Customer_txt_Taluka);
            txt_Taluka.Click += txt_Taluka_Click;
            txt_Taluka.FocusChange += txt_Taluka_FocusChange;

            txt_Village = FindViewById<EditText>(Resource.Id.Customer_txt_Panchayat);
            txt_Village.Click += txt_Village_Click;
            txt_Village.FocusChange += txt_Village_FocusChange;

            txt_MeetingDate = FindViewById<EditText>(Resource.Id.Customer_txt_MeetingDate);
            // The date field takes no focus in touch mode and no long press. A tap therefore never
            // opens the keyboard or the text menu, and goes straight to DateSelect_OnClick as a
            // click.
            txt_MeetingDate.Focusable = false;
            txt_MeetingDate.Clickable = true;
            txt_MeetingDate.LongClickable = false;
            txt_MeetingDate.FocusableInTouchMode = false;
            lbl_MeetingDate = FindViewById<TextView>(Resource.Id.Customer_lbl_MeetingDate); lbl_MeetingDate.Visibility = ViewStates.Invisible;

            txt_Name = FindViewById<EditText>(Resource.Id.Customer_txt_Name);
            txt_Name.Click += txt_Name_Click;
            txt_Name.FocusChange += txt_Name_FocusChange;

            txt_AreaServed = FindViewById<EditText>(Resource.Id.Customer_txt_AreaServed);
            txt_AreaServed.Click += txt_AreaServed_Click;
            txt_AreaServed.FocusChange += txt_AreaServed_FocusChange;

            txt_FarmerConnectivity = FindViewById<EditText>(Resource.Id.Customer_txt_FarmerConnectivity);
            txt_FarmerConnectivity.Click += txt_FarmerConnectivity_Click;
            txt_FarmerConnectivity.FocusChange += txt_FarmerConnectivity_FocusChange;

            txt_ApproxTurnOver = FindViewById<EditText>(Resource.Id.Customer_txt_ApproxTurnOver);
            txt_ApproxTurnOver.Click += txt_ApproxTurnOver_Click;
            txt_ApproxTurnOver.FocusChange += txt_ApproxTurnOver_FocusChange;

            txt_AssociateRetailers = FindViewById<EditText>(Resource.Id.Customer_txt_AssociateRetailers);
            txt_AssociateRetailers.Click += txt_AssociateRetailers_Click;
            txt_AssociateRetailers.FocusChange += txt_AssociateRetailers_FocusChange;

            txt_FieldDemoDone = FindViewById<EditText>(Resource.Id.Customer_txt_FieldDone);
            txt_FieldDemoDone.Click += txt_FieldDemoDone_Click;
            txt_FieldDemoDone.FocusChange += txt_FieldDemoDone_FocusChange;

            txt_PlotDemoDone = FindViewById<EditText>(Resource.Id.Customer_txt_PlotDemoDone);
            txt_PlotDemoDone.Click += txt_PlotDemoDone_Click;
            txt_PlotDemoDone.FocusChange += txt_PlotDemoDone_FocusChange;

            txt_Order = FindViewById<EditText>(Resource.Id.Customer_txt_Order);
            txt_Order.Click += txt_Order_Click;
            txt_Order.FocusChange += txt_Order_FocusChange;
            

            txt_Package = FindViewById<EditText>(Resource.Id.Customer_txt_Package);
            txt_Package.Click += txt_Package_Click;
            txt_Package.FocusChange += txt_Package_FocusChange;

            
            // The spinners get their adapters and selection handlers later, in Load_State_Spinner
            // and Load_District_Spinner.
            spinner_State = FindViewById<Spinner>(Resource.Id.Customer_spinner_State);

            spinner_District = FindViewById<Spinner>(Resource.Id.Customer_spinner_District);

            // On save, the text of whichever radio button is checked is stored as the customer
            // type.
            radio_DirectlyToFarmer = FindViewById<RadioButton>(Resource.Id.Customer_radio_DirecttoFarmer);
            radio_DirecttyToDealer = FindViewById<RadioButton>(Resource.Id.Customer_radio_DirecttoDealer);

            btn_Save = FindViewById<Button>(Resource.Id.btn_Save);
            btn_View = FindViewById<Button>(Resource.Id.btn_View);


            _dateDisplay = FindViewById<TextView>(Resource.Id.Customer_txt_MeetingDate);

            // SrcIn paints black in the shape of each field's background drawable, which tints the
            // field's underline black.
            txt_FirmName.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Mobile.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Taluka.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Village.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_MeetingDate.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Name.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_AreaServed.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_ApproxTurnOver.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_FarmerConnectivity.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_AssociateRetailers.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_FieldDemoDone.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_PlotDemoDone.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Package.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);
            txt_Order.Background.SetColorFilter(Android.Graphics.Color.Black, Android.Graphics.PorterDuff.Mode.SrcIn);

            // Load_State_Spinner runs after all lookups because it sets spinner_State's adapter
            // and handler.
            txt_MeetingDate.Click += DateSelect_OnClick;
            btn_Save.Click += Btn_Save_Click;
            btn_View.Click += Btn_View_Click;
            Load_State_Spinner();
           
        }

        /// <summary>
        /// Plays a short sound, then opens the customer report screen. The previous player, if
        /// there is one, is released first, so repeated presses keep only one MediaPlayer holding
        /// native resources.
        /// </summary>
        private void Btn_View_Click(object sender, EventArgs e)
        {
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.audio1);
            _player.Start();
            Intent i = new Intent(this, typeof(UReports.ReportCustomer));
            StartActivity(i);

        }

        /// <summary>
        /// Floating-label logic that every text field repeats. With focus, the label shows in the
        /// highlight colour and the hint is cleared so the two do not overlap. When focus leaves,
        /// an empty field hides its label and gets its hint back, while a filled field keeps its
        /// label in grey.
        /// </summary>
        private void txt_Package_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Package.Visibility = ViewStates.Visible;
                lbl_Package.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Package.Hint = "";
            }
            else
            {
                // The hint set here is what an empty field shows after focus leaves, since the
                // has-focus branch blanked it.
                if (txt_Package.Text == "" || txt_Package.Text == null)
                {
                    lbl_Package.Visibility = ViewStates.Invisible;
                    txt_Package.Hint = "No. of Package Size";
                }
                else if (txt_Package.Text != "" || txt_Package.Text != null)
                {
                    lbl_Package.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// Handles taps on a field that already has focus, where no focus change fires. It repeats
        /// the has-focus branch of the handler above.
        /// </summary>
        private void txt_Package_Click(object sender, EventArgs e)
        {
            lbl_Package.Visibility = ViewStates.Visible;
            lbl_Package.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Package.Hint = "";
        }

        /// <summary>
        /// Same floating-label pattern for the order field. Save later parses this field as a whole
        /// number.
        /// </summary>
        private void txt_Order_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_Order.Visibility = ViewStates.Visible;
                lbl_Order.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_Order.Hint = "";
            }
            else
            {
                if (txt_Order.Text == "" || txt_Order.Text == null)
                {
                    lbl_Order.Visibility = ViewStates.Invisible;
                    txt_Order.Hint = "Order(Kg)";
                }
                else if (txt_Order.Text != "" || txt_Order.Text != null)
                {
                    lbl_Order.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// Tap counterpart for the order field, matching the has-focus branch above.
        /// </summary>
        private void txt_Order_Click(object sender, EventArgs e)
        {
            lbl_Order.Visibility = ViewStates.Visible;
            lbl_Order.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Order.Hint = "";
        }

        /// <summary>
        /// Same pattern for the plot demo count. Save requires a whole number or an empty field
        /// here.
        /// </summary>
        private void txt_PlotDemoDone_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_PlotDemoDone.Visibility = ViewStates.Visible;
                lbl_PlotDemoDone.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_PlotDemoDone.Hint = "";
            }
            else
            {
                if (txt_PlotDemoDone.Text == "" || txt_PlotDemoDone.Text == null)
                {
                    lbl_PlotDemoDone.Visibility = ViewStates.Invisible;
                    txt_PlotDemoDone.Hint = "No. of Plot DemoDone";
                }
                else if (txt_PlotDemoDone.Text != "" || txt_PlotDemoDone.Text != null)
                {
                    lbl_PlotDemoDone.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        private void txt_PlotDemoDone_Click(object sender, EventArgs e)
        {
            lbl_PlotDemoDone.Visibility = ViewStates.Visible;
            lbl_PlotDemoDone.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_PlotDemoDone.Hint = "";
        }

        /// <summary>
        /// Same pattern for the field demo count, which Save also parses as a whole number.
        /// </summary>
        private void txt_FieldDemoDone_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_FieldDemoDone.Visibility = ViewStates.Visible;
                lbl_FieldDemoDone.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_FieldDemoDone.Hint = "";
            }
            else
            {
                if (txt_FieldDemoDone.Text == "" || txt_FieldDemoDone.Text == null)
                {
                    lbl_FieldDemoDone.Visibility = ViewStates.Invisible;
                    txt_FieldDemoDone.Hint = "No. of Field Demo Done";
                }
                else if (txt_FieldDemoDone.Text != "" || txt_FieldDemoDone.Text != null)
                {
                    lbl_FieldDemoDone.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        private void txt_FieldDemoDone_Click(object sender, EventArgs e)
        {
            lbl_FieldDemoDone.Visibility = ViewStates.Visible;
            lbl_FieldDemoDone.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_FieldDemoDone.Hint = "";
        }

        /// <summary>
        /// Same pattern for associate retailers. Save stores this field as a whole-number count.
        /// </summary>
        private void txt_AssociateRetailers_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_AssociateRetailers.Visibility = ViewStates.Visible;
                lbl_AssociateRetailers.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_AssociateRetailers.Hint = "";
            }
            else
            {
                if (txt_AssociateRetailers.Text == "" || txt_AssociateRetailers.Text == null)
                {
                    lbl_AssociateRetailers.Visibility = ViewStates.Invisible;
                    txt_AssociateRetailers.Hint = "Associate Retailers";
                }
                else if (txt_AssociateRetailers.Text != "" || txt_AssociateRetailers.Text != null)
                {
                    lbl_AssociateRetailers.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        private void txt_AssociateRetailers_Click(object sender, EventArgs e)
        {
            lbl_AssociateRetailers.Visibility = ViewStates.Visible;
            lbl_AssociateRetailers.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_AssociateRetailers.Hint = "";
        }

        /// <summary>
        /// Same pattern for turnover. Save parses this field as a decimal, so fractions are
        /// accepted.
        /// </summary>
        private void txt_ApproxTurnOver_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_ApproxTurnOver.Visibility = ViewStates.Visible;
                lbl_ApproxTurnOver.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_ApproxTurnOver.Hint = "";
            }
            else
            {
                if (txt_ApproxTurnOver.Text == "" || txt_ApproxTurnOver.Text == null)
                {
                    lbl_ApproxTurnOver.Visibility = ViewStates.Invisible;
                    txt_ApproxTurnOver.Hint = "Approx TurnOver";
                }
                else if (txt_ApproxTurnOver.Text != "" || txt_ApproxTurnOver.Text != null)
                {
                    lbl_ApproxTurnOver.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        private void txt_ApproxTurnOver_Click(object sender, EventArgs e)
        {
            lbl_ApproxTurnOver.Visibility = ViewStates.Visible;
            lbl_ApproxTurnOver.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_ApproxTurnOver.Hint = "";
        }

        /// <summary>
        /// Same pattern for farmer connectivity, which Save parses as a decimal.
        /// </summary>
        private void txt_FarmerConnectivity_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_FarmerConnectivity.Visibility = ViewStates.Visible;
                lbl_FarmerConnectivity.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_FarmerConnectivity.Hint = "";
            }
            else
            {
                if (txt_FarmerConnectivity.Text == "" || txt_FarmerConnectivity.Text == null)
                {
                    lbl_FarmerConnectivity.Visibility = ViewStates.Invisible;
                    txt_FarmerConnectivity.Hint = "Farmer Connectivity";
                }
                else if (txt_FarmerConnectivity.Text != "" || txt_FarmerConnectivity.Text != null)
                {
                    lbl_FarmerConnectivity.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        private void txt_FarmerConnectivity_Click(object sender, EventArgs e)
        {
            lbl_FarmerConnectivity.Visibility = ViewStates.Visible;
            lbl_FarmerConnectivity.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_FarmerConnectivity.Hint = "";
        }

        /// <summary>
        /// Same pattern for area served, which Save parses as a decimal.
        /// </summary>
        private void txt_AreaServed_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_AreaServed.Visibility = ViewStates.Visible;
                lbl_AreaServed.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_AreaServed.Hint = "";
            }
            else
            {
                if (txt_AreaServed.Text == "" || txt_AreaServed.Text == null)
                {
                    lbl_AreaServed.Visibility = ViewStates.Invisible;
                    txt_AreaServed.Hint = "Area Served";
                }
                else if (txt_AreaServed.Text != "" || txt_AreaServed.Text != null)
                {
                    lbl_AreaServed.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        private void txt_AreaServed_Click(object sender, EventArgs e)
        {
            lbl_AreaServed.Visibility = ViewStates.Visible;
            lbl_AreaServed.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_AreaServed.Hint = "";
        }

        /// <summary>
        /// Same pattern for the contact name, a field that Save requires.
        /// </summary>
        private void txt_Name_FocusChange(object sender, View.FocusChangeEventArgs e)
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

        private void txt_Name_Click(object sender, EventArgs e)
        {
            lbl_Name.Visibility = ViewStates.Visible;
            lbl_Name.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Name.Hint = "";
        }

        /// <summary>
        /// Tap handler for the village field, whose label and hint read Panchayat.
        /// </summary>
        private void txt_Village_Click(object sender, EventArgs e)
        {
            lbl_Village.Visibility = ViewStates.Visible;
            lbl_Village.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Village.Hint = "";
        }

        /// <summary>
        /// Focus handler for the village field. Save requires a value here, and the empty-field
        /// hint is Panchayat.
        /// </summary>
        private void txt_Village_FocusChange(object sender, View.FocusChangeEventArgs e)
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
                    txt_Village.Hint = "Panchayat";
                }
                else if (txt_Village.Text != "" || txt_Village.Text != null)
                {
                    lbl_Village.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        /// <summary>
        /// Focus handler for the taluka field, whose empty-field hint is Block. Save requires a
        /// value here.
        /// </summary>
        private void txt_Taluka_FocusChange(object sender, View.FocusChangeEventArgs e)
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
                    txt_Taluka.Hint = "Block";
                }
                else if (txt_Taluka.Text != "" || txt_Taluka.Text != null)
                {
                    lbl_Taluka.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        private void txt_Taluka_Click(object sender, EventArgs e)
        {
            lbl_Taluka.Visibility = ViewStates.Visible;
            lbl_Taluka.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Taluka.Hint = "";
        }

        /// <summary>
        /// Focus handler for the mobile field. The duplicate check runs separately in
        /// Txt_Mobile_TextChanged.
        /// </summary>
        private void txt_Mobile_FocusChange(object sender, View.FocusChangeEventArgs e)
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
                    txt_Mobile.Hint = "Mobile";
                }
                else if (txt_Mobile.Text != "" || txt_Mobile.Text != null)
                {
                    lbl_Mobile.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        private void txt_Mobile_Click(object sender, EventArgs e)
        {
            lbl_Mobile.Visibility = ViewStates.Visible;
            lbl_Mobile.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_Mobile.Hint = "";
        }

        /// <summary>
        /// Focus handler for the firm name, the first field Save checks.
        /// </summary>
        private void txt_FirmName_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                lbl_FirmName.Visibility = ViewStates.Visible;
                lbl_FirmName.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
                txt_FirmName.Hint = "";
            }
            else
            {
                if (txt_FirmName.Text == "" || txt_FirmName.Text == null)
                {
                    lbl_FirmName.Visibility = ViewStates.Invisible;
                    txt_FirmName.Hint = "Firm Name";
                }
                else if (txt_FirmName.Text != "" || txt_FirmName.Text != null)
                {
                    lbl_FirmName.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
                }
            }
        }

        private void txt_FirmName_Click(object sender, EventArgs e)
        {
            lbl_FirmName.Visibility = ViewStates.Visible; lbl_FirmName.SetTextColor(Android.Graphics.Color.ParseColor("#01b9f5"));
            txt_FirmName.Hint = "";
        }



        /// <summary>
        /// Runs on each text change, including the one caused by clearing the field below, which
        /// repeats the lookup with an empty string. When the trimmed number is found, an error
        /// shows for four seconds and the field is emptied. A number already stored locally
        /// therefore cannot stay in the field.
        /// </summary>
        private void Txt_Mobile_TextChanged(object sender, TextChangedEventArgs e)
        {
            DbHelper dbHelper = new DbHelper(this);
            // A positive result is treated as a duplicate number.
            int Exists = dbHelper.Get_Tbl_Agro_Customer_Check_MobileNo_dblocal(txt_Mobile.Text.Trim());
            if (Exists > 0)
            {
                Intent intent = new Intent(this, typeof(Customer));
                intent.SetFlags(ActivityFlags.ClearTop);
                AndHUD.Shared.ShowErrorWithStatus(this, "Mobile Number already exists!!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4), null);
                txt_Mobile.Text = string.Empty;
                return;
            }
        }

        LocationManager locMgr;
        string Lattitude, Longitude;

        /// <summary>
        /// Registers this activity for location updates. Coordinates arrive later through
        /// OnLocationChanged, not as a result of this call. If GPS is missing or off, a dialog
        /// offers the location settings, but the method does not wait for an answer and goes on to
        /// register with whatever provider is enabled.
        /// </summary>
        private void get_Location()
        {
            locMgr = GetSystemService(Context.LocationService) as LocationManager;

            // Because of the ||, IsProviderEnabled is asked only when the device lists a GPS
            // provider.
            if (!locMgr.AllProviders.Contains(LocationManager.GpsProvider) || !locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                AlertDialog alertDialog = alert.Create();
                alertDialog.SetTitle("Internet");
                alertDialog.SetMessage("Please Switch On Your GPS!!");
                // OK opens the system location settings screen; Cancel only repeats the request as
                // a toast.
                alertDialog.SetButton("OK", (s, ev) =>
                {
                    Intent i = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                    StartActivityForResult(i, 0);
                });
                alertDialog.SetButton2("Cancel", (s, ev) =>
                {
                    Toast.MakeText(this, "Please Switch On Your GPS!!", ToastLength.Short).Show();
                });
                alertDialog.Show();

            }

            var telephonyManager = (TelephonyManager)this.GetSystemService(Context.TelephonyService);

            locMgr = GetSystemService(Context.LocationService) as LocationManager;

            // GPS is preferred, with updates every 2000 ms and at least 1 m of movement. The
            // network provider is the fallback at 4000 ms and 1 m.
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
                // Neither provider is usable here, so the best-provider request below also finds
                // none.
                Toast.MakeText(this, "The Network Provider does not exist or is not enabled!", ToastLength.Long).Show();
            }

            // Coarse accuracy at medium power lets GetBestProvider return an enabled provider
            // other than GPS.
            Criteria criteria = new Criteria();
            criteria.Accuracy = Accuracy.Coarse;
            criteria.PowerRequirement = Power.Medium;

            // The true argument limits the result to enabled providers, so there is none when GPS
            // and network are both off. This may pick the same provider as above, so this activity
            // can hold two registrations.
            String bestProvider = locMgr.GetBestProvider(criteria, true);

            if (bestProvider != null) locMgr.RequestLocationUpdates(bestProvider, 2000, 1, this);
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
        /// Reads every state row from the local database on the UI thread into obj_stateDTO. It
        /// then shows the names after a placeholder, so list index and spinner position differ by
        /// one. A WebException during the read leaves obj_stateDTO null and shows a toast instead
        /// of setting an adapter.
        /// </summary>
        private void Load_State_Spinner()
        {
            DbHelper dbVals = new DbHelper(this);
            dbVals = new DbHelper(this);
           string result = "";
            List<string> strlstState = new List<string>();
            strlstState.Add("-----Select----");
            try
            {
                obj_stateDTO = new List<JurisdictionDTO>();
                Android.Database.ICursor cursor = dbVals.Get_Jurisdiction_State();
                // Column indexes are looked up by name for each row, so the column order of the
                // query does not matter.
                while (cursor.MoveToNext())
                {
                    obj_stateDTO.Add(new JurisdictionDTO() { M_Jurisdiction_Id = cursor.GetInt(cursor.GetColumnIndex("M_Jurisdiction_Id")), Jurisdiction_Name_Eng = cursor.GetString(cursor.GetColumnIndex("Jurisdiction_Name_Eng")) });
                }
                cursor.Close();
            }
            catch (System.Net.WebException)
            {
                obj_stateDTO = null;
            }
            // A null list means the read failed. An empty list still gets an adapter holding only
            // the placeholder.
            if (obj_stateDTO != null)
            {
                if (obj_stateDTO != null)
                {
                    for (int i = 0; i < obj_stateDTO.Count; i++)
                    {
                        strlstState.Add(obj_stateDTO[i].Jurisdiction_Name_Eng);
                    }
                }

                // SimpleSpinnerItem shows each name as plain text, at the same position as in
                // strlstState.
                var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstState);
                spinner_State.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(Spinner_State_ItemSelected);
                spinner_State.Adapter = adapter;
            }
            else
            {
                Toast.MakeText(this, "Unable To Load State!!", ToastLength.Long).Show();
            }


        }

        /// <summary>
        /// Maps the spinner position back to a jurisdiction id through the one-entry placeholder
        /// offset. For example, position 3 gives obj_stateDTO[2]. Position 0 matches nothing, so
        /// the previously chosen state id and districts remain. A new state drops the district
        /// picked under the old one.
        /// </summary>
        void Spinner_State_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            // Scans every index but acts only where i equals Position - 1.
            for (int i = 0; i < obj_stateDTO.Count; i++)
            {
                if (i == e.Position - 1)
                {
                    _stateid = obj_stateDTO[i].M_Jurisdiction_Id;
                    _districtid = 0;
                    // Starts the district load in the background. Until it finishes, the district
                    // spinner still shows the previous state's districts, while _districtid is
                    // already 0.
                    Load_District_Spinner(_stateid);
                }
            }
        }

        /// <summary>
        /// Shows a progress dialog, reads the districts of the given state on a worker thread, then
        /// builds the spinner on the UI thread. The parameter shadows the field of the same name;
        /// the caller passes the id it has just stored there.
        /// </summary>
        private void Load_District_Spinner(Int32 _stateid)
        {
            DbHelper dbVals = new DbHelper(this);
            dbVals = new DbHelper(this);


            // The indeterminate dialog stays up until a branch below hides it from the UI thread.
            var progressDialog = ProgressDialog.Show(this, "Please wait...", "Loading District..", true);

            new Thread(new ThreadStart(delegate
            {
                string result = "";
                List<string> strlstDistict = new List<string>();
                strlstDistict.Add("----Select----");
                try
                {
                    // obj_districtDTO is replaced on the worker thread and read on the UI thread
                    // inside the RunOnUiThread callback below.
                    obj_districtDTO = new List<JurisdictionDTO>();
                    Android.Database.ICursor cursor = dbVals.Get_Jurisdiction_District(_stateid);
                    while (cursor.MoveToNext())
                    {
                        obj_districtDTO.Add(new JurisdictionDTO() { M_Jurisdiction_Id = cursor.GetInt(cursor.GetColumnIndex("M_Jurisdiction_Id")), Jurisdiction_Name_Eng = cursor.GetString(cursor.GetColumnIndex("Jurisdiction_Name_Eng")) });
                    }
                    cursor.Close();
                }
                catch (System.Net.WebException)
                {
                    obj_districtDTO = null;
                }
                if (obj_districtDTO != null)
                {
                    // Views and dialogs may only be touched on the UI thread, so the adapter is
                    // built and set there. The name list was started on the worker thread with its
                    // placeholder.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Hide();

                        if (obj_districtDTO != null)
                        {
                            for (int i = 0; i < obj_districtDTO.Count; i++)
                            {
                                strlstDistict.Add(obj_districtDTO[i].Jurisdiction_Name_Eng);
                            }
                        }
                        // The new adapter replaces the previous state's districts, with position 0
                        // again the placeholder.
                        var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, strlstDistict);
                        spinner_District.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(Spinner_District_ItemSelected);
                        spinner_District.Adapter = adapter;
                    });
                }
                else
                {
                    // On failure, hiding the dialog and showing the toast are posted as two
                    // UI-thread actions, which run in the order posted.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Hide();
                    });
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Unable To Load District!!", ToastLength.Long).Show();
                    });
                }
            })).Start();





        }

        /// <summary>
        /// Uses the same placeholder offset as the state spinner. After a new state is loaded,
        /// _districtid stays 0 until a district is picked again.
        /// </summary>
        void Spinner_District_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            for (int i = 0; i < obj_districtDTO.Count; i++)
            {
                if (i == e.Position - 1)
                {
                    // Only the id is stored; no other view reacts to a district change.
                    _districtid = obj_districtDTO[i].M_Jurisdiction_Id;
                }
            }
        }

        /// <summary>
        /// Shows the date label, opens a date picker, and writes the chosen day into the meeting
        /// date field. Save sends that text unchanged as Meeting_Date.
        /// </summary>
        void DateSelect_OnClick(object sender, EventArgs eventArgs)
        {
            lbl_MeetingDate.Visibility = ViewStates.Visible;
            lbl_MeetingDate.SetTextColor(Android.Graphics.Color.ParseColor("#6d6969"));
            DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
            {
                // time.Date drops the time of day. dd/MM/yyyy gives a two-digit day and month and
                // a four-digit year; in .NET custom formats, the / becomes the current culture's
                // date separator.
                _dateDisplay.Text = time.Date.ToString("dd/MM/yyyy");
            });
            frag.Show(FragmentManager, DatePickerFragment.TAG);
        }

        /// <summary>
        /// Player for the view button's sound, kept in a field so the next press can release it.
        /// </summary>
        MediaPlayer _player;

        /// <summary>
        /// Validates the form, builds an AgroCustomerDTO, then saves it off the UI thread. Each
        /// required-field failure shows the same toast and returns before anything is sent. The DTO
        /// is fully built on the UI thread; the worker thread only reads it afterwards.
        /// </summary>
        void Btn_Save_Click(object sender, EventArgs e)
        {
            if (txt_FirmName.Text == "" || txt_FirmName.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            if (txt_Mobile.Text == "" || txt_Mobile.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            if (txt_Taluka.Text == "" || txt_Taluka.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            if (txt_Village.Text == "" || txt_Village.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            if (txt_MeetingDate.Text == "" || txt_MeetingDate.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            if (txt_Name.Text == "" || txt_Name.Text == null)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }
            // A district can only be chosen after a state, so a non-zero district id also means
            // _stateid was set.
            if (_districtid == 0)
            {
                Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show();
                return;
            }

            // When the application still holds "0" for both coordinates, location updates are
            // requested. Because readings arrive asynchronously, this save still uses whatever the
            // next lines read.
            if ((this.Application as GlobalApp).Lat == "0" && (this.Application as GlobalApp).Long == "0")
            {
                get_Location();
            }

            AgroCustomerDTO obj_AgroCustomerDTO = null;
            obj_AgroCustomerDTO = new AgroCustomerDTO();
            // Coordinates are read from the application object, which OnLocationChanged updates
            // along with this activity's own fields.
            obj_AgroCustomerDTO.Latitude = (this.Application as GlobalApp).Lat;
            obj_AgroCustomerDTO.Longitude = (this.Application as GlobalApp).Long;
            obj_AgroCustomerDTO.Firm_Name = txt_FirmName.Text.Trim();
            obj_AgroCustomerDTO.Mobile_No = txt_Mobile.Text.Trim();
            obj_AgroCustomerDTO.StateId = _stateid;
            obj_AgroCustomerDTO.DistrictId = _districtid;
            obj_AgroCustomerDTO.Taluka = txt_Taluka.Text.Trim();
            obj_AgroCustomerDTO.Ward = txt_Village.Text.Trim();
            obj_AgroCustomerDTO.Meeting_Date = txt_MeetingDate.Text.Trim();
            obj_AgroCustomerDTO.Contact_Person_Name = txt_Name.Text.Trim();
            // An empty or blank optional numeric field is sent as 0. Text that is not a number of
            // the field's kind stops the save with the validation message.
            decimal number; Int32 count;
            if (txt_AreaServed.Text.Trim() == string.Empty || txt_AreaServed.Text == null)
            {
                obj_AgroCustomerDTO.Area_Served_In_Acres = 0;
            }
            else if (decimal.TryParse(txt_AreaServed.Text.Trim(), out number)) { obj_AgroCustomerDTO.Area_Served_In_Acres = number; }
            else { Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show(); return; }

            if (txt_ApproxTurnOver.Text.Trim() == string.Empty || txt_ApproxTurnOver.Text == null)
            {
                obj_AgroCustomerDTO.Approx_Turnover_In_Lacs = 0;
            }
            else if (decimal.TryParse(txt_ApproxTurnOver.Text.Trim(), out number)) { obj_AgroCustomerDTO.Approx_Turnover_In_Lacs = number; }
            else { Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show(); return; }

            if (txt_FarmerConnectivity.Text.Trim() == string.Empty || txt_FarmerConnectivity.Text == null)
            {
                obj_AgroCustomerDTO.Farmer_Connectivity = 0;
            }
            else if (decimal.TryParse(txt_FarmerConnectivity.Text.Trim(), out number)) { obj_AgroCustomerDTO.Farmer_Connectivity = number; }
            else { Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show(); return; }

            // Counts are parsed as Int32, so input such as 2.5, or a value beyond the Int32 range,
            // stops the save. The decimal fields above accept fractions.
            if (txt_AssociateRetailers.Text.Trim() == string.Empty || txt_AssociateRetailers.Text == null)
            {
                obj_AgroCustomerDTO.No_Of_Associated_Retailers = 0;
            }
            else if (Int32.TryParse(txt_AssociateRetailers.Text.Trim(), out count)) { obj_AgroCustomerDTO.No_Of_Associated_Retailers = count; }
            else { Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show(); return; }

            if (txt_FieldDemoDone.Text.Trim() == string.Empty || txt_FieldDemoDone.Text == null)
            {
                obj_AgroCustomerDTO.No_Of_Field = 0;
            }
            else if (Int32.TryParse(txt_FieldDemoDone.Text.Trim(), out count)) { obj_AgroCustomerDTO.No_Of_Field = count; }
            else { Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show(); return; }

            if (txt_PlotDemoDone.Text.Trim() == string.Empty || txt_PlotDemoDone.Text == null)
            {
                obj_AgroCustomerDTO.No_Of_Plots = 0;
            }
            else if (Int32.TryParse(txt_PlotDemoDone.Text.Trim(), out count)) { obj_AgroCustomerDTO.No_Of_Plots = count; }
            else { Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show(); return; }

            // Package size is free text and is stored trimmed, with no number check.
            obj_AgroCustomerDTO.Pack_Size = txt_Package.Text.Trim();

            // Order is a whole number as well. For example, 12.5 fails Int32.TryParse and stops
            // the save with the toast.
            if (txt_Order.Text.Trim() == string.Empty || txt_Order.Text == null)
            {
                obj_AgroCustomerDTO.Order_In_Kg = 0;
            }
            else if (Int32.TryParse(txt_Order.Text.Trim(), out count)) { obj_AgroCustomerDTO.Order_In_Kg = count; }
            else { Toast.MakeText(this, "Please entre owner details!!", ToastLength.Long).Show(); return; }

            obj_AgroCustomerDTO.Sp_Type = 1;
            // Created_By is taken from the application object's Person_Id.
            obj_AgroCustomerDTO.Created_By = (this.Application as GlobalApp).Person_Id;

            // If neither radio button is checked, Customer_Type keeps the value a new
            // AgroCustomerDTO starts with.
            if (radio_DirectlyToFarmer.Checked)
            {
                obj_AgroCustomerDTO.Customer_Type = radio_DirectlyToFarmer.Text.Trim();
            }
            else if (radio_DirecttyToDealer.Checked)
            {
                obj_AgroCustomerDTO.Customer_Type = radio_DirecttyToDealer.Text.Trim();
            }


            try
            {
                
               
                // Lattitude and Longitude are this activity's fields, set only by
                // OnLocationChanged. Before the first reading they are null, so Double.Parse
                // throws and the catch stores an empty address instead of failing the save.
                Geocoder geocoder = new Android.Locations.Geocoder(this);
                obj_AgroCustomerDTO.GPSAddress = BitmapHelpers.get_Address_From_Locton(Double.Parse(Lattitude), Double.Parse(Longitude), geocoder);
            }
            catch
            {
                
                obj_AgroCustomerDTO.GPSAddress = "";
            }

            // The dialog stays up until one branch of the worker below hides or dismisses it on
            // the UI thread.
            var progressDialog = ProgressDialog.Show(this, "Please wait...", "While We Save Lock Your Betting Combinations...", true);
            new Thread(new ThreadStart(delegate
            {
                
                // DetectNetwork returns the application's save-to-server flag rather than probing
                // connectivity, so the branch follows that setting.
                if (DetectNetwork())
                {
                    bool resultSpecified = true;
                    Int32 result = -1;
                    QuateNo.PRINELIA_App_Service.Service objService = new QuateNo.PRINELIA_App_Service.Service();
                    // The whole DTO is sent as a single JSON string.
                    var Data = Newtonsoft.Json.JsonConvert.SerializeObject(obj_AgroCustomerDTO);
                    // resultSpecified is returned by the service but is not read after
                    // this call.
                    // A failed call (no network, service down) counts as -1 too.
                    try { objService.SaveAgroCustomer(Data, out result, out resultSpecified); }
                    catch (WebException) { result = -1; }
                    // Result values: -1 means the call failed, a positive value means the customer
                    // was saved, and anything else, including 0, ends in the unspecified-error
                    // branch.
                    if (result == -1)
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Communicate With Service...!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4), null);
                        return;
                    }
                    if (result > 0)
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                        });
                        // ClearTop returns to an existing dashboard instance and drops the screens
                        // above it. Finish closes this form, so Back does not return to it.
                        Intent intent = new Intent(this, typeof(DashboardActivity));
                        intent.SetFlags(ActivityFlags.ClearTop);
                        intent.PutExtra("DisplayMSG", "Customer Details Saved Successfully Offline!!!!");
                        StartActivity(intent);
                        Finish();
                        return;

                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unspecified Error!!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4), null);
                        return;
                    }



                }
                else
                {
                    // With server saving switched off, the DTO is written to the local database
                    // instead. Success leads to the same dashboard navigation as the server
                    // branch.
                    DbHelper dbVals = new DbHelper(this);
                    if (dbVals.Save_Agro_Customer(obj_AgroCustomerDTO) == true)
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                        });
                        Intent intent = new Intent(this, typeof(DashboardActivity));
                        intent.SetFlags(ActivityFlags.ClearTop);
                        intent.PutExtra("DisplayMSG", "Customer Details Saved Successfully Offline!!!!");
                        StartActivity(intent);
                        Finish();
                        return;
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                        AndHUD.Shared.ShowErrorWithStatus(this, "Unable To Save Customer Details!!!!", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(4), null);
                        return;
                    }
                }
            })).Start();
        }

        /// <summary>
        /// Returns the application's dataSaveModeOnServer flag: true sends saves to the service,
        /// and false keeps them local.
        /// </summary>
        public bool DetectNetwork()
        {
            return (this.Application as GlobalApp).dataSaveModeOnServer;

        }

        /// <summary>
        /// Stores each reading as text in two places. The copy here feeds the address lookup in
        /// Save; the copy on the application object supplies the coordinates Save sends. Later
        /// readings overwrite earlier ones.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            Lattitude = location.Latitude.ToString();
            (this.Application as GlobalApp).Lat = Lattitude;
            Longitude = location.Longitude.ToString();
            (this.Application as GlobalApp).Long = Longitude;

        }

        /// <summary>
        /// Required by ILocationListener. Provider state is checked when get_Location runs, so
        /// nothing is needed here.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {

        }

        /// <summary>
        /// Also required by the interface; enabling a provider needs no action here.
        /// </summary>
        public void OnProviderEnabled(string provider)
        {

        }

        /// <summary>
        /// Required by the interface as well; status changes are not used by this screen.
        /// </summary>
        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {

        }
    }
}
