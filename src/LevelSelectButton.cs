/*
 * Drives one level button on the select screen. Start locks the button if its level isn't
 * reachable yet. Pressing an unlocked button stores the level as GameState.Instance.activeLevel
 * and loads the level menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectButton : MonoBehaviour
{
    public int levelID;
    public Image lockedImage;
    public AudioSource sound;
    public string levelMenu = "LevelMenu";

    // Start is called before the first frame update
    void Start()
    {
        this.enabled = false;
        // Positive IDs open one past SaveGame.currentLevel: with currentLevel 4, level 5 is open
        // and 6 is locked. Negative IDs compare against currentHardcoreLevel: with -4, level -5 is
        // open and -6 is locked. Level 0 is never locked.
        if (levelID > SaveGame.Instance.currentLevel + 1 && levelID > 0)
        {
            Lock();
        }
        else if (levelID < SaveGame.Instance.currentHardcoreLevel - 1 && levelID < 0)
        {
            Lock();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadLevel()
    {
        sound.Play();
        GameState.Instance.activeLevel = levelID;
        SceneManager.LoadScene(levelMenu);
    }

    void Lock()
    {
        // Clears the button's contents before adding the lock image, and the button can no longer
        // be clicked.
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
        Instantiate(lockedImage, transform);
        GetComponent<Button>().interactable = false;
    }

    [System.Serializable]
    public enum ControllerType
    {
        baseController,
        basicController,
        advancedController,
        none
    }

    public static System.Type GetController(ControllerType type)
    {
        switch (type)
        {
            // The none value, and any value outside the enum, map to EmptyController.
            case ControllerType.baseController: return typeof(BaseAIController);
            case ControllerType.basicController: return typeof(BasicAIController);
            case ControllerType.advancedController: return typeof(AdvancedAIController);
            default: return typeof(EmptyController);
        }
    }
}
