// Stand-in for the Facebook SDK (sign-in is not rebuilt): it logs what it is asked and answers as its
// dialog does when closed without an account.
using System;

public static class FB
{
    public static void Login(string permissions, Action<string> callback) => Answer("log in for " + permissions, callback);

    public static void Share(string message, Action<string> callback) => Answer("share: " + message, callback);

    static void Answer(string asked, Action<string> callback)
    {
        Console.WriteLine("[Facebook] asked to " + asked);
        callback("cancelled");
    }
}
