using UnityEngine;

/// <summary>
/// What the briefing and the game-over screens show for each level id: dialogue, rewards, name.
/// </summary>
public class LevelMetadataManager : MonoBehaviour
{
    [System.Serializable]
    public class LevelMetadata
    {
        public int identifier;
        public DialogueCard.DialogueStruct[] dialogueList;
        public DialogueCard.DialogueStruct lossDialogue;
        public int goldReward;
        public int silverReward;
        // Negative: no weapon.
        public int weaponReward = -1;
        public string levelName;
        // Below 1: unset, the briefing rates the level's enemyHealth instead.
        public float trueHealth;
        public bool hasCutscene;
        public string cutsceneName;

        public Sprite PreviewImage
        {
            get { return LevelPreviewManager.Instance.GetPreview(identifier); }
        }
    }

    public LevelMetadata[] allMetadata;

    static LevelMetadataManager instance;

    public static LevelMetadataManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this);
            return;
        }
        instance = this;
    }

    void Start()
    {
        this.enabled = false;
    }

    public LevelMetadata GetMetadata(int id)
    {
        foreach (LevelMetadata metadata in allMetadata)
        {
            if (metadata.identifier == id)
            {
                return metadata;
            }
        }
        return null;
    }
}
