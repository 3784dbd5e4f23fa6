/*
 * Start menu that shows either a lone new-game button or a new/continue pair, depending on whether
 * the save is new. Starting over asks for confirmation first. Continuing goes straight to the
 * "Harta" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroScript : MonoBehaviour
{
	public GameObject MessageWindow;
	public GameObject ButtonNewGame;
	public GameObject ButtonNewGameOnly;
	public GameObject ButtonContinueGame;

	public void Start()
	{		
		// A fresh save has nothing to continue, so only the single new-game button stays visible.
		if (GameControl.instance.data.isNew)
		{
			ButtonNewGame.SetActive(false);
			ButtonContinueGame.SetActive(false);
		}
		else
		{
			ButtonNewGameOnly.SetActive(false);
		}		
	}
	
	public void StartNewGame()
	{
		if (MessageWindow != null)
		{
			GameObject messageWindow = Instantiate<GameObject>(MessageWindow);
			
			MessageWindowScript msg = messageWindow.GetComponent<MessageWindowScript>();
			msg.Message = GameConfig.NewGameText;
			msg.MessageType = MessageWindowScript._MessageType.Confirmation;
			// The reset is tied to the window's OK callback, so nothing is reset until the player
			// confirms.
			msg.MethodOK += NewGameOKPressed;
			
			GameObject goCanvas = GameObject.Find("Canvas");
			if (goCanvas != null)
			{
				// Passing false keeps the window's own layout values when it is placed under the
				// canvas.
				messageWindow.transform.SetParent(goCanvas.transform, false);
			}
		}
	}
	
	public void NewGameOKPressed()
	{
		GameControl.instance.ResetGame();
        UtilityScripts.staticChangeScene("Alege Personajul");
	}

    public void ContinueGame()
    {
        UtilityScripts.staticChangeScene("Harta");
    }
}
