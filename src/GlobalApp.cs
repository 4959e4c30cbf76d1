/*
 * Keeps process-wide session values on the Android Application object, which activities reach by
 * casting their Application property; the login screen sets Person_Id there, and a positive value
 * marks a signed-in user.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace QuateNo
{
    [Application]
    public class GlobalApp : Application    
    {
        public int Person_Id = 0;
        public string Email_Id = "";
        public bool dataSaveModeOnServer = false;
        public string Lat = "0";
        public string Long = "0";

        /// <summary>
        /// The (IntPtr, JniHandleOwnership) constructor lets the Android runtime build the managed
        /// wrapper around the Java application object.
        /// </summary>
        public GlobalApp(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            Person_Id = 0;
            Email_Id = "";
            Lat = "0";
            Long = "0";
            dataSaveModeOnServer = false;
            base.OnCreate();
        }
    }
}
