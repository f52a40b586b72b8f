// Stand-in for the phone's vibrator (a device, not rebuilt): it says the vibration on standard output.
public static class Vibration
{
    public static void Vibrate(long milliseconds)
    {
        System.Console.WriteLine("vibration " + milliseconds + " ms");
    }
}
