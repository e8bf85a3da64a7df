/*
 * Registers three scene builders by name, and each builder creates its scene's objects through
 * Build and connects their events. Home and Shop both use Bar for the gold and silver top bar, and
 * Nav for buttons that load another registered scene. Shop creates one IAPManager first, then
 * gives it the top bar and the result boxes, and passes it to each product panel and to the video
 * reward.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The menu scenes: Home, Settings and the shop ("IAPsMenu").
    /// </summary>
    public static class Menus
    {
        public static void Register()
        {
            SceneManager.AddScene("Home", Home);
            SceneManager.AddScene("Settings", Settings);
            // The shop is registered as "IAPsMenu", so Home's Shop button has to name that scene
            // rather than "Shop".
            SceneManager.AddScene("IAPsMenu", Shop);
        }

        static void Home()
        {
            Nav("Settings", "Settings");
            Nav("Shop", "IAPsMenu");
            Nav("LevelSelect", "LevelSelect");
            Nav("Armoury", "Armoury");
            Nav("CustomDuel", "CustomDuel");
            Bar();
            Build.Add<AdInitialise>("AdInitialise");
            Build.Add<AdDisplay>("AdDisplay");
            GameObject hint = Build.Text("TutorialHint", null, "Tip: Level Select starts the story.").gameObject;
            hint.AddComponent<TutorialObject>();
            hint.AddComponent<Bob>();
        }

        static void Settings()
        {
            VolumeAdjuster volume = Build.Add<VolumeAdjuster>("VolumeAdjuster");
            volume.text = Build.Text("VolumeText", volume.transform);
            volume.slider = Build.Add<Slider>("Volume", volume.transform);
            // The slider's new value v is ignored; ChangeVolume receives the slider itself.
            volume.slider.onValueChanged.AddListener(v => volume.ChangeVolume(volume.slider));

            ToggleTutorial tutorial = Build.Add<ToggleTutorial>("ToggleTutorial");
            Toggle toggle = Build.Add<Toggle>("Tutorial", tutorial.transform);
            // isOn is set before the listener is added, so loading the saved value does not call
            // tutorial.Toggle.
            toggle.isOn = SaveGame.Instance.tutorial;
            toggle.onValueChanged.AddListener(tutorial.Toggle);

            OpenURL url = Build.Add<OpenURL>("OpenURL");
            Build.Button("Website", url.transform, url.Open);
            Nav("Back", "Home");
        }

        static void Shop()
        {
            IAPManager manager = Build.Add<IAPManager>("IAPManager");
            // Bar's result is kept so that AddMoney can call topBar.Animate with the old counts
            // after a payout.
            manager.topBar = Bar();
            SuccessDialogueBox box = Build.Add<SuccessDialogueBox>("SuccessDialogueBox");
            box.goldText = Build.Text("SuccessGold", box.transform);
            box.silverText = Build.Text("SuccessSilver", box.transform);
            Build.Button("OK", box.transform, () => box.gameObject.SetActive(false));
            // The box starts hidden. AddMoney shows it on success, and its OK button hides it
            // again.
            box.gameObject.SetActive(false);
            manager.successDialogueBox = box;
            manager.failureBox = Build.Text("Failure", null, "The purchase did not go through.").gameObject;
            // AddMoney sets failureBox active to !success, so it only appears after a failed
            // result.
            manager.failureBox.SetActive(false);

            // For example, BuySmall sells "gold.small" and pays 100 gold and 1000 silver, stored
            // on its panel as goldPayout and silverPayout.
            Product("BuySmall", "gold.small", 100, 1000, manager);
            Product("BuyMedium", "gold.medium", 500, 6000, manager);
            Product("BuyLarge", "gold.large", 1200, 15000, manager);

            VideoReward video = Build.Add<VideoReward>("VideoReward");
            video.manager = manager;
            Build.Button("Video", video.transform, video.ShowVideo);
            Nav("Back", "Home");
        }

        /// <summary>
        /// A button that loads a scene.
        /// </summary>
        public static Button Nav(string name, string scene, Transform parent = null)
        {
            // No click handler is passed here. The load listener is added below, after sceneName
            // is set.
            Button button = Build.Button(name, parent, null);
            LoadScene load = button.gameObject.AddComponent<LoadScene>();
            load.sceneName = scene;
            button.onClick.AddListener(load.Load);
            return button;
        }

        /// <summary>
        /// The top bar with the gold and silver counts.
        /// </summary>
        public static TopBar Bar()
        {
            // Each call builds a new TopBar, so Home and Shop each get their own.
            TopBar bar = Build.Add<TopBar>("TopBar");
            bar.goldText = Build.Text("Gold", bar.transform);
            bar.silverText = Build.Text("Silver", bar.transform);
            return bar;
        }

        /// <summary>
        /// Builds a panel named name + "Info" with its texts and an IAPButton child. A completed
        /// purchase calls info.ButtonPress(true), and a failed one calls info.ButtonPress(false).
        /// </summary>
        static void Product(string name, string id, int gold, int silver, IAPManager manager)
        {
            IAPInfoManager info = Build.Add<IAPInfoManager>(name + "Info");
            info.goldPayout = gold;
            info.silverPayout = silver;
            info.manager = manager;
            info.goldText = Build.Text(name + "Gold", info.transform);
            info.silverText = Build.Text(name + "Silver", info.transform);
            IAPButton button = Build.Add<IAPButton>(name, info.transform);
            button.productId = id;
            button.onPurchaseComplete.AddListener(() => info.ButtonPress(true));
            button.onPurchaseFailed.AddListener(() => info.ButtonPress(false));
        }
    }
}
