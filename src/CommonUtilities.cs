public class CommonUtilities
{
    // the game's server: the setting GAME_SERVER_URL, else this machine
    public static string SERVER_URL { get { return System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:5080/"; } }
    public static string GCM_URL { get { return SERVER_URL + "gcm"; } }
    public static string GET_GEM_URL { get { return SERVER_URL + "gems"; } }
}
