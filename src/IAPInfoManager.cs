using UnityEngine;
using UnityEngine.UI;

public class IAPInfoManager : MonoBehaviour
{
    public int goldPayout = 0;
    public int silverPayout = 0;
    public Text goldText;
    public Text silverText;

    public IAPManager manager;

    // Start is called before the first frame update
    void Start()
    {
        // Disabled because it only reacts to button presses.
        this.enabled = false;
        goldText.text = goldPayout.ToString();
        silverText.text = silverPayout.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ButtonPress(bool success)
    {
        // The success flag is passed straight through; the final argument is always true here.
        manager.AddMoney(goldPayout, silverPayout, success, true);
    }
}
