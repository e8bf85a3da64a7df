/*
 * Slides a row of chapter pages sideways, one screen width per chapter, and moves it up or down
 * between normal and hardcore. Start restores the saved chapter and mode without animation. The
 * chapter buttons wrap the index and wake Update to glide to the new page. Each change is written
 * back through SaveGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectNavigator : MonoBehaviour
{
    public Text hardcoreText;
    int currentChapter;
    bool hardcore = false;

    /// <summary>
    /// The index wraps over 0..maxChapter, so the value 3 gives four chapters. Start lowers it
    /// before eclipseLevel is reached.
    /// </summary>
    internal int maxChapter = 3;
    internal int noEclipseMaxChapter = 2;
    internal int eclipseLevel = 45;

    public float width = 1920;
    /// <summary>
    /// Speed is in local units per second. The default crosses one page in an eighth of a second.
    /// </summary>
    public float speed = 1920 * 8;

    public GameObject hardcoreButton;
    public float normalHeight;
    public float hardcorePos = 1440;

    public string normalString = "Normal";
    public string hardcoreString = "Hardcore";

    // Start is called before the first frame update
    void Start()
    {
        this.enabled = false;
        hardcore = SaveGame.Instance.hardcore;
        currentChapter = SaveGame.Instance.chapterNumber;
        Vector3 pos = transform.localPosition;
        // Chapter n sits at x = -n * width. For example, chapter 2 is at -3840.
        float targetX = currentChapter * -width;
        pos.x = targetX;
        transform.localPosition = pos;
        if(hardcore) {
            Vector2 pos2 = transform.localPosition;
            pos2.y = hardcorePos;
            transform.localPosition = pos2;
            // The label names the mode that pressing the button would switch to.
            hardcoreText.text = normalString;
            hardcore = true;
        }
        else {
            Vector2 pos2 = transform.localPosition;
            pos2.y = normalHeight;
            transform.localPosition = pos2;
            hardcoreText.text = hardcoreString;
            hardcore = false;
        }

        // Until the save reaches eclipseLevel, only chapters up to noEclipseMaxChapter can be
        // reached.
        if(SaveGame.Instance.currentLevel < eclipseLevel) {
            maxChapter = noEclipseMaxChapter;
        }

        if(!SaveGame.Instance.HardcoreUnlocked) {
            Object.Destroy(hardcoreButton);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.localPosition;
        float targetX = currentChapter * -width;
        float scaledSpeed = speed * Time.deltaTime;
        // Once the target is within one frame's step, x snaps to it and Update stops. This avoids
        // stepping past the target and back.
        if (Mathf.Abs(targetX - pos.x) <= scaledSpeed)
        {
            pos.x = targetX;
            transform.localPosition = pos;
            this.enabled = false;
        }
        else
        {
            pos.x += scaledSpeed * Mathf.Sign(targetX - pos.x);
            transform.localPosition = pos;
        }
    }

    public void IncreaseChapter()
    {
        currentChapter++;
        if (currentChapter > maxChapter)
        {
            // Going past the last chapter wraps to 0. Going below 0 wraps to maxChapter.
            currentChapter -= (maxChapter + 1);
        }
        this.enabled = true;
        UpdateSave();
    }

    public void DecreaseChapter()
    {
        currentChapter--;
        if (currentChapter < 0)
        {
            currentChapter += (maxChapter + 1);
        }
        this.enabled = true;
        UpdateSave();
    }

    public void Hardcore() {
        // The vertical jump happens right away. Only horizontal moves are animated.
        if(!hardcore) {
            Vector2 pos = transform.localPosition;
            pos.y = hardcorePos;
            transform.localPosition = pos;
            hardcoreText.text = normalString;
            hardcore = true;
        } else {
            Vector2 pos = transform.localPosition;
            pos.y = normalHeight;
            transform.localPosition = pos;
            hardcoreText.text = hardcoreString;
            hardcore = false;
        }
        UpdateSave();
    }

    public void UpdateSave()
    {
        SaveGame.Instance.chapterNumber = currentChapter;
        SaveGame.Instance.hardcore = hardcore;
        // The save is written on every chapter or mode change.
        SaveGame.Instance.SaveExt();
    }
}
