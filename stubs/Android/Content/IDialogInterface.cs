// Stand-in for Android's Android.Content.IDialogInterface (Mono.Android): the dialog a DialogFragment's OnDismiss is given.
namespace Android.Content
{
    public interface IDialogInterface { }
}
