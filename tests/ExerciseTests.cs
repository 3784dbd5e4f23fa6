/*
 * Drives the three exercise scenes, Grila (multiple choice), Ecuatie (arithmetic) and Bani
 * (banknotes and coins), and checks scoring, feedback and the way back. Solution reads the
 * expected answer off the screen. Type enters a number as keypad clicks. Answer gives a right or
 * wrong reply and checks the marker, button states, counters and sounds. The tests call these in
 * loops until every scene and outcome, or every operator, has been seen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExerciseTests
{
    /// <summary>
    /// Each character of the invariant-culture text becomes one click, so 12.5 sends clicks on 1,
    /// 2, . and 5 whatever the current culture.
    /// </summary>
    static void Type(Play play, decimal answer)
    {
        play.Do(answer.ToString(CultureInfo.InvariantCulture).Select(c => "click " + c).ToArray());
    }

    /// <summary>The answer of the exercise on screen, as the player reads it.</summary>
    static decimal Solution()
    {
        if (Play.Scene == "Ecuatie")
        {
            Match m = Regex.Match(Play.Text("Exercitiu"), @"^(\d+)([-+*/])(\d+)=$");
            Assert.True(m.Success);
            int a = int.Parse(m.Groups[1].Value), b = int.Parse(m.Groups[3].Value);
            // Division is done on int, so the expected answer is the truncated quotient; the
            // Complex loop in Job26 checks that divisions come out exact.
            return m.Groups[2].Value == "+" ? a + b : m.Groups[2].Value == "-" ? a - b : m.Groups[2].Value == "*" ? a * b : a / b;
        }
        // The active note and coin images are summed by sprite name. A note counts the digits
        // after its first eight characters as lei; a coin counts those after its first three as
        // hundredths.
        decimal total = new[] { "bancnota1", "bancnota2", "bancnota3", "bancnota4", "moneda1", "moneda2", "moneda3", "moneda4" }
            .Where(Play.Active).Select(n => Play.Image(n).sprite.name)
            .Sum(s => s.StartsWith("bancnota") ? decimal.Parse(s.Substring(8)) : decimal.Parse(s.Substring(3)) / 100);
        // A total under one leu is answered in hundredths, so 0.35 becomes 35.
        return total < 1 ? total * 100 : total;
    }

    /// <summary>Answers the exercise on screen, rightly or not, and checks what it counts and shows.</summary>
    static void Answer(Play play, bool right)
    {
        // The counters are read before answering so that the change can be checked at the end.
        int stars = Play.Data.Stele, correct = Play.Data.ExercitiiCorecte, wrong = Play.Data.ExercitiiGresite;
        List<string> heard;
        if (Play.Scene == "Grila")
        {
            ExercitiuGrila question = GameConfig.TestsGrilaSimplu.tests.First(t => t.question == Play.Text("Intrebare"));
            // Only active rows count. Each answer but the last ends in a semicolon and the last in
            // a period, and these are stripped to match the answer text.
            Transform[] rows = Play.Obj("Raspunsuri").transform.Cast<Transform>().Where(r => r.gameObject.activeSelf).ToArray();
            Assert.Equal(question.answers.Length, rows.Length);
            Assert.All(rows.Take(rows.Length - 1), r => Assert.EndsWith(";", r.GetComponent<Text>().text));
            Assert.EndsWith(".", rows.Last().GetComponent<Text>().text);
            string text = question.answers.First(a => a.correct == right).answer;
            Transform row = rows.First(r => r.GetComponent<Text>().text.TrimEnd(';', '.') == text);
            heard = play.Do("click " + row.name + "/Button", "wait 1");
            // The marker sits two levels below the row: V in green for right, X in red for wrong.
            // Every row's button is locked afterwards.
            Text marker = row.GetChild(0).GetChild(0).GetComponent<Text>();
            Assert.True(marker.gameObject.activeSelf);
            Assert.Equal(right ? ("V", new Color(0, 0.75f, 0)) : ("X", new Color(0.75f, 0, 0)), (marker.text, marker.color));
            Assert.All(rows, r => Assert.False(r.GetChild(0).GetComponent<Button>().interactable));
        }
        else
        {
            decimal solution = Solution();
            // A wrong answer is the solution plus one.
            Type(play, right ? solution : solution + 1);
            heard = play.Do("click Valideaza", "wait 1");
            Assert.Equal(right ? "Btn Valideaza Corect" : "Btn Valideaza Gresit", Play.Image("Valideaza").sprite.name);
            Assert.False(Play.Obj("Valideaza").GetComponent<Button>().interactable);
            // One delete shows whether the keypad still edits the field. That is expected only
            // after a wrong Ecuatie answer, which also leaves Valideaza clickable.
            string typed = Play.Obj("InputField").GetComponent<InputField>().text;
            play.Do("click del");
            bool keysWork = Play.Obj("InputField").GetComponent<InputField>().text != typed;
            Assert.Equal(!right && Play.Scene == "Ecuatie", keysWork);
            Assert.Equal(keysWork, Play.Obj("Valideaza").GetComponent<Button>().interactable);
        }
        // A right answer adds one star and one correct exercise; a wrong one adds one wrong
        // exercise and plays one of the GameConfig.RaspunsGresit clips.
        Assert.Equal((stars + (right ? 1 : 0), correct + (right ? 1 : 0), wrong + (right ? 0 : 1)), (Play.Data.Stele, Play.Data.ExercitiiCorecte, Play.Data.ExercitiiGresite));
        if (right)
            Assert.Contains("sound: 28 bravo (volume 1)", heard);
        else
            Assert.Contains(heard, l => GameConfig.RaspunsGresit.Any(r => l.StartsWith("sound: " + r)));
        Assert.True(Play.Active("Inainte"));
    }

    [Fact]
    public void Job26_ExercisesFromTheHud()
    {
        var play = Play.Begin();
        play.Do("click Button Continue");
        var done = new HashSet<string>();
        // Up to 200 rounds gather six outcomes, a wrong then a right answer per scene. HashSet.Add
        // returns false on a scene's second visit, which makes that answer right; later visits go
        // straight back to Harta.
        for (int round = 0; round < 200 && done.Count < 6; round++)
        {
            var heard = play.Do("click BtnExercitii", "wait 1");
            string scene = Play.Scene;
            Assert.Contains(scene, new[] { "Grila", "Ecuatie", "Bani" });
            Assert.Contains("sound: 27 rezolva corect (volume 1)", heard);
            Assert.False(Play.Active("Inainte"));
            if (scene == "Ecuatie")
                Assert.Matches(new Regex(@"^([12]?\d)[+-]([12]?\d)=$"), Play.Text("Exercitiu"));
            if (scene == "Bani" && Play.Active("bancnota1"))
                Assert.Equal(2, new[] { "bancnota1", "bancnota2", "bancnota3", "bancnota4" }.Count(Play.Active));
            if (done.Contains(scene + " right"))
            {
                play.Do("scene Harta");
                continue;
            }
            bool right = !done.Add(scene + " wrong");
            if (right)
                done.Add(scene + " right");
            Answer(play, right);
            play.Do("click Inainte");
            Assert.Equal("Harta", Play.Scene);
        }
        Assert.Equal(6, done.Count);
        // After three BtnExercitii clicks in a row an exercise is still answerable; Inainte
        // returns to Harta, or to Banca when started from the bank.
        play.Do("click BtnExercitii", "click BtnExercitii", "click BtnExercitii");
        Answer(play, true);
        play.Do("click Inainte");
        Assert.Equal("Harta", Play.Scene);
        play = Play.ToBank();
        play.Do("click BtnExercitii", "click BtnExercitii");
        Answer(play, false);
        play.Do("click Inainte");
        Assert.Equal("Banca", Play.Scene);

        play = Play.Begin("Fata", "Complex");
        var operations = new HashSet<string>();
        // Complex equations are drawn until all four operators have appeared.
        for (int round = 0; round < 200 && operations.Count < 4; round++)
        {
            play.Do("scene Ecuatie");
            Match m = Regex.Match(Play.Text("Exercitiu"), @"^(\d+)([-+*/])(\d+)=$");
            operations.Add(m.Groups[2].Value);
            if (m.Groups[2].Value == "/")
                Assert.Equal(0, int.Parse(m.Groups[1].Value) % int.Parse(m.Groups[3].Value));
        }
        Assert.Equal(4, operations.Count);
        Answer(play, true);
        // Up to 500 money scenes are drawn until one has a fractional answer, which is then
        // answered under ro-RO.
        for (int round = 0; round < 500 && !(Play.Scene == "Bani" && Solution() % 1 != 0); round++)
            play.Do("scene Bani");
        Play.InCulture("ro-RO", () => Answer(play, true));
    }

    [Fact]
    public void Job27_TenStarsBecomeTenLei()
    {
        var play = Play.ToBank();
        // Nine stars plus one right answer reach ten, which are traded for 10 lei. Bani becomes 50
        // + 10 = 60, the stars go back to 0 and the record notes stelute 10; the sum survives a
        // restart.
        Play.Data.Stele = 9;
        play.Do("scene Ecuatie");
        Type(play, Solution());
        var heard = play.Do("click Valideaza", "wait 1");
        Assert.Contains("sound: 43 dupa fapta (volume 1)", heard);
        Assert.False(Play.Active("Bancnota10"));
        Assert.Equal(60, Play.Data.Bani);
        Assert.Equal(0, Play.Data.Stele);
        Assert.Equal("0/10", Play.Text("Numar Stele"));
        Assert.Equal(10, Play.Account().currentRecord.stelute);
        play.Restart();
        Assert.Equal(60, Play.Data.Bani);
    }
}
