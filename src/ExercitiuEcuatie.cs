/*
 * Runs a single arithmetic exercise. Start builds a random addition or subtraction, plus
 * multiplication and division outside easy mode, whose answer is a whole number. It shows the
 * formula as text such as "4*3=", clears the input field and listens for changes. On-screen keys
 * call PressButton, which edits a text buffer under digit, dot and length rules and copies it into
 * the input field; any change re-enables the Valideaza button through ResponseValueChanged.
 * ValidateResponse compares the parsed entry with result, updates and saves the player's counters,
 * sends an analytics event and shows "Inainte". Only a correct answer sets gameCompleted, which
 * locks the keypad.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
public class ExercitiuEcuatie : MonoBehaviour
{
    public Sprite validateButtonPlay;
    public Sprite validateButtonCorrect;
    public Sprite validateButtonWrong;
    string formula;
    /// <summary>
    /// Operands and expected answer of the generated formula; ValidateResponse compares the typed
    /// value with result.
    /// </summary>
    int n1, n2, result;
    Button btnInainte;
    /// <summary>
    /// Set only after a correct answer; PressButton ignores every key once it is true.
    /// </summary>
    bool gameCompleted;
    /// <summary>
    /// Keypad buffer that PressButton edits and mirrors into the input field.
    /// </summary>
    string sumaText;

    /// <summary>
    /// Lists every divisor of num by trial division, from 1 (or from 2 when includeMargins is
    /// false) up to num itself. For 12 it returns 2, 3, 4, 6, 12, or 1, 2, 3, 4, 6, 12 with
    /// includeMargins. For 0 or 1 without margins, the list is empty.
    /// </summary>
    private List<int> GetDivisors(int num, bool includeMargins = false)
    {
        List<int> divisors = new List<int>();
        int i = includeMargins ? 1 : 2;
        while (i <= num)
        {
            if (num % i == 0)
            {
                divisors.Add(i);
            }
            ++i;
        }
        return divisors;
    }

    void Start()
    {
        gameCompleted = false;
        sumaText = string.Empty;

        System.Random rnd = new System.Random();

        n1 = 0;
        n2 = 0;
        string operatie = string.Empty;
        result = 0;

        // Easy mode picks only case 0 or 1; otherwise any of the four cases can come up.
        switch (rnd.Next() % (UtilityScripts.IsEasy() ? 2 : 4))
        {
            case 0:
                {
                    // Picks the sum first, then splits it: result 9 and n1 4 give n2 5.
                    // System.Random.Next(0) returns 0, so a zero sum yields 0+0.
                    result = rnd.Next(UtilityScripts.IsEasy() ? GameConfig.ExercitiuEcuatieSimpluLimitaSuma : GameConfig.ExercitiuEcuatieComplexLimitaSuma);
                    n1 = rnd.Next(result);
                    n2 = result - n1;
                    operatie = "+";
                    break;
                }
            case 1:
                {
                    n1 = rnd.Next(UtilityScripts.IsEasy() ? GameConfig.ExercitiuEcuatieSimpluLimitaDiferenta : GameConfig.ExercitiuEcuatieComplexLimitaDiferenta);
                    // n2 stays below n1, so the difference is never negative: n1 7 and n2 3 give
                    // 4.
                    n2 = rnd.Next(n1);
                    result = n1 - n2;
                    operatie = "-";
                    break;
                }
            case 2:
                {
                    List<int> divisible = new List<int>();
                    
                    // Results below 2 have no divisors when margins are excluded, so a new result
                    // is drawn until the list is non-empty.
                    while (divisible.Count == 0)
                    {
                        // Draws a value from 1 to ExercitiuEcuatieComplexLimitaInmultire - 1.
                        result = rnd.Next(GameConfig.ExercitiuEcuatieComplexLimitaInmultire - 1) + 1;
                        divisible = GetDivisors(result, false);
                    };

                    // n1 is a divisor, so n2 divides exactly: result 12 and n1 4 give n2 3, and
                    // picking result itself gives n2 1.
                    n1 = divisible[rnd.Next(divisible.Count)];
                    n2 = result / n1;
                    operatie = "*";
                    break;
                }
            case 3:
                {
                    n1 = rnd.Next(GameConfig.ExercitiuEcuatieComplexLimitaImpartire - 1) + 1;
                    // The divisors include 1 and n1 itself, so the division is always exact: n1 12
                    // and n2 3 give result 4.
                    List<int> divisors = GetDivisors(n1, true);
                    n2 = divisors[rnd.Next(divisors.Count)];
                    result = n1 / n2;
                    operatie = "/";
                    break;
                }
        }

        StringBuilder formulaBuilder = new StringBuilder();
        formulaBuilder.Append(n1);
        formulaBuilder.Append(operatie);
        formulaBuilder.Append(n2);
        formulaBuilder.Append("=");
        formula = formulaBuilder.ToString();
        
        var inputText = GameObject.Find("Exercitiu").GetComponent<Text>();
        if (inputText != null)
        {
            inputText.text = formula;
        }

        var input = GameObject.Find("InputField").GetComponent<InputField>();
        if (input != null)
        {
            input.text = string.Empty;
        }
        input.onValueChanged.AddListener(delegate { ResponseValueChanged(); });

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
                        // A dot typed into an empty buffer becomes "0." so the text still parses.
                        if (sumaText.Length == 1)
                        {
                            sumaText = "0.";
                        }
                    }
                    break;
                }
            default:
                {
                    decimal curSuma = 0;
                    // The candidate text is parsed only to cap the value below 10000. If parsing
                    // fails, curSuma stays 0 and the check passes.
                    decimal.TryParse(sumaText + btn, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out curSuma);
                    if (curSuma < 10000)
                    {

                        int idx = sumaText.IndexOf(".");
                        // Blocks a third decimal digit. In "3.14" the dot is at 1, which equals
                        // Length - 3, so no digit is added; "3.1" still accepts one more.
                        if ((idx != -1 && idx != sumaText.Length - 3) || idx == -1)
                        {
                            sumaText += btn;
                        }
                    }
                    break;
                }
        }

        // Setting the input text raises its onValueChanged event, which calls ResponseValueChanged
        // and re-enables Valideaza.
        var inputText = GameObject.Find("InputField").GetComponent<InputField>();
        if (inputText != null)
        {
            inputText.text = sumaText;
        }
    }

    public void ResponseValueChanged()
    {
        Image pnlResult = GameObject.Find("Valideaza").GetComponent<Image>();
        if (pnlResult != null)
        {
            // Restores the play sprite and makes Valideaza clickable again after a previous
            // validation disabled it.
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
                // A decimal is compared with the int result, so "12.00" counts as 12.
                if (response == result)
                {
                    // The correct path freezes the field and sets gameCompleted, so the exercise
                    // stays solved.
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

                    gameCompleted = true;

                    AnalyticsEvent.Custom("exercise", new Dictionary<string, object>
                    {
                        {"type","ecuatie"},
                        {"status", "correct"},
                        {"n1", n1},
                        {"n2", n2},
                        {"result", result},
                        {"response", response},
                    });

                    UtilityScripts.PlaySound("28 bravo");
                }
                else
                {
                    // A wrong answer disables Valideaza but leaves gameCompleted false. The next
                    // key press changes the field, and ResponseValueChanged lets the player
                    // validate again.
                    Image pnlResult = GameObject.Find("Valideaza").GetComponent<Image>();
                    if (pnlResult != null)
                    {
                        pnlResult.sprite = validateButtonWrong;
                        GameObject.Find("Valideaza").GetComponent<Button>().interactable = false;
                    }

                    GameControl.instance.data.ExercitiiGresite++;
                    GameControl.instance.Save();

                    AnalyticsEvent.Custom("exercise", new Dictionary<string, object>
                    {
                        {"type","ecuatie"},
                        {"status", "error"},
                        {"n1", n1},
                        {"n2", n2},
                        {"result", result},
                        {"response", response},
                    });
                    
                    UtilityScripts.PlaySound(GameConfig.RaspunsGresit[new System.Random().Next(GameConfig.RaspunsGresit.Count)]);
                }
                // Shown after either outcome.
                btnInainte.gameObject.SetActive(true);
            }
        }
    }

    public void ResponseChanged()
    {
    }
}
