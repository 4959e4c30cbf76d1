// Stand-in for Android's Android.OS.IParcelable (Mono.Android): marks values an Intent can carry as extras.
namespace Android.OS
{
    public interface IParcelable { }
}
