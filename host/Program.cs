// The host example: plays Unity's part for the game's screens. It builds the objects that the
// scenes would hold, starts their scripts (Awake, then Start), then takes one button press a line
// from standard input, "<object> <method> [argument...]", and prints what the screen shows after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WelbeVel.LoadingScreen;
using WelbeVel.LoadingScreen.Api;

static class Program
{
    /// <summary>
    /// Every object made through Make; Argument finds a named object here, and the earlier one wins
    /// when two share a name.
    /// </summary>
    static List<GameObject> built = new List<GameObject>();

    /// <summary>
    /// SetParent comes before localPosition, so the position is relative to the parent: Item-1 at
    /// (0, 50, 0) under Shelf-1 at (200, 0, 0) sits at world (200, 50, 0).
    /// </summary>
    static GameObject Make(string name, Vector3 position = default(Vector3), Transform parent = null)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent);
        obj.transform.localPosition = position;
        built.Add(obj);
        return obj;
    }

    /// <summary>
    /// Show lists such an object only while its Image stays enabled.
    /// </summary>
    static GameObject MakeImage(string name, Vector3 position = default(Vector3), Transform parent = null)
    {
        GameObject obj = Make(name, position, parent);
        obj.AddComponent<Image>().sprite = new Sprite(1, 1);
        return obj;
    }

    static void Main()
    {
        GameObject shop = Make("Shop");
        Purchaser store = shop.AddComponent<Purchaser>();
        PurchaseCoins coins = shop.AddComponent<PurchaseCoins>();
        store.PrizeTxts = new[] { Make("NoAdsPrice").AddComponent<Text>(), Make("UnlockAllPrice").AddComponent<Text>() };
        coins.IapNoAds = Make("IapNoAds");
        coins.IapUnlockAll = Make("IapUnlockAll");

        RewardMenu rewards = Make("Rewards").AddComponent<RewardMenu>();
        rewards.ParentObj = new GameObject[3];
        rewards.rewardObjs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            rewards.ParentObj[i] = Make("Shelf-" + i, new Vector3(200 * i, 0, 0));
            rewards.rewardObjs[i] = MakeImage("Item-" + i, new Vector3(0, 50, 0), rewards.ParentObj[i].transform);
        }
        // The reward tests expect Start to hide this object and add buttons named RewardBtn-0 to
        // RewardBtn-2.
        rewards.RewardBtnD = MakeImage("RewardBtn");
        rewards.RewardBtnD.AddComponent<ObjManager>();
        rewards.adPop1 = Make("AdPop1");
        rewards.adPop2 = Make("AdPop2");
        rewards.adPop1.SetActive(false);
        rewards.adPop2.SetActive(false);
        rewards.rewardPart = Make("Particles").AddComponent<ParticleSystem>();
        rewards.rewardName = "Rewards";
        rewards.alignWithObj = true;
        rewards.rewardOnStart = true;
        rewards.BtnOffset = new Rect(20, 20, 0, 0);
        rewards.unlockHome = new UnityEvent();
        rewards.unlockHome.AddListener(() => Debug.Log("unlockHome raised"));

        MoreGamesManager moreGames = Make("MoreGames").AddComponent<MoreGamesManager>();
        SwitchSceneOld scenes = Make("Scenes").AddComponent<SwitchSceneOld>();
        // Made with new and left out of StartScene, so Init is all its setup.
        NullLoadingScreen loading = new NullLoadingScreen();
        loading.Init(new SceneLoader(), new InterstitialAdHandler(), new AnalyticsHandler());

        // Shop names the PurchaseCoins script and Store the Purchaser.
        Dictionary<string, object> targets = new Dictionary<string, object>
        {
            { "Shop", coins }, { "Store", store }, { "Rewards", rewards },
            { "MoreGames", moreGames }, { "Scenes", scenes }, { "Loading", loading },
        };
        MonoBehaviour.StartScene(store, coins, rewards, moreGames, scenes);
        Show(store, coins, rewards);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            object target;
            MethodInfo method = null;
            // Takes the first public method, inherited ones included, with the second word's name
            // and one parameter per remaining word; overloads of equal count go to whichever
            // GetMethods lists first.
            if (targets.TryGetValue(words[0], out target) && words.Length > 1)
                method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2);
            // Unknown object, single word or no matching method; the state is not printed again.
            if (method == null)
            {
                Console.WriteLine("No such button: " + line);
                continue;
            }
            try
            {
                // Word i + 2 feeds parameter i, after the object and method words.
                object[] args = method.GetParameters().Select((p, i) => Argument(p.ParameterType, words[i + 2], rewards)).ToArray();
                method.Invoke(target, args);
            }
            catch (Exception e)
            {
                // Invoke wraps the method's own exception in a TargetInvocationException, so its
                // inner message is shown; a failed conversion is reported by its own message.
                Console.WriteLine("Press failed: " + line + ": " + (e.InnerException ?? e).Message);
            }
            Show(store, coins, rewards);
        }
    }

    /// <summary>
    /// GameObjects are matched by name among built objects, then current reward buttons, and First
    /// throws on no match; other types go through Convert.ChangeType with the current culture, so
    /// "3" becomes the int 3.
    /// </summary>
    static object Argument(Type type, string word, RewardMenu rewards)
    {
        if (type == typeof(GameObject))
            return built.Concat(rewards.rewardBtns ?? new GameObject[0]).First(o => o.name == word);
        return Convert.ChangeType(word, type);
    }

    /// <summary>
    /// Lists each active object with no Image or an enabled one, so a reward button whose Image is
    /// off drops out while still active; coins come from PlayerPrefs, so earlier runs' saves count.
    /// </summary>
    static void Show(Purchaser store, PurchaseCoins coins, RewardMenu rewards)
    {
        IEnumerable<GameObject> shown = new[] { coins.IapNoAds, coins.IapUnlockAll, rewards.adPop1, rewards.adPop2 }
            .Concat(rewards.rewardBtns ?? new GameObject[0])
            .Where(o => o.activeSelf && (o.GetComponent<Image>() == null || o.GetComponent<Image>().enabled));
        Console.WriteLine("> prices: " + store.PrizeTxts[0].text + " / " + store.PrizeTxts[1].text
            + " | shown: " + string.Join(" ", shown.Select(o => o.name))
            + " | coins: " + PlayerPrefs.GetInt("CoinCount") + " | scene: " + SceneManager.GetActiveScene().name);
    }
}
