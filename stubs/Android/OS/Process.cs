// Stand-in for Android's Android.OS.Process (Mono.Android): the app's process id; killing it ends the app.
namespace Android.OS
{
    public static class Process
    {
        public static int MyPid() => AndroidStandIn.Device.Pid;

        public static void KillProcess(int pid)
        {
            if (pid == MyPid()) AndroidStandIn.Device.Kill();
        }
    }
}
