// Stand-in for an Android phone in the hand: boots the device (DEVICE_DIR), launches QuateNo, prints each screen and runs the commands read from stdin.
using System;
using AndroidStandIn;

Device.ExitOnKill = true;
Device.Echo = Console.Out;
Device.Boot(typeof(QuateNo.GlobalApp).Assembly);
Device.Launch();
Console.Write(Device.Screen());
string line;
while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
{
    if (line.Length == 0 || line.StartsWith('#')) continue;
    Console.WriteLine("> " + line);
    try
    {
        if (!Device.Command(line)) Console.WriteLine("(the app is still busy)");
    }
    catch (ArgumentException e)
    {
        Console.WriteLine("error: " + e.Message);
    }
    Console.Write(Device.Screen());
}
