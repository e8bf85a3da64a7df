/*
 * Builds one GameManager object that carries the state, save and content manager components, then
 * fills those managers with arrays of weapons, suits, levels, briefing metadata and previews.
 * Every entry carries an identifier. Levels 1 to 5, 45 and the hardcore -1 and -2 are written out,
 * and levels 6 to 44 are appended by interpolating between levels 5 and 45. The aliases C, Line
 * and R shorten the nested enum and struct names used throughout.
 */
using System.Linq;
using UnityEngine;
using C = LevelSelectButton.ControllerType;
using Line = DialogueCard.DialogueStruct;
using R = WeaponManager.WeaponInfo.Rarity;

namespace Example
{
    /// <summary>
    /// The "GameManager" object that lives across scenes: state, save and the game's content.
    /// </summary>
    public static class Content
    {
        public static void Create()
        {
            // Components wake in this order: GameState before SaveGame, which loads into it.
            GameObject go = Build.Obj("GameManager", null, typeof(GameState), typeof(SaveGame), typeof(LevelManager),
                typeof(LevelMetadataManager), typeof(WeaponManager), typeof(SuitManager), typeof(SuitImageManager),
                typeof(WeaponCardManager), typeof(LevelPreviewManager));

            // Six weapons, with identifier equal to the array index. Damage is 10 + 3i and length
            // 1 + 0.2i: the Katana (i = 2) gets 16 and 1.4, the Eclipse Blade (i = 5) gets 25 and
            // 2.
            string[] weaponNames = { "Bamboo Sword", "Wakizashi", "Katana", "Naginata", "Dragon Fang", "Eclipse Blade" };
            R[] rarities = { R.common, R.common, R.rare, R.epic, R.legendary, R.boss };
            var weapons = new WeaponManager.WeaponInfo[6];
            var cards = new WeaponCardManager.WeaponCardInfo[6];
            for (int i = 0; i < 6; i++)
            {
                weapons[i] = new WeaponManager.WeaponInfo { identifier = i, name = weaponNames[i], rarity = rarities[i], damage = 10 + 3 * i, length = 1 + 0.2f * i };
                cards[i] = new WeaponCardManager.WeaponCardInfo { identifier = i, card = Build.Sprite(weaponNames[i]) };
            }
            go.GetComponent<WeaponManager>().weapons = weapons;
            go.GetComponent<WeaponCardManager>().allWeaponCards = cards;

            // Four suits. Each image sprite is named after the suit plus " suit", for example
            // "Crimson suit".
            string[] suitNames = { "Shadow", "Crimson", "Azure", "Eclipse" };
            var suits = new SuitManager.SuitInfo[4];
            var images = new SuitImageManager.SuitImageInfo[4];
            for (int i = 0; i < 4; i++)
            {
                suits[i] = new SuitManager.SuitInfo { identifier = i, name = suitNames[i] };
                images[i] = new SuitImageManager.SuitImageInfo { identifier = i, image = Build.Sprite(suitNames[i] + " suit") };
            }
            go.GetComponent<SuitManager>().suits = suits;
            go.GetComponent<SuitImageManager>().allSuitImages = images;

            // The hardcore row opens after level 5, before the first chapter's end.
            go.GetComponent<SaveGame>().hardcoreUnlockLevel = 5;
            LevelManager levels = go.GetComponent<LevelManager>();
            levels.repeatClearFraction = 4;
            // Arguments, in order: id, scene, enemy health, attack percentage, reaction time, suit
            // id, weapon id and controller type. Level 45 uses "EclipseArena", the scene Boss
            // registers. Levels 5, -1 and -2 pass -1 as the suit.
            levels.levels = new[]
            {
                Level(1, "Dojo", 60, 0.5f, 0.9f, 1, 0, C.none),
                Level(2, "Rooftop", 80, 0.7f, 0.7f, 2, 1, C.basicController),
                Level(3, "Dojo", 100, 0.9f, 0.6f, 1, 2, C.basicController),
                Level(4, "Rooftop", 130, 1, 0.5f, 2, 3, C.advancedController),
                Level(5, "Dojo", 160, 1.1f, 0.4f, -1, 2, C.advancedController),
                Level(45, "EclipseArena", 300, 1.3f, 0.3f, 3, 5, C.advancedController),
                Level(-1, "Dojo", 120, 1.2f, 0.4f, -1, 3, C.advancedController),
                Level(-2, "Rooftop", 150, 1.4f, 0.3f, -1, 4, C.advancedController),
            };

            // These three face sprites are shared by every dialogue line below.
            Sprite hero = Build.Sprite("Hero face"), rival = Build.Sprite("Rival face"), eclipse = Build.Sprite("Eclipse face");
            // Meta takes the loss line first, then the briefing lines. Level 1's loss card says
            // "Too slow. Again tomorrow." and its briefing runs four lines. weaponReward holds a
            // weapon identifier: 1 for level 2, 3 for level 4, 4 for level 45.
            go.GetComponent<LevelMetadataManager>().allMetadata = new[]
            {
                Meta(1, "First Steps", 20, 200, -1, Say(true, "Haru", "Too slow. Again tomorrow.", rival),
                    Say(false, "Kenji", "Sensei says I am ready.", hero), Say(true, "Haru", "Show me, then.", rival),
                    Say(true, "Haru", "Hold both buttons to jump!", rival)),
                Meta(2, "On the Roofs", 30, 300, 1, Say(true, "Mika", "Mind the drop on your way down.", rival),
                    Say(false, "Kenji", "Why block my way?", hero), Say(true, "Mika", "Nobody crosses these roofs.", rival)),
                Meta(3, "Return to the Dojo", 40, 400, -1, Say(true, "Haru", "All night of training, wasted.", rival),
                    Say(true, "Haru", "I trained all night.", rival), Say(false, "Kenji", "So did I.", hero)),
                Meta(4, "Night Watch", 50, 500, 3, Say(true, "Mika", "The roofs are mine.", rival),
                    Say(true, "Mika", "Rematch. No mercy this time.", rival), Say(false, "Kenji", "None asked for.", hero)),
                Meta(5, "The Masked One", 60, 600, -1, Say(true, "???", "Learn, and return.", rival),
                    Say(true, "???", "...", rival), Say(false, "Kenji", "Who are you?", hero),
                    Say(true, "???", "Your last lesson.", rival)),
                Meta(45, "Eclipse", 200, 2000, 4, Say(true, "Eclipse", "Darkness is patient.", eclipse),
                    Say(true, "Eclipse", "The light ends with you.", eclipse), Say(false, "Kenji", "Not while I stand.", hero)),
                Meta(-1, "Hardcore I", 80, 800, -1, Say(true, "Haru", "The blade was not the problem.", rival),
                    Say(true, "Haru", "A random blade. Let us see.", rival), Say(false, "Kenji", "Any blade will do.", hero)),
                Meta(-2, "Hardcore II", 120, 1200, -1, Say(true, "Mika", "Told you.", rival),
                    Say(true, "Mika", "No upgrades can help you here.", rival), Say(false, "Kenji", "Then skill it is.", hero)),
            };
            // Three preview sprites are shared: Dojo levels use index 0, Rooftop levels index 1
            // and level 45 index 2.
            Sprite[] previews = { Build.Sprite("Dojo preview"), Build.Sprite("Rooftop preview"), Build.Sprite("Eclipse preview") };
            // Previews are listed for 1 to 5 and 45 only. The hardcore ids -1 and -2 get none
            // here.
            go.GetComponent<LevelPreviewManager>().allLevelPreviews = new[]
            {
                Preview(1, previews[0]), Preview(2, previews[1]), Preview(3, previews[0]),
                Preview(4, previews[1]), Preview(5, previews[0]), Preview(45, previews[2]),
            };

            // Levels 6-44 reuse the arenas, suits and weapons with one briefing card; the enemy rises
            // from level 5's to level 45's.
            LevelMetadataManager metadata = go.GetComponent<LevelMetadataManager>();
            LevelPreviewManager preview = go.GetComponent<LevelPreviewManager>();
            for (int id = 6; id < 45; id++)
            {
                // t runs from 0.025 at id 6 to 0.975 at id 44. At id 25, t = 0.5, which gives
                // health 230, attack 1.2 and reaction 0.35.
                float t = (id - 5) / 40f;
                // Even ids are Rooftop levels with suit 2 and Mika; odd ids are Dojo levels with
                // suit 1 and Haru.
                bool roof = id % 2 == 0;
                string name = roof ? "Mika" : "Haru";
                // The weapon id uses integer division. At id 25 it is 2 + 60 / 40 = 3; at id 44 it
                // is 2 + 117 / 40 = 4. Append then ToArray builds a new array each pass, so
                // generated entries follow the -2 entry.
                levels.levels = levels.levels.Append(Level(id, roof ? "Rooftop" : "Dojo", 160 + 140 * t, 1.1f + 0.2f * t,
                    0.4f - 0.1f * t, roof ? 2 : 1, 2 + 3 * (id - 5) / 40, C.advancedController)).ToArray();
                // The casts truncate: at id 6, gold 63.5 becomes 63 and silver is 635. Every
                // generated level has the same two lines, one of them used as the loss line.
                metadata.allMetadata = metadata.allMetadata.Append(Meta(id, "Trial " + id, (int)(60 + 140 * t), (int)(600 + 1400 * t), -1,
                    Say(true, name, "Not good enough yet.", rival), Say(true, name, "Trial " + id + ". Again!", rival))).ToArray();
                preview.allLevelPreviews = preview.allLevelPreviews.Append(Preview(id, previews[roof ? 1 : 0])).ToArray();
            }
        }

        static LevelManager.Level Level(int id, string scene, float health, float attack, float reaction, int suit, int weapon, C controller)
        {
            return new LevelManager.Level { identifier = id, sceneName = scene, enemyHealth = health, enemyAttackPercentage = attack,
                reactionTime = reaction, enemySuitID = suit, enemyWeaponID = weapon, controllerType = controller };
        }

        /// <summary>
        /// Only id 45 is given a cutscene, named to match the scene that Campaign registers.
        /// </summary>
        static LevelMetadataManager.LevelMetadata Meta(int id, string name, int gold, int silver, int weapon, Line loss, params Line[] lines)
        {
            var meta = new LevelMetadataManager.LevelMetadata { identifier = id, levelName = name, goldReward = gold,
                silverReward = silver, weaponReward = weapon, lossDialogue = loss, dialogueList = lines };
            if (id == 45)
            {
                meta.hasCutscene = true;
                meta.cutsceneName = "EclipseCutscene";
            }
            return meta;
        }

        /// <summary>
        /// right is true for every rival line and false for every line of Kenji's.
        /// </summary>
        static Line Say(bool right, string name, string text, Sprite face)
        {
            return new Line { right = right, name = name, text = text, face = face };
        }

        static LevelPreviewManager.LevelPreviewInfo Preview(int id, Sprite sprite)
        {
            return new LevelPreviewManager.LevelPreviewInfo { identifier = id, preview = sprite };
        }
    }
}
