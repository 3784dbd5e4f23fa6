/*
 * Decides on entry whether the workshop and shop buttons can be used. They are unlocked when the
 * player has enough money or an open credit. Otherwise they are greyed out and disabled, and a
 * message window shows the credit amount and the current money.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapScript : MonoBehaviour 
{
	public GameObject MessageWindow;
	public GameObject WorkshopObj;
	public GameObject ShopObj;
	public GameObject BankObj;

	void Start () 
	{
		// The unlocked branch restores full interactivity and white tint, so a scene that starts
		// out greyed still ends up correct.
		if (CheckAmount())
		{
			// enable buttons
			if (WorkshopObj != null)
			{
				WorkshopObj.transform.GetComponent<Button>().interactable = true;
			}
			if (ShopObj != null)
			{
				ShopObj.transform.GetComponent<Button>().interactable = true;
			}

			if (WorkshopObj != null)
			{
				WorkshopObj.transform.GetComponent<Image>().color = Color.white;
			}
			if (ShopObj != null)
			{
				ShopObj.transform.GetComponent<Image>().color = Color.white;
			}
		}
		else
		{
			// disable buttons
			if (WorkshopObj != null)
			{
				WorkshopObj.transform.GetComponent<Button>().interactable = false;
			}
			if (ShopObj != null)
			{
				ShopObj.transform.GetComponent<Button>().interactable = false;
			}

			if (WorkshopObj != null)
			{
				// Half brightness with full alpha marks the buttons as unavailable while keeping
				// them visible.
				WorkshopObj.transform.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
			}
			if (ShopObj != null)
			{
				ShopObj.transform.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
			}

			ShowCreditMessage();
		}
	}

	private bool CheckAmount()
	{
		// Either enough money on hand or a credit with a positive amount unlocks the buttons. So a
		// player with a credit keeps access even at 0 money.
		if (GameControl.instance.data.Bani >= GameConfig.WorkshopMinimumAmount
            || (GameControl.instance.data.Credit != null && GameControl.instance.data.Credit.amount > 0))
		{
			return true;
		}
		return false;
	}

	private void ShowCreditMessage()
	{
		if (MessageWindow != null)
		{
			GameObject messageWindow = Instantiate<GameObject>(MessageWindow);
			MessageWindowScript msg = messageWindow.GetComponent<MessageWindowScript>();

			string message = GameConfig.WorkshopMoneyRequiredText;
			// Both placeholders are filled with two decimals, e.g. 12.5 becomes "12.50".
			message = message.Replace("[amount]", GameConfig.CreditAmount.ToString("F2"));
			message = message.Replace("[current]", GameControl.instance.data.Bani.ToString("F2"));

			msg.Message = message;
			msg.MessageType = MessageWindowScript._MessageType.Information;

			// The window is parented to this object and keeps its own layout because of the false
			// argument.
			messageWindow.transform.SetParent(transform, false);
		}
	}				
}
