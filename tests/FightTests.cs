/*
 * Drives whole games through the host as a player would and checks combat. A click or tap hits the
 * wild creature, the type chart scales the hit, and a kill pays coins and xp, levels the starter
 * up and brings a new creature. A champion fight either awards a badge and opens routes, or ends
 * on its timer. Each case starts from Play.NewGame, so Bulbizarre is the starter, and reads
 * results both from the components that Play.Player and Play.Enemy find and from the host's screen
 * lines.
 */
using System.Linq;
using Xunit;

public class FightTests
{
    [Fact]
    public void AClickHitsTheWildCreatureAndAKillRewardsAndRespawns()
    {
        Host host = Play.NewGame();
        PokemonScriptableObjectEnemy wild = Play.Enemy.pokemonObject;
        host.Click();
        // The fresh starter's hit is expected to remove 5 hp, and the label and the slider must
        // both follow the new hp.
        Assert.Equal(wild.maxHp - 5, wild.hp);
        Assert.True(host.Shows("Canvas/Sauvage/PvTexte: " + wild.hp));
        Assert.Equal(wild.hp, Play.Enemy.pokemonHpSliderBar.value);

        // With hp equal to one 5-damage hit, the next click kills. The kill must pay the
        // creature's coins and xp, then put a full-hp creature from the last route's pool in its
        // place.
        wild.hp = 5;
        host.Click();
        Assert.Equal(wild.coinGiven, Play.Player.coin);
        Assert.Equal(wild.xpGiven, Play.Player.currentPlayerPokemonStats.xp);
        PokemonScriptableObjectEnemy next = Play.Enemy.pokemonObject;
        Assert.Contains(next, host.Assets.Routes.Last().pool);
        Assert.Equal(next.maxHp, next.hp);
        Assert.True(host.Shows($"Canvas/Sauvage/Nom: {next.namePoke} lvl.{next.lvl}"));
    }

    [Fact]
    public void ATapHitsOnAHandheld()
    {
        Host host = Play.NewGame(handheld: true);
        PokemonScriptableObjectEnemy wild = Play.Enemy.pokemonObject;
        host.Click();
        Assert.Equal(wild.maxHp - 5, wild.hp);
    }

    /// <summary>
    /// The rows expect a strong hit to double 5 into 10, and a weak one to turn 5 into 2 but 1 into
    /// 1, so a weak hit still removes something. A null hit removes nothing, and a neutral hit
    /// keeps 5 with empty type text.
    /// </summary>
    [Theory]
    [InlineData("eau", "feu", 5, 10, "C'est super efficace")]
    [InlineData("feu", "eau", 5, 2, "Ce n'est pas très efficace")]
    [InlineData("feu", "eau", 1, 1, "Ce n'est pas très efficace")]
    [InlineData("normal", "spectre", 5, 0, "Aucun effet")]
    [InlineData("normal", "eau", 5, 5, "")]
    public void TheTypeOutcomeScalesTheHit(string attack, string defense, int damage, int loss, string text)
    {
        Host host = Play.NewGame();
        PokemonScriptableObjectPlayer stats = Play.Player.currentPlayerPokemonStats;
        (stats.type1, stats.type2, stats.damage) = (attack, "", damage);
        PokemonScriptableObjectEnemy wild = Play.Enemy.pokemonObject;
        (wild.type1, wild.type2, wild.hp) = (defense, "", 50);
        host.Click();
        Assert.Equal(50 - loss, wild.hp);
        Assert.Equal(text, Play.Enemy.scriptClick.damageTypeText.text);
    }

    /// <summary>
    /// In the first row, 300 xp from level 5 fits a maxXp of 100, then 130, then 169, each 1.3
    /// times the last: 300−100 leaves 200 at level 6, and 200−130 leaves 70 at level 7, with damage
    /// going from 5 to 9. In the second row xp equals maxXp, so there is no level up.
    /// </summary>
    [Theory]
    [InlineData(300, 7, 70, 169, 9)]
    [InlineData(100, 5, 100, 100, 5)]
    public void AKillLevelsUpWhileXpIsAboveMaxXp(int xpGiven, int lvl, int xp, int maxXp, int damage)
    {
        Host host = Play.NewGame();
        PokemonScriptableObjectEnemy wild = Play.Enemy.pokemonObject;
        (wild.xpGiven, wild.hp) = (xpGiven, 1);
        host.Click();
        PokemonScriptableObjectPlayer stats = Play.Player.currentPlayerPokemonStats;
        Assert.Equal((lvl, xp, maxXp, damage), (stats.lvl, stats.xp, stats.maxXp, stats.damage));
        Assert.True(host.Shows("Canvas/OngletPokemon/Pokemon/Bulbizarre/Niveau: Lvl." + lvl));
    }

    [Fact]
    public void BeatingTheChampionsLastCreatureGivesTheBadgeAndOpensRoutes()
    {
        Host host = Play.NewGame();
        // With damage 1000 every click kills, so two clicks beat the champion's two creatures.
        Play.Player.currentPlayerPokemonStats.damage = 1000;
        host.Press("Badge Roche");
        Assert.True(host.Shows("Canvas/Champion/Portrait: [Pierre]"));
        Assert.True(host.Shows("Canvas/Champion/ChronoTexte: 20"));

        host.Click();
        // A beaten team member's slot is shown greyed with this colour.
        Assert.True(host.Shows("Canvas/Champion/Equipe/1: [Pokeball] (125,125,125,255)"));
        Assert.True(host.Shows("Canvas/Champion/Nom: Onix lvl.14"));
        Assert.Equal("", Play.Enemy.scriptClick.damageTypeTextChampion.text);

        host.Click();
        Assert.False(Play.Enemy.championPanel.activeSelf);
        Assert.True(host.Shows("Canvas/Badges/Badge Roche: [Badge Roche]"));
        Assert.False(host.Shows("Canvas/Badges/Badge Roche [button]"));
        Assert.True(host.Shows("Canvas/Badges/Badge Cascade: [Badge Cascade] (125,125,125,255)"));
        Assert.True(host.Shows("Canvas/Badges/Badge Cascade [button]"));
        Assert.True(host.Shows("Canvas/Victoire/Panneau/Badge: [Badge Roche]"));
        host.Press("IconeCarte");
        Assert.Equal(new[] { "Route 2", "Foret de Jade", "Route 3", "Route 1" }, host.Routes());
        // The victory badge is expected to disappear within 1.5 seconds.
        host.Wait(1.5f);
        Assert.False(host.Shows("Canvas/Victoire/Panneau/Badge: [Badge Roche]"));
    }

    [Fact]
    public void TheTimerRunningOutEndsTheFightWithNoBadge()
    {
        Host host = Play.NewGame();
        host.Press("Badge Roche");
        // No click is made, so the 20 seconds shown by ChronoTexte run out.
        host.Wait(20);
        Assert.False(Play.Enemy.isInChampionsFight);
        Assert.False(Play.Enemy.championPanel.activeSelf);
        Assert.Empty(Play.Enemy.badgePlayerObtain);
        Assert.True(host.Shows("Canvas/Badges/Badge Roche [button]"));
    }
}
