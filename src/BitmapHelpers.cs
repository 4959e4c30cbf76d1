/*
 * Helpers for an Android field-reporting app that handle images, byte compression, FTP upload,
 * reading SQLite cursors into DTO lists, and reverse geocoding. Images are downsampled when loaded
 * from disk, and Bitmaps can be encoded to PNG bytes. Byte arrays can be raw-deflated and inflated
 * back. A form's photo is read from its local path and sent over FTP by UploadFileToFTP, and the
 * generated remote name is written back into the DTO. The cursor readers share one pattern: walk
 * the remaining rows, copy columns by name into a new DTO, and collect the DTOs in a list.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Provider;
using Android.Widget;
using System;
using Java.IO;
using Android.Views;
using System.Collections.Generic;
using Android.Database;
using Android.Telephony;
using Newtonsoft.Json.Linq;
using Android.Locations;
using Android.Graphics.Drawables;
using Android.Net;
using System.IO;
using Android.Runtime;
using Java.Lang;
using System.Text;
using System.Net;
using System.IO.Compression;
using Debug = System.Diagnostics.Debug;
using Android.Media;

namespace QuateNo
{
  
    /// <summary>
    /// Stateless extension and utility methods; no static fields are kept, so calls can be made in
    /// any order.
    /// </summary>
    public static class BitmapHelpers
    {
        #region  Compress and Decompress that function
        public static void RecycleBitmap(this ImageView imageView)
        {
        }

        /// <summary>
        /// Decodes an image file at a reduced size so a large photo does not have to be fully
        /// loaded. It takes two passes over the file: first for dimensions only, then for pixels
        /// with a sample factor.
        /// </summary>
        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // InJustDecodeBounds makes the first DecodeFile fill OutWidth/OutHeight without
            // allocating pixels.
            BitmapFactory.Options options = new BitmapFactory.Options
            {
                InPurgeable = true,
                InJustDecodeBounds = true
            };
            // The return value is ignored; only the dimensions written into options are used.
            BitmapFactory.DecodeFile(fileName, options);

            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            // The sample size stays 1 unless either dimension exceeds its target. Example: a
            // 4000x3000 file with a 800x600 target is landscape (4000 > 3000), so inSampleSize =
            // 3000 / 600 = 5.
            if (outHeight > height || outWidth > width)
            {
                // Integer division truncates, so 3100 / 600 also gives 5. A landscape image is
                // scaled by its height and a portrait or square one by its width.
                inSampleSize = outWidth > outHeight
                                   ? outHeight / height
                                   : outWidth / width;
            }

            options.InSampleSize = inSampleSize;
            // The bounds-only flag must be cleared before the second decode, or it would again
            // return no pixels.
            options.InJustDecodeBounds = false;
            Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);
            return resizedBitmap;
        }

        /// <summary>
        /// Encodes a Bitmap to PNG and returns the encoded bytes; the stream is disposed after
        /// ToArray has copied its contents.
        /// </summary>
        public static byte[] BufferFromImage(Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // PNG is lossless, so the quality argument of 0 does not lower image quality.
                bitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Raw-deflates a byte array with no gzip or zlib header; Decompress is the matching
        /// inverse.
        /// </summary>
        public static byte[] Compress(byte[] data)
        {
            MemoryStream output = new MemoryStream();
            // The DeflateStream must be disposed before output is read, because disposal flushes
            // the final compressed block. Disposal also closes output, but MemoryStream.ToArray
            // still works on a closed stream.
            using (DeflateStream dstream = new DeflateStream(output, CompressionLevel.Optimal)) 
                dstream.Write(data, 0, data.Length);
            return output.ToArray();
        }

        /// <summary>
        /// Inflates bytes produced by Compress. Input that is not raw deflate data makes the read
        /// throw.
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            MemoryStream input = new MemoryStream();
            input.Write(data, 0, data.Length);
            // Writing leaves the position at the end, so it is reset to 0 for the DeflateStream to
            // read from the start.
            input.Position = 0;
            MemoryStream output = new MemoryStream();
            // CopyTo reads until the deflate stream ends, so output holds the whole decompressed
            // payload.
            using (DeflateStream dstream = new DeflateStream(input, CompressionMode.Decompress))
                dstream.CopyTo(output);
            return output.ToArray();
        }
        #endregion
       
        /// <summary>
        /// Uploads a byte array to an FTP server under a newly generated name. It returns true once
        /// the bytes are written, and through the ref parameter gives the remote name, or "" if an
        /// exception occurred.
        /// </summary>
        public static bool UploadFileToFTP(byte[] fileBytes, ref string filename, bool Img)
        {
            if (Img)
            {
                filename = DateTime.Now.Ticks.ToString("x") + ".jpg";
            }

            // Whatever the caller passed in, filename ends up as the current DateTime tick count
            // in lowercase hex plus ".jpg". For example, a tick value of 255 would give "ff.jpg".
            filename = DateTime.Now.Ticks.ToString("x") + ".jpg";
            // The host comes from the QUATENO_FTP_HOST environment variable, with a built-in
            // fallback when the variable is unset. The generated name is placed directly under the
            // server root.
            string remoteUri = "ftp://" + (System.Environment.GetEnvironmentVariable("QUATENO_FTP_HOST") ?? "203.0.113.10") + "/" + filename;

            FtpWebRequest r = (FtpWebRequest)WebRequest.Create(remoteUri);
            // The user and password come from their own environment variables in the same way,
            // each with its own fallback.
            r.Credentials = new NetworkCredential(System.Environment.GetEnvironmentVariable("QUATENO_FTP_USER") ?? "Administrator", System.Environment.GetEnvironmentVariable("QUATENO_FTP_PASSWORD") ?? "FTP_PASSWORD");
            // KeepAlive false closes the FTP control connection after this request instead of
            // keeping it for reuse.
            r.KeepAlive = false;
            r.Method = WebRequestMethods.Ftp.UploadFile;
            r.UseBinary = true;
            // UseBinary sends the bytes without text-mode conversion, and ContentLength declares
            // the exact payload size.
            r.ContentLength = fileBytes.Length;
            Stream f_stream = new MemoryStream(fileBytes);

            try
            {
                // Opening the request stream connects and logs in, so connection or login errors
                // are raised here and handled by the catch below.
                Stream rs = r.GetRequestStream();
                rs.Write(fileBytes, 0, fileBytes.Length);


                rs.Close();
                f_stream.Close();

                // Success means the write and close finished without an exception; no server
                // response is read.
                return true;
            }
            catch (System.Exception)
            {

                // On any exception the ref name is blanked, so callers can detect failure from
                // either the return value or an empty filename.
                filename = "";
                return false;
            }

        }

        //Convert Databse Result Set To LIST [Start]
        public static List<ATPDTO> geATPList(TelephonyManager mTelephonyMgr, ICursor cData)
        {
            List<ATPDTO> li = new List<ATPDTO>();
            // MoveToNext advances from the cursor's current position, so a fresh cursor yields
            // every row and an empty one yields an empty list. The cursor is not closed here, so
            // the caller remains responsible for it. Each column is found by name with
            // GetColumnIndex, which returns -1 if the query did not select that column.
            while (cData.MoveToNext())
            {
                ATPDTO atpObj = new ATPDTO();
                atpObj.Tbl_ATP_Id = cData.GetInt(cData.GetColumnIndex("Tbl_ATP_Id"));
                atpObj.ATP_Date = cData.GetString(cData.GetColumnIndex("ATP_Date"));
                atpObj.Call_Points = cData.GetString(cData.GetColumnIndex("Call_Points"));
                atpObj.Distributor = cData.GetString(cData.GetColumnIndex("Distributor"));
                atpObj.Retailer = cData.GetString(cData.GetColumnIndex("Retailer"));
                atpObj.Demo_Follow = cData.GetString(cData.GetColumnIndex("Demo_Follow"));
                atpObj.Farmer_Meetings = cData.GetString(cData.GetColumnIndex("Farmer_Meetings"));
                atpObj.Retailer_Meetings = cData.GetString(cData.GetColumnIndex("Retailer_Meetings"));
                atpObj.Night_Stay = cData.GetString(cData.GetColumnIndex("Night_Stay"));
                atpObj.Atp_Type = cData.GetString(cData.GetColumnIndex("Atp_Type"));
                atpObj.Comments = cData.GetString(cData.GetColumnIndex("Comments"));
                atpObj.Created_By = cData.GetInt(cData.GetColumnIndex("Created_By"));
                atpObj.Latitude = cData.GetString(cData.GetColumnIndex("Latitude"));
                atpObj.Longitude = cData.GetString(cData.GetColumnIndex("Longitude"));
                atpObj.GPSAddress = cData.GetString(cData.GetColumnIndex("GPSAddress"));
                atpObj.Opening_Km = cData.GetString(cData.GetColumnIndex("Opening_Km"));
                atpObj.Closing_Km = cData.GetString(cData.GetColumnIndex("Closing_Km"));
                atpObj.Personel_Km = cData.GetString(cData.GetColumnIndex("Personel_Km"));
                atpObj.Official_Km = cData.GetString(cData.GetColumnIndex("Official_Km"));
                atpObj.Reason_For_Deviation = cData.GetString(cData.GetColumnIndex("Reason_For_Deviation"));

                li.Add(atpObj);
            }
            return li;
        }
        /// <summary>
        /// Builds one CreateFormerDTO per remaining cursor row, reading integer and text columns by
        /// name as in geATPList.
        /// </summary>
        public static List<CreateFormerDTO> geFarmerList(TelephonyManager mTelephonyMgr, ICursor cData)
        {
            List<CreateFormerDTO> li = new List<CreateFormerDTO>();
            while (cData.MoveToNext())
            {
                CreateFormerDTO farmerobj = new CreateFormerDTO();
                farmerobj.Tbl_Farmer_Id = cData.GetInt(cData.GetColumnIndex("Tbl_Farmer_Id"));
                farmerobj.Farmer_Name = cData.GetString(cData.GetColumnIndex("Farmer_Name"));
                farmerobj.Mobile_No = cData.GetString(cData.GetColumnIndex("Mobile_No"));
                // DistrictId is filled from the M_Jurisdiction_App_Id column, not from a column of
                // the same name.
                farmerobj.DistrictId = cData.GetInt(cData.GetColumnIndex("M_Jurisdiction_App_Id"));
                farmerobj.Village = cData.GetString(cData.GetColumnIndex("Village"));
                farmerobj.taluka = cData.GetString(cData.GetColumnIndex("taluka"));
                // Decimal fields are stored as text and parsed with Convert.ToDecimal using the
                // current culture. A null string becomes 0, and non-numeric text throws
                // FormatException, which ends the whole read.
                farmerobj.Land_Leased_In_Acres = Convert.ToDecimal(cData.GetString(cData.GetColumnIndex("Land_Leased_In_Acres")));
                farmerobj.Land_Owned_In_Acres = Convert.ToDecimal(cData.GetString(cData.GetColumnIndex("Land_Owned_In_Acres")));
                farmerobj.M_Irrigation_Type_Id= cData.GetInt(cData.GetColumnIndex("M_Irrigation_Type_Id"));
                farmerobj.M_Farmer_Type_Id = cData.GetInt(cData.GetColumnIndex("M_Farmer_Type_Id"));
                farmerobj.Other_Crop = cData.GetString(cData.GetColumnIndex("Other_Crop"));
                farmerobj.M_Crop_Id = cData.GetInt(cData.GetColumnIndex("M_Crop_Id"));
                farmerobj.Image_Name1 = cData.GetString(cData.GetColumnIndex("Image_Name1"));
                farmerobj.Image_File_Extension1 = cData.GetString(cData.GetColumnIndex("Image_File_Extension1"));
                farmerobj.Image_Path1 = cData.GetString(cData.GetColumnIndex("Image_Path1"));
                farmerobj.Image_Name2 = cData.GetString(cData.GetColumnIndex("Image_Name2"));
                farmerobj.Image_File_Extension2 = cData.GetString(cData.GetColumnIndex("Image_File_Extension2"));
                farmerobj.Image_Path2 = cData.GetString(cData.GetColumnIndex("Image_Path2"));
                farmerobj.Quantity_In_Kg = Convert.ToDecimal(cData.GetString(cData.GetColumnIndex("Quantity_In_Kg")));
                farmerobj.Application_Type = cData.GetString(cData.GetColumnIndex("Application_Type"));
                farmerobj.Area_In_Sq_Ft = Convert.ToDecimal(cData.GetString(cData.GetColumnIndex("Area_In_Sq_Ft")));
                farmerobj.Associated_Party_Name = cData.GetString(cData.GetColumnIndex("Associated_Party_Name"));
                farmerobj.Comments = cData.GetString(cData.GetColumnIndex("Comments"));
                farmerobj.Created_By = cData.GetInt(cData.GetColumnIndex("Created_By"));
                farmerobj.Latitude = cData.GetString(cData.GetColumnIndex("Latitude"));
                farmerobj.Longitude = cData.GetString(cData.GetColumnIndex("Longitude"));
                farmerobj.GPSAddress = cData.GetString(cData.GetColumnIndex("GPSAddress"));
                li.Add(farmerobj);
            }
            return li;
        }
        /// <summary>
        /// Builds one AgroCustomerDTO per remaining cursor row, reading columns by name in the same
        /// way as the other readers.
        /// </summary>
        public static List<AgroCustomerDTO> getAgroCustomerList(TelephonyManager mTelephonyMgr, ICursor cData)
        {
            List<AgroCustomerDTO> li = new List<AgroCustomerDTO>();
            while (cData.MoveToNext())
            {
                AgroCustomerDTO agroObj = new AgroCustomerDTO();
                agroObj.Tbl_Agro_Customer_Id = cData.GetInt(cData.GetColumnIndex("Tbl_Agro_Customer_Id"));
                agroObj.Firm_Name = cData.GetString(cData.GetColumnIndex("Firm_Name"));
                agroObj.Mobile_No = cData.GetString(cData.GetColumnIndex("Mobile_No"));
                // As in the farmer reader, DistrictId comes from the M_Jurisdiction_App_Id column.
                agroObj.DistrictId = cData.GetInt(cData.GetColumnIndex("M_Jurisdiction_App_Id"));
                agroObj.Village = cData.GetString(cData.GetColumnIndex("Village"));
                agroObj.Taluka = cData.GetString(cData.GetColumnIndex("Taluka"));
                agroObj.Meeting_Date = cData.GetString(cData.GetColumnIndex("Meeting_Date"));
                agroObj.Contact_Person_Name = cData.GetString(cData.GetColumnIndex("Contact_Person_Name"));
                // These three decimals are parsed from text, so a null becomes 0 and non-numeric
                // text throws out of the loop.
                agroObj.Area_Served_In_Acres = Convert.ToDecimal(cData.GetString(cData.GetColumnIndex("Area_Served_In_Acres")));
                agroObj.Farmer_Connectivity = Convert.ToDecimal(cData.GetString(cData.GetColumnIndex("Farmer_Connectivity")));
                agroObj.Approx_Turnover_In_Lacs = Convert.ToDecimal(cData.GetString(cData.GetColumnIndex("Approx_Turnover_In_Lacs")));
                agroObj.No_Of_Associated_Retailers = cData.GetInt(cData.GetColumnIndex("No_Of_Associated_Retailers"));
                agroObj.No_Of_Plots = cData.GetInt(cData.GetColumnIndex("No_Of_Plots"));
                agroObj.No_Of_Field = cData.GetInt(cData.GetColumnIndex("No_Of_Field"));
                agroObj.Customer_Type = cData.GetString(cData.GetColumnIndex("Customer_Type"));
                agroObj.Order_In_Kg = cData.GetInt(cData.GetColumnIndex("Order_In_Kg"));
                agroObj.Pack_Size = cData.GetString(cData.GetColumnIndex("Pack_Size"));
                agroObj.Comments = cData.GetString(cData.GetColumnIndex("Comments"));
                agroObj.Created_By = cData.GetInt(cData.GetColumnIndex("Created_By"));
                agroObj.Latitude = cData.GetString(cData.GetColumnIndex("Latitude"));
                agroObj.Longitude = cData.GetString(cData.GetColumnIndex("Longitude"));
                agroObj.GPSAddress = cData.GetString(cData.GetColumnIndex("GPSAddress"));
                li.Add(agroObj);
            }
            return li;
        }
        /// <summary>
        /// Builds one MeetingsDTO per remaining cursor row. Its two image slots each carry a name,
        /// an extension and a path column.
        /// </summary>
        public static List<MeetingsDTO> getMeetingList(TelephonyManager mTelephonyMgr, ICursor cData)
        {
            List<MeetingsDTO> li = new List<MeetingsDTO>();
            while (cData.MoveToNext())
            {
                MeetingsDTO meetingObj = new MeetingsDTO();
                meetingObj.Tbl_Meetings_Id = cData.GetInt(cData.GetColumnIndex("Tbl_Meetings_Id"));
                meetingObj.M_Meeting_Type_Id = cData.GetInt(cData.GetColumnIndex("M_Meeting_Type_Id"));
                meetingObj.Meeting_Date = cData.GetString(cData.GetColumnIndex("Meeting_Date"));
                meetingObj.Meeting_Location = cData.GetString(cData.GetColumnIndex("Meeting_Location"));
                meetingObj.Number_Of_Dealers = cData.GetInt(cData.GetColumnIndex("Number_Of_Dealers"));
                meetingObj.Number_Of_Farmers = cData.GetInt(cData.GetColumnIndex("Number_Of_Farmers"));
                meetingObj.Meeting_Date = cData.GetString(cData.GetColumnIndex("Meeting_Date"));
                meetingObj.Image_Name1 = cData.GetString(cData.GetColumnIndex("Image_Name1"));
                meetingObj.Image_File_Extension1 = cData.GetString(cData.GetColumnIndex("Image_File_Extension1"));
                meetingObj.Image_Path1 = cData.GetString(cData.GetColumnIndex("Image_Path1"));
                meetingObj.Image_Name2 = cData.GetString(cData.GetColumnIndex("Image_Name2"));
                meetingObj.Image_File_Extension2 = cData.GetString(cData.GetColumnIndex("Image_File_Extension2"));
                meetingObj.Image_Path2 = cData.GetString(cData.GetColumnIndex("Image_Path2"));
                meetingObj.Comments = cData.GetString(cData.GetColumnIndex("Comments"));
                meetingObj.Created_By = cData.GetInt(cData.GetColumnIndex("Created_By"));
                meetingObj.Latitude = cData.GetString(cData.GetColumnIndex("Latitude"));
                meetingObj.Longitude = cData.GetString(cData.GetColumnIndex("Longitude"));
                meetingObj.GPSAddress = cData.GetString(cData.GetColumnIndex("GPSAddress"));
                li.Add(meetingObj);
            }
            return li;
        }
        /// <summary>
        /// Builds one OfficeWorkDTO per remaining cursor row; M_Office_Work_Id is read as the row
        /// identifier.
        /// </summary>
        public static List<OfficeWorkDTO> getOfficeWorkList(TelephonyManager mTelephonyMgr, ICursor cData)
        {
            List<OfficeWorkDTO> li = new List<OfficeWorkDTO>();
            while (cData.MoveToNext())
            {
                OfficeWorkDTO officeObj = new OfficeWorkDTO();
                officeObj.M_Office_Work_Id = cData.GetInt(cData.GetColumnIndex("M_Office_Work_Id"));
                officeObj.Work_Date = cData.GetString(cData.GetColumnIndex("Work_Date"));
                officeObj.Detail_Of_Work_Done = cData.GetString(cData.GetColumnIndex("Detail_Of_Work_Done"));
                officeObj.Comments = cData.GetString(cData.GetColumnIndex("Comments"));
                officeObj.Created_By = cData.GetInt(cData.GetColumnIndex("Created_By"));
                officeObj.Latitude = cData.GetString(cData.GetColumnIndex("Latitude"));
                officeObj.Longitude = cData.GetString(cData.GetColumnIndex("Longitude"));
                officeObj.GPSAddress = cData.GetString(cData.GetColumnIndex("GPSAddress"));
                li.Add(officeObj);
            }
            return li;
        }
        /// <summary>
        /// Builds one EmployeeAttendanceDTO per remaining cursor row. Attendance_Status is read as
        /// an integer, and the date is kept as the stored string.
        /// </summary>
        public static List<EmployeeAttendanceDTO> getEMployee_AttandanceList(TelephonyManager mTelephonyMgr, ICursor cData)
        {
            List<EmployeeAttendanceDTO> li = new List<EmployeeAttendanceDTO>();
            while (cData.MoveToNext())
            {
                EmployeeAttendanceDTO emp_AttObj = new EmployeeAttendanceDTO();
                emp_AttObj.Tbl_EMployee_Attandance_ID = cData.GetInt(cData.GetColumnIndex("Tbl_EMployee_Attandance_ID"));
                emp_AttObj.Employee_ID = cData.GetInt(cData.GetColumnIndex("Employee_ID"));
                emp_AttObj.Latitude = cData.GetString(cData.GetColumnIndex("Latitude"));
                emp_AttObj.Longitude = cData.GetString(cData.GetColumnIndex("Longitude"));
                emp_AttObj.Attendance_Date = cData.GetString(cData.GetColumnIndex("Attendance_Date"));
                emp_AttObj.Attendance_Status = cData.GetInt(cData.GetColumnIndex("Attendance_Status"));
                emp_AttObj.Latitude = cData.GetString(cData.GetColumnIndex("Latitude"));
                emp_AttObj.Longitude = cData.GetString(cData.GetColumnIndex("Longitude"));
                emp_AttObj.GPSAddress = cData.GetString(cData.GetColumnIndex("GPSAddress"));
                li.Add(emp_AttObj);
            }
            return li;
        }
        /// <summary>
        /// Builds one FollowUpDTO per remaining cursor row, linked to its farmer through
        /// Tbl_Farmer_Id. Each crop stage is read as an integer id, with a free-text comment column
        /// for germination, vegetative and flowering.
        /// </summary>
        public static List<FollowUpDTO> getTbl_Farmer_Demo_Follow_UpList(TelephonyManager mTelephonyMgr, ICursor cData)
        {
            List<FollowUpDTO> li = new List<FollowUpDTO>();
            while (cData.MoveToNext())
            {
                FollowUpDTO followupObj = new FollowUpDTO();

                followupObj.Tbl_Farmer_Demo_Follow_Up_Id = cData.GetInt(cData.GetColumnIndex("Tbl_Farmer_Demo_Follow_Up_Id"));
                followupObj.Tbl_Farmer_Id = cData.GetInt(cData.GetColumnIndex("Tbl_Farmer_Id"));
                followupObj.M_Follow_Up_Germination_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Germination_Id"));
                followupObj.Follow_Up_Germination_Comments = cData.GetString(cData.GetColumnIndex("Follow_Up_Germination_Comments"));
                followupObj.M_Follow_Up_Vegetative_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Vegetative_Id"));
                followupObj.Follow_Up_Vegetative_Comments = cData.GetString(cData.GetColumnIndex("Follow_Up_Vegetative_Comments"));
                followupObj.M_Follow_Up_Flowering_And_Fruiting_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Flowering_And_Fruiting_Id"));
                followupObj.Follow_Up_Flowering_And_Fruiting_Comments = cData.GetString(cData.GetColumnIndex("Follow_Up_Flowering_And_Fruiting_Comments"));
                followupObj.M_Follow_Up_Irrigation_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Irrigation_Id"));
                followupObj.M_Follow_Up_Labor_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Labor_Id"));
                followupObj.M_Follow_Up_Pesticide_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Pesticide_Id"));
                followupObj.M_Follow_Up_Qualtity_And_Tast_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Qualtity_And_Tast_Id"));
                followupObj.M_Follow_Up_Root_Growth_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Root_Growth_Id"));
                followupObj.M_Follow_Up_Stem_Girth_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Stem_Girth_Id"));
                followupObj.M_Follow_Up_Yield_Increase_Id = cData.GetInt(cData.GetColumnIndex("M_Follow_Up_Yield_Increase_Id"));
                followupObj.Final_Comments = cData.GetString(cData.GetColumnIndex("Final_Comments"));
                followupObj.Image_Name1 = cData.GetString(cData.GetColumnIndex("Image_Name1"));
                followupObj.Image_File_Extension1 = cData.GetString(cData.GetColumnIndex("Image_File_Extension1"));
                followupObj.Image_Path1 = cData.GetString(cData.GetColumnIndex("Image_Path1"));
                followupObj.Created_By = cData.GetInt(cData.GetColumnIndex("Created_By"));
                followupObj.Latitude = cData.GetString(cData.GetColumnIndex("Latitude"));
                followupObj.Longitude = cData.GetString(cData.GetColumnIndex("Longitude"));
                followupObj.GPSAddress = cData.GetString(cData.GetColumnIndex("GPSAddress"));

                li.Add(followupObj);
            }
            return li;
        }
        /// <summary>
        /// Builds one tbl_AppLoginHistory per remaining cursor row, copying device, SIM, network
        /// and login/logout fields as stored. Unlike the other readers it takes only the cursor.
        /// </summary>
        public static List<tbl_AppLoginHistory> get_tbl_AppLoginHistory(ICursor cData)
        {
            List<tbl_AppLoginHistory> li = new List<tbl_AppLoginHistory>();
            while (cData.MoveToNext())
            {
                tbl_AppLoginHistory obj = new tbl_AppLoginHistory();
                obj.AppLoginHistory_Id = cData.GetInt(cData.GetColumnIndex("AppLoginHistory_Id"));
                obj.AppLoginHistory_UserId = cData.GetInt(cData.GetColumnIndex("AppLoginHistory_UserId"));
                obj.AppLoginHistory_AppVersion = cData.GetString(cData.GetColumnIndex("AppLoginHistory_AppVersion"));
                obj.DeviceID = cData.GetString(cData.GetColumnIndex("DeviceID"));
                obj.NetworkOperatorName = cData.GetString(cData.GetColumnIndex("NetworkOperatorName"));
                obj.DeviceSoftwareVersion = cData.GetString(cData.GetColumnIndex("DeviceSoftwareVersion"));
                obj.Line1Number = cData.GetString(cData.GetColumnIndex("Line1Number"));
                obj.NetworkCountryIso = cData.GetString(cData.GetColumnIndex("NetworkCountryIso"));
                obj.NetworkOperator = cData.GetString(cData.GetColumnIndex("NetworkOperator"));
                obj.SimOperator = cData.GetString(cData.GetColumnIndex("SimOperator"));
                obj.SimOperatorName = cData.GetString(cData.GetColumnIndex("SimOperatorName"));
                obj.SimSerialNumber = cData.GetString(cData.GetColumnIndex("SimSerialNumber"));
                obj.SubscriberId = cData.GetString(cData.GetColumnIndex("SubscriberId"));
                obj.codeName = cData.GetString(cData.GetColumnIndex("codeName"));
                obj.codeNum = cData.GetString(cData.GetColumnIndex("codeNum"));
                obj.sdkNum = cData.GetString(cData.GetColumnIndex("sdkNum"));
                obj.KernelVersion = cData.GetString(cData.GetColumnIndex("KernelVersion"));
                obj.Latitude = cData.GetString(cData.GetColumnIndex("Latitude"));
                obj.Longitude = cData.GetString(cData.GetColumnIndex("Longitude"));
                obj.Logout_Time = cData.GetString(cData.GetColumnIndex("Logout_Time"));
                obj.Login_Time = cData.GetString(cData.GetColumnIndex("Login_Time"));
                obj.AddedOn = cData.GetString(cData.GetColumnIndex("AddedOn"));
                // is_Synced is read as an integer flag, paired with the Sync_Date text column.
                obj.is_Synced = cData.GetInt(cData.GetColumnIndex("is_Synced"));
                obj.Sync_Date = cData.GetString(cData.GetColumnIndex("Sync_Date"));
                obj.SimCountryIso = cData.GetString(cData.GetColumnIndex("SimCountryIso"));
                obj.GPSAddress = cData.GetString(cData.GetColumnIndex("GPSAddress"));
                li.Add(obj);
            }
            return li;
        }
        //Convert Databse Result Set To LIST [End]


        // Get Address From Latitude Longitude
        public static string get_Address_From_Locton(double latitude, double longitude, Geocoder geocoder)
        {
            // Reverse-geocodes a coordinate to one display line and returns "" on any failure.
            // Failures include no geocoder service or network, a null result, and an empty result
            // list, where addresses[0] throws.
            try
            {
                // Only one match is requested, and the call blocks while the geocoder resolves it,
                // so callers should not run it on the UI thread.
                var addresses = geocoder.GetFromLocation(latitude, longitude, 1);
                var addr = addresses[0].GetAddressLine(0);      // If any additional address line present than only, check with max available address lines by getMaxAddressLineIndex()

                var subLocality = addresses[0].SubLocality;
                var city = addresses[0].Locality;
                var state = addresses[0].AdminArea;
                var country = addresses[0].CountryName;
                var postalCode = addresses[0].PostalCode;
                var knownName = addresses[0].Premises;

                // Only the first address line is returned; the locality, state, country, postal
                // code and premises values read above do not affect the result.
                return addr;
            }
            catch
            {
                return "";
            }
        }

         /// <summary>
         /// Prepares a farmer record for sync by uploading its first photo and replacing
         /// Image_Name1 with the remote file name. The same DTO instance is changed in place and
         /// returned. A null return means the upload failed, so callers must check for it before
         /// using the result. Image_Name2 and the path and extension fields are left as they are.
         /// </summary>
         public static CreateFormerDTO Assing_File_Bytes_Upload_To_FTP(CreateFormerDTO obj_CreateFormerDTO, bool is_Pic_Upload)
        {
            Java.IO.File imageFile1 = null;
            byte[] bFile1;
            // Before upload, Image_Name1 is treated as a local file path. Any read error, or a
            // missing or null path, leaves bFile1 null instead of throwing.
            try
            {
                if (obj_CreateFormerDTO.Image_Name1 != null)
                {
                    imageFile1 = new Java.IO.File(obj_CreateFormerDTO.Image_Name1);
                    // Exists is checked before reading so that a missing file is handled as "no
                    // photo" rather than an exception; the catch covers errors from ReadAllBytes.
                    if (imageFile1 != null && imageFile1.Exists())
                        bFile1 = System.IO.File.ReadAllBytes(obj_CreateFormerDTO.Image_Name1);
                    else
                        bFile1 = null;
                }
                else
                    bFile1 = null;
            }
            catch
            {
                // Unreadable files are treated the same as having no photo.
                bFile1 = null;
            }

            string fName1 = "";
            // When the photo upload is off, or no bytes were read, Image_Name1 is set to "" so the
            // local path is not sent on as a file name.
            if (is_Pic_Upload)
            {
                if (bFile1 != null)
                {
                    // On success Image_Name1 takes the generated hex-ticks ".jpg" name from
                    // UploadFileToFTP. On failure the method returns null instead of the DTO.
                    if (UploadFileToFTP(bFile1, ref fName1, true))
                        obj_CreateFormerDTO.Image_Name1 = fName1;
                    else
                        return null;
                }
                else
                    obj_CreateFormerDTO.Image_Name1 = "";
            }
            else
                obj_CreateFormerDTO.Image_Name1 = "";

         
            // Reached only if no upload was attempted or the upload succeeded; Image_Name1 is then
            // either the remote name or "".
            return obj_CreateFormerDTO;
        }
    }
}
