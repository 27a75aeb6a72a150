/*
 * Exercises the shop, team and storage through a Host from Play.NewGame by pressing named buttons
 * and reading panel contents with host.Names. Each test starts a fresh game and sets
 * Play.Player.coin directly before buying. It then checks the coins, the Pokemon, Stockage and
 * Boutique lists, and Play.Player's collections.
 */
using Xunit;

public class TeamTests
{
    [Fact]
    public void TheShopSellsOnlyForEnoughCoinsAndOnlyOnce()
    {
        Host host = Play.NewGame();
        Assert.True(host.Shows("Canvas/OngletBoutique/Boutique/Pikachu/Prix: 500 Poke"));
        Assert.True(host.Shows("Canvas/OngletBoutique/Boutique/Pikachu/Image: [Pikachu]"));
        Assert.True(host.Shows("Canvas/OngletBoutique/Boutique/Pikachu/Acheter [button]"));
        // With 600 coins, the 500 price shown above leaves exactly 100 after the purchase.
        Play.Player.coin = 600;
        host.Press("Pikachu/Acheter");
        Assert.Equal(100, Play.Player.coin);
        // The starter stays first and the purchase is appended after it.
        Assert.Equal(new[] { "Bulbizarre", "Pikachu" }, host.Names("Pokemon"));
        Assert.DoesNotContain("Pikachu", host.Names("Boutique"));

        // 100 coins is not enough for Abra, so the coins, the team count and the shop list must
        // all stay unchanged.
        host.Press("Abra/Acheter");
        Assert.Equal(100, Play.Player.coin);
        Assert.Equal(2, Play.Player.playerPokemon.Count);
        Assert.Contains("Abra", host.Names("Boutique"));
    }

    [Fact]
    public void ASelectedMemberTakesTheXpAndGoesToStorageAndBack()
    {
        Host host = Play.NewGame();
        // Exactly 500 coins is enough for the 500 price, so the check accepts equal coins.
        Play.Player.coin = 500;
        host.Press("Pikachu/Acheter");
        host.Press("Pikachu/Select");
        Assert.True(host.Shows("Canvas/OngletPokemon/Pokemon/Pikachu/Image: [Pikachu]"));
        Assert.True(host.Shows("Canvas/OngletPokemon/Pokemon/Bulbizarre/Image: [Bulbizarre] (94,94,94,255)"));
        PokemonScriptableObjectEnemy wild = Play.Enemy.pokemonObject;
        // One hp lets the single click end the fight, which the xp assertion below relies on.
        wild.hp = 1;
        host.Click();
        // The xp is read from Pikachu's card in TeamCards, so it must be the selected member that
        // gained xpGiven.
        Assert.Equal(wild.xpGiven, host.Assets.TeamCards["Pikachu"].GetComponent<IncrementPrefabsWithScriptableObject>().pokemon.xp);

        host.Press("Pikachu/Stocker");
        Assert.Equal(new[] { "Bulbizarre" }, host.Names("Pokemon"));
        Assert.Equal(new[] { "Pikachu" }, host.Names("Stockage"));
        // Returning from storage appends Pikachu after Bulbizarre again and empties Stockage.
        host.Press("Pikachu/Equipe");
        Assert.Equal(new[] { "Bulbizarre", "Pikachu" }, host.Names("Pokemon"));
        Assert.Empty(host.Names("Stockage"));
    }

    [Fact]
    public void TheLastTeamMemberStaysOnTheTeam()
    {
        Host host = Play.NewGame();
        // Storing the only member is refused, so nothing reaches storage.
        host.Press("Bulbizarre/Stocker");
        Assert.Equal(new[] { "Bulbizarre" }, host.Names("Pokemon"));
        Assert.Empty(Play.Player.storagePokemon);
    }

    [Fact]
    public void AFullTeamSendsPurchasesToStorageAndKeepsStoredOnesThere()
    {
        Host host = Play.NewGame();
        Play.Player.coin = 100000;
        // The starter plus these five purchases make a team of six.
        foreach (string name in new[] { "Salameche", "Carapuce", "Pikachu", "Abra", "Machoc" }) host.Press(name + "/Acheter");
        Assert.Equal(6, Play.Player.playerPokemon.Count);
        // 1999 is one short of the 2000 spent below, so the purchase is refused and no coins are
        // taken.
        Play.Player.coin = 1999;
        host.Press("Fantominus/Acheter");
        Assert.Equal(1999, Play.Player.coin);
        Assert.Empty(host.Names("Stockage"));
        Play.Player.coin = 2000;
        host.Press("Fantominus/Acheter");
        Assert.Equal(0, Play.Player.coin);
        // With six already on the team, the seventh purchase lands in Stockage instead.
        Assert.Equal(new[] { "Fantominus" }, host.Names("Stockage"));
        Assert.Empty(host.Names("Boutique"));

        // A full team leaves the stored Pokemon where it is and keeps the team at six.
        host.Press("Fantominus/Equipe");
        Assert.Equal(new[] { "Fantominus" }, host.Names("Stockage"));
        Assert.Equal(6, Play.Player.playerPokemon.Count);
    }
}
