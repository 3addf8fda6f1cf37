using UnityEngine;

public class DeviceInfo
{
    //IMEI
    private string imei;
    //Android ID
    private string android_id;
    //序列号
    private string serial;
    //简单说一下硬件地址：一般每一个联网设备出厂的时候，都会给配备一个特有的代表这个设备的地址，
    //这个地址由多个字节组成，两个字节之间用:隔开用来唯一标识这台设备，可以理解网络上的你的独一无二的身份证一样。
    //这个就是硬件地址
    private string mac_address;
    //Google广告标识符
    private string google_adv;
    //Google登录账号
    private string google_account;
    private bool isLAT;
    //区域设置
    private string locale;
    //手机型号
    private string model;
    //手机品牌
    private string brand;
    //操作系统版本号
    private string incremental;
    //生产厂商
    private string manufacturer;
    //硬件信息
    private string fingerprint;
    //操作系统版本
    private string releases;
    //内核信息
    private string kernel;
    public DeviceInfo()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject TelephonyManager = currentActivity.Call<AndroidJavaObject>("getSystemService", "phone");
        imei = TelephonyManager.Call<string>("getDeviceId");
        Debug.Log("GET IMEI:" + imei);
        AndroidJavaObject ContentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass Secure = new AndroidJavaClass("android.provider.Settings$Secure");
        android_id = Secure.CallStatic<string>("getString", ContentResolver, "android_id");
        Debug.Log("GET android_id:" + android_id);
        AndroidJavaObject Build = new AndroidJavaObject("android.os.Build");
        serial = Build.GetStatic<string>("SERIAL");
        Debug.Log("GET serial:" + serial);
        model = Build.GetStatic<string>("MODEL");
        Debug.Log("GET model:" + model);
        brand = Build.GetStatic<string>("BRAND");
        Debug.Log("GET brand:" + brand);
        manufacturer = Build.GetStatic<string>("MANUFACTURER");
        Debug.Log("GET manufacturer:" + manufacturer);
        fingerprint = Build.GetStatic<string>("FINGERPRINT");
        Debug.Log("GET fingerprint:" + fingerprint);
        AndroidJavaObject WifiManager = currentActivity.Call<AndroidJavaObject>("getSystemService", "wifi");
        mac_address = WifiManager.Call<AndroidJavaObject>("getConnectionInfo").Call<string>("getMacAddress");
        Debug.Log("GET mac_address:" + mac_address);
        AndroidJavaClass Locale = new AndroidJavaClass("java/util/Locale");
        AndroidJavaObject Default = Locale.CallStatic<AndroidJavaObject>("getDefault");
        locale = Default.Call<string>("toString");
        Debug.Log("GET locale:" + locale);
        AndroidJavaObject Version = new AndroidJavaObject("android.os.Build$VERSION");
        incremental = Version.GetStatic<string>("INCREMENTAL");
        Debug.Log("GET incremental:" + incremental);
        releases = Version.GetStatic<string>("RELEASE");
        Debug.Log("GET releases:" + releases);
        AndroidJavaClass System = new AndroidJavaClass("java/lang/System");
        kernel = System.CallStatic<string>("getProperty", "os.version");
        Debug.Log("GET kernel:" + kernel);
        AndroidJavaObject AccountManager = new AndroidJavaClass("android.accounts.AccountManager").CallStatic<AndroidJavaObject>("get", currentActivity);
        AndroidJavaObject[] accounts = AccountManager.Call<AndroidJavaObject[]>("getAccounts");
        foreach (AndroidJavaObject a in accounts)
        {
            if (a.Get<string>("name").Contains("gmail"))
            {
                google_account = a.Get<string>("name");
                break;
            }
        }
        Debug.Log("GET google_account:" + google_account);
    }

    public string Imei
    {
        set { imei = value; }
        get { return imei; }
    }
    public string Android_id
    {
        set { android_id = value; }
        get { return android_id; }
    }
    public string Serial
    {
        set { serial = value; }
        get { return serial; }
    }
    public string Mac_address
    {
        set { mac_address = value; }
        get { return mac_address; }
    }
    public string Google_adv
    {
        set { google_adv = value; }
        get { return google_adv; }
    }
    public string Google_account
    {
        set { google_account = value; }
        get { return google_account; }
    }
    public bool IsLAT
    {
        set { isLAT = value; }
        get { return isLAT; }
    }
    public string Locale
    {
        set { locale = value; }
        get { return locale; }
    }
    public string Model
    {
        set { model = value; }
        get { return model; }
    }
    public string Brand
    {
        set { brand = value; }
        get { return brand; }
    }
    public string Incremental
    {
        set { incremental = value; }
        get { return incremental; }
    }
    public string Manufacturer
    {
        set { manufacturer = value; }
        get { return manufacturer; }
    }
    public string Fingerprint
    {
        set { fingerprint = value; }
        get { return fingerprint; }
    }
    public string Releases
    {
        set { releases = value; }
        get { return releases; }
    }
    public string Kernel
    {
        set { kernel = value; }
        get { return kernel; }
    }
}
