/*
 * Walks the workshop chain through the Play helper. Helpers stack up play states, each building on
 * the last. Supplied buys the stock. AtModels pays the rent and buys the sewing machine.
 * AtMaterials picks a model, AtTemplate picks a material, and AtPuzzle traces the outline.
 * AtPricing solves the puzzle and places one accessory. Each test starts from one of these states
 * and checks one stage. The stages are rent and tools, then model stock, material choice, template
 * tracing, the puzzle, accessories, and pricing with the sale.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorkshopTests
{
    /// <summary>
    /// Turns a world position into the "x y" screen pixels that mouse and drag commands take.
    /// </summary>
    static string At(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        // The invariant culture keeps a point as decimal separator, so a comma culture cannot
        // split one number into two.
        return string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.x, p.y);
    }

    /// <summary>
    /// Buys units of the shop item through the whole flow: choose, raise the quantity, confirm,
    /// swipe the card and book.
    /// </summary>
    static void Buy(Play play, int item, int units)
    {
        play.Do("click Cumpara " + item);
        play.Do(Enumerable.Repeat("click Button Up", units).Concat(new[] { "click Button OK", "drag Card 300 384", "click NextButton" }).ToArray());
    }

    /// <summary>From the start to the map with a dress's supplies and one accessory bought.</summary>
    static Play Supplied(string character = "Fata")
    {
        var play = Play.Funded(character);
        play.Do("click Magazin");
        // Three of the first item and two of the second match the 3 and 2 the dress needs, and one
        // accessory is bought.
        Buy(play, 1, 3);
        Buy(play, 2, 2);
        Buy(play, 3, 1);
        play.Do("click Inapoi");
        return play;
    }

    static Play AtModels()
    {
        var play = Supplied();
        // The first SweingMachine click buys the machine and shows a message, and the second,
        // after closing it, opens model choice.
        play.Do("click Atelier", "click Button Continue", "click SweingMachine", "click Button Continue", "click SweingMachine");
        Assert.Equal("Alege Model", Play.Scene);
        return play;
    }

    static Play AtMaterials()
    {
        var play = AtModels();
        play.Do("click Model1", "click Inainte");
        return play;
    }

    static Play AtTemplate()
    {
        var play = AtMaterials();
        play.Do("click Material 2", "click Inainte");
        return play;
    }

    /// <summary>
    /// Hovers over each outline point in its child order, which completes the tracing.
    /// </summary>
    static void Trace(Play play)
    {
        foreach (Transform point in Play.Obj("Contur").transform)
            play.Do("mouse " + At(point.position));
    }

    static Play AtPuzzle()
    {
        var play = AtTemplate();
        Trace(play);
        play.Do("click Buton Inainte");
        Assert.Equal("Puzzle", Play.Scene);
        return play;
    }

    static void Solve(Play play)
    {
        // Drops each part on its posFinal, with the list copied before the drags start.
        foreach (PuzzlePart part in Play.Obj("Model").GetComponent<ModelPuzzle>().parts.ToList())
            play.Do("drag " + part.gameObject.name + " " + At(part.posFinal));
    }

    static Play AtPricing()
    {
        var play = AtPuzzle();
        Solve(play);
        // The accessory copy is dropped at screen point 600 400 before pricing.
        play.Do("click Inainte", "drag Accesoriu 1 600 400", "click Inainte");
        Assert.Equal("Stabilire Pret", Play.Scene);
        return play;
    }

    [Fact]
    public void Job19_WorkshopRentToolsAndSales()
    {
        var play = Supplied();
        play.Do("click Atelier");
        // Entering the workshop asks for the 4 Lei rent.
        Assert.Equal("Trebuie achitatǎ chiria spațiului 4,00 lei", Play.Text("Message"));
        // The sewing machine is drawn black until it is bought.
        Assert.Equal(Color.black, Play.Image("SweingMachine").color);
        Assert.Contains("sound: 06 pentru a crea un produs nou (volume 1)", play.Do("click Button Continue", "wait 1"));
        // After the rent the balance is 179. The next click charges 4 more for the machine, booked
        // as curatenie, leaving 175.
        Assert.Equal(179, Play.Data.Bani);
        Assert.Equal(4, Play.Account().currentRecord.chirie);
        Assert.True(Play.Data.isRentPaid);
        play.Do("click SweingMachine");
        Assert.Equal(175, Play.Data.Bani);
        Assert.Equal(4, Play.Account().currentRecord.curatenie);
        Assert.Equal(GameConfig.SewingMachineBuyingText, Play.Text("Message"));
        Assert.Equal(Color.white, Play.Image("SweingMachine").color);

        // Sales are totalled per model and currency: 32 + 20 = 52 Lei for dresses, and 8 EUR
        // apart.
        Play.Data.ProductsSold.Add(new Thing { Model = "Rochie", price = 32 });
        Play.Data.ProductsSold.Add(new Thing { Model = "Rochie", price = 20 });
        Play.Data.ProductsSold.Add(new Thing { Model = "Pantalon", price = 8, isRON = false });
        play.Do("scene Atelier");
        Assert.Equal("52,00", Play.Text("TotalModel1Valoare"));
        Assert.Equal("52,00 Lei", Play.Text("TotalText"));
        Assert.Equal("8,00", Play.Text("TotalModel3ValoareEUR"));
        Assert.Equal("8,00 EUR", Play.Text("TotalTextEUR"));
        play.Do("click SweingMachine");
        // With the machine already bought, a click goes straight to model choice.
        Assert.Equal("Scenes/Fata/Atelier/Alege Model", UnityEngine.SceneManagement.SceneManager.GetActiveScene().path);

        // The boy uses ToolSet instead of the sewing machine, with the same buy-then-enter steps.
        play = Supplied("Baiat");
        play.Do("click Atelier", "click Button Continue", "click ToolSet");
        Assert.Equal(GameConfig.ToolSetBuyingText, Play.Text("Message"));
        Assert.True(Play.Data.isToolSetBought);
        play.Do("click Button Continue", "click ToolSet");
        Assert.Equal("Scenes/Baiat/Atelier/Alege Model", UnityEngine.SceneManagement.SceneManager.GetActiveScene().path);

        // Begin opens no account. With 3 Lei against a 4 Lei rent, the message refuses and
        // Continue returns to the map with the money unchanged.
        play = Play.Begin();
        Play.Data.Bani = 3;
        play.Do("click Button Continue", "scene Atelier");
        Assert.Equal("Nu ai suficienti bani pentru a plati chiria. Ai nevoie de 4 lei", Play.Text("Message"));
        play.Do("click Button Continue");
        Assert.Equal("Harta", Play.Scene);
        Assert.Equal(3, Play.Data.Bani);

        // With 6 Lei the rent leaves 2, which is too little for the 4 Lei machine, so it stays
        // unbought.
        Play.Data.Bani = 6;
        play.Do("scene Atelier", "click Button Continue", "click SweingMachine");
        Assert.Equal((2m, false), (Play.Data.Bani, Play.Data.isSewingMachineBought));
        play = Play.Begin("Baiat");
        Play.Data.Bani = 6;
        play.Do("click Button Continue", "scene Scenes/Baiat/Atelier/Atelier", "click Button Continue", "click ToolSet");
        Assert.Equal((2m, false), (Play.Data.Bani, Play.Data.isToolSetBought));
    }

    [Fact]
    public void Job20_ChooseTheModel()
    {
        var play = AtModels();
        // The dress needs 3 of the first supply, and it is shown in the available colour while
        // stock covers it.
        Assert.Equal("3", Play.Text("Model1Consumabil1Valoare"));
        Assert.Equal(GameConfig.NecesarConsumabilColorDisponibil, Play.Obj("Model1Consumabil1Valoare").GetComponent<Text>().color);
        // With only 2 in stock, a reloaded scene marks the first supply as unavailable but not the
        // second.
        Play.Data.TotalConsumabil[0] = 2;
        play.Do("scene Alege Model");
        Assert.Equal(GameConfig.NecesarConsumabilColorIndisponibil, Play.Obj("Model1Consumabil1Valoare").GetComponent<Text>().color);
        Assert.Equal(GameConfig.NecesarConsumabilColorDisponibil, Play.Obj("Model1Consumabil2Valoare").GetComponent<Text>().color);
        play.Do("click Model1");
        Assert.Equal("Girl Material", Play.Image("Model1").material.name);
        Assert.Equal("Default UI Material", Play.Image("Model2").material.name);
        Assert.Contains("sound: 12 nu ai suficient stoc (volume 1)", play.Do("click Inainte", "wait 1"));
        // Moving on is refused, and the message names the missing quantity: 3 needed − 2 held = 1.
        Assert.Equal("Pentru Rochie \r\nmai ai nevoie de\r\n1 x Stofă", Play.Text("Message"));
        Assert.Equal("Alege Model", Play.Scene);

        Play.Data.TotalConsumabil[0] = 3;
        play.Do("click Button Continue", "click Model1", "click Inainte");
        Assert.Equal("Alege Material", Play.Scene);
        Thing thing = Play.Data.CurrentThing;
        Assert.Equal(("Rochie", 3, 2), (thing.Model, thing.nrConsumabil1, thing.nrConsumabil2));
        // Choosing the model takes its 3 and 2 units from stock, which leaves 0 of each.
        Assert.Equal(new[] { 0, 0 }, Play.Data.TotalConsumabil);
    }

    [Fact]
    public void Job21_ChooseTheMaterial()
    {
        var play = AtMaterials();
        Assert.Equal("rochie-material-3", Play.Image("Material 3").sprite.name);
        play.Do("click Material 2");
        Assert.True(Play.Image("Material 2 Outline").enabled);
        // Only the clicked material is outlined, and a later click moves the outline.
        Assert.False(Play.Image("Material 1 Outline").enabled || Play.Image("Material 3 Outline").enabled);
        play.Do("click Material 3");
        Assert.False(Play.Image("Material 2 Outline").enabled);
        play.Do("click Inainte");
        // The last material chosen is stored on the current thing before the dress template scene
        // loads.
        Assert.Equal("Material 3", Play.Data.CurrentThing.Material);
        Assert.Equal("Scenes/Fata/Atelier/Rochie/Sablon", UnityEngine.SceneManagement.SceneManager.GetActiveScene().path);
    }

    [Fact]
    public void Job22_CutTheTemplate()
    {
        var play = AtTemplate();
        // Moving on stays disabled until the outline is traced.
        Assert.False(Play.Obj("Buton Inainte").GetComponent<Button>().interactable);
        Transform[] points = Play.Obj("Contur").transform.Cast<Transform>().ToArray();
        // Among the first four points the active and inactive ones alternate, and every point
        // starts faint at alpha 0.3.
        Assert.Equal(new[] { false, true, false, true }, points.Take(4).Select(p => p.gameObject.activeSelf));
        Assert.All(points, p => Assert.Equal(0.3f, p.GetComponent<Image>().color.a));
        // Hovering over a point shows it in full white and leaves the material image on.
        play.Do("mouse " + At(points[0].position));
        Assert.True(points[0].gameObject.activeSelf);
        Assert.Equal(Color.white, points[0].GetComponent<Image>().color);
        Assert.True(Play.Image("Material").enabled);
        Trace(play);
        // Tracing every point hides the material image, and moving on is then allowed.
        Assert.False(Play.Image("Material").enabled);
        play.Do("click Buton Inainte");
        Assert.Equal("Puzzle", Play.Scene);
    }

    [Fact]
    public void Job23_Puzzle()
    {
        var play = AtPuzzle();
        PuzzlePart[] parts = Play.Obj("Model").GetComponent<ModelPuzzle>().parts;
        Assert.Equal("rochie-2-p-1", Play.Image("part-1").overrideSprite.name);
        // The parts start stacked in one column at three heights.
        Assert.Single(parts.Select(p => p.transform.position.x).Distinct());
        Assert.Equal(3, parts.Select(p => p.transform.position.y).Distinct().Count());
        Assert.False(Play.Active("Inainte"));
        // A drop 1 unit off the target does not place the part.
        play.Do("drag part-2 " + At(parts[1].posFinal + new Vector3(1, 0, 0)));
        Assert.False(parts[1].placed);
        Assert.NotNull(Play.Obj("part-2").GetComponent<DragAndDrop>());
        // A drop 0.3 units off snaps the part to its target and removes DragAndDrop, so it can no
        // longer be dragged.
        play.Do("drag part-2 " + At(parts[1].posFinal + new Vector3(0.3f, 0, 0)));
        Assert.True(parts[1].placed);
        Assert.Equal(parts[1].posFinal.x, parts[1].transform.position.x);
        Assert.Null(Play.Obj("part-2").GetComponent<DragAndDrop>());
        // Inainte appears only after all parts are placed.
        Assert.False(Play.Active("Inainte"));
        Solve(play);
        play.Do("click Inainte");
        Assert.Equal("Accesorii", Play.Scene);
    }

    [Fact]
    public void Job24_Accessories()
    {
        var play = AtPuzzle();
        Solve(play);
        play.Do("click Inainte");
        Assert.Equal("rochie-2", Play.Image("Shape").overrideSprite.name);
        // The shape is dressed in the material chosen earlier.
        Assert.Equal("rochie-material-2", Play.Obj("Shape").transform.Find("part-1").GetComponent<Image>().overrideSprite.name);
        play.Do("drag Accesoriu 1 600 400");
        Transform copy = Play.Obj("Elemente").transform.GetChild(0);
        // The accessory copy lands at the screen point it was dropped on, and its name and world
        // position are kept on the current thing.
        Assert.Equal("600 400", At(copy.position));
        Accesoriu accessory = Play.Data.CurrentThing.Accessories.Single();
        Assert.Equal(("Accesoriu 1(Clone)", copy.position.x, copy.position.y), (accessory.Name, accessory.PositionX, accessory.PositionY));
        Assert.Equal(1, Play.Data.CurrentThing.nrAccesorii);
        // Placing the one bought accessory uses it up, so the stock shows 0.
        Assert.Equal(0, Play.Data.TotalAccesorii);
        Assert.Equal("0", Play.Text("TotalAccesoriiValoare"));
        play.Do("drag Accesoriu 2 500 300");
        // With no stock left, a second drag adds no copy.
        Assert.Equal(1, Play.Obj("Elemente").transform.childCount);
        play.Do("click Inainte");
        Assert.Equal("Stabilire Pret", Play.Scene);
    }

    [Fact]
    public void Job25_PriceAndSell()
    {
        var play = AtPricing();
        // The costs add up to 16 + 1 + 3 + 5 + 2 = 27, the cost checked on the sale below.
        Assert.Equal(new[] { "16", "1", "3", "5", "2" }, new[] { "Materiale Cost", "Accesorii Cost", "Creatie Cost", "Salarii Cost", "Altele Cost" }.Select(Play.Text));
        Assert.False(Play.Active("SellEUR"));
        string[] prices = { Play.Text("Pret RON 1"), Play.Text("Pret RON 2") };
        Assert.Contains(string.Join(" ", prices), new[] { "32 Lei 65 Lei", "16 Lei 32 Lei" });
        // The two price buttons can appear in either order. The right price is 32 Lei, wherever it
        // sits.
        int right = prices[0] == "32 Lei" ? 1 : 2, wrong = 3 - right;
        var heard = play.Do("click Pret RON " + wrong + " Button", "wait 1");
        Assert.Contains("sound: power_2_a (volume 1)", heard);
        Assert.Equal("Btn Red", Play.Image("Pret RON " + wrong + " Button").sprite.name);
        heard = play.Do("click Buton Inainte", "wait 1");
        // Moving on after a wrong price plays a voice clip and sells nothing.
        Assert.Contains(heard, l => l.StartsWith("sound: p 21") || l.StartsWith("sound: p 01"));
        Assert.Equal("Stabilire Pret", Play.Scene);
        Assert.Empty(Play.Data.ProductsSold);

        Assert.Contains("sound: coin_1_a (volume 1)", play.Do("click Pret RON " + right + " Button", "wait 1"));
        Assert.Equal("Btn Green", Play.Image("Pret RON " + right + " Button").sprite.name);
        Assert.Equal("Btn Yellow", Play.Image("Pret RON " + wrong + " Button").sprite.name);
        heard = play.Do("click Buton Inainte");
        Thing sold = Play.Data.ProductsSold.Single();
        // Selling at 32 against a 27 cost gives a profit of 5 and counts the price as correct.
        Assert.Equal((27m, 32m, true, GameConfig.PriceLevel.CORRECT), (sold.cost, sold.price, sold.isRON, sold.priceLevel));
        // The 32 is added to the 175 left after rent and the machine: 207.
        Assert.Equal(207, Play.Data.Bani);
        Assert.Equal(32, Play.Account().currentRecord.produse);
        Assert.Null(Play.Data.CurrentThing);
        Assert.Equal("Ai facut profit de 5 Lei", Play.Text("Message"));
        // While the profit message is shown, other buttons are blocked by InteractionMask.
        Assert.Contains("covered by InteractionMask", play.Do("click BtnSettings").Last());
        heard = play.Do("wait 1");
        Assert.Contains("sound: 37 bravo (volume 1)", heard);
        Assert.Contains("sound: 42 in cont bani ai adunat (volume 1)", heard);
        play.Do("click Button Continue");
        Assert.Equal("Scenes/Fata/Atelier/Atelier", UnityEngine.SceneManagement.SceneManager.GetActiveScene().path);
        Assert.Equal("32,00", Play.Text("TotalModel1Valoare"));
    }
}
