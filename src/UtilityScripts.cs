/*
 * Gathers scene-level helpers for the game in one MonoBehaviour: narration for each scene, images
 * and scenes that depend on the chosen character, highlighting of selected UI buttons, and model
 * and material picks saved through GameControl. On Start it swaps gendered sprites across the
 * active scene, then looks up the scene's narration in GameConfig.Sounds and shows a sound icon
 * and mask, playing the clip on the first visit. Static helpers such as PlaySound start coroutines
 * through the static instance, so a UtilityScripts must be in the loaded scene before they are
 * called. Scene changes record lastSceneIndex for a later return. The atelier flow goes from model
 * choice to material choice to the pattern scene, storing each pick in
 * GameControl.instance.data.CurrentThing before loading the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Windows;
using System.IO;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Analytics;

public class UtilityScripts : MonoBehaviour
{

    /// <summary>
    /// Shared component used by the static sound methods to run coroutines. Unity's overloaded null
    /// check treats a destroyed component as null, so a component in a newly loaded scene takes
    /// over from one destroyed with the previous scene.
    /// </summary>
    private static UtilityScripts instance = null;

    /// <summary>
    /// Message window prefab. SetUserPreferenceModel instantiates it when the player lacks
    /// supplies; nothing is shown when it is unassigned.
    /// </summary>
    public GameObject MessageWindow;

    /// <summary>
    /// The icon, animator, clip and source are filled in by SetupSound and shared with SoundStart
    /// and SoundFinished, which toggle playback from the icon's button.
    /// </summary>
    private GameObject soundIcon;
    private Animator soundAnimator;
    private AudioClip soundClip;
    private AudioSource audioSource;

    /// <summary>
    /// Static, so it survives scene loads. changeScene, staticChangeScene and changeSceneByGender
    /// set it to the build index of the scene being left, and changeScenePrevious loads it. If
    /// nothing was recorded it is still 0, so build index 0 is loaded.
    /// </summary>
    public static int lastSceneIndex;

    /// <summary>
    /// Return point for the random exercise scenes, kept apart from lastSceneIndex so normal scene
    /// changes inside an exercise don't overwrite it.
    /// </summary>
    public static int exLastSceneIndex;

    // Use this for initialization
    void Awake()
    {
        // The first component to wake keeps the slot. A later one in the same scene leaves it
        // unchanged.
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // Gendered sprites are swapped before SetupSound runs. Objects that SetupSound creates get
        // their sprite through LoadSprite, which already prefers the player's variant.
        GameObject[] rootGameObjects = SceneManager.GetActiveScene().GetRootGameObjects();
        foreach (var obj in rootGameObjects)
        {
            UpdateImages(obj);
        }

        SetupSound();
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so a mask that starts inactive is searched for
    /// among all loaded objects. Those include inactive ones, and the first object named SoundMask
    /// is returned.
    /// </summary>
    GameObject GetSoundMask()
    {
        Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        GameObject SoundMask = GameObject.Find("SoundMask");
        if (SoundMask == null)
        {
            var objects = Resources.FindObjectsOfTypeAll(typeof(GameObject));
            foreach (var obj in objects)
            {
                if (obj.name == "SoundMask")
                {
                    return (GameObject)obj;
                }
            }
        }

        return SoundMask;
    }

    /// <summary>
    /// Picks this scene's narration clip, shows the mask and icon, and on the first visit marks the
    /// scene as played, saves, and plays the clip. On later visits it hides the mask and may play a
    /// random proverb instead. Scenes without an entry get their icon and mask hidden.
    /// </summary>
    void SetupSound()
    {
        Debug.LogWarning("SetupSound");
        String currentSceneName = SceneManager.GetActiveScene().name;
        // A scene counts as having narration if GameConfig.Sounds has its plain name, the name
        // with "(inv)" appended, or the name prefixed with "B " for a boy or "F " otherwise.
        if (!GameConfig.Sounds.ContainsKey(currentSceneName) && !GameConfig.Sounds.ContainsKey(currentSceneName + "(inv)") && !GameConfig.Sounds.ContainsKey((IsBoy() ? "B " : "F ") + currentSceneName))
        {
            soundIcon = GameObject.Find("SoundIcon");
            if (soundIcon != null)
            {
                soundIcon.SetActive(false);
            }

            GameObject soundMask = GetSoundMask();
            if (soundMask != null)
            {
                soundMask.SetActive(false);
            }

            return;
        }

        // An "(inv)" entry sets invSound, which forces the "f " prefix in the asset fallback below
        // whatever the player's character is.
        bool invSound = false;
        String soundName = String.Empty;
        if (GameConfig.Sounds.ContainsKey(currentSceneName))
        {
            soundName = GameConfig.Sounds[currentSceneName];
        }
        else if (GameConfig.Sounds.ContainsKey(currentSceneName + "(inv)"))
        {
            invSound = true;
            soundName = GameConfig.Sounds[currentSceneName + "(inv)"];
        }
        else
        {
            // The key is rewritten here and later stored in SoundPlayed. For a boy in scene
            // "Intro" with only a "B Intro" entry, the played flag is saved under "B Intro".
            currentSceneName = (IsBoy() ? "B " : "F ") + currentSceneName;
            soundName = GameConfig.Sounds[currentSceneName];
        }

        Debug.LogWarning("sound name: " + soundName);

        ResourceItem asset = ResourceDB.GetAsset(soundName);
        if (asset == null)
        {
            // If the named asset is missing, a lowercase prefix is tried. A boy without an (inv)
            // entry gets "b " and everyone else "f ". If that is missing too, the icon is hidden
            // and no sound is set up.
            soundName = ((IsBoy() && !invSound) ? "b " : "f ") + soundName;
            asset = ResourceDB.GetAsset(soundName);
            if (asset == null)
            {
                soundIcon = GameObject.Find("SoundIcon");
                if (soundIcon != null)
                {
                    soundIcon.SetActive(false);
                }
                return;
            }
        }

        UnityEngine.Object res = Resources.Load(asset.ResourcesPath);
        if (res == null)
        {
            return;
        }

        soundClip = (AudioClip)res;

        if (soundClip == null)
        {
            return;
        }

        // Finds "Canvas" and requires it to exist, since both new mask and new icon are parented
        // to it.
        Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        GameObject SoundMask = GameObject.Find("SoundMask");
        if (SoundMask == null)
        {
            var objects = Resources.FindObjectsOfTypeAll(typeof(GameObject));
            foreach (var obj in objects)
            {
                if (obj.name == "SoundMask")
                {
                    SoundMask = (GameObject)obj;
                    SoundMask.SetActive(true);
                    break;
                }
            }

            // No mask exists anywhere, so one is built: a half-transparent white image stretched
            // over the whole canvas through anchors 0 to 1.
            if (SoundMask == null)
            {
                SoundMask = new GameObject();
                Image soundMaskImg = SoundMask.AddComponent<Image>();
                soundMaskImg.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
                // Setting a component's name renames its GameObject, so later
                // GameObject.Find("SoundMask") calls locate this object.
                soundMaskImg.name = "SoundMask";
                RectTransform soundMaskRect = SoundMask.GetComponent<RectTransform>();
                soundMaskRect.SetParent(canvas.transform);
                soundMaskRect.anchorMin = new Vector2(0.0f, 0.0f);
                soundMaskRect.anchorMax = new Vector2(1.0f, 1.0f);
                soundMaskRect.pivot = new Vector2(0.5f, 0.5f);
                SoundMask.SetActive(true);
            }
        }
        else
        {
            SoundMask.SetActive(true);
        }

        soundIcon = GameObject.Find("SoundIcon");
        if (soundIcon != null)
        {
            soundIcon.SetActive(true);
            soundAnimator = soundIcon.GetComponent<Animator>();
        }
        else
        {
            // No scene icon exists, so a 40 by 40 image with the "Help btn" sprite is anchored to
            // the canvas's top-right corner, offset 40 units left and down. An Animator is added
            // for SoundStart to drive.
            soundIcon = new GameObject();
            Image soundImage = soundIcon.AddComponent<Image>();
            soundImage.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            soundImage.sprite = LoadSprite("Help btn");
            soundImage.name = "SoundIcon";
            RectTransform soundRect = soundIcon.GetComponent<RectTransform>();
            soundRect.SetParent(canvas.transform);
            soundRect.anchoredPosition = new Vector2(-40.0f, -40.0f);
            soundRect.sizeDelta = new Vector2(40.0f, 40.0f);
            soundRect.localScale = new Vector2(1, 1);
            soundRect.anchorMin = new Vector2(1.0f, 1.0f);
            soundRect.anchorMax = new Vector2(1.0f, 1.0f);
            soundRect.pivot = new Vector2(0.5f, 0.5f);
            soundAnimator = soundIcon.AddComponent<Animator>();
            soundIcon.SetActive(true);
        }

		// A button is reused or added so that clicking the icon toggles narration through
		// SoundStart.
		Button selectButton = soundIcon.GetComponent<Button>();
        if (selectButton == null) 
		{
            selectButton = soundIcon.AddComponent<Button>();
        }
		selectButton.onClick.AddListener(() =>
        {
            SoundStart();
        });

        // The first visit is recorded and saved before playback begins, so leaving mid-clip still
        // counts as played.
        if (!GameControl.instance.data.SoundPlayed.ContainsKey(currentSceneName))
        {
            GameControl.instance.data.SoundPlayed[currentSceneName] = true;
            GameControl.instance.Save();
            SoundStart();
        }
        else
        {
            SoundMask.SetActive(false);

            // Next(Count) gives an index from 0 to Count−1. PlaySoundRandom then plays that
            // proverb only one time in four.
            System.Random rnd = new System.Random();
            int index = rnd.Next(GameConfig.Proverbe.Count);

            Debug.LogWarning("PlaySound PROVERB: " + soundName);

            PlaySoundRandom(GameConfig.Proverbe[index]);
        }
    }

    /// <summary>
    /// Toggles narration. When the animator is idle or has no controller, it loads the "Volume
    /// Animator" controller, sets "playing", plays soundClip on an AudioSource on the icon and
    /// schedules SoundFinished. Otherwise it stops early.
    /// </summary>
    void SoundStart()
    {
        Debug.LogWarning("SoundStart");
        if (soundAnimator != null && soundClip != null)
        {
            // If the animator has lost its controller, it is fetched again from the icon before
            // being tested.
            if (soundAnimator.runtimeAnimatorController == null && soundIcon != null)
            {
                soundAnimator = soundIcon.GetComponent<Animator>();
            }
            if (soundAnimator.runtimeAnimatorController == null || (soundAnimator.runtimeAnimatorController != null && !soundAnimator.GetBool("playing")))
            {
                ResourceItem asset = ResourceDB.GetAsset("Volume Animator");
                soundAnimator.runtimeAnimatorController = Resources.Load(asset.ResourcesPath) as RuntimeAnimatorController;
                soundAnimator.SetBool("playing", true);
                audioSource = soundIcon.GetComponent<AudioSource>();
                if (audioSource == null)
                {
                    audioSource = soundIcon.AddComponent<AudioSource>();
                }
                audioSource.clip = soundClip;
                audioSource.Play();
                // SoundFinished is scheduled for the clip length. Stopping early by a second click
                // cancels this pending Invoke.
                Invoke("SoundFinished", soundClip.length);
            }
            else
            {
                // CancelInvoke with no arguments drops every pending Invoke on this component,
                // including the scheduled SoundFinished, which is then run at once.
                CancelInvoke();
                SoundFinished();
            }
        }
    }

    /// <summary>
    /// Ends narration: hides the mask if it is active, clears the animator's "playing" flag when a
    /// controller is set, and stops the icon's AudioSource.
    /// </summary>
    void SoundFinished()
    {
        GameObject SoundMask = GameObject.Find("SoundMask");
        if (SoundMask != null)
        {
            SoundMask.SetActive(false);
        }
        if (soundAnimator.runtimeAnimatorController == null && soundIcon != null)
        {
            soundAnimator = soundIcon.GetComponent<Animator>();
        }
        if (soundAnimator.runtimeAnimatorController != null)
        {
            soundAnimator.SetBool("playing", false);
        }
        if (audioSource != null)
        {
            audioSource.Stop();
        }
    }

    /// <summary>
    /// Next(4) yields 0 to 3, so the sound plays on one call in four. The return value tells the
    /// caller whether it played.
    /// </summary>
    public static bool PlaySoundRandom(string soundName)
    {
        System.Random rnd = new System.Random();
        if (rnd.Next(4) == 0)
        {
            Debug.LogWarning("PlaySound RANDOM: " + soundName);

            PlaySound(soundName);
            return true;
        }
        return false;
    }

	/// <summary>
	/// A call with just a name resolves to this overload rather than the one with a defaulted
	/// callback.
	/// </summary>
	public void PlayAudio(string soundName)
    {
		PlaySound(soundName);
    }

    public void PlayAudio(string soundName, AudioCallback callback = null)
    {
        PlaySound(soundName, false, callback);
    }

    /// <summary>
    /// Playback is delayed by 0.1 seconds through a coroutine on the shared instance, so it still
    /// fires if the caller is inactive. This requires instance to be set.
    /// </summary>
    public static void PlaySound(string soundName, bool reversed = false, AudioCallback callback = null)
    {
		instance.StartCoroutine(instance.StartPlaySound(soundName, reversed, callback, 0.1f));
    }

	IEnumerator StartPlaySound(string soundName, bool reversed, AudioCallback callback, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		PlaySoundMain(soundName, reversed, callback);
	}

	/// <summary>
	/// Plays a named clip at once through the AudioSource on the SoundIcon object, creating either
	/// if missing. Any clip already playing there is stopped, including scene narration.
	/// </summary>
	public static void PlaySoundMain(string soundName, bool reversed = false, AudioCallback callback = null)
    {
        Debug.LogWarning("PlaySound: " + soundName);

        ResourceItem asset = ResourceDB.GetAsset(soundName);
        if (asset == null)
        {
            // Fallback prefix: "b " when the boy flag differs from reversed, otherwise "f ". A boy
            // gets "b " normally and "f " when reversed. A girl gets "f " normally and "b " when
            // reversed.
            soundName = (IsBoy() != reversed ? "b " : "f ") + soundName;
            asset = ResourceDB.GetAsset(soundName);
            if (asset == null)
            {
                return;
            }
        }

        UnityEngine.Object res = Resources.Load(asset.ResourcesPath);
        if (res == null)
        {
            return;
        }

        AudioClip soundClip = (AudioClip)res;

        GameObject soundIcon = GameObject.Find("SoundIcon");
        if (soundIcon == null)
        {
            soundIcon = new GameObject();
            soundIcon.name = "SoundIcon";
        }
        AudioSource audioSource = soundIcon.GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = soundIcon.AddComponent<AudioSource>();
        }
        else
        {
            audioSource.Stop();
        }
        audioSource.clip = soundClip;

        Debug.LogWarning("PlaySound DONE: " + soundName);

        audioSource.Play();

        // The callback delay is the clip length counted from now. The 0.1 second start delay in
        // PlaySound comes before this and is not included.
        if (callback != null)
        {
            instance.StartCoroutine(instance.AfterPlay(callback, soundClip.length));
        }
    }

    /// <summary>
    /// Waits the given number of seconds, then runs the callback. It runs on the shared instance,
    /// so it stops if that component is destroyed first.
    /// </summary>
    IEnumerator AfterPlay(AudioCallback callback, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        Debug.LogWarning("PlaySound CALLBACK");
        callback();
    }

    /// <summary>
    /// Covers the canvas with a fully transparent image. SetParent places it as the last child of
    /// the canvas, so it draws on top and takes pointer clicks meant for the UI beneath it.
    /// Requires an object named "Canvas".
    /// </summary>
    public static void BlockInteraction()
    {
        Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        GameObject interactionMask = new GameObject();
        Image interactionMaskImg = interactionMask.AddComponent<Image>();
        interactionMaskImg.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        interactionMaskImg.name = "InteractionMask";
        RectTransform interactionMaskRect = interactionMask.GetComponent<RectTransform>();
        interactionMaskRect.SetParent(canvas.transform);
        interactionMaskRect.anchorMin = new Vector2(0.0f, 0.0f);
        interactionMaskRect.anchorMax = new Vector2(1.0f, 1.0f);
        interactionMaskRect.pivot = new Vector2(0.5f, 0.5f);
        interactionMask.SetActive(true);
    }

    public void objectActivate(GameObject obj)
    {
        if (obj != null)
        {
            obj.SetActive(true);
        }
    }

    public void objectDeactivate(GameObject obj)
    {
        if (obj != null)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Loads a scene from the current character's folder. It tries "Scenes/Baiat/name" for a boy or
    /// "Scenes/Fata/name" otherwise, then the nested "folder/name/name" path, and finally the bare
    /// name. GetBuildIndexByScenePath returns −1 for paths that aren't in the build.
    /// </summary>
    public void changeSceneByGender(string sceneName)
    {
        var s1 = string.Format("Scenes/{0}/{1}", IsBoy() ? "Baiat" : "Fata", sceneName);
        Debug.LogWarning("IsBoy: " + IsBoy());
        Debug.LogWarning("change scene: " + s1);
        int buildIndex = SceneUtility.GetBuildIndexByScenePath(s1);
        if (buildIndex >= 0)
        {
            lastSceneIndex = SceneManager.GetActiveScene().buildIndex;
            SceneManager.LoadScene(buildIndex);
        }
        else
        {
            var s2 = string.Format("Scenes/{0}/{1}/{2}", IsBoy() ? "Baiat" : "Fata", sceneName, sceneName);
            buildIndex = SceneUtility.GetBuildIndexByScenePath(s2);
            if (buildIndex >= 0)
            {
                lastSceneIndex = SceneManager.GetActiveScene().buildIndex;
                SceneManager.LoadScene(buildIndex);
            }
            else
            {
                lastSceneIndex = SceneManager.GetActiveScene().buildIndex;
                SceneManager.LoadScene(sceneName);
            }
        }
    }

    /// <summary>
    /// Leaves lastSceneIndex untouched, so changeScenePrevious still returns to the scene before
    /// this one.
    /// </summary>
    public void changeSceneNoLastScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// Static twin of changeScene. It sends an analytics ScreenVisit event naming the source scene,
    /// records the current build index, then loads the target, either replacing the current scene
    /// or adding to it.
    /// </summary>
    public static void staticChangeScene(string sceneName, bool additive = false)
    {
        Dictionary<string, System.Object> dict = new Dictionary<string, System.Object>();
        dict.Add("from_screen", SceneManager.GetActiveScene().name);
        AnalyticsEvent.ScreenVisit(sceneName, dict);

        lastSceneIndex = SceneManager.GetActiveScene().buildIndex;

        SceneManager.LoadScene(sceneName, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
    }

    /// <summary>
    /// A one-argument call resolves to this overload rather than the defaulted one, so it doesn't
    /// recurse and always loads in single mode.
    /// </summary>
    public void changeScene(string sceneName)
    {
        changeScene(sceneName, false);
    }

    public void changeScene(string sceneName, bool additive = false)
    {
        Dictionary<string, System.Object> dict = new Dictionary<string, System.Object>();
        dict.Add("from_screen", SceneManager.GetActiveScene().name);
        AnalyticsEvent.ScreenVisit(sceneName, dict);

        lastSceneIndex = SceneManager.GetActiveScene().buildIndex;

        SceneManager.LoadScene(sceneName, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
    }

    /// <summary>
    /// Hands control to an additively loaded scene. That scene is made active before the current
    /// one is unloaded, so the scene being removed is never the active one. Nothing happens if no
    /// loaded scene has the given name.
    /// </summary>
    public static void closeAdditiveScene(string nextSceneName)
    {
        Scene nextScene = SceneManager.GetSceneByName(nextSceneName);
        if (nextScene.IsValid())
        {
            String currentSceneName = SceneManager.GetActiveScene().name;

            SceneManager.SetActiveScene(nextScene);
            SceneManager.UnloadSceneAsync(currentSceneName);
        }
    }

    public void changeScenePrevious()
    {
        SceneManager.LoadScene(lastSceneIndex);
    }

    /// <summary>
    /// Reloads the active scene by build index without updating lastSceneIndex.
    /// </summary>
    public void changeSceneReload()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void showTextButtonOutlineByGender()
    {
        showTextButtonOutlineByGender(false);
    }

    /// <summary>
    /// Colours the Outline of the UI object selected in the event system with GameConfig's girl or
    /// boy settings. If Personaj is neither value, the outline is left as it was.
    /// </summary>
    public void showTextButtonOutlineByGender(bool clearSiblings)
    {
        EventSystem eventSystem = EventSystem.current;
        if (eventSystem == null)
        {
            return;
        }
        GameObject currentSelectedGameObject = eventSystem.currentSelectedGameObject;
        if (currentSelectedGameObject == null)
        {
            return;
        }

        Outline outline = currentSelectedGameObject.GetComponent<Outline>();
        if (outline != null)
        {
            if (GameControl.instance.data.Personaj == GameData.PersonajType.Fata)
            {
                outline.effectColor = GameConfig.SelectedTextOutlineColorGirl;
                outline.effectDistance = GameConfig.SelectedTextOutlineDistanceGirl;
            }
            else if (GameControl.instance.data.Personaj == GameData.PersonajType.Baiat)
            {
                outline.effectColor = GameConfig.SelectedTextOutlineColorBoy;
                outline.effectDistance = GameConfig.SelectedTextOutlineDistanceBoy;
            }
        }

        // Siblings are reset to the unselected outline. They are compared by name, so a sibling
        // sharing the selected object's name keeps its outline. The selected object must have a
        // parent here.
        if (clearSiblings)
        {
            GameObject parentObject = currentSelectedGameObject.transform.parent.gameObject;
            foreach (Transform child in parentObject.transform)
            {
                if (child.name != currentSelectedGameObject.name)
                {
                    Outline childOutline = child.GetComponent<Outline>();
                    if (childOutline != null)
                    {
                        childOutline.effectColor = GameConfig.UnselectedTextOutlineColor;
                        childOutline.effectDistance = GameConfig.UnselectedTextOutlineDistance;
                    }
                }
            }
        }
    }

    public void showButtonOutlineByGender()
    {
        showButtonOutlineByGender(true);
    }

    /// <summary>
    /// Girls get GirlMaterial. Baiat and any other Personaj value get BoyMaterial.
    /// </summary>
    public void showButtonOutlineByGender(bool clearSiblings)
    {
        if (GameControl.instance.data.Personaj == GameData.PersonajType.Fata)
        {
            showButtonOutline(GirlMaterial, clearSiblings);
        }
        else if (GameControl.instance.data.Personaj == GameData.PersonajType.Baiat)
        {
            showButtonOutline(BoyMaterial, clearSiblings);
        }
        else
        {
            showButtonOutline(BoyMaterial, clearSiblings);
        }
    }

    public void showButtonOutline(Material material)
    {
        showButtonOutline(material, true);
    }

    /// <summary>
    /// Applies the material to the selected object's Image, or to its Text if it has no Image. With
    /// clearSiblings, every other sibling's material is set to null, which makes Unity draw it with
    /// the default UI material.
    /// </summary>
    public void showButtonOutline(Material material, bool clearSiblings)
    {
        EventSystem eventSystem = EventSystem.current;
        if (eventSystem == null)
        {
            return;
        }
        GameObject currentSelectedGameObject = eventSystem.currentSelectedGameObject;
        if (currentSelectedGameObject == null)
        {
            return;
        }

        Image imageSelected = currentSelectedGameObject.GetComponent<Image>();
        if (imageSelected != null)
        {
            imageSelected.material = material;
        }
        else
        {
            Text textSelected = currentSelectedGameObject.GetComponent<Text>();
            if (textSelected != null)
            {
                textSelected.material = material;
            }
        }

        if (clearSiblings)
        {
            GameObject parentObject = currentSelectedGameObject.transform.parent.gameObject;
            foreach (Transform child in parentObject.transform)
            {
                if (child.name != currentSelectedGameObject.name)
                {
                    Image image = child.GetComponent<Image>();
                    if (image != null)
                    {
                        image.material = null;
                    }
                    else
                    {
                        Text text = child.GetComponent<Text>();
                        if (text != null)
                        {
                            text.material = null;
                        }
                    }
                }
            }
        }
    }

    public void selectElement()
    {
        selectElement(true);
    }

    /// <summary>
    /// Swaps the selected image to its "-selected" sprite, found first by exact name in ResourceDB
    /// and then through LoadSprite's gender-suffix search. Sprites whose name already contains
    /// "-selected" are left alone.
    /// </summary>
    public void selectElement(bool clearSiblings)
    {
        EventSystem eventSystem = EventSystem.current;
        if (eventSystem == null)
        {
            return;
        }
        GameObject currentSelectedGameObject = eventSystem.currentSelectedGameObject;
        if (currentSelectedGameObject == null)
        {
            return;
        }

        Image imageSelected = currentSelectedGameObject.GetComponent<Image>();
        if (imageSelected != null)
        {
            // The selected Image must have a sprite, since its name is read.
            if (!imageSelected.sprite.name.Contains("-selected"))
            {
                string name = string.Format("{0}-selected", imageSelected.sprite.name);
                ResourceItem asset = ResourceDB.GetAsset(name);
                if (asset != null)
                {
                    imageSelected.sprite = (Sprite)Resources.Load(asset.ResourcesPath, typeof(Sprite));
                }
                else
                {
                    Sprite selectedSprite = LoadSprite(imageSelected.sprite.name + "-selected");
                    if (selectedSprite != null)
                    {
                        imageSelected.sprite = selectedSprite;
                    }
                }
            }
        }

        if (clearSiblings)
        {
            GameObject parentObject = currentSelectedGameObject.transform.parent.gameObject;
            foreach (Transform child in parentObject.transform)
            {
                if (child.name != currentSelectedGameObject.name)
                {
                    Image childImg = child.GetComponent<Image>();
                    if (childImg != null && childImg.sprite.name.Contains("-selected"))
                    {
                        // Removes the last nine characters, the length of "-selected".
                        // "btn-selected" becomes "btn". LoadSprite names the sprites it builds
                        // with the requested name, which keeps this round trip working.
                        Sprite selectedSprite = LoadSprite(childImg.sprite.name.Substring(0, childImg.sprite.name.Length - "-selected".Length));
                        if (selectedSprite != null)
                        {
                            childImg.sprite = selectedSprite;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the highlighted model button among the children and, if stock allows, spends its
    /// supplies and moves on to material choice. Every child needs an Image. Unity returns the
    /// default UI material when none is set, and showButtonOutline leaves only the selected button
    /// with a custom material, so the name check picks that button out.
    /// </summary>
    public void SetUserPreferenceModel(GameObject parentObject)
    {
        foreach (Transform child in parentObject.transform)
        {
            var selectableModelImage = child.transform.GetComponent<Image>();
            Material selectableModelImageMaterial = selectableModelImage.material;
            if (selectableModelImageMaterial != null && selectableModelImageMaterial.name != "Default UI Material")
            {
                string name = child.gameObject.name;
                if (name.StartsWith("Model"))
                {
                    int indexSel;
                    // "Model3" parses to 3, which becomes index 2 after the decrement. A name that
                    // doesn't parse gives 0 and the child is skipped.
                    Int32.TryParse(name.Substring("Model".Length), out indexSel);
                    if (indexSel > 0)
                    {
                        indexSel--;
                        // Row 0 of GameConfig.Necesar and NumeConsumabil is for girls, row 1 for
                        // everyone else.
                        int indexNec = IsGirl() ? 0 : 1;
                        int consumabil1 = GameConfig.Necesar[indexNec].Model[indexSel].Consumabil[0];
                        int consumabil2 = GameConfig.Necesar[indexNec].Model[indexSel].Consumabil[1];
                        int currentConsumabil1 = GameControl.instance.data.TotalConsumabil.Length > 0 ? GameControl.instance.data.TotalConsumabil[0] : 0;
                        int currentConsumabil2 = GameControl.instance.data.TotalConsumabil.Length > 1 ? GameControl.instance.data.TotalConsumabil[1] : 0;
                        // Both costs must fit the current stock. A missing stock entry counts as
                        // 0, so any non-zero cost then fails.
                        if (consumabil1 <= currentConsumabil1 && consumabil2 <= currentConsumabil2)
                        {
                            var data = GameControl.instance.data;
                            data.CurrentThing.Model = GameConfig.Necesar[indexNec].Model[indexSel].Nume;
                            data.CurrentThing.nrConsumabil1 = consumabil1;
                            data.CurrentThing.nrConsumabil2 = consumabil2;
                            data.CurrentThing.nrAccesorii = 0;
                            data.TotalConsumabil[0] -= consumabil1;
                            data.TotalConsumabil[1] -= consumabil2;
                            GameControl.instance.Save();
                            var s = string.Format("Scenes/{0}/Atelier/Alege Material", IsGirl() ? "Fata" : "Baiat");
                            changeScene(s);
                        }
                        else
                        {
                            if (MessageWindow != null)
                            {
                                PlayAudio("12 nu ai suficient stoc");

                                // The message lists only the shortfalls. A cost of 3 and 2 against
                                // stock of 1 and 5 adds one line, "2 x " followed by the first
                                // supply name.
                                GameObject messageWindow = Instantiate(MessageWindow) as GameObject;
                                var messageWindowScript = messageWindow.GetComponent<MessageWindowScript>();
                                string message = GameConfig.NotEnoughSuppliesText;
                                message = message.Replace("[model]", GameConfig.Necesar[indexNec].Model[indexSel].Nume);
                                if (consumabil1 > currentConsumabil1)
                                {
                                    message += "\r\n" + (consumabil1 - currentConsumabil1) + " x " + GameConfig.NumeConsumabil[indexNec, 0];
                                }
                                if (consumabil2 > currentConsumabil2)
                                {
                                    message += "\r\n" + (consumabil2 - currentConsumabil2) + " x " + GameConfig.NumeConsumabil[indexNec, 1];
                                }
                                messageWindowScript.Message = message;
                                messageWindowScript.MessageType = MessageWindowScript._MessageType.Information;
                                GameObject canvas = GameObject.Find("Canvas");
                                if (canvas != null)
                                {
                                    messageWindow.transform.SetParent(canvas.transform, false);
                                }

                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the "Shape" image to the sprite keyed "&lt;model in lowercase&gt;-&lt;last character of
    /// Material&gt;". Model "Hat" with Material "M3" gives "hat-3". Material must not be empty.
    /// </summary>
    public static void LoadModelOnShape()
    {
        GameObject shape = GameObject.Find("Shape");
        if (shape != null)
        {
            string s = string.Format("{0}-{1}", GameControl.instance.data.CurrentThing.Model.ToLower(), GameControl.instance.data.CurrentThing.Material.Substring(GameControl.instance.data.CurrentThing.Material.Length - 1));
            ResourceItem asset = ResourceDB.GetAsset(s);
            if (asset != null)
            {
                Sprite sprite = (Sprite)Resources.Load(asset.ResourcesPath, typeof(Sprite));
                if (sprite != null)
                {
                    Image img = shape.GetComponent<Image>();
                    if (img != null)
                    {
                        img.sprite = sprite;
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each child of "Model" named "part-X", it loads "&lt;model&gt;-&lt;last Material
    /// char&gt;-p-X" through LoadSprite. "part-sleeve" for Hat/M3 gives "hat-3-p-sleeve".
    /// overrideSprite shows the new sprite while the image keeps its original sprite.
    /// </summary>
    public static void LoadMaterialOnModel()
    {
        GameObject model = GameObject.Find("Model");
        if (model != null)
        {
            foreach (Transform child in model.transform)
            {
                if (child.name.StartsWith("part-"))
                {
                    var selectableModelImage = child.GetComponent<Image>();
                    if (selectableModelImage != null)
                    {
                        string name = child.name.Substring("part-".Length);
                        string s = string.Format("{0}-{1}-p-{2}", GameControl.instance.data.CurrentThing.Model.ToLower(), GameControl.instance.data.CurrentThing.Material.Substring(GameControl.instance.data.CurrentThing.Material.Length - 1), name);
                        Sprite modelSprite = LoadSprite(s);
                        if (modelSprite != null)
                        {
                            selectableModelImage.overrideSprite = modelSprite;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the outline image paired with the selected button, the sibling named "&lt;button
    /// name&gt; Outline", and hides every other sibling whose name contains "Outline". Each such
    /// sibling must have an Image.
    /// </summary>
    public void showMaterialButtonOutline()
    {
        EventSystem eventSystem = EventSystem.current;
        if (eventSystem == null)
        {
            return;
        }
        GameObject currentSelectedGameObject = eventSystem.currentSelectedGameObject;
        if (currentSelectedGameObject == null)
        {
            return;
        }

        string outlineName = currentSelectedGameObject.name + " Outline";
        GameObject parentObject = currentSelectedGameObject.transform.parent.gameObject;
        foreach (Transform child in parentObject.transform)
        {
            if (child.name == outlineName)
            {
                child.transform.GetComponent<Image>().enabled = true;
            }
            else if (child.name.Contains("Outline"))
            {
                child.transform.GetComponent<Image>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Reads the pick made by showMaterialButtonOutline. The enabled outline's name minus "
    /// Outline" becomes the material, which is saved before the Sablon scene for the current model
    /// loads. Its last character later keys LoadModelOnShape and LoadMaterialOnModel.
    /// </summary>
    public void SetUserPreferenceMaterial(GameObject parentObject)
    {
        foreach (Transform child in parentObject.transform)
        {
            if (child.name.Contains("Outline"))
            {
                bool enabled = child.transform.GetComponent<Image>().enabled;
                if (enabled)
                {
                    string material = child.name.Replace(" Outline", string.Empty);
                    GameControl.instance.data.CurrentThing.Material = material;
                    GameControl.instance.Save();
                    var s = string.Format("Scenes/{0}/Atelier/{1}/Sablon", IsGirl() ? "Fata" : "Baiat", GameControl.instance.data.CurrentThing.Model);
                    changeScene(s);
                }
            }
        }
    }
	
	/// <summary>
	/// Goes through changeScene, so the price scene records the return index and sends the
	/// analytics event.
	/// </summary>
	public void AlegePretulCorect()
	{
        var s = string.Format("Scenes/{0}/Atelier/Stabilire Pret", IsGirl() ? "Fata" :"Baiat");
        changeScene(s);
    }

    /// <summary>
    /// Parses the name ignoring case and saves it. A name that matches no PersonajType throws
    /// inside Enum.Parse, which is caught and logged, and nothing is saved.
    /// </summary>
    public void SetPersonaj(string personaj)
    {
        try
        {
            Debug.Log("SetPersonaj \"" + personaj + "\"");
            GameControl.instance.data.Personaj = (GameData.PersonajType)Enum.Parse(typeof(GameData.PersonajType), personaj, true);
            GameControl.instance.Save();
            GameObject personajGO = GameObject.Find(personaj);
            if (personajGO != null)
            {
                // The chosen character's image is drawn fully opaque and the other at a quarter
                // alpha.
                personajGO.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                GameObject otherPersonajGO = GameObject.Find(personaj == "Baiat" ? "Fata" : "Baiat");
                if (otherPersonajGO != null)
                {
                    otherPersonajGO.GetComponent<Image>().color = new Color(1, 1, 1, 0.25f);
                }
            }
        }
        catch (System.Exception)
        {
            Debug.Log("Error SetPersonaj \"" + personaj + "\"");
        }
    }

    public void SetNivel(string nivel)
    {
        try
        {
            Debug.Log("SetNivel \"" + nivel + "\"");
            // Also clears isNew. On a parse failure the exception skips this and the save.
            GameControl.instance.data.Nivel = (GameData.NivelType)Enum.Parse(typeof(GameData.NivelType), nivel, true);
            GameControl.instance.data.isNew = false;
            GameControl.instance.Save();
        }
        catch (System.Exception)
        {
            Debug.Log("Error SetVarsta \"" + nivel + "\"");
        }
    }

    public static bool IsHard()
    {
        return GameControl.instance.data.Nivel == GameData.NivelType.Complex;
    }

    public static bool IsEasy()
    {
        return GameControl.instance.data.Nivel == GameData.NivelType.Simplu;
    }

    /// <summary>
    /// IsBoy and IsGirl read the saved Personaj directly. When it holds neither value, both return
    /// false.
    /// </summary>
    public static bool IsBoy()
    {
        return GameControl.instance.data.Personaj == GameData.PersonajType.Baiat; 
    }

    public static bool IsGirl()
    {
        return GameControl.instance.data.Personaj == GameData.PersonajType.Fata;
    }

    public Material BoyMaterial;
    public Material GirlMaterial;

    /// <summary>
    /// Walks the object and all its descendants depth first. Where a sprite's texture name ends in
    /// "_b" for a girl or "_g" for a boy, it loads the other variant. A girl's "door_b" becomes
    /// "door_g".
    /// </summary>
    void UpdateImages(GameObject obj)
    {
        Image img = obj.GetComponent<Image>();
        if (img != null)
        {
            string spriteName = img.sprite != null ? (img.sprite.texture != null ? img.sprite.texture.name : String.Empty) : String.Empty;
            if (spriteName != null)
            {
                if ((spriteName.EndsWith("_b") && IsGirl()) || (spriteName.EndsWith("_g") && IsBoy()))
                {
                    string newSpriteName = spriteName;
                    string s = spriteName.Substring(0, spriteName.Length - 2);
                    if (IsBoy())
                    {
                        newSpriteName = s + "_b";
                    }
                    else if (IsGirl())
                    {
                        newSpriteName = s + "_g";
                    }
                    // The asset is looked up by sprite name, but the texture name is what gets
                    // replaced in its path. The path is then cut to start at "Images" and stripped
                    // of its extension to form a Resources.Load path.
                    ResourceItem asset = ResourceDB.GetAsset(img.sprite.name);
                    if (asset != null)
                    {
                        string path = asset.ResourcesPath;
                        path = path.Replace(spriteName, newSpriteName);
                        path = path.Substring(path.IndexOf("Images"));
                        path = Path.GetDirectoryName(path) + "/" + Path.GetFileNameWithoutExtension(path);
                        Sprite spritenew = Resources.Load<Sprite>(path);
                        if (spritenew != null)
                        {
                            img.sprite = spritenew;
                        }
                    }
                    else
                    {
                        Debug.LogError("IMAGE NOT FOUND: " + img.sprite.name);
                    }
                }
            }
        }

        foreach (Transform child in obj.transform)
        {
            UpdateImages(child.gameObject);
        }
    }

    /// <summary>
    /// Loads a resource through LoadResource's gender-suffix search. Resources.Load without a type
    /// returns a plain Texture2D for an image asset, and that is wrapped in a sprite covering the
    /// whole texture with a centred pivot.
    /// </summary>
    public static Sprite LoadSprite(string name)
    {
        UnityEngine.Object obj = LoadResource(name);
        if (obj != null && obj.GetType() == typeof(Texture2D))
        {
            try
            {
                Texture2D image = (Texture2D)obj;
                Sprite objSprite = Sprite.Create(image, new Rect(0, 0, image.width, image.height), new Vector2(0.5f, 0.5f));
                // The sprite keeps the requested name rather than the suffixed asset name, which
                // selectElement relies on when it adds or strips "-selected".
                objSprite.name = name;
                return objSprite;
            }
            catch (Exception e)
            {
                Debug.LogError("ERROR: " + e.Message);
                return null;
            }
        }

        // A null result stays null. Any other type that isn't a Sprite makes this cast throw.
        return (Sprite)obj;
    }

    /// <summary>
    /// Search order for a boy asking for "Help btn": "Help btn_b", then "Help btn", then "Help
    /// btn_g". Everyone else tries "_g" first and "_b" last. Returns null when none exist.
    /// </summary>
    public static UnityEngine.Object LoadResource(string name)
    {
        string s = string.Format("{0}_{1}", name, IsBoy() ? "b" : "g");
        ResourceItem asset = ResourceDB.GetAsset(s);
        if (asset != null)
        {
            return Resources.Load(asset.ResourcesPath);
        }
        
        s = string.Format("{0}", name);
        asset = ResourceDB.GetAsset(s);
        if (asset != null)
        {
            return Resources.Load(asset.ResourcesPath);
        }

        s = string.Format("{0}_{1}", name, IsBoy() ? "g" : "b");
        asset = ResourceDB.GetAsset(s);
        if (asset != null)
        {
            return Resources.Load(asset.ResourcesPath);
        }

        return null;
    }

    /// <summary>
    /// Refreshes the InterfaceScript on the "Interfata" object and does nothing if either is
    /// missing.
    /// </summary>
    public static void UpdateInterface()
    {
        GameObject interfaceGO = GameObject.Find("Interfata");
        if (interfaceGO != null)
        {
            var interfaceScript = interfaceGO.GetComponent<InterfaceScript>();
            if (interfaceScript != null)
            {
                interfaceScript.UpdateInterface();
            }
        }
    }

    /// <summary>
    /// Copies through a binary round trip in memory, so the result shares no references with the
    /// source. Every type in the graph must be serializable, or Serialize throws.
    /// </summary>
    public static T DeepCopy<T>(T other)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(ms, other);
            ms.Position = 0;
            return (T)formatter.Deserialize(ms);
        }
    }

    /// <summary>
    /// Always two decimals with a comma separator. 3.5 gives "3.50" and then "3,50". The format has
    /// no grouping, so 1234.5 becomes "1234,50".
    /// </summary>
    public static String Format(decimal amount)
    {
        var result = string.Format("{0:0.00}", amount);
        return result.Replace('.', ',');
    }

    /// <summary>
    /// Instantiates the prefab as an information message. With worldPositionStays false the window
    /// keeps the prefab's local layout under the canvas. The prefab must carry a
    /// MessageWindowScript.
    /// </summary>
    public static void ShowMessage(GameObject MessageWindow, string message)
    {
        if (MessageWindow != null)
        {
            GameObject messageWindow = Instantiate(MessageWindow) as GameObject;
            var messageWindowScript = messageWindow.GetComponent<MessageWindowScript>();
            messageWindowScript.Message = message;
            messageWindowScript.MessageType = MessageWindowScript._MessageType.Information;
            GameObject canvas = GameObject.Find("Canvas");
            if (canvas != null)
            {
                messageWindow.transform.SetParent(canvas.transform, false);
            }
        }
    }

    /// <summary>
    /// Invoked by AfterPlay once the played clip's length has elapsed.
    /// </summary>
    public delegate void AudioCallback();

    /// <summary>
    /// Passing false keeps the earlier return point when one exercise leads straight into another.
    /// LoadScene is called directly, so lastSceneIndex is left alone.
    /// </summary>
    public void ChooseRandomTest(bool readLastScene = true)
    {
        if (readLastScene)
        {
            exLastSceneIndex = SceneManager.GetActiveScene().buildIndex;
        }
        string scene = "Scenes/Exercitii/Grila/Grila";
        System.Random rnd = new System.Random();
        // Next(4) gives 0 to 3. 0 picks Ecuatie and 1 picks Bani, while 2 and 3 keep Grila, so
        // Grila comes up half the time.
        switch (rnd.Next(4))
        {
            case 0:
                scene = "Scenes/Exercitii/Ecuatie/Ecuatie";
                break;
            case 1:
                scene = "Scenes/Exercitii/Ecuatie/Bani";
                break;
        }
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Returns to the scene recorded by ChooseRandomTest, or build index 0 if it never recorded
    /// one.
    /// </summary>
    public void changeScenePreviousFromRandomTest()
    {
        SceneManager.LoadScene(exLastSceneIndex);
    }
}
