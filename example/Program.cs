// The start: plays Unity's part for the scripts. It plays the phone, builds the scene objects that the
// scripts look up, sends Awake/OnEnable, Start and one Update, then takes its arguments in order:
// Object.Method[:value] sends Method to Object, a bare name opens that panel or closes it when open.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        PlayPhone();
        BuildScene();
        foreach (string message in new[] { "Start", "Update" })
            GameObject.scene.Where(g => g.activeInHierarchy).ToList().ForEach(g => g.SendMessage(message));
        foreach (string arg in args) Press(arg);
        Console.WriteLine("scene \"" + Application.loadedLevelName + "\" shows:");
        foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy))
            Console.WriteLine("  " + g.name + (g.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" : "")
                + (g.GetComponent<Image>()?.sprite is Sprite s ? " [" + s.name + "]" : ""));
    }

    public static void PlayPhone()
    {
        foreach (string[] value in new[] { "getDeviceId=356938035643809", "getString android_id=9774d56d682e549c",
            "getMacAddress=02:1a:11:f0:c4:7e", "SERIAL=R58N90ABCDE", "MODEL=X-200", "BRAND=acme", "MANUFACTURER=Acme",
            "FINGERPRINT=acme/x200/9", "toString=en_US", "INCREMENTAL=1234567", "RELEASE=9",
            "getProperty os.version=4.9.112" }.Select(v => v.Split('=')))
            AndroidJavaObject.Phone[value[0]] = value[1];
        AndroidJavaObject.Phone["getAccounts"] = new[] { "player@example.org", "player@gmail.com" }
            .Select(name => new AndroidJavaObject("android.accounts.Account") { values = new() { ["name"] = name } }).ToArray();
    }

    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        new GameObject(name, parent, active).AddComponent<T>();

    public static void BuildScene()
    {
        Application.LoadLevel("map");
        GameObject canvas = new GameObject("CanvasGlobal");
        new GameObject("Settings", canvas, false);
        new GameObject("MenuPause", canvas, false);
        Add<AudioSource>("SoundBase").gameObject.AddComponent<SoundBase>().click = new AudioClip { name = "click" };
        Add<InitScript>("InitScript");
        LevelManager levelManager = Add<LevelManager>("LevelManager");
        levelManager.FacebookDisable = true;
        levelManager.limitType = LimitType.Moves;
        new GameObject("Loading", Add<GUIEvents>("Menu").gameObject, false);
        Add<GUIEvents>("FaceBook");
        Add<GUIEvents>("Share");
        Add<GameFieldAnim>("GameField");
        LifeShop lifeShop = Add<LifeShop>("LifeShop", null, false);
        lifeShop.CostIfRefill = 15;
        Add<Text>("Price", new GameObject("BuyLife", new GameObject("Image", lifeShop.gameObject)));
        Add<Text>("Number", new GameObject("Button", new GameObject("Level7"))).gameObject.AddComponent<MapLevelNumber>();
        MovesLabel movesLabel = Add<Image>("MovesLabel", null, false).gameObject.AddComponent<MovesLabel>();
        movesLabel.sprites = Sprites("moves", "time");
        movesLabel.gameObject.SetActive(true);
        Add<Text>("Score", new GameObject("Slot", Add<Offlineleadboard>("Offlineleadboard", null, false).gameObject));
        Reward reward = Add<Reward>("Reward");
        reward.icon = Add<Image>("Icon", reward.gameObject);
        reward.sprites = Sprites("gems", "life", "booster");
        Tutorial tutorial = Add<Tutorial>("Tutorial");
        tutorial.image = Add<Image>("Picture", tutorial.gameObject);
        tutorial.sprites = Sprites("tutorial1", "tutorial2", "tutorial3");
        tutorial.image.sprite = tutorial.sprites[0];
        Add<TargetHolder>("TargetHolder");
    }

    public static void Press(string arg)
    {
        Console.WriteLine("> " + arg);
        string[] parts = arg.Split('.', ':');
        GameObject target = GameObject.scene.Find(g => g.name == parts[0]);
        if (target == null)
            Console.WriteLine("no object " + parts[0] + " in the scene");
        else if (parts.Length == 1)
            target.SetActive(!target.activeSelf);
        else
            target.SendMessage(parts[1], parts.Length < 3 ? null : bool.TryParse(parts[2], out bool b) ? b : int.Parse(parts[2]));
    }
}
