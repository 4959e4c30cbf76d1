/*
 * Runs the app's main menu screen. On start it checks that a person is set on the application
 * object, then wires the menu buttons to sub-screens, each played with a click sound. While the
 * screen is visible it keeps GPS or network location updates registered and copies each fix to the
 * application object. Registration happens in OnResume and is undone in OnPause, so the two must
 * stay paired. Sync reads local tables section by section, posts them as JSON to the web service
 * on a worker thread, and marks rows synced on a positive status code. Other buttons upload a
 * database backup or log out and end the process.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Locations;
using Android.Media;
using Android.OS;
using Android.Telephony;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.IO;
using Java.Util;
using QuateNo.PRINELIA_App_Service;
using System.Collections.Generic;
using AlertDialog = Android.App.AlertDialog;
using Android.Runtime;
using Android.Database;
using Newtonsoft.Json;
using Android.Net;

namespace QuateNo
{
    /// <summary>
    /// Portrait only, and the listed orientation and keyboard changes are handled without
    /// recreating the activity, so OnCreate's handler wiring is not rerun for them. The class
    /// itself is the ILocationListener handed to LocationManager.
    /// </summary>
    [Activity(Label = "QuateNo", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.KeyboardHidden, ParentActivity = typeof(DashboardActivity))]
    public class DashboardActivity : Activity, ILocationListener
    {
        /// <summary>
        /// Menu buttons found in OnCreate; each handler is attached there, and the handler decides
        /// which screen or action a button starts.
        /// </summary>
        Button btnLogout, btnLatestversion, btnATP, btnFarmer, btnAgro, btnFollowUp, btnMeeting, btnOfficeWork, btnAttendence, btnCalculator, btnExpenditure, btnOutstanding, btnStock, btnsync;
        /// <summary>
        /// Player for the click sound; each navigation handler releases the previous player before
        /// creating a new one, so at most one is held at a time.
        /// </summary>
        private MediaPlayer _player;
        /// <summary>
        /// Assigned in get_Location on every resume and used by OnPause to remove this listener's
        /// updates, so OnPause relies on OnResume having run first.
        /// </summary>
        private LocationManager locMgr;
        /// <summary>
        /// Lattitude and Longitude hold the last fix as text, written by OnLocationChanged; they
        /// stay null until the first fix arrives.
        /// </summary>
        string Lattitude, Longitude, fileNameByte;
        CreateFormerDTO objCreateFormer = new CreateFormerDTO();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // RequestFeature must come before SetContentView, because Android refuses window
            // features once content has been added.
            Window.RequestFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.Dashboard);

            try
            {
                // Any exception from dismissing the progress HUD is swallowed, so building the
                // screen carries on either way.
                AndroidHUD.AndHUD.Shared.Dismiss(this);
            }
            catch
            {

            }

            // A Person_Id of 0 on the shared application object finishes this activity and then
            // kills the whole process, so the menu is not used without a person set.
            if (((GlobalApp)Application).Person_Id == 0)
            {
                Finish();
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            }

            btnATP = FindViewById<Button>(Resource.Id.btnATP);
            btnFarmer = FindViewById<Button>(Resource.Id.btnFarmer);
            btnAgro = FindViewById<Button>(Resource.Id.btnAgro);
            btnFollowUp = FindViewById<Button>(Resource.Id.btnFollowUp);
            btnMeeting = FindViewById<Button>(Resource.Id.btnMeeting);
            btnOfficeWork = FindViewById<Button>(Resource.Id.btnOfficeWork);
            btnAttendence = FindViewById<Button>(Resource.Id.btnAttendence);
            btnCalculator = FindViewById<Button>(Resource.Id.btnCalculator);
            btnExpenditure = FindViewById<Button>(Resource.Id.btnExpenditure);
            btnOutstanding = FindViewById<Button>(Resource.Id.btnOutstanding);
            btnStock = FindViewById<Button>(Resource.Id.btnStock);
            btnsync = FindViewById<Button>(Resource.Id.btnsync);
            btnLogout = FindViewById<Button>(Resource.Id.btnLogout);

            // Each handler is attached once here; since OnCreate is not rerun on the handled
            // configuration changes, no handler is added twice.
            btnLogout.Click += BtnLogout_Click;
            btnATP.Click += btnATP_Click;
            btnFarmer.Click += btnFarmer_Click;
            btnAgro.Click += btnAgro_Click;
            btnFollowUp.Click += btnFollowUp_Click;
            btnMeeting.Click += btnMeeting_Cick;
            btnOfficeWork.Click += btnOfficeWork_Click;
            btnAttendence.Click += btnAttendence_Click;
            btnCalculator.Click += BtnCalculator_Click;
            btnExpenditure.Click += BtnExpenditure_Click;
            btnsync.Click += Btnsync_Click;

            // An optional DisplayMSG extra from the launching Intent is shown as a success HUD for
            // four seconds over a black mask; null and empty strings show nothing.
            if (Intent.GetStringExtra("DisplayMSG") != null && Intent.GetStringExtra("DisplayMSG") != "")
            {
                AndroidHUD.AndHUD.Shared.ShowSuccessWithStatus(this, Intent.GetStringExtra("DisplayMSG"), AndroidHUD.MaskType.Black, TimeSpan.FromSeconds(4), null, null);

            }
        }


        protected override void OnResume()
        {
            base.OnResume();
            // Location updates are requested on every resume, including the return from the
            // location settings screen that get_Location may open, so turning GPS on there takes
            // effect at once.
            get_Location();
        }

        protected override void OnPause()
        {
            // RemoveUpdates drops every registration made for this listener, both the GPS or
            // network one and the best-provider one, so no updates arrive while the screen is in
            // the background.
            locMgr.RemoveUpdates(this);
            base.OnPause();
        }

        private void get_Location()
        {
            // This first lookup only decides whether to prompt: a device with no GPS provider, or
            // with it switched off, gets a dialog. The dialog does not block, so the registration
            // below runs while it is still showing.
            locMgr = GetSystemService(Context.LocationService) as LocationManager;
            if (!locMgr.AllProviders.Contains(LocationManager.GpsProvider) || !locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                AlertDialog dialog = alert.Create();
                dialog.SetTitle("Internet");
                dialog.SetMessage("Please Switch On Your GPS!!");
                // OK opens the system location settings; when the user comes back, OnResume calls
                // this method again and the providers are checked afresh.
                dialog.SetButton("OK", delegate
                {
                    Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                    StartActivityForResult(intent, 0);
                });
                // Cancel only shows a reminder toast; the code below still falls back to the
                // network provider if that one is on.
                dialog.SetButton2("Cancel", delegate
                {
                    Toast.MakeText(this, "Please Switch On Your GPS!!", ToastLength.Short).Show();
                });
                dialog.Show();
            }
            var tm = (TelephonyManager)GetSystemService(Context.TelephonyService);
            // Obtain the location manager

            locMgr = GetSystemService(Context.LocationService) as LocationManager;

            // GPS is preferred, with updates at most every 2000 ms and after at least 1 m of
            // movement; otherwise the network provider is used at 4000 ms and 1 m. Only one of the
            // two is registered in this chain.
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
            else
            {
                // With neither provider enabled, nothing is registered in this chain and only the
                // best-provider lookup below can still add one.
                Toast.MakeText(this, "The Network Provider does not exist or is not enabled!", ToastLength.Long).Show();
            }

            // The criteria ask for coarse accuracy at medium power; passing true to
            // GetBestProvider limits the choice to enabled providers.
            Criteria criteria = new Criteria();
            criteria.Accuracy = Accuracy.Coarse;
            criteria.PowerRequirement = Power.Medium;

            // The best enabled provider for coarse accuracy is registered as well, so this
            // listener can receive updates from two providers at once; there is none when GPS and
            // network are both off.
            String locationProvider = locMgr.GetBestProvider(criteria, true);

            if (locationProvider != null) locMgr.RequestLocationUpdates(locationProvider, 2000, 1, this);
        }


        /// <summary>
        /// Called for each fix from any provider registered for this listener, so the latest fix
        /// wins whichever provider sent it. Coordinates become text in the current culture, so the
        /// decimal separator follows the device locale, and are copied to the application object,
        /// which outlives this activity.
        /// </summary>
        public void OnLocationChanged(Android.Locations.Location location)
        {
            Lattitude = location.Latitude.ToString();
            ((GlobalApp)Application).Lat = Lattitude;
            Longitude = location.Longitude.ToString();
            ((GlobalApp)Application).Long = Longitude;
        }

        /// <summary>
        /// ILocationListener requires this callback and the two below; they are left empty, and
        /// provider changes are picked up by get_Location on the next resume instead.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        /// <summary>
        /// Status changes are ignored; the registrations made in get_Location stay as they are.
        /// </summary>
        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }



        private void BtnExpenditure_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no active connection only an error HUD is shown, and nothing is read from the
        /// database or sent.
        /// </summary>
        private void Btnsync_Click(object sender, EventArgs e)
        {
            if (!DetectNetwork())
            {
                // The click handler already runs on the UI thread, so this action runs
                // immediately.
                this.RunOnUiThread(() => {
                    AndroidHUD.AndHUD.Shared.ShowErrorWithStatus(this, "Please Switch On Your Data Connection !!!", AndroidHUD.MaskType.Black, TimeSpan.FromSeconds(4), null, null);
                });
            }
            else
            {
                // One DbHelper serves all the reads below, while each status update later creates
                // its own DbHelper.
                DbHelper dbVals = new DbHelper(this);

                var tm = (TelephonyManager)GetSystemService(Context.TelephonyService);
                // The indeterminate progress dialog stays up for the whole run and is hidden by
                // the last step of the worker thread.
                ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "Keep Paitient Sync is In Progress..", true);

                // Web service calls block, and Android does not allow network access on the main
                // thread, so every section runs on this worker thread in a fixed order: ATP,
                // farmer, customer, meeting, office work, attendance, follow-up, login history.
                // Each section has its own try/catch, so a failure in one still lets the later
                // ones run, and every toast is posted back with RunOnUiThread.
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    //Individual ATP Details Sync
                    try
                    {
                        // The cursor is turned into DTOs, with the telephony manager passed along,
                        // and closed before any network call, so no cursor is held open during the
                        // upload.
                        ICursor csATP = dbVals.get_Tbl_ATP(null, false);
                        List<ATPDTO> obj_ATPDTO = BitmapHelpers.geATPList(tm, csATP);
                        csATP.Close();
                        // ATP rows go as one JSON array in a single call; an empty list skips the
                        // call and only shows a notice.
                        if (obj_ATPDTO.Count > 0)
                        {
                            // Each section creates its own service proxy, so one section's proxy
                            // is never reused by the next.
                            PRINELIA_App_Service.Service service = new PRINELIA_App_Service.Service();
                            bool status;
                            int StatuCode = -1;
                            string strObject = "";
                            strObject = JsonConvert.SerializeObject(obj_ATPDTO);
                            // The status code decides the outcome: -1 means the call failed, any
                            // positive value accepts the batch and every sent row is marked
                            // synced, and 0 or a value below -1 is reported as unspecified. For
                            // example, a code of 5 with 3 rows marks all 3 and queues three
                            // progress toasts.
                            service.SaveATP(strObject, out StatuCode, out status);
                            if (StatuCode == -1)
                            {
                                this.RunOnUiThread(() => {
                                    Toast.MakeText(this, "Unable To Sync ATP Details To Server!!", ToastLength.Short).Show();
                                });
                            }
                            else if (StatuCode > 0)
                            {
                                // The foreach variable is a new variable on each pass in C#, so
                                // each queued toast keeps its own i; with 4 rows the toasts read 1
                                // of 4 up to 4 of 4. A row whose local update returns false gets
                                // an error toast, its local status is left as it was, and the loop
                                // moves on.
                                foreach (int i in System.Linq.Enumerable.Range(0, obj_ATPDTO.Count))
                                {
                                    if (new DbHelper(this).Update_Data_Sync_Status_ATP(obj_ATPDTO[i].Tbl_ATP_Id))
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "ATP Details Synced Done " + (i + 1).ToString() + " of " + obj_ATPDTO.Count.ToString(), ToastLength.Short).Show();
                                        });
                                    }
                                    else
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Unable To Update ATP Details in Local Database!!", ToastLength.Short).Show();
                                        });
                                    }
                                }
                            }
                            else
                            {
                                // Reached for 0 or any negative code other than -1; no row is
                                // marked.
                                this.RunOnUiThread(() =>
                                   {
                                       Toast.MakeText(this, "Unspecified Error In Saving ATP Details!!", ToastLength.Short).Show();
                                   });
                            }
                        }
                        else
                        {
                            // An empty list only shows this notice, and the sync continues with
                            // farmers.
                            this.RunOnUiThread(() =>
                               {
                                   Toast.MakeText(this, "No Data In ATP Details!!", ToastLength.Short).Show();
                               });
                        }

                    }
                    catch (Exception)
                    {
                        // Any exception in this section, from the read, the serializer or the
                        // service, is reported once, and the sync moves on to farmers.
                        this.RunOnUiThread(() =>
                          {
                              Toast.MakeText(this, "Unable To Sync ATP Details To Server!!", ToastLength.Long).Show();
                          });
                    }

                    //Farmer Individual Sync 
                    try
                    {
                        // Farmers are sent one record at a time, unlike the batch sections,
                        // because each record's photo is uploaded first and the request carries
                        // the returned record.
                        ICursor csFarmer = dbVals.get_Tbl_Farmer(null, false);
                        List<CreateFormerDTO> lst_CreateFormerDTO = BitmapHelpers.geFarmerList(tm, csFarmer);
                        csFarmer.Close();
                        // One service object and one StatuCode are shared by every pass; StatuCode
                        // is reassigned each time, either by the null check or by the call.
                        PRINELIA_App_Service.Service service = new PRINELIA_App_Service.Service();
                        bool status;
                        int StatuCode = -1;
                        string strObject = "";
                        if (lst_CreateFormerDTO.Count > 0)
                        {
                            foreach (int i in System.Linq.Enumerable.Range(0, lst_CreateFormerDTO.Count))
                            {
                                // The record with its photo uploaded (objUploadedFormer) is
                                // the one the request below serializes; a photo that could not be
                                // uploaded (null) leaves the record unsent for the next sync.
                                CreateFormerDTO objUploadedFormer = BitmapHelpers.Assing_File_Bytes_Upload_To_FTP(lst_CreateFormerDTO[i], true);
                                strObject = JsonConvert.SerializeObject(objUploadedFormer);
                                // Serializing before the null check does no harm: for a null
                                // record the string is never sent.
                                if (objUploadedFormer == null) StatuCode = -1;
                                else service.SaveFormerDetail(strObject, out StatuCode, out status);
                                // -1 covers both a photo that could not be uploaded and a failed
                                // call; a positive code marks only this farmer synced, and any
                                // other value is reported as unspecified without marking it.
                                if (StatuCode == -1)
                                {
                                    this.RunOnUiThread(() =>
                                    {
                                        Toast.MakeText(this, "Unable To Sync Farmer Details To Server!!", ToastLength.Short).Show();
                                    });
                                }
                                else if (StatuCode > 0)
                                {
                                    // The local id comes from the record read from the database,
                                    // not from the uploaded copy, so the row marked is the one
                                    // that was read.
                                    if (new DbHelper(this).Update_Data_Sync_Status_Farmer(lst_CreateFormerDTO[i].Tbl_Farmer_Id))
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Farmer Details Synced Done " + (i + 1).ToString() + "of" + lst_CreateFormerDTO.Count.ToString(), ToastLength.Short).Show();
                                        });
                                    }
                                    else
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Unable To Update Farmer Details in Local Data Base!!", ToastLength.Short).Show();
                                        });
                                    }
                                }
                                else
                                {
                                    this.RunOnUiThread(() =>
                                    {
                                        Toast.MakeText(this, "Unspecified Error!!", ToastLength.Short).Show();
                                    });
                                }
                            }
                        }
                        else
                        {
                            // With no farmer records only this notice is shown, and customers are
                            // synced next.
                            this.RunOnUiThread(() => {
                                Toast.MakeText(this, "No Data In Farmer Details!!", ToastLength.Short).Show();
                            });
                        }
                    }
                    catch (Exception)
                    {
                        // An exception here stops the remaining farmer records for this run;
                        // records already accepted keep their synced mark.
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Unable To Sync Farmer Details To Server!!", ToastLength.Long).Show();
                        });
                    }

                    try
                    {
                        // Customer, meeting, office work, attendance and follow-up sections follow
                        // the ATP pattern: read and close the cursor, make one batch call, then
                        // run per-row status updates on a positive code.
                        ICursor csCustomer = dbVals.get_Tbl_Agro_Customer(null, false);
                        List<AgroCustomerDTO> obj_AgroCustomerDTO = BitmapHelpers.getAgroCustomerList(tm, csCustomer);
                        csCustomer.Close();
                        if (obj_AgroCustomerDTO.Count > 0)
                        {
                            PRINELIA_App_Service.Service service = new PRINELIA_App_Service.Service();
                            bool status;
                            int StatuCode = -1;
                            string strObject = "";
                            strObject = JsonConvert.SerializeObject(obj_AgroCustomerDTO);
                            service.SaveAgroCustomer(strObject, out StatuCode, out status);
                            if (StatuCode == -1)
                            {
                                this.RunOnUiThread(() => {
                                    Toast.MakeText(this, "Unable To Sync Customer Details To Server!!", ToastLength.Short).Show();
                                });
                            }
                            else if (StatuCode > 0)
                            {
                                // Rows are marked one by one, each with a fresh DbHelper; a false
                                // result shows an error toast and the loop continues with the next
                                // row.
                                foreach (int i in System.Linq.Enumerable.Range(0, obj_AgroCustomerDTO.Count))
                                {
                                    if (new DbHelper(this).Update_Data_Sync_Status_Agro_Customer(obj_AgroCustomerDTO[i].Tbl_Agro_Customer_Id))
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Customer Details Synced Done " + (i + 1).ToString() + " of " + obj_AgroCustomerDTO.Count.ToString(), ToastLength.Short).Show();
                                        });
                                    }
                                    else
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Unable To Update Customer Details In Local Database!!", ToastLength.Short).Show();
                                        });
                                    }
                                }
                            }
                            else
                            {
                                this.RunOnUiThread(() =>
                                   {
                                       Toast.MakeText(this, "Unspecified Error In saving Customer Details!!", ToastLength.Short).Show();
                                   });
                            }

                            this.RunOnUiThread(() =>
                           {
                               Toast.MakeText(this, "Sync To Server Customer Details Successfully!!", ToastLength.Long).Show();
                           });
                        }
                        else
                        {
                            this.RunOnUiThread(() =>
                               {
                                   Toast.MakeText(this, "No Data In Customer Details!!", ToastLength.Short).Show();
                               });
                        }
                    }
                    catch (Exception)
                    {
                        this.RunOnUiThread(() =>
                          {
                              Toast.MakeText(this, "Unable To Sync Customer Details To Server!!", ToastLength.Long).Show();
                          });
                    }

                    try
                    {
                        // Meetings are read, converted and closed the same way, with the telephony
                        // manager passed to the list builder.
                        ICursor csMeeting = dbVals.get_Tbl_Meeting(null, false);
                        List<MeetingsDTO> obj_MeetingsDTO = BitmapHelpers.getMeetingList(tm, csMeeting);
                        csMeeting.Close();
                        if (obj_MeetingsDTO.Count > 0)
                        {
                            PRINELIA_App_Service.Service service = new PRINELIA_App_Service.Service();
                            bool status;
                            int StatuCode = -1;
                            string strObject = "";
                            strObject = JsonConvert.SerializeObject(obj_MeetingsDTO);
                            service.SaveMeetings(strObject, out StatuCode, out status);
                            if (StatuCode == -1)
                            {
                                this.RunOnUiThread(() => {
                                    Toast.MakeText(this, "Unable To Sync Meeting Details To Server!!", ToastLength.Short).Show();
                                });
                            }
                            else if (StatuCode > 0)
                            {
                                foreach (int i in System.Linq.Enumerable.Range(0, obj_MeetingsDTO.Count))
                                {
                                    if (new DbHelper(this).Update_Data_Sync_Status_Meeting(obj_MeetingsDTO[i].Tbl_Meetings_Id))
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Meeting Details Synced Done " + (i + 1).ToString() + " of " + obj_MeetingsDTO.Count.ToString(), ToastLength.Short).Show();
                                        });
                                    }
                                    else
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Unable To Update Meeting Details In Local Data Base!!", ToastLength.Short).Show();
                                        });
                                    }
                                }
                            }
                            else
                            {
                                this.RunOnUiThread(() =>
                                   {
                                       Toast.MakeText(this, "Unspecified Error In Saving Meeting Details!!", ToastLength.Short).Show();
                                   });
                            }

                            this.RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "Meeting Details Sync To Server Successfully!!", ToastLength.Long).Show();
                            });
                        }
                        else
                        {
                            this.RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "No Data In Meeting Details!!", ToastLength.Short).Show();
                            });
                        }
                    }
                    catch (Exception)
                    {
                        this.RunOnUiThread(() =>
                           {
                               Toast.MakeText(this, "Unable To Sync Meeting Details To Server!!", ToastLength.Long).Show();
                           });
                    }

                    try
                    {
                        ICursor csOfficeWork = dbVals.get_M_Office_Work(null, false);
                        List<OfficeWorkDTO> obj_OfficeWorkDTO = BitmapHelpers.getOfficeWorkList(tm, csOfficeWork);
                        csOfficeWork.Close();
                        if (obj_OfficeWorkDTO.Count > 0)
                        {
                            PRINELIA_App_Service.Service service = new PRINELIA_App_Service.Service();
                            bool status;
                            int StatuCode = -1;
                            string strObject = "";
                            strObject = JsonConvert.SerializeObject(obj_OfficeWorkDTO);
                            service.SaveOfficeWork(strObject, out StatuCode, out status);
                            if (StatuCode == -1)
                            {
                                this.RunOnUiThread(() => {
                                    Toast.MakeText(this, "Unable To Sync Office Work Details To Server!!", ToastLength.Short).Show();
                                });
                            }
                            else if (StatuCode > 0)
                            {
                                foreach (int i in System.Linq.Enumerable.Range(0, obj_OfficeWorkDTO.Count))
                                {
                                    // Office work rows are marked through Update_M_Office_Work,
                                    // keyed by M_Office_Work_Id.
                                    if (new DbHelper(this).Update_M_Office_Work(obj_OfficeWorkDTO[i].M_Office_Work_Id))
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Office Work Details Synced Done " + (i + 1).ToString() + " of " + obj_OfficeWorkDTO.Count.ToString(), ToastLength.Short).Show();
                                        });
                                    }
                                    else
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Unable To Update Office Work Details In Local Data Base!!", ToastLength.Short).Show();
                                        });
                                    }
                                }
                            }
                            else
                            {
                                this.RunOnUiThread(() =>
                                   {
                                       Toast.MakeText(this, "Unspecified Error In Office Work Details!!", ToastLength.Short).Show();
                                   });
                            }

                            this.RunOnUiThread(() =>
                           {
                               Toast.MakeText(this, "Office Work Details Sync To Server Successfully!!", ToastLength.Long).Show();
                           });
                        }
                        else
                        {
                            this.RunOnUiThread(() =>
                               {
                                   Toast.MakeText(this, "No Data In Office Work Details!!", ToastLength.Short).Show();
                               });
                        }
                    }
                    catch (Exception)
                    {
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Unable To Sync Office Work Details To Server!!", ToastLength.Long).Show();
                        });
                    }

                    try
                    {
                        ICursor csEMployee_Attandance = dbVals.get_Tbl_EMployee_Attandance(null, false);
                        List<EmployeeAttendanceDTO> obj_EmployeeAttendanceDTO = BitmapHelpers.getEMployee_AttandanceList(tm, csEMployee_Attandance);
                        csEMployee_Attandance.Close();
                        if (obj_EmployeeAttendanceDTO.Count > 0)
                        {
                            PRINELIA_App_Service.Service service = new PRINELIA_App_Service.Service();
                            bool status;
                            int StatuCode = -1;
                            string strObject = "";
                            strObject = JsonConvert.SerializeObject(obj_EmployeeAttendanceDTO);
                            service.SaveEmployeeAttendance(strObject, out StatuCode, out status);
                            if (StatuCode == -1)
                            {
                                this.RunOnUiThread(() => {
                                    Toast.MakeText(this, "Unable To Sync Employee Attandance To Server!!", ToastLength.Short).Show();
                                });
                            }
                            else if (StatuCode > 0)
                            {
                                foreach (int i in System.Linq.Enumerable.Range(0, obj_EmployeeAttendanceDTO.Count))
                                {
                                    // Attendance rows are marked by Tbl_EMployee_Attandance_ID,
                                    // one row per pass as in the other sections.
                                    if (new DbHelper(this).Update_Data_Sync_Status_EMployee_Attandance(obj_EmployeeAttendanceDTO[i].Tbl_EMployee_Attandance_ID))
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Employee Attandance Synced Done " + (i + 1).ToString() + " of " + obj_EmployeeAttendanceDTO.Count.ToString(), ToastLength.Short).Show();
                                        });
                                    }
                                    else
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Unable To Update Employee Attandance In Local Data Base!!", ToastLength.Short).Show();
                                        });
                                    }
                                }
                            }
                            else
                            {
                                this.RunOnUiThread(() =>
                                   {
                                       Toast.MakeText(this, "Unspecified Error In Saving Employee Attandance!!", ToastLength.Short).Show();
                                   });
                            }

                            this.RunOnUiThread(() =>
                           {
                               Toast.MakeText(this, "Employee Attandance Sync To Server Successfully!!", ToastLength.Long).Show();
                           });
                        }
                        else
                        {
                            this.RunOnUiThread(() =>
                               {
                                   Toast.MakeText(this, "No Data In Employee Attandance!!", ToastLength.Short).Show();
                               });
                        }
                    }
                    catch (Exception)
                    {
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Unable To Sync Employee Attandance To Server!!", ToastLength.Long).Show();
                        });
                    }

                    try
                    {
                        ICursor cs_Tbl_Farmer_Demo_Follow_Up = dbVals.get_Tbl_Farmer_Demo_Follow_Up(null, false);
                        List<FollowUpDTO> obj_FollowUpDTO = BitmapHelpers.getTbl_Farmer_Demo_Follow_UpList(tm, cs_Tbl_Farmer_Demo_Follow_Up);
                        cs_Tbl_Farmer_Demo_Follow_Up.Close();
                        if (obj_FollowUpDTO.Count > 0)
                        {
                            PRINELIA_App_Service.Service service = new PRINELIA_App_Service.Service();
                            bool status;
                            int StatuCode = -1;
                            string strObject = "";
                            strObject = JsonConvert.SerializeObject(obj_FollowUpDTO);
                            // Follow-ups go through InsertFarmerDemoFollowUp, and its StatuCode is
                            // read by the same rules as the other batch sections.
                            service.InsertFarmerDemoFollowUp(strObject, out StatuCode, out status);
                            if (StatuCode == -1)
                            {
                                this.RunOnUiThread(() => {
                                    Toast.MakeText(this, "Unable To Sync Farmer Demo Follow Up Details To Server!!", ToastLength.Short).Show();
                                });
                            }
                            else if (StatuCode > 0)
                            {
                                foreach (int i in System.Linq.Enumerable.Range(0, obj_FollowUpDTO.Count))
                                {
                                    if (new DbHelper(this).Update_Data_Sync_Status_Tbl_Farmer_Demo_Follow_Up(obj_FollowUpDTO[i].Tbl_Farmer_Demo_Follow_Up_Id))
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Farmer Demo Follow Up Details Synced Done " + (i + 1).ToString() + " of " + obj_FollowUpDTO.Count.ToString(), ToastLength.Short).Show();
                                        });
                                    }
                                    else
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Unable To Update Farmer Demo Follow Up Details In Local Data Base!!", ToastLength.Short).Show();
                                        });
                                    }
                                }
                            }
                            else
                            {
                                this.RunOnUiThread(() =>
                                   {
                                       Toast.MakeText(this, "Unspecified Error In Farmer Demo Follow Up Details!!", ToastLength.Short).Show();
                                   });
                            }

                            this.RunOnUiThread(() =>
                           {
                               Toast.MakeText(this, "Farmer Demo Follow Up Details Sync To Server Successfully!!", ToastLength.Long).Show();
                           });
                        }
                        else
                        {
                            this.RunOnUiThread(() =>
                               {
                                   Toast.MakeText(this, "No Data In Farmer Demo Follow Up Details!!", ToastLength.Short).Show();
                               });
                        }
                    }
                    catch (Exception)
                    {
                        this.RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, "Unable To Sync Farmer Demo Follow Up Details To Server!!", ToastLength.Long).Show();
                        });
                    }

                    try
                    {

                        // Login history is read without filter arguments and converted without the
                        // telephony manager.
                        ICursor csApp_Login_History = dbVals.get_AppLoginHistory();
                        List<tbl_AppLoginHistory> obj_AppLoginHistory = BitmapHelpers.get_tbl_AppLoginHistory(csApp_Login_History);
                        csApp_Login_History.Close();
                        if (obj_AppLoginHistory.Count > 0)
                        {
                            PRINELIA_App_Service.Service service = new PRINELIA_App_Service.Service();
                            String ret = "";
                            string strObject = "";
                            strObject = JsonConvert.SerializeObject(obj_AppLoginHistory);
                            // This call returns its status as a string. Convert.ToInt32 turns a
                            // null string into 0, which leads to the failure toast, and text that
                            // is not a number throws into this section's catch. For example, "12"
                            // marks every row, while "0" marks none.
                            ret = service.App_Login_History(strObject);
                            if (Convert.ToInt32(ret) > 0)
                            {
                                foreach (int i in System.Linq.Enumerable.Range(0, obj_AppLoginHistory.Count))
                                {
                                    if (new DbHelper(this).Update_Data_tbl_AppLoginHistory(obj_AppLoginHistory[i].AppLoginHistory_Id))
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "App Login History Synced Done " + (i + 1).ToString() + " of " + obj_AppLoginHistory.Count.ToString(), ToastLength.Short).Show();
                                        });
                                    }
                                    else
                                    {
                                        this.RunOnUiThread(() =>
                                        {
                                            Toast.MakeText(this, "Unable To Update App Login History In Local Data Base!!", ToastLength.Short).Show();
                                        });
                                    }
                                }
                            }
                            else
                            {
                                this.RunOnUiThread(() => {
                                    Toast.MakeText(this, "Unable To Sync App Login History To Server!!", ToastLength.Short).Show();
                                });
                            }

                            this.RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "App Login History Sync To Server Successfully!!", ToastLength.Long).Show();
                            });
                        }
                        else
                        {
                            this.RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "No Data In App Login History!!", ToastLength.Short).Show();
                            });
                        }

                    }
                    catch (Exception)
                    {
                        this.RunOnUiThread(() =>
                           {
                               Toast.MakeText(this, "Unable To Sync App Login History To Server!!", ToastLength.Long).Show();
                           });
                    }


                    // These two actions are posted last, so the closing toast is queued behind
                    // every earlier section's toasts, and the dialog is hidden only after the
                    // whole run has finished.
                    this.RunOnUiThread(() =>
                           {
                               Toast.MakeText(this, "All Data Sync To Server Successfully!!", ToastLength.Long).Show();
                           });
                    this.RunOnUiThread(() =>
                    {
                        // Hide keeps the dialog object rather than dismissing it; a new dialog is
                        // created on every sync.
                        progressDialog.Hide();
                    });
                })).Start();

            }

        }

        /// <summary>
        /// Uploads a backup of the local database to the web service; all the work happens on a
        /// worker thread behind a progress dialog.
        /// </summary>
        private void BtnCalculator_Click(object sender, EventArgs e)
        {
            // The progress dialog is shown on the UI thread before the worker starts, and every
            // path below hides it.
            ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "Uploading Database To Server...", true);

            new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                // Connectivity is checked on the worker thread after the dialog is up, so an
                // offline tap still shows the dialog briefly before the error.
                if (DetectNetwork())
                {
                    var tm = (TelephonyManager)GetSystemService(Context.TelephonyService);

                    DbHelper dbvals = new DbHelper(this);

                    // StatuCode starts at 0, so any path that never gets a positive code from the
                    // service counts as a failure.
                    int StatuCode = 0;
                    bool status;

                    // db_Bkup returns the path of the backup file, which is read whole into memory
                    // before upload; a failure here or in the call leaves StatuCode at 0.
                    try
                    {
                        string backupPath = dbvals.db_Bkup();

                        // ReadAllBytes loads the whole backup file into memory, so memory use
                        // grows with the size of the database.
                        byte[] backupBytes = System.IO.File.ReadAllBytes(backupPath);
                        PRINELIA_App_Service.Service service = new PRINELIA_App_Service.Service();

                        // The backup bytes are sent together with the device id from the telephony
                        // manager.
                        service.save_db_Bkup(backupBytes, tm.DeviceId, out StatuCode, out status);
                    }
                    catch (Exception)
                    {
                        StatuCode = 0;
                    }

                    // The outer action runs on the UI thread, and RunOnUiThread called from the UI
                    // thread runs its action at once, so the result message appears before the
                    // dialog is hidden.
                    RunOnUiThread(() =>
                    {
                        this.RunOnUiThread(() =>
                        {
                            // Success is shown only when the server reports it stored the backup.
                            if (StatuCode > 0)
                                Toast.MakeText(this, "Backup posted To Server Successfully!", ToastLength.Short).Show();
                            else
                                AndroidHUD.AndHUD.Shared.ShowErrorWithStatus(this, "Unable to Post Backup To Server!!!", AndroidHUD.MaskType.Black, TimeSpan.FromSeconds(4), null, null);
                        });
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                    });
                }
                else
                {
                    // Offline, the same error HUD is shown and the dialog hidden, with nothing
                    // read or sent.
                    this.RunOnUiThread(() =>
                    {
                        this.RunOnUiThread(() =>
                        {
                            AndroidHUD.AndHUD.Shared.ShowErrorWithStatus(this, "Unable to Post Backup To Server!!!", AndroidHUD.MaskType.Black, TimeSpan.FromSeconds(4), null, null);
                        });
                        this.RunOnUiThread(() =>
                        {
                            progressDialog.Hide();
                        });
                    });
                }
            })).Start();


        }

        /// <summary>
        /// Logout first asks for confirmation, and only Yes does any work.
        /// </summary>
        private void BtnLogout_Click(object sender, EventArgs e)
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            Android.App.AlertDialog dialog = alert.Create();
            dialog.SetTitle("Exit.....!");
            dialog.SetMessage("You Sure To Logout From Agro Account.!");
            dialog.SetButton("Yes", delegate
            {

                // The progress dialog covers the database Logout call, which runs on a worker
                // thread.
                ProgressDialog progressDialog = ProgressDialog.Show(this, "Please wait...", "Logging Out...", true);


                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    DbHelper dbVals = new DbHelper(this);

                    // The Logout result does not change the outcome: both branches finish the
                    // activity and kill the process, so the app process ends whether or not the
                    // local logout succeeded.
                    if (dbVals.Logout(((GlobalApp)Application).Person_Id))
                    {
                        Finish();
                        Android.OS.Process.KillProcess(Android.OS.Process.MyPid());


                    }
                    else
                    {
                        Finish();
                        Android.OS.Process.KillProcess(Android.OS.Process.MyPid());


                    }
                })).Start();

            });
            // No has an empty handler; the dialog closes on its own and the menu stays as it was.
            dialog.SetButton2("No", delegate
            {

            });
            dialog.Show();
        }
        /// <summary>
        /// Ends the activity and the process when a service logout call completes; any exception
        /// from that is ignored.
        /// </summary>
        private void Objservice_logoutCompleted(object sender, logoutCompletedEventArgs e)
        {
            try
            {
                Finish();
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            }
            catch
            {

            }

        }

        private void btnATP_Click(object sender, EventArgs e)
        {

            // A new MediaPlayer is created for each click to play the click sound, after the
            // previous one in _player is released.
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.button_click);
            _player.Start();
            // The dashboard is not finished here, so it stays on the back stack and Back returns
            // to it.
            Intent intent = new Intent(this, typeof(ATP1));
            StartActivity(intent);
        }

        /// <summary>
        /// Same click-sound pattern as btnATP_Click, then it opens the Farmer screen.
        /// </summary>
        private void btnFarmer_Click(object sender, EventArgs e)
        {
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.button_click);
            _player.Start();
            Intent intent = new Intent(this, typeof(Farmer));
            StartActivity(intent);
        }

        /// <summary>
        /// Same click-sound pattern, then it opens the Customer screen.
        /// </summary>
        private void btnAgro_Click(object sender, EventArgs e)
        {
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.button_click);
            _player.Start();
            Intent intent = new Intent(this, typeof(Customer));
            StartActivity(intent);
        }

        /// <summary>
        /// Same click-sound pattern, then it opens the FollowUp screen.
        /// </summary>
        private void btnFollowUp_Click(object sender, EventArgs e)
        {
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.button_click);
            _player.Start();
            Intent intent = new Intent(this, typeof(FollowUp));
            StartActivity(intent);
        }

        /// <summary>
        /// Same click-sound pattern, then it opens the Meeting screen.
        /// </summary>
        private void btnMeeting_Cick(object sender, EventArgs e)
        {
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.button_click);
            _player.Start();
            Intent intent = new Intent(this, typeof(Meeting));
            StartActivity(intent);
        }

        /// <summary>
        /// Same click-sound pattern, then it opens the OfficeMeeting screen.
        /// </summary>
        private void btnOfficeWork_Click(object sender, EventArgs e)
        {
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.button_click);
            _player.Start();
            Intent intent = new Intent(this, typeof(OfficeMeeting));
            StartActivity(intent);
        }

        /// <summary>
        /// Same click-sound pattern, then it opens the Attendence screen.
        /// </summary>
        private void btnAttendence_Click(object sender, EventArgs e)
        {
            _player?.Release();
            _player = MediaPlayer.Create(this, Resource.Raw.button_click);
            _player.Start();
            Intent intent = new Intent(this, typeof(Attendence));
            StartActivity(intent);
        }

        /// <summary>
        /// Returns true only when there is an active network and it reports itself connected; with
        /// no active network it returns false rather than throwing. It does not test whether the
        /// web service itself can be reached.
        /// </summary>
        public bool DetectNetwork()
        {
            ConnectivityManager cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            NetworkInfo ni = cm.ActiveNetworkInfo;

            if (ni == null)
            {
                return false;
            }

            return ni.IsConnected;
        }


    }


}
