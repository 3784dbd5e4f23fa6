using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fereastra pentru cumparare/vanzare
/// </summary>
public class BuySellWindowScript : MonoBehaviour
{
    #region Delegates
    public delegate void OnPressCancel();
    public delegate void OnPressOK();
    #endregion

    #region Properties
    /// <summary>
    /// Mesajul afisat
    /// </summary>
    public string Message;

    /// <summary>
    /// Numarul de unitati
    /// </summary>
    public int Units;

    /// <summary>
    /// Pretul total
    /// </summary>
    public decimal TotalPrice;

    /// <summary>
    /// Metoda apelata la apasarea butonului OK
    /// </summary>
    public OnPressOK MethodOK;

    /// <summary>
    /// Metoda apelata la apasarea butonului Cancel
    /// </summary>
    public OnPressCancel MethodCancel;

    /// <summary>
    /// Numarul accesoriului
    /// </summary>
    public int AccessoryNumber = 1;

    /// <summary>
    /// Pretul unitar
    /// </summary>
    public decimal UnitPrice = 2;
    #endregion

    #region Private
    private bool cancelPressed;
    private bool okPressed;
    #endregion

    #region Events
    /// <summary>
    /// Eveniment apelat la crearea ferestrei
    /// </summary>
    void Start()
    {
        cancelPressed = false;
        okPressed = false;
        // If Message is null, the comparison with string.Empty is still true, so Find runs and the
        // text becomes empty.
        if (Message != string.Empty)
        {
            GameObject messageObject = GameObject.Find("Message");
            if (messageObject != null)
            {
                Text messageText = messageObject.GetComponent<Text>();
                if (messageText != null)
                {
                    messageText.text = Message;
                }
            }
        }
        UpdateInterface();
        // Loads the plain accessory image first, then the version for the player's gender.
        Sprite sprite = UtilityScripts.LoadSprite(string.Format("accessory-{0}", AccessoryNumber));
        if (sprite == null)
        {
            sprite = UtilityScripts.LoadSprite(string.Format("accessory-{0}_{1}", AccessoryNumber, UtilityScripts.IsBoy() ? "b" : "g"));
        }
        if (sprite != null)
        {
            GameObject product = GameObject.Find("Product");
            if (product != null)
            {
                Image productImage = product.GetComponent<Image>();
                productImage.overrideSprite = sprite;
            }
        }
    }
    #endregion

    #region Buttons
    /// <summary>
    /// Ascunde fereastra
    /// </summary>
    public void HideWindow()
    {
        GetComponent<Animator>().SetTrigger("Hide");
    }

    /// <summary>
    /// Metoda apelata la apasarea butonului OK
    /// </summary>
    public void ButtonOK()
    {
        // Zero units cannot be confirmed.
        if (Units > 0)
        {
            okPressed = true;
            HideWindow();
        }
    }

    /// <summary>
    /// Metoda apelata la apasarea butonului Cancel
    /// </summary>
    public void ButtonCancel()
    {
        cancelPressed = true;
        HideWindow();
    }

    /// <summary>
    /// Metoda apelata la terminarea animatiei de ascundere
    /// </summary>
    public void WindowHidden()
    {
        // The callbacks run only after the hide animation ends, and the window is destroyed
        // straight after them.
        if (okPressed && MethodOK != null)
        {
            MethodOK();
        }
        if (cancelPressed && MethodCancel != null)
        {
            MethodCancel();
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Creste numarul de unitati
    /// </summary>
    public void ButtonUp()
    {
        // At most 10 units, and only as many as the lei balance can pay for: at price 2 and 7 lei,
        // the count stops at 3.
        if (Units < 10 && (Units + 1) * UnitPrice <= GameControl.instance.data.Bani)
        {
            Units++;
            // The total is kept in step by adding the unit price, so it assumes TotalPrice started
            // at Units times UnitPrice.
            TotalPrice += UnitPrice;
            UpdateInterface();
        }
    }

    /// <summary>
    /// Scade numarul de unitati
    /// </summary>
    public void ButtonDown()
    {
        if (Units > 0)
        {
            Units--;
            TotalPrice -= UnitPrice;
            UpdateInterface();
        }
    }
    #endregion

    #region Interface
    /// <summary>
    /// Actualizeaza cantitatea si pretul afisate
    /// </summary>
    private void UpdateInterface()
    {
        GameObject quantity = GameObject.Find("Quantity");
        if (quantity != null)
        {
            quantity.transform.GetComponent<Text>().text = Units.ToString();
        }
        GameObject price = GameObject.Find("Price");
        if (price != null)
        {
            // Shown as whole lei using the default banker's rounding, so 2.5 becomes 2.
            price.transform.GetComponent<Text>().text = Math.Round(TotalPrice).ToString() + " Lei";
        }
    }
    #endregion
}
