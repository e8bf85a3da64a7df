/*
 * Registers four scene builders with SceneManager. Each builder creates its objects through Build
 * and Menus and wires them into the game's menu components. LevelSelect lays out chapter pages of
 * level buttons and a hardcore row. Briefing assembles the level menu together with the loss card
 * and earnings panel that a fight shows when it ends. Armoury pairs weapon and suit display
 * managers with side panels and an upgrade button, and Cutscene fills a slideshow. NameDisplays
 * renames, once in Start, the display copies a manager made, using the fields its builder sets
 * beforehand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The campaign's scenes: level select, the briefing with the game-over prefabs it hands to the
    /// fight, the armoury and the Eclipse cutscene.
    /// </summary>
    public static class Campaign
    {
        /// <summary>
        /// The scene named "LevelMenu" is built by Briefing. "EclipseCutscene" is the cutsceneName
        /// that Content gives level 45's metadata.
        /// </summary>
        public static void Register()
        {
            SceneManager.AddScene("LevelSelect", LevelSelect);
            SceneManager.AddScene("LevelMenu", Briefing);
            SceneManager.AddScene("Armoury", Armoury);
            SceneManager.AddScene("EclipseCutscene", Cutscene);
        }

        static void LevelSelect()
        {
            // Chapters sit side by side one width apart, fifteen levels each; the Eclipse page stays
            // empty for after level 45. The hardcore row sits below the first.
            LevelSelectNavigator nav = Build.Add<LevelSelectNavigator>("Pages");
            AudioSource sound = Build.Sound("LevelSound", null);
            Image locked = Build.Prefab("Locked", typeof(Image)).GetComponent<Image>();
            string[] titles = { "Chapter 1: The Dojo", "Chapter 2: The Rooftops", "Chapter 3: The Long Night", "Eclipse" };
            // Page c sits at x = c * nav.width. So the fourth title, "Eclipse", is three widths to
            // the right of the first.
            for (int c = 0; c < titles.Length; c++)
            {
                Transform page = Build.Text("Chapter" + c, nav.transform, titles[c]).transform;
                page.localPosition = new Vector3(c * nav.width, 0, 0);
                // Worked ranges: c = 0 gives ids 1 to 15 and c = 2 gives 31 to 45. For c = 3 the
                // first id is 46, so the id <= 45 test ends the loop before any button.
                for (int id = 15 * c + 1; id <= 15 * c + 15 && id <= 45; id++)
                {
                    LevelButton(id, page, locked, sound);
                }
            }
            Transform row = Build.Text("HardcoreRow", nav.transform, "Hardcore").transform;
            // The row is placed nav.hardcorePos below the first page, at x = 0.
            row.localPosition = new Vector3(0, -nav.hardcorePos, 0);
            // Ids -1 and -2 match the two hardcore levels that Content defines with negative
            // identifiers.
            LevelButton(-1, row, locked, sound);
            LevelButton(-2, row, locked, sound);

            // These buttons and the hardcore toggle have no parent. Each calls straight into the
            // navigator.
            Build.Button("NextChapter", null, nav.IncreaseChapter);
            Build.Button("PrevChapter", null, nav.DecreaseChapter);
            nav.hardcoreButton = Build.Button("HardcoreToggle", null, nav.Hardcore).gameObject;
            nav.hardcoreText = Build.Text("HardcoreText", nav.hardcoreButton.transform);
            Menus.Nav("Back", "Home");
        }

        /// <summary>
        /// The button is made without a listener so that the LevelSelectButton can be added first
        /// and its LoadLevel hooked. All buttons share one locked image and one sound. The label is
        /// the raw id, so hardcore buttons read "-1" and "-2".
        /// </summary>
        static void LevelButton(int id, Transform page, Image locked, AudioSource sound)
        {
            Button button = Build.Button("Level" + id, page, null);
            LevelSelectButton level = button.gameObject.AddComponent<LevelSelectButton>();
            level.levelID = id;
            level.lockedImage = locked;
            level.sound = sound;
            button.onClick.AddListener(level.LoadLevel);
            Build.Text("Label" + id, button.transform, id.ToString());
        }

        static void Briefing()
        {
            LevelMenu menu = Build.Add<LevelMenu>("LevelMenu");
            Transform t = menu.transform;
            menu.backgroundImage = Build.Image("Background", t);
            menu.levelName = Build.Text("LevelName", t);
            menu.scrollRect = Build.Add<ScrollRect>("DialogueScroll", t);
            // A Button on the scroll area makes any click on the dialogue advance it through
            // ShowNextDialogue.
            menu.scrollRect.gameObject.AddComponent<Button>().onClick.AddListener(menu.ShowNextDialogue);
            menu.dialogueWindow = Build.Add<VerticalLayoutGroup>("Dialogue", menu.scrollRect.transform);
            // Both cards come from Card, so they are separate prefabs rather than children of the
            // menu.
            menu.cardL = Card<DialogueCard>("CardL");
            menu.cardR = Card<DialogueCard>("CardR");
            menu.goldText = Build.Text("RewardGold", t);
            menu.silverText = Build.Text("RewardSilver", t);
            menu.weaponText = Build.Text("RewardWeapon", t, "None");
            menu.difficultyText = Build.Text("Difficulty", t);
            menu.difficultyBar = Build.Obj("DifficultyBar", t, typeof(Image), typeof(ProgressBar)).GetComponent<ProgressBar>();
            menu.dialogueAudio = Build.Sound("DialogueSound", t);
            menu.goAudio = Build.Sound("GoSound", t);
            // The Go button is parented under the menu and calls ButtonPress. Only its child text
            // is kept, as buttonText.
            menu.buttonText = Build.Text("GoText", Build.Button("Go", t, menu.ButtonPress).transform);

            // What the fight spawns at its end.
            menu.lossDialogueCard = Card<LossDialogueCard>("LossCard");
            // The loss card gets a Retry button and a Home button under it.
            RetryButton(menu.lossDialogueCard.transform);
            Menus.Nav("Home", "Home", menu.lossDialogueCard.transform);

            // The earnings panel carries the rewards just earned, a top bar for the totals, Retry,
            // and a Continue button that leads Home.
            GameOverEarningsDisplay won = Build.Prefab("Earnings", typeof(GameOverEarningsDisplay)).GetComponent<GameOverEarningsDisplay>();
            won.goldText = Build.Text("EarnedGold", won.transform);
            won.silverText = Build.Text("EarnedSilver", won.transform);
            won.weaponText = Build.Text("EarnedWeapon", won.transform, "None");
            GameOverTopBar bar = Build.Add<GameOverTopBar>("GameOverTopBar", won.transform);
            bar.goldText = Build.Text("TotalGold", bar.transform);
            bar.silverText = Build.Text("TotalSilver", bar.transform);
            RetryButton(won.transform);
            // continueButton is the LoadScene component on the object Menus.Nav returns for the
            // Continue button.
            won.continueButton = Menus.Nav("Continue", "Home", won.transform).GetComponent<LoadScene>();
            menu.gameOverEarningsDisplay = won;

            Menus.Nav("Back", "LevelSelect");
        }

        /// <summary>
        /// Card gives a DialogueCard prefab, or a subclass such as LossDialogueCard, the face image
        /// and the speaker and line texts that a dialogue card fills.
        /// </summary>
        static T Card<T>(string name) where T : DialogueCard
        {
            T card = Build.Prefab(name, typeof(T)).GetComponent<T>();
            card.faceImage = Build.Image("Face", card.transform);
            card.nameText = Build.Text("Speaker", card.transform);
            card.dialogueText = Build.Text("Line", card.transform);
            return card;
        }

        /// <summary>
        /// The Retry component is added to the button's own object, and its LoadScene becomes the
        /// click handler.
        /// </summary>
        static void RetryButton(Transform parent)
        {
            Button button = Build.Button("Retry", parent, null);
            button.onClick.AddListener(button.gameObject.AddComponent<Retry>().LoadScene);
        }

        static void Armoury()
        {
            TopBar bar = Menus.Bar();
            WeaponDisplayManager weapons = Build.Add<WeaponDisplayManager>("Weapons");
            // selection is set on both managers, the same way for weapons and suits.
            weapons.selection = true;
            // The display template is a plain "Weapon" prefab dressed by Fight.WeaponDisplay, the
            // helper the custom duel also uses.
            weapons.displayTemplate = Fight.WeaponDisplay(Build.Prefab("Weapon"));
            WeaponSidePanel weaponPanel = Build.Add<WeaponSidePanel>("WeaponPanel");
            weaponPanel.text = Build.Text("WeaponName", weaponPanel.transform);
            weaponPanel.image = Build.Image("WeaponCard", weaponPanel.transform);
            weapons.sidePanel = weaponPanel;

            // The upgrade button sits under the weapon side panel, which holds it as
            // upgradeButton.
            Button button = Build.Button("Upgrade", weaponPanel.transform, null);
            UpgradeButton upgrade = button.gameObject.AddComponent<UpgradeButton>();
            upgrade.costText = Build.Text("UpgradeCost", button.transform);
            upgrade.levelText = Build.Text("UpgradeLevel", button.transform);
            upgrade.success = Build.Sound("UpgradeSound", button.transform);
            upgrade.failure = Build.Sound("UpgradeFailedSound", button.transform);
            // The new level shows on the weapon's display and the spent silver on the top bar.
            button.onClick.AddListener(upgrade.ButtonPress);
            // These are added after ButtonPress, so both refreshes are invoked after the upgrade
            // has run.
            button.onClick.AddListener(weapons.Refresh);
            button.onClick.AddListener(bar.Refresh);
            weaponPanel.upgradeButton = upgrade;

            SuitDisplayManager suits = Build.Add<SuitDisplayManager>("Suits");
            suits.selection = true;
            suits.displayTemplate = Fight.SuitDisplay(Build.Prefab("Suit"));
            SuitSidePanel suitPanel = Build.Add<SuitSidePanel>("SuitPanel");
            suitPanel.text = Build.Text("SuitName", suitPanel.transform);
            suitPanel.image = Build.Image("SuitImage", suitPanel.transform);
            suits.sidePanel = suitPanel;

            // NameDisplays needs both managers assigned here before its Start runs.
            NameDisplays names = Build.Add<NameDisplays>("NameDisplays");
            names.weapons = weapons;
            names.suits = suits;
            Menus.Nav("Back", "Home");
        }

        /// <summary>
        /// Cutscene shows three slides through a bottom and a top image, with a Home button.
        /// </summary>
        static void Cutscene()
        {
            Slideshow show = Build.Add<Slideshow>("Slideshow");
            show.bottomImage = Build.Image("BottomImage", show.transform);
            show.topImage = Build.Image("TopImage", show.transform);
            show.slides = new[] { Build.Sprite("Eclipse falls"), Build.Sprite("Dawn breaks"), Build.Sprite("The road home") };
            Menus.Nav("Home", "Home");
        }
    }

    /// <summary>
    /// Example scaffolding, not a game class: names the copies the display managers make after
    /// their template and what they show ("Weapon2", "P1SuitDisplay1"), so that commands can click
    /// one; the custom duel's random picks (negative ids) keep their names. Runs after them.
    /// </summary>
    public class NameDisplays : MonoBehaviour
    {
        public WeaponDisplayManager weapons;
        public SuitDisplayManager suits;

        void Start()
        {
            // Renaming happens once, then the component turns itself off.
            this.enabled = false;
            foreach (WeaponDisplay display in weapons.displays)
            {
                // Only displays with identifier 0 or more are renamed. For example, with Fight's
                // template "P2WeaponDisplay", id 3 becomes "P2WeaponDisplay3", while
                // "P2RandomAnyWeapon" (id -2) stays as it is.
                if (display.info.identifier >= 0)
                {
                    display.name = weapons.displayTemplate.name + display.info.identifier;
                }
            }
            foreach (SuitDisplay display in suits.displays)
            {
                // The same rule applies to suits: the template name plus the identifier, for
                // non-negative ids only.
                if (display.info.identifier >= 0)
                {
                    display.name = suits.displayTemplate.name + display.info.identifier;
                }
            }
        }
    }
}
