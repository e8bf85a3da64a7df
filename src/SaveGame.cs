using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The player's progress. Loaded from a file under Application.persistentDataPath when it wakes
/// (a first start gets a playable save); Save writes it back together with GameState's gold,
/// silver and equipped ids and the volume.
/// </summary>
public class SaveGame : MonoBehaviour
{
    [System.Serializable]
    public class WeaponSave
    {
        public int identifier;
        public int level;

        public bool Owned
        {
            get { return level > 0; }
        }
    }

    [System.Serializable]
    public class SuitSave
    {
        public int identifier;
        public bool owned;
    }

    /// <summary>
    /// The file's contents; its initial values are the first start.
    /// </summary>
    [System.Serializable]
    class SaveFile
    {
        public int currentLevel;
        public int currentHardcoreLevel;
        public int chapterNumber;
        public bool hardcore;
        public bool tutorial = true;
        public bool adsOn = true;
        public int gold = 100;
        public int silver = 1000;
        public int equippedWeaponID;
        public int equippedSuitID;
        public float volume = 1;
        public List<WeaponSave> weapons = new List<WeaponSave> { new WeaponSave { level = 1 } };
        public List<SuitSave> suits = new List<SuitSave> { new SuitSave { owned = true } };
    }

    static SaveGame instance;

    public static SaveGame Instance
    {
        get { return instance; }
    }

    public int currentLevel;
    // Hardcore levels have negative ids, so this counts down from 0.
    public int currentHardcoreLevel;
    public int chapterNumber;
    public bool hardcore;
    public bool tutorial;
    public bool adsOn;
    // The hardcore row opens once this level has been cleared (the end of the first chapter).
    public int hardcoreUnlockLevel = 15;

    List<WeaponSave> weapons;
    List<SuitSave> suits;

    public bool HardcoreUnlocked
    {
        get { return currentLevel >= hardcoreUnlockLevel; }
    }

    static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this);
            return;
        }
        instance = this;
        Load();
    }

    void Start()
    {
        this.enabled = false;
    }

    void Load()
    {
        SaveFile file = File.Exists(FilePath) ? JsonUtility.FromJson<SaveFile>(File.ReadAllText(FilePath)) : new SaveFile();
        currentLevel = file.currentLevel;
        currentHardcoreLevel = file.currentHardcoreLevel;
        chapterNumber = file.chapterNumber;
        hardcore = file.hardcore;
        tutorial = file.tutorial;
        adsOn = file.adsOn;
        GameState.Instance.gold = file.gold;
        GameState.Instance.silver = file.silver;
        GameState.Instance.equippedWeaponID = file.equippedWeaponID;
        GameState.Instance.equippedSuitID = file.equippedSuitID;
        AudioListener.volume = file.volume;
        weapons = file.weapons;
        suits = file.suits;
    }

    public void Save()
    {
        SaveFile file = new SaveFile
        {
            currentLevel = currentLevel,
            currentHardcoreLevel = currentHardcoreLevel,
            chapterNumber = chapterNumber,
            hardcore = hardcore,
            tutorial = tutorial,
            adsOn = adsOn,
            gold = GameState.Instance.gold,
            silver = GameState.Instance.silver,
            equippedWeaponID = GameState.Instance.equippedWeaponID,
            equippedSuitID = GameState.Instance.equippedSuitID,
            volume = AudioListener.volume,
            weapons = weapons,
            suits = suits
        };
        File.WriteAllText(FilePath, JsonUtility.ToJson(file));
    }

    /// <summary>
    /// Everything lives in one file, so this is the same write as Save.
    /// </summary>
    public void SaveExt()
    {
        Save();
    }

    /// <summary>
    /// A weapon never seen before gets a new entry at level 0 (not owned).
    /// </summary>
    public WeaponSave GetWeaponSave(int id)
    {
        WeaponSave save = weapons.Find(w => w.identifier == id);
        if (save == null)
        {
            save = new WeaponSave { identifier = id };
            weapons.Add(save);
        }
        return save;
    }

    public SuitSave GetSuitSave(int id)
    {
        SuitSave save = suits.Find(s => s.identifier == id);
        if (save == null)
        {
            save = new SuitSave { identifier = id };
            suits.Add(save);
        }
        return save;
    }
}
