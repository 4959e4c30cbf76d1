/*
 * A dialog fragment shows a mobile-number entry layout and passes the typed text to subscribers
 * when its submit image is tapped. The click handler ignores an empty field. Otherwise it sets a
 * flag and dismisses the dialog. OnDismiss checks that flag, so only a dismissal started by the
 * submit button raises DialogClosed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Timers;

namespace QuateNo
{
	class DialogBoxActivity : DialogFragment
	{
		private View _view;
		ImageView btnSubmit;

		EditText txt_Mobile;
		/// <summary>
		/// Set only by the submit handler, so any other dismissal leaves it false and raises no
		/// event.
		/// </summary>
		private bool isOK_Clicked = false;
		public event EventHandler<DialogEventArgs> DialogClosed;




		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			this._view = inflater.Inflate(Resource.Layout.layout_Mobile, container, false);
			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);


			btnSubmit = this._view.FindViewById<ImageView>(Resource.Id.btnSubmitDialog);
			txt_Mobile = this._view.FindViewById<EditText>(Resource.Id.txt_Mobile);
			btnSubmit.Click += BtnSumbit_Click;
			return _view;
		}

		public override void OnDismiss(IDialogInterface dialog)
		{
			// Every dismissal runs the base handler; only one started by the submit button raises
			// DialogClosed, with the entry trimmed of surrounding whitespace.
			base.OnDismiss(dialog);
			if(isOK_Clicked)
			{ 
				if (DialogClosed != null)
				{
					DialogClosed(this, new DialogEventArgs()
					{
                        ReturnValue = txt_Mobile.Text.Trim()
                    });
				}
			}
		}
		void BtnSumbit_Click(object sender, EventArgs e)
		{
			// An empty field keeps the dialog open. Text of only spaces passes this check and is
			// returned trimmed to an empty string.
			if(txt_Mobile.Text==""||txt_Mobile.Text==null)
			{
				return;
			}
			this.isOK_Clicked = true;
			this.Dismiss();
		}
    }
    public class DialogEventArgs
    {
        public string ReturnValue { get; set; }
    }
}
