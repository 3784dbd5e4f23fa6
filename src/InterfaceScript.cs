/*
 * Drives the in-game interface. On Start it caches the scene's Text and Image widgets by object
 * name, fills them from GameControl.instance.data, and swaps the manual cover when the level is
 * Complex. Settings work as an edit session: ShowSettings records the music volume, the slider
 * changes it live, and CancelSettings either restores that volume or SaveSettings persists the new
 * one. New-game and close-game open a confirmation window whose OK and Cancel delegates call back
 * into this class. The manual screen narrates a string array of clip names one at a time through
 * PlayManualSound and ManualSoundFinished, which share playIndex, soundArray and soundPlaying
 * until the array ends or the screen closes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class InterfaceScript : MonoBehaviour
{
	public GameObject SettingsScreen;
	public GameObject SettingsVolume;

	public GameObject NewGameMessageWindow;
    public GameObject ManualScreen;
    public GameObject Bancnota10;

    public GameObject ContentSimplu;
    public GameObject ContentComplex;

    public GameObject BtnNewGame;
	public GameObject BtnClose;

	public GameObject Scroll;

    /// <summary>
    /// Clip names played by PlayPovesteaMonedei. Each entry is looked up in ResourceDB, so it must
    /// match a resource name exactly.
    /// </summary>
    private string[] povesteaMonedei = new string[] { "povestea monedei 1", "povestea monedei 2", "povestea monedei 3", "povestea monedei 4", "povestea monedei 5" };

    /// <summary>
    /// Clip names narrated when the manual screen opens in easy mode, played in array order.
    /// </summary>
    private string[] story = new string[] { "simpla 03 prin troc",
                                            "simpla 04 banii se cistiga prin munca",
                                            "simpla 05 banii au doua forme",
                                            "simpla 06 moneda nationala",
                                            "simpla 07 monedele care circula",
                                            "simpla 08 bancnotele folosite in tara noastra",
                                            "simpla 09 in imaginile de mai sus",
                                            "simpla 10 monedele si bancnotele",
                                            "simpla 11 monedele se pot economisi in pusculita",
                                            "simpla 11 monedele si bancnotele se folosesc pentru"
    };

    /// <summary>
    /// Music volume captured when settings open. CancelSettings writes it back to undo slider
    /// changes.
    /// </summary>
    float settingsOriginalVolume;
	AudioSource music;

	/// <summary>
	/// Widgets cached by InitObjects. Any of them stays null when its object is absent from the
	/// scene, and UpdateInterface then skips it.
	/// </summary>
	Text bani;
	Text baniEUR;
	Text stele;
	Text luni;
	Text consumabil1;
	Text consumabil2;
	Text accesorii;
	Image timp;

    /// <summary>
    /// Position in soundArray of the clip currently narrated; reset to zero when the manual
    /// screen opens and when the coin story starts.
    /// </summary>
    int playIndex;

    AudioSource audioSource;
    AudioClip soundClip;
    string soundName;
    /// <summary>
    /// Gate checked by ManualSoundFinished. While false, a finished clip does not advance to the
    /// next one.
    /// </summary>
    bool soundPlaying;

    /// <summary>
    /// Array that PlayManualSound reads from. It points at either story or povesteaMonedei.
    /// </summary>
    string[] soundArray;


    // Use this for initialization
    void Start ()
	{
		// InitObjects must run before UpdateInterface, because UpdateInterface only writes to
		// widgets already cached.
		InitObjects();
		InitSettingsScreen();
		UpdateInterface();

        UpdateManual();
    }

	private void UpdateManual()
	{
        // The cover keeps its scene sprite unless the level is Complex. Nothing happens when no
        // object named Manual exists.
        GameObject objManual = GameObject.Find("Manual");
        if (objManual != null)
        {
            var image = objManual.GetComponent<Image>();
            if (GameControl.instance.data.Nivel == GameData.NivelType.Complex)
            {
                image.sprite = UtilityScripts.LoadSprite("Coperta Manual Complex");
            }
        }
    }

	private void InitObjects()
	{
        GameObject banObj = GameObject.Find("Numar Bani");
        if (banObj != null)
        {
            bani = banObj.GetComponent<Text>();
        }

        GameObject banEURObj = GameObject.Find("Numar Bani EUR");
        if (banEURObj != null)
        {
            baniEUR = banEURObj.GetComponent<Text>();
        }

		GameObject steleObj = GameObject.Find("Numar Stele");
		if(steleObj != null)
		{
			stele = steleObj.GetComponent<Text>();
		}

		GameObject lunaObj = GameObject.Find("Numar Luni");
		if( lunaObj != null )
		{
			luni = lunaObj.GetComponent<Text>();
		}

		GameObject timpObj = GameObject.Find ("Timp");
		if(timpObj != null)
		{
			timp = timpObj.GetComponent<Image>();
		}

		GameObject c1 = GameObject.Find("TotalConsumabil1Valoare");
		if(c1 != null)
		{
			consumabil1 = c1.GetComponent<Text>();
		}

		GameObject c2 = GameObject.Find("TotalConsumabil2Valoare");
		if(c2 != null)
		{
			consumabil2 = c2.GetComponent<Text>();
		}

		GameObject c3 = GameObject.Find("TotalAccesoriiValoare");
		if(c3 != null)
		{
			accesorii = c3.GetComponent<Text>();
		}

        // The EUR bar is hidden in the simple level. Its Text is still cached above, so updating
        // it stays harmless.
        if (GameControl.instance.data.IsSimple())
        {
            GameObject baraBaniEURObj = GameObject.Find("Bara Bani EUR");
            if (baraBaniEURObj != null)
            {
                baraBaniEURObj.SetActive(false);
            }

        }
	}

	public void UpdateInterface()
	{
		if(bani != null)
		{
            // Shows two decimals, so 12.5 appears as 12.50, using the current culture's decimal
            // separator.
            bani.text = string.Format("{0:0.00}", GameControl.instance.data.Bani);
        }

        if (baniEUR != null)
        {
            baniEUR.text = string.Format("{0:0.00}", GameControl.instance.data.BaniEUR);
        }

        if (stele != null)
		{
			stele.text = string.Format("{0}/{1}", GameControl.instance.data.Stele, GameConfig.StarsConvertTotal);
		}

		if( luni != null )
		{
			// The singular form is used only for exactly 1. Both 0 and 2 take the plural form.
			luni.text = string.Format("{0} {1}", GameControl.instance.data.Luni, (GameControl.instance.data.Luni == 1) ? " luna" : " luni");
		}

		if(timp != null)
		{
			// The cast to float avoids integer division. For example, 6 months gives 0.5, whereas
			// 6/12 in integers would be 0.
			timp.fillAmount = (float)GameControl.instance.data.Luni/12;
		}

		if(consumabil1 != null)
		{
			// Falls back to "0" when the array is null or too short. Index 0 feeds the first total
			// and index 1 the second.
			consumabil1.text = GameControl.instance.data.TotalConsumabil!= null && GameControl.instance.data.TotalConsumabil.Length > 0?GameControl.instance.data.TotalConsumabil[0].ToString():"0";
		}

		if(consumabil2 != null)
		{
			consumabil2.text = GameControl.instance.data.TotalConsumabil!= null && GameControl.instance.data.TotalConsumabil.Length > 1?GameControl.instance.data.TotalConsumabil[1].ToString():"0";
		}

		if(accesorii != null)
		{
			accesorii.text = GameControl.instance.data.TotalAccesorii.ToString();
		}
	}

    public void ShowManual()
    {
        UtilityScripts.staticChangeScene("Manual", true);
    }

	void InitSettingsScreen()
	{
		// Cached once at Start. ShowSettings, CancelSettings, SettingsVolumeChanged and
		// SaveSettings all act on this source.
		music = GameControl.instance.GetMusicAudioSource();
	}

	public void ShowSettings()
	{
		if(SettingsScreen != null)
		{
			if(music != null)
			{
				// Remembered before the screen opens so that CancelSettings can undo any live
				// slider changes.
				settingsOriginalVolume = music.volume;

				if(SettingsVolume != null)
				{
					Slider s = SettingsVolume.GetComponent<Slider>();

					if(s != null)
					{
						// The slider starts from the current volume rather than from its scene
						// value.
						s.value = music.volume;
					}
				}
			}
			
			SettingsScreen.SetActive(true);
		}
	}

	public void HideSettings()
	{
		if(SettingsScreen != null)
		{
			SettingsScreen.SetActive(false);
		}
	}

	public void CancelSettings()
	{
		if(music != null)
		{
			music.volume = settingsOriginalVolume;
		}

		HideSettings();
	}

	public void SaveSettings()
	{
		// The volume already holds the slider value, because SettingsVolumeChanged applied it
		// live. This stores it in the game data and saves.
		GameControl.instance.data.gameVolume = music.volume;
		GameControl.instance.Save();
		HideSettings();
	}

	public void SettingsVolumeChanged()
	{
		if(music != null && SettingsVolume != null)
		{
			Slider s = SettingsVolume.GetComponent<Slider>();
			if(s != null)
			{
				// Applies the slider value immediately, so the player hears the change before
				// saving or cancelling.
				music.volume = s.value;
			}
		}
	}

	public void StartNewGame()
	{
		if(NewGameMessageWindow != null)
		{
			// The message and type are assigned right after Instantiate, before the window's Start
			// runs and reads them.
			GameObject window = GameObject.Instantiate(NewGameMessageWindow) as GameObject;
			MessageWindowScript messageWindow = window.GetComponent<MessageWindowScript>();
			messageWindow.Message = GameConfig.NewGameText;
			messageWindow.MessageType = MessageWindowScript._MessageType.Confirmation;
			messageWindow.MethodOK += NewGameOKPressed;
			messageWindow.MethodCancel += NewGameCancelPressed;

			GameObject canvas = GameObject.Find("Canvas");
			if(canvas != null)
			{
				// Passing false keeps the prefab's layout relative to the canvas. Both buttons are
				// disabled so that a second window cannot be opened; if no Canvas is found, they
				// stay enabled.
				window.transform.SetParent(canvas.transform, false);
				BtnNewGame.GetComponent<Button>().interactable = false;
				BtnClose.GetComponent<Button>().interactable = false;
			}
		}
	}

	public void NewGameOKPressed()
	{
        // Interaction is blocked first, and the two buttons are re-enabled because this window is
        // closing. The reset then happens before the farewell clips play.
        UtilityScripts.BlockInteraction();
		BtnNewGame.GetComponent<Button>().interactable = true;
		BtnClose.GetComponent<Button>().interactable = true;
			
		GameControl.instance.ResetGame();

        // The chain passes SoundNext1, then SoundNext2, to UtilityScripts.PlaySound. It ends with
        // the switch to the character selection scene.
        UtilityScripts.PlaySound("33 multumesc ca te-ai jucat", false, SoundNext1);

    }

    public void SoundNext1()
    {
        UtilityScripts.PlaySound("34 abia astept sa ne revedem", false, SoundNext2);
    }

    public void SoundNext2()
    {
        UtilityScripts.staticChangeScene("Alege Personajul", false);
    }

	public void NewGameCancelPressed()
	{
		BtnNewGame.GetComponent<Button>().interactable = true;
		BtnClose.GetComponent<Button>().interactable = true;
	}

	/// <summary>
	/// Follows the same pattern as StartNewGame, but with the close text and the close callbacks.
	/// </summary>
	public void CloseGame()
	{
		if(NewGameMessageWindow != null)
		{
			GameObject window = GameObject.Instantiate(NewGameMessageWindow) as GameObject;
			MessageWindowScript messageWindow = window.GetComponent<MessageWindowScript>();
			messageWindow.Message = GameConfig.CloseGameText;
			messageWindow.MessageType = MessageWindowScript._MessageType.Confirmation;
			messageWindow.MethodOK += CloseGameOKPressed;
			messageWindow.MethodCancel += CloseGameCancelPressed;

			GameObject canvas = GameObject.Find("Canvas");
			if(canvas != null)
			{
				window.transform.SetParent(canvas.transform, false);
				BtnNewGame.GetComponent<Button>().interactable = false;
				BtnClose.GetComponent<Button>().interactable = false;
			}
		}
	}

	public void CloseGameOKPressed()
	{
		Application.Quit();
	}

	public void CloseGameCancelPressed()
	{
		BtnNewGame.GetComponent<Button>().interactable = true;
		BtnClose.GetComponent<Button>().interactable = true;
	}

    public void ShowManualScreen()
    {
        if (ManualScreen != null && Scroll != null)
        {
            var scrollRect = Scroll.GetComponent<ScrollRect>();
            // Exactly one content panel is shown. The ScrollRect is pointed at that panel so that
            // scrolling moves the visible one.
            if( UtilityScripts.IsEasy() )
            {
                if (ContentSimplu != null)
                {
                    ContentSimplu.SetActive(true);
                    scrollRect.content = ContentSimplu.transform as RectTransform;
                }

                if(ContentComplex != null)
                {
                    ContentComplex.SetActive(false);
                }
            }
            else
            {
                if (ContentSimplu != null)
                {
                    ContentSimplu.SetActive(false);
                }

                if(ContentComplex != null)
                {
                    ContentComplex.SetActive(true);
                    scrollRect.content = ContentComplex.transform as RectTransform;
                }
            }

            ManualScreen.SetActive(true);
            // Restarts the narration state on every open, so reopening the screen begins again
            // from the first clip.
            playIndex = 0;
            soundPlaying = true;

            // Narration starts automatically only in easy mode. Otherwise nothing plays until
            // PlayPovesteaMonedei is called.
            if( UtilityScripts.IsEasy() )
            {
                soundArray = story;
                PlayManualSound();
            }
        }
    }

    /// <summary>
    /// Stops any clip in progress, drops the pending calls of the earlier chain and plays the coin
    /// story from its first clip.
    /// </summary>
    public void PlayPovesteaMonedei()
    {
        CancelInvoke();
        if( audioSource != null )
        {
            audioSource.Stop();
            audioSource = null;
        }

        soundArray = povesteaMonedei;
        playIndex = 0;
        PlayManualSound();
    }

    public void HideManualScreen()
    {
        if (ManualScreen != null)
        {
            // The flag is cleared and pending invokes are cancelled so that no callback starts
            // another clip after closing.
            soundPlaying = false;
            CancelInvoke();

            if( audioSource != null )
            {
                audioSource.Stop();
            }

            ManualScreen.SetActive(false);
        }
    }

    public void PlayManualSound()
    {
        // Reaching the end of the array finishes the chain, because no further Invoke is
        // scheduled.
        if (playIndex >= soundArray.Length)
        {
            return;
        }
        soundName = soundArray[playIndex];
        ResourceItem item = ResourceDB.GetAsset(soundName, null);
        // A name missing from ResourceDB or from Resources also stops the chain here without
        // playing anything.
        if (item == null)
        {
            return;
        }
        UnityEngine.Object asset = Resources.Load(item.ResourcesPath);
        if (asset == null)
        {
            return;
        }

        soundClip = asset as AudioClip;


        // All manual clips play through one object named SoundIcon, which is created on first use.
        GameObject objSound = GameObject.Find("SoundIcon");
        if (objSound == null)
        {
            objSound = new GameObject();
            objSound.name = "SoundIcon";
        }
        audioSource = objSound.GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = objSound.AddComponent<AudioSource>();
        }
        else
        {
            // Stopping the reused source cuts off any clip still playing before the new one is
            // assigned.
            audioSource.Stop();
        }
        audioSource.clip = soundClip;
        // Narration always plays at full volume, independent of the music volume set in settings.
        audioSource.volume = 1;

        Debug.LogWarning("Play " + soundName);
        audioSource.Play();
        // The finish is timed by clip length, so a scheduled call still fires after Stop;
        // closing the manual or restarting the story cancels it.
        Invoke("ManualSoundFinished", soundClip.length);
    }

    void ManualSoundFinished()
    {
        if (soundPlaying)
        {
            playIndex++;
            // Waits one second between clips. For example, a 3 s clip started at 0 s finishes at 3
            // s, and the next clip starts at 4 s.
            Invoke("PlayManualSound", 1);
        }
    }

    public void StartBancnota10Animation()
    {
        if (Bancnota10 != null)
        {
            // The object is activated first, because an Animator on an inactive object does not
            // play.
            Bancnota10.SetActive(true);
            Animator objAnimator = Bancnota10.GetComponent<Animator>();
            if (objAnimator != null)
            {
                objAnimator.Play("Bancnota10 Animation");
            }
        }
    }
}
