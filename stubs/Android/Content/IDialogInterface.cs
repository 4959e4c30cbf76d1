// Stand-in for Android's Android.Content.IDialogInterface (Mono.Android): a dialog that can be dismissed.
namespace Android.Content
{
    public interface IDialogInterface
    {
        void Dismiss();
    }
}
