/*
 * Registers the custom duel and two arenas. Arena builds a whole fight scene; the Dojo and Rooftop
 * call it with half widths 10 and 14, and Boss's Eclipse arena calls it with 25. CustomDuel sets
 * up a selection menu for both sides, each with random-pick displays and a NameDisplays. It also
 * adds controller buttons for P2, a health slider, and a Go button whose win and loss panels come
 * from GameOver. SuitDisplay and WeaponDisplay dress any object as a display and are also used by
 * Campaign's Armoury. Arena builds the camera rig and walls, calls Fighter for each side, links
 * the two ninjas, and hands the finished GameControl to Boss.Crates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Ctl = SelectMenuControl.ControllerType;

namespace Example
{
    /// <summary>
    /// The custom duel menu and the arenas "Dojo" and "Rooftop".
    /// </summary>
    public static class Fight
    {
        /// <summary>
        /// Each lambda passes a half width, so the Dojo's inner room is 20 units wide and the
        /// Rooftop's 28.
        /// </summary>
        public static void Register()
        {
            SceneManager.AddScene("CustomDuel", CustomDuel);
            SceneManager.AddScene("Dojo", () => Arena(10));
            SceneManager.AddScene("Rooftop", () => Arena(14));
        }

        static void CustomDuel()
        {
            SelectMenuControl menu = Build.Add<SelectMenuControl>("SelectMenuControl");
            // The defaults are player 1 against the advanced AI with 100 health, the same value
            // the slider starts at.
            menu.p1Controller = Ctl.player1;
            menu.p2Controller = Ctl.aiAdvanced;
            menu.p1Health = 100;
            // The same build runs for P1 (true) and P2 (false). Object names are prefixed "P1" or
            // "P2" so the two sides stay apart.
            foreach (bool p1 in new[] { true, false })
            {
                string side = p1 ? "P1" : "P2";
                SuitDisplayManager suits = Build.Add<SuitDisplayManager>(side + "Suits");
                suits.p1 = p1;
                suits.displayTemplate = SuitDisplay(Build.Prefab(side + "SuitDisplay"));
                WeaponDisplayManager weapons = Build.Add<WeaponDisplayManager>(side + "Weapons");
                weapons.p1 = p1;
                weapons.displayTemplate = WeaponDisplay(Build.Prefab(side + "WeaponDisplay"));
                // Random picks: -1 an owned one, -2 any (no legendary weapons).
                for (int id = -1; id >= -2; id--)
                {
                    // Id -1 is named "RandomOwned" and -2 "RandomAny". The resulting objects, such
                    // as "P1RandomOwnedSuit", keep those names because NameDisplays skips negative
                    // ids.
                    string name = id == -1 ? "RandomOwned" : "RandomAny";
                    SuitDisplay suit = SuitDisplay(Build.Obj(side + name + "Suit", suits.transform));
                    suit.manager = suits;
                    // Random picks get a SuitInfo made here rather than one from SuitManager. They
                    // are added to the displays list by hand, with their manager set first.
                    suit.SetSuit(new SuitManager.SuitInfo { identifier = id, name = name });
                    suits.displays.Add(suit);
                    WeaponDisplay weapon = WeaponDisplay(Build.Obj(side + name + "Weapon", weapons.transform));
                    weapon.manager = weapons;
                    weapon.SetWeapon(new WeaponManager.WeaponInfo { identifier = id, name = name }, false);
                    weapons.displays.Add(weapon);
                }
                // Each side gets its own NameDisplays, holding that side's two managers.
                NameDisplays names = Build.Add<NameDisplays>(side + "NameDisplays");
                names.weapons = weapons;
                names.suits = suits;
            }
            // Each lambda captures menu and sets the P2 controller when clicked. No button changes
            // P1's controller.
            Build.Button("P2Player", null, () => menu.p2Controller = Ctl.player2);
            Build.Button("P2BasicAI", null, () => menu.p2Controller = Ctl.aiBasic);
            Build.Button("P2AdvancedAI", null, () => menu.p2Controller = Ctl.aiAdvanced);

            HealthAdjuster health = Build.Add<HealthAdjuster>("HealthAdjuster");
            // The slider runs from 10 to 800 in whole numbers and starts at 100, matching
            // p1Health.
            Slider slider = health.slider = Build.Add<Slider>("Health", health.transform);
            slider.minValue = 10;
            slider.maxValue = 800;
            slider.wholeNumbers = true;
            slider.value = 100;
            health.text = Build.Text("HealthText", health.transform);
            health.minText = Build.Text("MinHealth", health.transform);
            health.maxText = Build.Text("MaxHealth", health.transform);
            health.goldText = Build.Text("DuelGold", health.transform);
            health.silverText = Build.Text("DuelSilver", health.transform);

            Button goButton = Build.Button("Go", null, null);
            // As in Campaign, the component is added before its LoadLevel is hooked as the click
            // handler. The Go button can pick from the two arena scene names.
            P1GoButton go = goButton.gameObject.AddComponent<P1GoButton>();
            goButton.onClick.AddListener(go.LoadLevel);
            go.sceneNames = new[] { "Dojo", "Rooftop" };
            go.winObject = GameOver("WinPanel", "You win!");
            go.loseObject = GameOver("LossPanel", "You lose.");
            // The tip card is a child of the loss panel, so it belongs to the loss outcome only.
            // It holds four tips.
            RandomTipDialogueCard tip = Build.Add<RandomTipDialogueCard>("TipCard", go.loseObject.transform);
            tip.faceImage = Build.Image("Face", tip.transform);
            tip.nameText = Build.Text("Speaker", tip.transform);
            tip.dialogueText = Build.Text("Line", tip.transform);
            tip.tips = new[] { Tip("Hold both buttons to jump."), Tip("Quick hits in a row build a combo."),
                Tip("Upgrade your blade in the Armoury."), Tip("A bomb crate goes off a while after a touch.") };
            Menus.Nav("Back", "Home");
        }

        static DialogueCard.DialogueStruct Tip(string text)
        {
            // right is left unset, so every tip is built with it false.
            return new DialogueCard.DialogueStruct { name = "Sensei", text = text, face = Build.Sprite("Sensei face") };
        }

        public static SuitDisplay SuitDisplay(GameObject go)
        {
            // SuitDisplay adds its components to the object it is given, so it works on a prefab
            // template and on a plain scene object alike.
            SuitDisplay display = go.AddComponent<SuitDisplay>();
            display.background = go.AddComponent<Image>();
            display.image = Build.Image("Image", go.transform);
            display.nameTxt = Build.Text("Name", go.transform);
            display.switchSuccessful = Build.Sound("Switched", go.transform);
            display.switchFailed = Build.Sound("Locked", go.transform);
            return display;
        }

        public static WeaponDisplay WeaponDisplay(GameObject go)
        {
            WeaponDisplay display = go.AddComponent<WeaponDisplay>();
            display.background = go.AddComponent<Image>();
            display.card = Build.Image("Card", go.transform);
            display.nameTxt = Build.Text("Name", go.transform);
            display.levelTxt = Build.Text("Level", go.transform);
            // The locked image is a separate "Locked" prefab, not a child of the display.
            // WeaponDisplay adds it where SuitDisplay has none.
            display.lockedImage = Build.Prefab("Locked", typeof(Image)).GetComponent<Image>();
            display.switchSuccessful = Build.Sound("Switched", go.transform);
            display.switchFailed = Build.Sound("Locked", go.transform);
            return display;
        }

        /// <summary>
        /// The panel shown when a duel ends: the result, the counting top bar, Retry and Home.
        /// </summary>
        static GameObject GameOver(string name, string message)
        {
            // The panel is a prefab carrying the result message, a top bar with gold and silver
            // texts, Retry, and Home.
            GameObject panel = Build.Prefab(name);
            Build.Text("Result", panel.transform, message);
            GameOverTopBar bar = Build.Add<GameOverTopBar>("GameOverTopBar", panel.transform);
            bar.goldText = Build.Text("Gold", bar.transform);
            bar.silverText = Build.Text("Silver", bar.transform);
            Button retry = Build.Button("Retry", panel.transform, null);
            retry.onClick.AddListener(retry.gameObject.AddComponent<Retry>().LoadScene);
            Menus.Nav("Home", "Home", panel.transform);
            return panel;
        }

        /// <summary>
        /// A fight scene (call it inside a scene builder): GameControl, the camera rig between two
        /// walls, the ground, both ninjas (P1 on the left) with their HUD and buttons, and Pause.
        /// Inner room runs from -halfWidth to halfWidth; the ground's top is at y = 0.
        /// </summary>
        public static GameControl Arena(float halfWidth)
        {
            GameControl gc = Build.Add<GameControl>("GameControl");
            // TimeControl sits on the GameControl's own object.
            gc.tc = gc.gameObject.AddComponent<TimeControl>();
            GameObject comboDisplay = Build.Prefab("ComboDisplay", typeof(Text), typeof(ComboDisplayScript));
            gc.cds = comboDisplay.GetComponent<ComboDisplayScript>();
            gc.cds.text = comboDisplay.GetComponent<Text>();

            // The tracker moves the rig; the shake moves the camera inside it.
            gc.ct = Build.Add<CameraTracker>("CameraRig");
            // The camera is a child of the rig, ten units back on z, so the tracker and the shake
            // move separate transforms.
            gc.c = Build.Add<Camera>("Camera", gc.ct.transform);
            gc.c.transform.localPosition = new Vector3(0, 0, -10);
            gc.cs = gc.c.gameObject.AddComponent<CameraShake>();
            gc.ct.cameraGameObject = gc.c.gameObject;
            gc.ct.yMinus = 0.2f;
            // With halfWidth 10, the left wall is centered at x = -10.5 and is 1 wide, so its
            // inner face is at -10. Its height of 32 centered at 15 spans y -1 to 31.
            gc.ct.leftWall = Block("LeftWall", new Vector2(-halfWidth - 0.5f, 15), new Vector2(1, 32));
            gc.ct.rightWall = Block("RightWall", new Vector2(halfWidth + 0.5f, 15), new Vector2(1, 32));
            // The ground is centered at y = -1 and 2 high, so its top is at 0. It is 22 wide for
            // halfWidth 10, spanning x -11 to 11 under both walls.
            Block("Ground", new Vector2(0, -1), new Vector2(2 * halfWidth + 2, 2));

            // One cut animation prefab, three frames at 20 per second, is shared by both fighters'
            // blades.
            GameObject cut = Build.Prefab("Cut", typeof(SpriteRenderer), typeof(CutAnimation));
            cut.GetComponent<CutAnimation>().textures = new[] { Build.Sprite("Cut 1"), Build.Sprite("Cut 2"), Build.Sprite("Cut 3") };
            cut.GetComponent<CutAnimation>().frameRate = 20;
            // With halfWidth 10, P1 stands at x = -5 and P2 at x = 5. P2 is turned 180 degrees so
            // that its blade, offset +0.5 along local x, points back toward P1. Each health bar
            // comes out into its GameControl field.
            gc.p1Ninja = Fighter("P1", -halfWidth / 2, 0, cut, out gc.p1HealthBar);
            gc.p2Ninja = Fighter("P2", halfWidth / 2, 180, cut, out gc.p2HealthBar);
            // Each ninja holds the other as its opponent, and the camera tracker follows both.
            gc.p1Ninja.otherNinja = gc.p2Ninja.gameObject;
            gc.p2Ninja.otherNinja = gc.p1Ninja.gameObject;
            gc.ct.objectsToTrack = new List<GameObject> { gc.p1Ninja.gameObject, gc.p2Ninja.gameObject };

            Build.Button("Pause", null, gc.PauseGame);
            gc.pauseMenu = Build.Prefab("PauseMenu");
            Button resume = Build.Button("Resume", gc.pauseMenu.transform, null);
            ResumeButton resumeButton = resume.gameObject.AddComponent<ResumeButton>();
            resumeButton.pauseMenu = gc.pauseMenu;
            resume.onClick.AddListener(resumeButton.Resume);
            Menus.Nav("Quit", "Home", gc.pauseMenu.transform);
            // This comes last because Crates reads gc.p1Ninja and gc.p2Ninja, which must already
            // be set.
            Boss.Crates(gc);
            return gc;
        }

        static BoxCollider2D Block(string name, Vector2 position, Vector2 size)
        {
            // A Block is a bare BoxCollider2D with no Rigidbody2D.
            BoxCollider2D box = Build.Add<BoxCollider2D>(name);
            box.transform.position = position;
            box.size = size;
            return box;
        }

        /// <summary>
        /// A ninja whose weapon holder carries one blade pointing along its facing, with its health
        /// and combo bars, combo text and movement buttons.
        /// </summary>
        static Ninja Fighter(string side, float x, float angle, GameObject cut, out HealthBar healthBar)
        {
            GameObject go = Build.Obj(side + "Ninja", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D));
            // The body starts half a unit above the ground's top, with gravity scale 2.
            go.transform.position = new Vector3(x, 0.5f);
            go.transform.rotation = Quaternion.Euler(0, 0, angle);
            go.GetComponent<Rigidbody2D>().gravityScale = 2;
            GameObject holder = Build.Obj(side + "WeaponHolder", go.transform);
            Weapon weapon = Build.Add<Weapon>(side + "Weapon", holder.transform);
            weapon.transform.localPosition = new Vector3(0.5f, 0);
            weapon.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.2f);
            weapon.cutAnimation = cut.GetComponent<CutAnimation>();
            holder.AddComponent<WeaponData>().weaponScripts = new[] { weapon };
            // The blade and the ninja point at each other, and weaponData is the holder object
            // that carries WeaponData.
            Ninja ninja = weapon.ninjaScript = go.AddComponent<Ninja>();
            ninja.weaponData = holder;

            ComboCounter combo = go.AddComponent<ComboCounter>();
            // The combo bar, combo text, health bar and chaser are created without a parent.
            combo.progressBar = Build.Image(side + "Combo", null).gameObject.AddComponent<ProgressBar>();
            combo.comboText = Build.Text(side + "ComboText", null).gameObject.AddComponent<ComboText>();
            combo.comboText.text = combo.comboText.GetComponent<Text>();
            healthBar = Build.Image(side + "Health", null).gameObject.AddComponent<HealthBar>();
            // The chaser is given the health bar and the combo bar through its fields.
            GameObject chaser = Build.Obj(side + "HealthChaser", null, typeof(Image), typeof(ProgressBar), typeof(HealthBarChaser));
            chaser.GetComponent<HealthBarChaser>().progressBar = chaser.GetComponent<ProgressBar>();
            chaser.GetComponent<HealthBarChaser>().healthBar = healthBar;
            chaser.GetComponent<HealthBarChaser>().comboBar = combo.progressBar;

            MovementButton left = Build.Button(side + "Left", null, null).gameObject.AddComponent<MovementButton>();
            MovementButton right = Build.Button(side + "Right", null, null).gameObject.AddComponent<MovementButton>();
            // Each movement button holds the other as otherButton.
            left.otherButton = right;
            right.otherButton = left;
            return ninja;
        }
    }
}
