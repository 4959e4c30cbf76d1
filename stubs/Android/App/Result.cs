// Stand-in for Android's Android.App.Result (Mono.Android): the result code an activity returns.
namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }
}
