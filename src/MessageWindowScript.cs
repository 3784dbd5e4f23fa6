/*
 * Confirmation or information dialog created from a prefab. The caller sets Message, MessageType
 * and the delegates before Start runs; Start then writes the text and hides the buttons the type
 * does not use. A button press only records a flag and triggers the Hide animation. WindowHidden
 * then invokes the matching delegate and destroys the window, so callbacks run after the window
 * has hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageWindowScript : MonoBehaviour
{

	[TextArea]
	public string Message = string.Empty;

	public delegate void OnPressOK();
	/// <summary>
	/// Delegate fields can hold several handlers, added with +=, and all of them run on the
	/// matching press.
	/// </summary>
	public OnPressOK MethodOK;

	public delegate void OnPressCancel();
	public OnPressCancel MethodCancel;

	public delegate void OnPressContinue();
	public OnPressContinue MethodContinue;

	private bool okPressed;
	private bool cancelPressed;
	private bool continuePressed;

	public enum _MessageType
	{
		Information,
		Confirmation,
		Error
	}

	public _MessageType MessageType;

	// Use this for initialization
	void Start ()
	{
		okPressed = false;
		cancelPressed = false;
		continuePressed = false;

		// An empty message leaves the scene's Message text unchanged. The lookup is by name across
		// the scene, not only inside this window.
		if(Message != string.Empty)
		{
			GameObject messageObject = GameObject.Find("Message");
			if(messageObject != null)
			{
				Text m = messageObject.GetComponent<Text>();
				if(m != null)
				{
					m.text = Message;
				}
			}
		}

		switch(MessageType)
		{
		// Information keeps only Continue visible, Confirmation hides Continue, and Error keeps
		// only Cancel visible. Only the button images are disabled.
		case _MessageType.Information:
			{
				GameObject go = GameObject.Find("Button OK");
				if(go != null)
				{
					go.transform.GetComponent<Image>().enabled = false;
				}
				
				GameObject go2 = GameObject.Find("Button Cancel");
				if(go2 != null)
				{
					go2.transform.GetComponent<Image>().enabled = false;
				}

				break;
			}

		case _MessageType.Confirmation:
			{
				GameObject go = GameObject.Find("Button Continue");
				if(go != null)
				{
					go.transform.GetComponent<Image>().enabled = false;
				}
				
				break;
			}
		case _MessageType.Error:
			{
				GameObject go = GameObject.Find("Button Continue");
				if(go != null)
				{
					go.transform.GetComponent<Image>().enabled = false;
				}
				
				GameObject go2 = GameObject.Find("Button OK");
				if(go2 != null)
				{
					go2.transform.GetComponent<Image>().enabled = false;
				}
				
				break;
			}
		}
	}

	public void HideWindow()
	{
		// Requires an Animator on the window. The delegates are not called here but later, from
		// WindowHidden.
		GetComponent<Animator>().SetTrigger("Hide");
	}

	public void ButtonContinue()
	{
		continuePressed = true;
		HideWindow();
	}

	public void ButtonOK()
	{
		okPressed = true;
		HideWindow();
	}

	public void ButtonCancel()
	{
		cancelPressed = true;
		HideWindow();
	}

	/// <summary>
	/// Runs the delegate for whichever flag was set; a missing delegate is skipped. It then
	/// destroys the window, so each instance answers only once.
	/// </summary>
	public void WindowHidden()
	{
		if(okPressed)
		{
			if(MethodOK != null)
			{
				MethodOK();
			}
		}

		if(cancelPressed)
		{
			if(MethodCancel != null)
			{
				MethodCancel();
			}
		}

		if(continuePressed)
		{
			if(MethodContinue != null)
			{
				MethodContinue();
			}
		}

		Destroy(gameObject);
	}

}
