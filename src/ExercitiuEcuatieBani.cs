/*
 * Runs a money-counting exercise. Start randomly shows either two to four banknotes or two to
 * three coins, sets each slot's sprite through UtilityScripts.LoadSprite and sums their values
 * into totalAmount. The player types the amount through PressButton, which uses the same keypad
 * rules as the arithmetic exercise and mirrors the buffer into the input field. ValidateResponse
 * expects whole currency units for totals of 1 or more and hundredths below 1. It then updates and
 * saves the player's counters, logs an analytics event and shows "Inainte". Either outcome sets
 * gameCompleted, so the keypad locks after one attempt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

/*
    1
    5
    10
    50
    100
    200
    500
*/

/*
    0.01
    0.05
    0.1
    0.5
*/
class Ban
{

    /// <summary>
    /// Sprite name passed to UtilityScripts.LoadSprite when the item is shown.
    /// </summary>
    public string filename;

    /// <summary>
    /// Amount added to totalAmount; banknotes hold whole units and coins hold fractions.
    /// </summary>
    public decimal value;

}
public class ExercitiuEcuatieBani : MonoBehaviour
{
    public Sprite validateButtonPlay;
    public Sprite validateButtonCorrect;
    public Sprite validateButtonWrong;
    /// <summary>
    /// Four banknote slots and four coin slots placed in the scene; Start hides all of them and
    /// reveals only those it fills.
    /// </summary>
    public GameObject bancnota1;
    public GameObject bancnota2;
    public GameObject bancnota3;
    public GameObject bancnota4;
    public GameObject moneda1;
    public GameObject moneda2;
    public GameObject moneda3;
    public GameObject moneda4;
    string formula;
    Button btnInainte;
    bool gameCompleted;
    string sumaText;
    /// <summary>
    /// Ordered by value, so the first three entries (1, 5, 10) form the easy-mode pool.
    /// </summary>
    private Ban[] bancnote = new Ban[] {
        new Ban(){filename="bancnota1",value=1},
        new Ban(){filename="bancnota5",value=5},
        new Ban(){filename="bancnota10",value=10},
        new Ban(){filename="bancnota50",value=50},
        new Ban(){filename="bancnota100",value=100},
        new Ban(){filename="bancnota200",value=200},
        new Ban(){filename="bancnota500",value=500}
    };
    /// <summary>
    /// Ordered by value; the first three entries (0.01, 0.05, 0.10) form the pool when the level is
    /// simple.
    /// </summary>
    private Ban[] monede = new Ban[] {
        new Ban(){filename="ban1",value=0.01m},
        new Ban(){filename="ban5",value=0.05m},
        new Ban(){filename="ban10",value=0.10m},
        new Ban(){filename="ban50",value=0.50m}
    };
    /// <summary>
    /// Sum of the values shown this round; decimal keeps coin sums such as 0.05 + 0.10 exact.
    /// </summary>
    decimal totalAmount;
    // Start is called before the first frame update
    void Start()
    {
        gameCompleted = false;
        sumaText = string.Empty;
        totalAmount = 0;

        System.Random rnd = new System.Random();
        bancnota1.SetActive(false);
        bancnota2.SetActive(false);
        bancnota3.SetActive(false);
        bancnota4.SetActive(false);
        bool hasBancnote = true;
        // rnd.Next(2) returns 0 or 1, so notes and coins each come up about half the time.
        if (rnd.Next(2)==1)
        {
            hasBancnote = false;
        }
        if (hasBancnote)
        {
            // Easy mode shows two notes. Otherwise rnd.Next(3, 5) yields 3 or 4, because the upper
            // bound is exclusive.
            var limit = UtilityScripts.IsEasy() ? 2 : rnd.Next(3, 5);
            for (int i = 0; i < limit; i++)
            {
                // Notes may repeat: indices 1 and 1 give 5 + 5 = 10. In easy mode the total ranges
                // from 2 to 20.
                var value = rnd.Next(UtilityScripts.IsEasy() ? 3 : bancnote.Length);
                totalAmount += bancnote[value].value;
                // Loop index i selects the slot, so slots fill in order and unused ones stay
                // hidden.
                switch (i)
                { 
                    case 0:
                            bancnota1.GetComponent<Image>().sprite = UtilityScripts.LoadSprite(bancnote[value].filename);
                            bancnota1.SetActive(true);
                        break;
                    case 1:
                            bancnota2.GetComponent<Image>().sprite = UtilityScripts.LoadSprite(bancnote[value].filename);
                            bancnota2.SetActive(true);
                        break;
                    case 2:
                            bancnota3.GetComponent<Image>().sprite = UtilityScripts.LoadSprite(bancnote[value].filename);
                            bancnota3.SetActive(true);
                        break;
                    case 3:
                            bancnota4.GetComponent<Image>().sprite = UtilityScripts.LoadSprite(bancnote[value].filename);
                            bancnota4.SetActive(true);
                        break;
                    default:
                        break;
                }
            }
        }
        moneda1.SetActive(false);
        moneda2.SetActive(false);
        moneda3.SetActive(false);
        moneda4.SetActive(false);
        if (!hasBancnote)
        {
            // With no notes on screen, the first three coin slots are enlarged and moved into the
            // freed space.
            moneda1.transform.localScale = new Vector2(1.5f, 1.5f);
            moneda2.transform.localScale = new Vector2(1.5f, 1.5f);
            moneda3.transform.localScale = new Vector2(1.5f, 1.5f);
            moneda1.transform.localPosition = new Vector2(-123, 106);
            moneda2.transform.localPosition = new Vector2(118, 74);
            moneda3.transform.localPosition = new Vector2(-26, -46);
            // At most three coins are drawn, so moneda4 is never filled and stays hidden.
            var limit = UtilityScripts.IsEasy() ? 2 : 3;
            
            for (int i = 0; i < limit; i++)
            {
                // Pool size depends on GameControl.instance.data.IsSimple(): the three cheapest
                // coins, or else all four. Three coins from the full set total between 0.03 and
                // 1.50.
                var value = rnd.Next(GameControl.instance.data.IsSimple() ? 3 : monede.Length);
                totalAmount += monede[value].value;
                switch (i)
                {
                    case 0:
                        moneda1.GetComponent<Image>().sprite = UtilityScripts.LoadSprite(monede[value].filename);
                        moneda1.SetActive(true);
                        break;
                    case 1:
                        moneda2.GetComponent<Image>().sprite = UtilityScripts.LoadSprite(monede[value].filename);
                        moneda2.SetActive(true);
                        break;
                    case 2:
                        moneda3.GetComponent<Image>().sprite = UtilityScripts.LoadSprite(monede[value].filename);
                        moneda3.SetActive(true);
                        break;
                    case 3:
                        moneda4.GetComponent<Image>().sprite = UtilityScripts.LoadSprite(monede[value].filename);
                        moneda4.SetActive(true);
                        break;
                    default:
                        break;
                }
            }
        }
        Debug.LogWarning("totalAmount: " + totalAmount);

        btnInainte = GameObject.Find("Inainte").GetComponent<Button>();
        btnInainte.gameObject.SetActive(false);
        UtilityScripts.PlaySound("27 rezolva corect");
    }


    public void PressButton(string btn)
    {
        if (gameCompleted)
        {
            return;
        }
        switch (btn)
        {
            case "del":
                {
                    if (sumaText.Length > 0)
                    {
                        sumaText = sumaText.Remove(sumaText.Length - 1);
                    }
                    break;
                }
            case ".":
                {
                    if (!sumaText.Contains("."))
                    {
                        sumaText += ".";
                        if (sumaText.Length == 1)
                        {
                            // A leading dot becomes "0." so the buffer still parses.
                            sumaText = "0.";
                        }
                    }
                    break;
                }
            default:
                {
                    decimal curSuma = 0;
                    // If the parse fails, curSuma stays 0. Otherwise the typed candidate must stay
                    // below 10000.
                    decimal.TryParse(sumaText + btn, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out curSuma);
                    if (curSuma < 10000)
                    {

                        int idx = sumaText.IndexOf(".");
                        // Allows at most two digits after the dot, enough for coin amounts such as
                        // 0.65.
                        if ((idx != -1 && idx != sumaText.Length - 3) || idx == -1)
                        {
                            sumaText += btn;
                        }
                    }
                    break;
                }
        }

        var inputText = GameObject.Find("InputField").GetComponent<InputField>();
        if (inputText != null)
        {
            inputText.text = sumaText;
        }
    }

    public void ResponseValueChanged()
    {
        // Restores the play sprite and reactivates Valideaza, which ValidateResponse disables
        // after each check.
        Image pnlResult = GameObject.Find("Valideaza").GetComponent<Image>();
        if (pnlResult != null)
        {
            pnlResult.sprite = validateButtonPlay;
            GameObject.Find("Valideaza").GetComponent<Button>().interactable = true;
        }
    }

    public void ValidateResponse()
    {
        var input = GameObject.Find("InputField").GetComponent<InputField>();
        if (input != null)
        {
            if (input.text != string.Empty)
            {
                decimal response = 0;
                // Invariant culture matches the '.' the keypad inserts; a failed parse leaves
                // response at 0.
                decimal.TryParse(input.text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out response);
                Debug.LogWarning("response: " + response);
                // Totals of 1 or more are typed in whole units and smaller ones in hundredths.
                // 0.05 + 0.10 + 0.50 = 0.65 must be entered as 65, while 0.50 + 0.50 + 0.10 = 1.10
                // must be entered as 1.10. Note totals are at least 2, so they always take the
                // first branch.
                if ((totalAmount >= 1 && response == totalAmount) ||
                    (totalAmount < 1 && response == totalAmount * 100))
                {
                    input.readOnly = true;

                    Image pnlResult = GameObject.Find("Valideaza").GetComponent<Image>();
                    if (pnlResult != null)
                    {
                        pnlResult.sprite = validateButtonCorrect;
                        GameObject.Find("Valideaza").GetComponent<Button>().interactable = false;
                    }

                    GameControl.instance.data.ExercitiiCorecte++;
                    GameControl.instance.data.Stele += 1;
                    GameControl.instance.Save();
                    // Locks PressButton for the rest of the round.
                    gameCompleted = true;
                    AnalyticsEvent.Custom("exercise", new Dictionary<string, object>
                    {
                        {"type","bani"},
                        {"status", "correct"},
                        {"result", totalAmount},
                        {"response", response},
                    });
                    btnInainte.gameObject.SetActive(true);

                    UtilityScripts.PlaySound("28 bravo");
                }
                else
                {
                    Image pnlResult = GameObject.Find("Valideaza").GetComponent<Image>();
                    if (pnlResult != null)
                    {
                        pnlResult.sprite = validateButtonWrong;
                        GameObject.Find("Valideaza").GetComponent<Button>().interactable = false;
                    }
                    // The wrong path also sets gameCompleted, so this exercise allows one attempt,
                    // unlike ExercitiuEcuatie.
                    gameCompleted = true;
                    btnInainte.gameObject.SetActive(true);

                    // The wrong-answer counter is updated and saved before the analytics event; no
                    // star is awarded.
                    GameControl.instance.data.ExercitiiGresite++;
                    GameControl.instance.Save();

                    AnalyticsEvent.Custom("exercise", new Dictionary<string, object>
                    {
                        {"type","bani"},
                        {"status", "error"},
                        {"result", totalAmount},
                        {"response", response},
                    });

                    // Picks a random clip name from GameConfig.RaspunsGresit, at an index from 0
                    // to Count - 1.
                    UtilityScripts.PlaySound(GameConfig.RaspunsGresit[new System.Random().Next(GameConfig.RaspunsGresit.Count)]);
                }
            }
        }
    }

    public void ResponseChanged()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
