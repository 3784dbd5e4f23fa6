/*
 * Narrates the story clips in order as soon as the manual scene starts. PlaySound and
 * SoundFinished pass playIndex back and forth through Invoke, with a one-second pause between
 * clips, until the array is exhausted. GoBack closes the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class ManualScript : MonoBehaviour
{
    /// <summary>
    /// Index into story of the current clip. It is advanced only by SoundFinished.
    /// </summary>
    int playIndex;

    AudioSource audioSource;
    AudioClip soundClip;
    string soundName;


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

    public void Start()
    {
        playIndex = 0;
        // Narration begins as soon as this component starts, always from the first clip.
        PlaySound();
    }

	public void GoBack()
	{
        // Unloads the manual's own scene, loaded additively over the scene the player came from;
        // that scene stays loaded and active.
        SceneManager.UnloadSceneAsync(gameObject.scene);
    }

    public void PlaySound()
    {
        // Past the last of the ten entries the chain ends, because nothing schedules another call.
        if( playIndex >= story.Length )
        {
            return;
        }

        soundName = story[playIndex];
        ResourceItem item = ResourceDB.GetAsset(soundName, null);
        if (item == null)
        {
            // A clip missing from ResourceDB or Resources ends the narration silently at that
            // point.
            return;
        }

        UnityEngine.Object asset = Resources.Load(item.ResourcesPath);
        if (asset == null)
        {
            return;
        }

        soundClip = asset as AudioClip;


        // Uses the same SoundIcon object name as InterfaceScript, so a new clip from either script
        // stops the one playing there.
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
            audioSource.Stop();
        }
        audioSource.clip = soundClip;
        audioSource.volume = 1;

        Debug.LogWarning("Play " + soundName);
        audioSource.Play();
        // Schedules the next step by clip length. No flag or CancelInvoke here stops the chain
        // early.
        Invoke("SoundFinished", soundClip.length);
    }

    void SoundFinished()
    {
        playIndex++;
        // Leaves a one-second gap before the next clip.
        Invoke("PlaySound", 1);
    }
}
