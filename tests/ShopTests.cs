/*
 * Drives the shop through the Play helper. Item choice opens a quantity window, confirming moves
 * to the card-payment scene, and dragging the card enables the button that books the purchase. The
 * checks cover each character's shop layout, cancelling, the money cap on quantity, the booking
 * into stock, balance and the current account record, and leaving the payment without paying.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    [Fact]
    public void Job18_BuySuppliesAndPayByCard()
    {
        // The boy's shop shows the girl selling and the boy buying, with wood and nails as the
        // items.
        var play = Play.Funded("Baiat");
        play.Do("click Magazin");
        Assert.False(Play.Active("Fata Cumpara") || Play.Active("Baiat Vinde"));
        Assert.True(Play.Active("Fata Vinde") && Play.Active("Baiat Cumpara"));
        Assert.Equal("Lemn", Play.Text("Denumire1"));
        Assert.Equal("Cuie", Play.Text("DenumireStoc2"));

        play = Play.Funded();
        play.Do("click Magazin");
        Assert.False(Play.Active("Fata Vinde") || Play.Active("Baiat Cumpara"));
        // The wait lets the delayed voice clip play, so the returned log contains it.
        var heard = play.Do("click Cumpara 1", "wait 1");
        Assert.Contains("sound: 14 alege cantitatea (volume 1)", heard);
        Assert.Equal("Cumpara Stofă", Play.Text("Message"));
        Assert.Equal("accessory-1_g", Play.Image("Product").overrideSprite.texture.name);
        Assert.Equal("0", Play.Text("Quantity"));
        play.Do("click Button OK");
        Assert.True(Play.Active("BuySellWindow(Clone)"));
        // Up, Up, Down sets a quantity of 1, and Cancel closes the window without spending
        // anything.
        play.Do("click Button Up", "click Button Up", "click Button Down", "click Button Cancel");
        Assert.False(Play.Active("BuySellWindow(Clone)"));
        Assert.Equal(200, Play.Data.Bani);

        play.Do("click Cumpara 3");
        Assert.Equal("Cumpara Accesorii", Play.Text("Message"));
        // With only 3 in cash, four Up clicks stop at quantity 3, priced at 3 Lei.
        Play.Data.Bani = 3;
        play.Do("click Button Up", "click Button Up", "click Button Up", "click Button Up");
        Assert.Equal("3", Play.Text("Quantity"));
        Assert.Equal("3 Lei", Play.Text("Price"));
        // The money is restored before OK so the payment goes through.
        Play.Data.Bani = 200;
        play.Do("click Button OK");
        Assert.Equal("MagazinPOS", Play.Scene);
        Assert.False(Play.Active("NextButton"));
        Assert.Contains("sound: 15 trage cardul (volume 1)", play.Do("wait 1"));
        // Dragging the card to 300 384 counts as a swipe and reveals NextButton, while Inapoi is
        // hidden.
        Assert.Contains("sound: card swipe (at point)", play.Do("drag Card 300 384"));
        Assert.True(Play.Active("NextButton"));
        Assert.False(Play.Active("Inapoi"));
        // A second drag to 100 384 plays no swipe sound.
        Assert.DoesNotContain("sound: card swipe (at point)", play.Do("drag Card 100 384"));
        var booked = play.Do("click NextButton");
        Assert.Equal("Magazin", Play.Scene);
        Assert.Equal(3, Play.Data.TotalAccesorii);
        // The 3 Lei for three accessories is taken from the 200 and booked as materiale on the
        // current RON record.
        Assert.Equal(197, Play.Data.Bani);
        Account ron = Play.Account();
        Assert.Equal(3, ron.currentRecord.materiale);
        Assert.Equal(197, ron.currentRecord.soldFinal);
        Assert.Equal("3", Play.Text("TotalAccesoriiValoare"));
        Assert.Contains("particles: MoneyParticles", booked);

        // Leaving the payment scene with Inapoi buys nothing: the stock stays 0 and the balance
        // stays 197.
        play.Do("click Cumpara 2", "click Button Up", "click Button OK", "click Inapoi");
        Assert.Equal("Magazin", Play.Scene);
        Assert.Equal(0, Play.Data.TotalConsumabil[1]);
        Assert.Equal(197, Play.Data.Bani);
    }
}
