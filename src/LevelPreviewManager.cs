/*
 * Keeps one scene-wide lookup from level identifier to preview sprite.
 */
using UnityEngine;

public class LevelPreviewManager : MonoBehaviour
{
    public LevelPreviewInfo[] allLevelPreviews;

    static LevelPreviewManager instance;
    public static LevelPreviewManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        if (instance != null)
        {
            // Only this component is destroyed, not its GameObject. The first instance stays as
            // the static one.
            Destroy(this);
        }
        else
        {
            instance = this;
        }
    }

    void Start()
    {
        this.enabled = false;
    }

    public Sprite GetPreview(int id)
    {
        foreach (var item in allLevelPreviews)
        {
            // Uses the absolute value, so levels -3 and 3 share a preview. The first match wins,
            // and no match returns null.
            if (item.identifier == Mathf.Abs(id))
            {
                return item.preview;
            }
        }
        return null;
    }

    [System.Serializable]
    public class LevelPreviewInfo
    {
        public int identifier;
        public Sprite preview;
    }
}
