// Stand-in for Android's Android.App.DialogFragment (Mono.Android): Show creates the Dialog (OnCreateDialog), then its view (OnCreateView); dismissal calls OnDismiss.
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidStandIn;

namespace Android.App
{
    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void OnDismiss(IDialogInterface dialog) { }

        public void Show(FragmentManager manager, string tag) => Open(manager);

        public int Show(FragmentTransaction transaction, string tag)
        {
            Open(transaction.Manager);
            return transaction.Commit();
        }

        public void Dismiss() => Dialog?.Dismiss();

        // As on Android, the fragment comes up when the transaction runs, after the calling code.
        void Open(FragmentManager manager)
        {
            Activity = manager.Activity;
            Device.Post(() =>
            {
                Dialog = OnCreateDialog(null);
                View view = OnCreateView(Activity.LayoutInflater, null, null);
                if (view != null) Dialog.SetContentView(view);
                Dialog.Dismissed = () => OnDismiss(Dialog);
                Dialog.Show();
            });
        }
    }
}
