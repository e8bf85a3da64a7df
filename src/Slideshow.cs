/*
 * Cross-fades through a sprite array using two stacked images: the top image fades out over
 * transitionTime to reveal the bottom one, then both step forward one slide. The component is
 * enabled only during a fade. With auto set, NextSlide is scheduled autoPauseTime after each fade
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slideshow : MonoBehaviour {


	public Image topImage;
	public Image bottomImage;
	public Sprite[] slides;

	public float transitionTime = 3f;
	public bool auto = true;
	public float autoPauseTime = 2f;
	float timer = 0f;




	// Use this for initialization
	void Start () {
		OnTransitionOver ();
	}
	
	// Update is called once per frame
	void Update () {

		if (timer >= 0) {
			timer -= Time.deltaTime;
			if (timer < 0)
				OnTransitionOver ();
			else {
				var colour = Color.white;
				// Alpha falls from 1 to 0 as timer runs from transitionTime down to 0.
				colour.a = Mathf.Lerp (0, 1, timer / transitionTime);
				topImage.color = colour;
			}
		}
	
	}

	void OnTransitionOver()
	{
		this.enabled = false;
		// The top image shows the current slide and the bottom the next, wrapping to slide 0 after
		// the last.
		topImage.sprite = slides [index % slides.Length];
		topImage.color = Color.white;
		bottomImage.sprite = slides [(index + 1) % slides.Length];
		bottomImage.color = Color.white;
		index ++;
		if (index >= slides.Length)
			SlideshowFinished ();
		if (auto)
			Invoke ("NextSlide", autoPauseTime);
	}

	// Code for looping goes here
	protected int index = 0;
	/// <summary>
	/// Pulling index back by slides.Length keeps the modulo arithmetic small and restarts the loop.
	/// A subclass can override this to stop instead.
	/// </summary>
	protected virtual void SlideshowFinished()
	{
		index -= slides.Length;
	}

	public virtual void NextSlide()
	{
		timer = transitionTime;
		this.enabled = true;
	}
}
