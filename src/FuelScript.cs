/*
 * Counts fuel down each frame, warns in the last five seconds, and when it runs out shows a refuel
 * dialog while almost freezing time and muting audio. Escape opens an exit dialog the same way,
 * and the click handlers undo that freeze, refill the tank or load the first scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FuelScript : MonoBehaviour
{
    public Text guiText;
    public Text videoAds;
    public GameObject dialogCanvas, exitCanvas, reward;
    /// <summary>
    /// Seconds of fuel left, reduced by frame time in Update.
    /// </summary>
    private float timeLeft = 150;
    private float fullTank = 150;
    private GameObject TextHelp = null;
    
	void Awake ()
	{
		dialogCanvas.SetActive (false);
		exitCanvas.SetActive (false);
		reward.SetActive (false);

		try 
		{
			// When this label is not found, ClickExitNo skips the "GO" prompt.
			TextHelp = GameObject.Find ("/CanvasEdy/TextHelp");
		} 
		catch (Exception) 
		{
			TextHelp = null;

		}
	}
    
    public void ClickRate()
    {
    }

	public void ClickRefuel()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		Time.timeScale = 1;
		dialogCanvas.SetActive (false);
		// Each refuel restores the full starting amount.
		timeLeft = fullTank;
		AudioListener.volume = 1;
	}

	public void ClickDouble ()
	{
	}

    public void ClickExitYes()
    {
		Time.timeScale = 1;
		AudioListener.volume = 1;
		AdmobAd.Instance().ShowInterstitialAd();
		Application.LoadLevel(0);
    }

    public void ClickExitNo()
    {
		AudioListener.volume = 1;
        exitCanvas.SetActive(false);
		Time.timeScale = 1;
		if(TextHelp != null)
		{
			TextHelp.GetComponent<Text>().text = "GO";
			TextHelp.GetComponent<Animation>().Play();
		}
    }

    public void ShowDialogExit()
    {
		AudioListener.volume = 0;
		exitCanvas.SetActive(true);
		Time.timeScale = 0.001f;
    }
    
    void Update()
    {
        timeLeft -= Time.deltaTime;
        // Example: at 4.7 seconds left the label reads "Low fuel: 4...", since the cast truncates.
        if ( timeLeft <= 5 && timeLeft > 0.1f) {
            guiText.text = "Low fuel: " + (int)timeLeft + "...";
        }
        else if (timeLeft <= 0.1f) {
			// Repeats every frame while empty, until ClickRefuel resets timeLeft.
			dialogCanvas.SetActive(true);
			guiText.text = string.Empty;
			Time.timeScale = 0.001f;
			AudioListener.volume = 0;
        }
        else {
            guiText.text = string.Empty;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
		{
			ShowDialogExit();
		}
    }
}
