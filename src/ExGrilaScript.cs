/*
 * Builds a multiple-choice question screen. Setup parses both question sets from JSON text in
 * GameConfig, picks one question at random for the current level, fills the "Intrebare" text and
 * up to five answer rows under "Raspunsuri", marks each row with a hidden V or X marker, wires
 * every button to ResponseClicked and shuffles the rows. A click locks all buttons and reveals the
 * marker under the clicked button. ShowCorrectEffect or ShowWrongEffect then updates and saves the
 * player's counters and sends an analytics event carrying the question text, and the "Inainte"
 * button is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class ExGrilaScript : MonoBehaviour
{
    Button btnInainte;
    /// <summary>
    /// Text of the chosen question, kept so both analytics events can report it.
    /// </summary>
    string question;

    void Start()
    {
        Setup();

    }

    void Setup()
    {
        // Both sets are parsed again on every Setup, overwriting the static GameConfig fields
        // before the level picks one of them.
        GameConfig.TestsGrilaSimplu = JsonUtility.FromJson<ExercitiiGrila>(GameConfig.TextsGrilaSimplu);
        GameConfig.TestsGrilaComplex = JsonUtility.FromJson<ExercitiiGrila>(GameConfig.TextsGrilaComplex);
        ExercitiiGrila currEx = GameControl.instance.data.Nivel == GameData.NivelType.Simplu
            ? GameConfig.TestsGrilaSimplu : GameConfig.TestsGrilaComplex;
        // UnityEngine.Random.value can return exactly 1, which would give an index equal to
        // Length; the check below clamps that case to the last question.
        int nrEx = (int)(UnityEngine.Random.value * currEx.tests.Length);
        if (nrEx == currEx.tests.Length)
        {
            nrEx = currEx.tests.Length - 1;
        }
        ExercitiuGrila exGr = currEx.tests[nrEx];
        GameObject gm_intrebare = GameObject.Find("Intrebare");
        if (gm_intrebare != null)
        {
            Text txt_intrebare = gm_intrebare.GetComponent<Text>();
            txt_intrebare.text = exGr.question;
            question = exGr.question;
        }
        GameObject gm_resp = GameObject.Find("Raspunsuri");
        if (gm_resp != null)
        {
            // GetChild throws for a missing index, so Raspunsuri needs at least five children.
            // Rows beyond the answer count are hidden: with three answers, rows 0 to 2 are shown
            // and rows 3 and 4 are hidden.
            for (int count = 0; count < 5; count++)
            {
                Transform child = gm_resp.transform.GetChild(count);
                if (count < exGr.answers.Length)
                {
                    child.gameObject.SetActive(true);

                    Text txtResp = child.gameObject.GetComponent<Text>();
                    if (txtResp != null)
                    {
                        txtResp.text = exGr.answers[count].answer;
                    }

                    // The marker is the first child of the row's first child. Its name is
                    // rewritten to Corect or Gresit so ResponseClicked can later find it by name.
                    if (child.childCount > 0)
                    {
                        Transform child2 = child.GetChild(0);
                        if (child2 != null && child2.childCount > 0)
                        {
                            Transform child3 = child2.GetChild(0);
                            if (exGr.answers[count].correct)
                            {
                                child3.name = "Corect";
                                child3.GetComponent<Text>().text = "V";
                                child3.GetComponent<Text>().color = new Color(0, 0.75f, 0);
                            }
                            else
                            {
                                child3.name = "Gresit";
                                child3.GetComponent<Text>().text = "X";
                                child3.GetComponent<Text>().color = new Color(0.75f, 0, 0);
                            }
                        }
                    }
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
        }

        GameObject gm_grila = GameObject.Find("Grila");
        if (gm_grila != null)
        {
            VerticalLayoutGroup verticalLayoutGroup = gm_grila.GetComponent<VerticalLayoutGroup>();
            // Forces a layout pass now, so the rows are measured with their new texts.
            Canvas.ForceUpdateCanvases();
            verticalLayoutGroup.SetLayoutVertical();
        }

        if (gm_resp != null)
        {
            // GetComponentsInChildren skips inactive objects by default, so hidden rows get no
            // listener. The markers found here stay hidden until a click reveals one.
            Transform[] childrens = gm_resp.GetComponentsInChildren<Transform>();
            foreach (Transform ch in childrens)
            {
                if (ch.gameObject.name == "Gresit" || ch.gameObject.name == "Corect")
                {
                    ch.gameObject.SetActive(false);
                }
                else if (ch.gameObject.name == "Button")
                {
                    Button btn = ch.GetComponent<Button>();
                    if (btn != null)
                    {
                        // btn is declared inside the loop body, so each delegate captures its own
                        // button.
                        btn.onClick.AddListener(delegate { ResponseClicked(btn); });
                    }
                }
            }

            Transform trRaspunsuri = gm_resp.transform;
            // This is a float in [3, 9]. The loop runs while nrStep is below it, so 3.0 gives
            // three moves and 4.2 gives five. Each move takes a random row and puts it at a random
            // sibling index.
            float nrSteps = 3 + UnityEngine.Random.value * 6;

            for (int nrStep = 0; nrStep < nrSteps; nrStep++)
            {
                int from = (int)(UnityEngine.Random.value * trRaspunsuri.childCount);
                int to = (int)(UnityEngine.Random.value * trRaspunsuri.childCount);
                Transform step = trRaspunsuri.GetChild(from);
                step.SetSiblingIndex(to);
            }
            // Counts active rows in their shuffled order. Every shown row except the last gets ';'
            // and the last gets '.', so with three answers the texts end ';', ';', '.'.
            int nrRespGoodAdded = 0;
            for (int child = 0; child < trRaspunsuri.childCount; child++)
            {
                Transform tr = trRaspunsuri.GetChild(child);

                if (tr.gameObject.activeSelf)
                {
                    Text txt = tr.GetComponent<Text>();
                    if (nrRespGoodAdded < exGr.answers.Length - 1)
                    {
                        txt.text = txt.text + ';';
                    }
                    else
                    {
                        txt.text = txt.text + '.';
                    }
                    nrRespGoodAdded++;
                }
            }

        }
        btnInainte = GameObject.Find("Inainte").GetComponent<Button>();
        btnInainte.gameObject.SetActive(false);
        UtilityScripts.PlaySound("27 rezolva corect");
    }
    private void ResponseClicked(Button button)
    {
        // Buttons are locked first so only one answer counts per question.
        DisableButtons();
        // Transform.Find searches direct children and also finds inactive ones, so the hidden
        // marker is located by the name Setup gave it.
        Transform child = button.transform.Find("Corect");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UtilityScripts.PlaySound("28 bravo");
            ShowCorrectEffect();
        }
        else
        {
            Transform child2 = button.transform.Find("Gresit");
            if (child2 != null)
            {
                child2.gameObject.SetActive(true);
                ShowWrongEffect();
            }
            // System.Random.Next(Count) returns an index from 0 to Count - 1, picking one clip
            // name from the list.
            UtilityScripts.PlaySound(GameConfig.RaspunsGresit[new System.Random().Next(GameConfig.RaspunsGresit.Count)]);
        }
        btnInainte.gameObject.SetActive(true);
    }

    private void DisableButtons()
    {
        GameObject gm_resp = GameObject.Find("Raspunsuri");
        if (gm_resp != null)
        {
            Transform[] childrens = gm_resp.GetComponentsInChildren<Transform>();
            foreach (Transform ch in childrens)
            {
                if (ch.gameObject.name == "Button")
                {
                    Button btn = ch.GetComponent<Button>();
                    if (btn != null)
                    {
                        btn.interactable = false;
                    }
                }
            }
        }
    }

    void ShowCorrectEffect()
    {
        // Adds one correct exercise and one star, then saves before the analytics event is sent.
        GameControl.instance.data.ExercitiiCorecte++;
        GameControl.instance.data.Stele += 1;
        GameControl.instance.Save();
        AnalyticsEvent.Custom("exercise", new Dictionary<string, object>
        {
            {"type","ecuatie"},
            {"status", "correct"},
            {"question", question},
        });
    }

    void ShowWrongEffect()
    {
        // Only the wrong-answer counter changes; no star is taken away.
        GameControl.instance.data.ExercitiiGresite++;
        GameControl.instance.Save();
        AnalyticsEvent.Custom("exercise", new Dictionary<string, object>
        {
            {"type","ecuatie"},
            {"status", "error"},
            {"question", question},
        });
    }
}
