/*
 * Ties a slider to the global AudioListener volume. Start sets the slider from the current volume.
 * ChangeVolume writes the slider's value back, relabels and saves through SaveExt.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VolumeAdjuster : MonoBehaviour {


	public Slider slider;
	public Text text;
	public string percentageSign = "%";

	// Use this for initialization
	void Start () {
		this.enabled = false;
		slider.value = AudioListener.volume;
		Refresh ();
	}

	void Refresh()
	{
		// For example, a volume of 0.5 shows as "50%".
		text.text = Mathf.Round(AudioListener.volume * 100).ToString() + percentageSign;
	}
	
	public void ChangeVolume(Slider slider)
	{
		AudioListener.volume = slider.value;
		Refresh ();
		SaveGame.Instance.SaveExt ();
	}

}
