// stand-in for Firebase Analytics (analytics service), not rebuilt: prints each event
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, double parameterValue)
        {
            System.Console.WriteLine("Firebase event: " + name + " " + parameterName + "=" + parameterValue);
        }
    }
}
