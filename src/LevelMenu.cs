/*
 * Shows the pre-battle briefing for GameState.Instance.activeLevel: rewards, difficulty and level
 * details, plus dialogue cards added one by one to a scroll view. Start resets the game-over
 * package, estimates enemy strength over player strength and shows the first card silently. The
 * single button first reveals all remaining dialogue. The next press runs Go, which fills
 * GameState with both fighters' settings and the rewards, then loads the level's scene.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelMenu : MonoBehaviour, ProgressBar.IProgressionable
{
    public VerticalLayoutGroup dialogueWindow;
    public Text goldText;
    public Text silverText;
    public Text weaponText;
    public Text difficultyText;
    public ProgressBar difficultyBar;

    public Text buttonText;
    public Text levelName;
    public Image backgroundImage;
    public AudioSource dialogueAudio;
    public AudioSource goAudio;

    public DialogueCard cardL;
    public DialogueCard cardR;


    /// <summary>
    /// This is the index of the next dialogue entry. Once it reaches the list length, the button
    /// switches from skip to go.
    /// </summary>
    int dialogueIndex = 0;
    /// <summary>
    /// This ratio of enemy strength to player strength is set once in Start and compared with the
    /// thresholds below.
    /// </summary>
    float difficultyPercentage = 0;
    public LossDialogueCard lossDialogueCard;

    public GameOverEarningsDisplay gameOverEarningsDisplay;

    public ScrollRect scrollRect;

    public string skipString = "Skip";
    public string goString = "Go!";
    public string loadingString = "Loading";

    public string easyString = "Easy";
    public string normalString = "Normal";
    public string hardString = "Hard";
    public string extremeString = "Extreme";
    public string impossibleString = "Impossible";

    public Color easyColour = new Color(0, 1, 0);
    public Color normalColour = new Color(1, 0.8f, 0);
    public Color hardColour = new Color(1, 0.4f, 0);
    public Color extremeColour = new Color(1, 0, 0);
    public Color impossibleColour = new Color(0.5f, 0, 1);

    /// <summary>
    /// These are the inclusive upper bounds of each band, checked in ascending order. Any ratio
    /// above extremePercentage counts as impossible.
    /// </summary>
    public float easyPercentage = 0.95f;
    public float normalPercentage = 1.45f;
    public float hardPercentage = 1.75f;
    public float extremePercentage = 1.95f;

    public float Percentage
    {
        get
        {
            // The bar never shows less than a fifth. With easyPercentage 0.95, a ratio of 1.45
            // gives 0.5 * 0.8 + 0.2 = 0.6, and any ratio of 1.95 or more fills the bar.
            return Mathf.Clamp01(difficultyPercentage - easyPercentage) * 0.8f + 0.2f;
        }
    }

    void Start()
    {
        // A fresh package drops rewards and spawn objects from the previous fight before Go fills
        // it again.
        GameState.Instance.gameOverPackage = new GameState.GameOverPackage();
        this.enabled = false;
        // This must run before ShowNextDialogue, whose Refresh reads difficultyPercentage for the
        // label and colour.
        SetDifficultyPercentage();
        difficultyBar.Bind(this);
        ShowNextDialogue(false);
    }

    void Update()
    {
        // This runs on the frame after a card is added, and zero is the bottom of the scroll view,
        // so the newest card stays in sight. The component then disables itself again.
        scrollRect.verticalNormalizedPosition = 0;
        this.enabled = false;
    }

    public void ButtonPress()
    {
        LevelMetadataManager.LevelMetadata metadata = LevelMetadataManager.Instance.GetMetadata(GameState.Instance.activeLevel);
        // If dialogue remains, the press reveals every remaining card with its sound. Only a press
        // with no dialogue left starts the fight.
        if (dialogueIndex < metadata.dialogueList.Length)
        {
            while (dialogueIndex < metadata.dialogueList.Length)
            {
                ShowNextDialogue();
            }
        }
        else
        {
            Go();
        }
    }

    public void ShowNextDialogue()
    {
        ShowNextDialogue(true);
    }

    /// <summary>
    /// Picks the left or right card prefab for the next entry, places it under the dialogue window
    /// and advances the index. With no entries left, it only refreshes the labels.
    /// </summary>
    public void ShowNextDialogue(bool playSound)
    {
        LevelMetadataManager.LevelMetadata metadata = LevelMetadataManager.Instance.GetMetadata(GameState.Instance.activeLevel);
        DialogueCard.DialogueStruct[] dialogue = metadata.dialogueList;
        if (dialogueIndex < dialogue.Length)
        {
            DialogueCard.DialogueStruct dialogueStruct = dialogue[dialogueIndex];
            if (dialogueStruct.right)
            {
                Instantiate(cardR, dialogueWindow.transform).SetDialogue(dialogueStruct);
            }
            else
            {
                Instantiate(cardL, dialogueWindow.transform).SetDialogue(dialogueStruct);
            }
            dialogueIndex++;
            if (playSound)
            {
                dialogueAudio.Play();
            }
            // Wakes Update for one frame so it can scroll to the new card.
            this.enabled = true;
        }
        Refresh();
    }

    void Refresh()
    {
        LevelMetadataManager.LevelMetadata metadata = LevelMetadataManager.Instance.GetMetadata(GameState.Instance.activeLevel);
        // Displayed rewards are divided by GetMoneyFraction, the same way Go stores them.
        goldText.text = (metadata.goldReward / GetMoneyFraction()).ToString();
        silverText.text = (metadata.silverReward / GetMoneyFraction()).ToString();
        // A negative weaponReward leaves weaponText unchanged.
        if (metadata.weaponReward >= 0)
        {
            weaponText.text = WeaponManager.Instance.GetWeapon(metadata.weaponReward).name;
        }
        Difficulty diff = GetDifficulty();
        Color c = GetDifficultyColour(diff);
        string s = GetDifficultyString(diff);
        difficultyText.text = s;
        difficultyText.color = c;
        difficultyBar.GetComponent<Image>().color = c;
        levelName.text = metadata.levelName;
        backgroundImage.sprite = metadata.PreviewImage;

        // Shows the skip label while cards remain, and the go label once the last card is out.
        if (dialogueIndex < metadata.dialogueList.Length)
        {
            buttonText.text = skipString;
        }
        else
        {
            buttonText.text = goString;
        }
    }

    void SetDifficultyPercentage()
    {
        LevelManager.Level level = LevelManager.Instance.GetLevelFromID(GameState.Instance.activeLevel);
        LevelMetadataManager.LevelMetadata metadata = LevelMetadataManager.Instance.GetMetadata(GameState.Instance.activeLevel);
        // Negative level IDs use an attack multiplier of 1 for the estimate. Other levels use the
        // boost for the equipped weapon's saved level.
        if (GameState.Instance.activeLevel < 0)
        {
            GameState.Instance.p1AttackPercentage = 1;
        }
        else
        {
            GameState.Instance.p1AttackPercentage = WeaponManager.levelAttackBoost[SaveGame.Instance.GetWeaponSave(GameState.Instance.equippedWeaponID).level];
        }

        float health;
        // A trueHealth below 1 falls back to the level's enemyHealth.
        if (metadata.trueHealth < 1)
        {
            health = level.enemyHealth;
        }
        else
        {
            health = metadata.trueHealth;
        }
        health = health * level.upgradeHealthMultiplier;

        // For example, enemy health 100 with multiplier 1.5 gives 150. With enemy attack 1, player
        // attack 1 and p1Health 100, the ratio is 1.5, which is hard with the default thresholds.
        difficultyPercentage = health * level.enemyAttackPercentage / (GameState.Instance.p1AttackPercentage * GameState.Instance.p1Health);
    }

    void Go()
    {
        buttonText.text = loadingString;
        goAudio.Play();
        LevelManager.Level level = LevelManager.Instance.GetLevelFromID(GameState.Instance.activeLevel);
        GameState.Instance.p2Health = level.enemyHealth * level.upgradeHealthMultiplier;
        GameState.Instance.p2SuitId = LevelManager.Instance.GetSuitID(level.enemySuitID);
        GameState.Instance.p2WeaponId = level.enemyWeaponID;
        GameState.Instance.p2Controller = level.GetController(level.controllerType);
        GameState.Instance.p2AIReactionTime = level.reactionTime;
        GameState.Instance.p2AttackPercentage = level.enemyAttackPercentage;

        GameState.Instance.p1SuitId = GameState.Instance.equippedSuitID;
        // Negative level IDs fight with a random owned weapon at the boost for level 1, not the
        // equipped weapon.
        if (GameState.Instance.activeLevel < 0)
        {
            WeaponManager.WeaponInfo[] weapons = WeaponManager.Instance.GetOwnedWeapons();
            GameState.Instance.p1WeaponId = weapons[Random.Range(0, weapons.Length)].identifier;
            GameState.Instance.p1AttackPercentage = WeaponManager.levelAttackBoost[1];
        }
        else
        {
            GameState.Instance.p1WeaponId = GameState.Instance.equippedWeaponID;
            GameState.Instance.p1AttackPercentage = WeaponManager.levelAttackBoost[SaveGame.Instance.GetWeaponSave(GameState.Instance.p1WeaponId).level];
        }
        // The fight scene reads these objects to decide what to spawn after a win or a loss.
        GameState.Instance.gameOverPackage.winObjectToSpawn = gameOverEarningsDisplay.gameObject;
        GameState.Instance.gameOverPackage.lossObjectToSpawn = lossDialogueCard.gameObject;
        LevelMetadataManager.LevelMetadata metadata = LevelMetadataManager.Instance.GetMetadata(GameState.Instance.activeLevel);
        GameState.Instance.gameOverPackage.hasCutscene = metadata.hasCutscene;
        GameState.Instance.gameOverPackage.cutsceneName = metadata.cutsceneName;
        // Stored rewards use the same fraction as the shown ones, so the payout matches the menu.
        GameState.Instance.gameOverPackage.gold = metadata.goldReward/GetMoneyFraction();
        GameState.Instance.gameOverPackage.silver = metadata.silverReward/GetMoneyFraction();
        GameState.Instance.gameOverPackage.weapon = metadata.weaponReward;
        SceneManager.LoadScene(level.sceneName);
    }

    int GetMoneyFraction()
    {
        // A positive level at or below SaveGame.currentLevel counts as already cleared and pays
        // its reward divided by repeatClearFraction. For example, a fraction of 2 turns 300 into
        // 150. Level 0, negative levels and uncleared levels pay in full.
        if (GameState.Instance.activeLevel <= SaveGame.Instance.currentLevel && GameState.Instance.activeLevel > 0)
        {
            return LevelManager.Instance.repeatClearFraction;
        }
        return 1;
    }


    [System.Serializable]
    public enum Difficulty
    {
        easy,
        normal,
        hard,
        extreme,
        impossible
    }

    Difficulty GetDifficulty()
    {
        // Because the checks run in order, a ratio of exactly 0.95 is easy and 1.5 is hard.
        if (difficultyPercentage <= easyPercentage)
        {
            return Difficulty.easy;
        }
        if (difficultyPercentage <= normalPercentage)
        {
            return Difficulty.normal;
        }
        if (difficultyPercentage <= hardPercentage)
        {
            return Difficulty.hard;
        }
        if (difficultyPercentage <= extremePercentage)
        {
            return Difficulty.extreme;
        }
        return Difficulty.impossible;
    }

    Color GetDifficultyColour(Difficulty diff)
    {
        switch (diff)
        {
            case Difficulty.easy: return easyColour;
            case Difficulty.normal: return normalColour;
            case Difficulty.hard: return hardColour;
            case Difficulty.extreme: return extremeColour;
            case Difficulty.impossible: return impossibleColour;
        }
        // This is reached only for values outside the enum, and gives a fully transparent colour.
        return new Color(0, 0, 0, 0);
    }

    string GetDifficultyString(Difficulty diff)
    {
        switch (diff)
        {
            case Difficulty.easy: return easyString;
            case Difficulty.normal: return normalString;
            case Difficulty.hard: return hardString;
            case Difficulty.extreme: return extremeString;
            case Difficulty.impossible: return impossibleString;
        }
        // This is reached only for values outside the enum.
        return "Error";
    }


}
