/*
 * Checks the main menu and saving through the host. Continue must appear only when SaveData.json
 * exists in the save folder, and Erase must delete that file and show a message that goes away.
 * Quit and Escape must ask the engine to quit, the chosen starter must become the only team
 * member, and a saved game must come back through Continue. Because Play.Start sets
 * persistentDataPath once per case, a new Host over the same folder acts as a relaunch.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ContinueIsOfferedOnlyWithASaveThatErasingDeletes()
    {
        Host host = Play.Start();
        Assert.False(host.Shows("Menu/Continuer [button]"));
        string save = Path.Combine(Application.persistentDataPath, "SaveData.json");
        // Any file under that name, even an empty object, makes Continue show, but only on a newly
        // built menu, hence the new Host.
        File.WriteAllText(save, "{}");
        host = new Host();
        Assert.True(host.Shows("Menu/Continuer [button]"));

        host.Press("Effacer");
        Assert.False(File.Exists(save));
        Assert.False(host.Shows("Menu/Continuer [button]"));
        Assert.True(host.Shows("Menu/Message: Les données ont été effacés"));
        // The message must be gone after 2 seconds.
        host.Wait(2);
        Assert.DoesNotContain(host.Screen(), line => line.StartsWith("Menu/Message"));

        host.Press("Quitter");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ErasingWithNoSaveSaysNothingWasFound()
    {
        Host host = Play.Start();
        host.Press("Effacer");
        Assert.True(host.Shows("Menu/Message: Aucunes données n'a été trouvée"));
    }

    [Fact]
    public void TheChosenStarterIsTheOnlySelectedTeamMember()
    {
        Host host = Play.Start();
        host.Press("NouvellePartie");
        // The starter screen's music plays until a starter is picked.
        AudioSource music = GameObject.Find("Starter").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        host.Press("Salameche");

        Assert.False(music.isPlaying);
        Assert.Equal(new[] { host.Assets.TeamCards["Salameche"] }, Play.Player.playerPokemon);
        Assert.True(Play.Player.currentPlayerPokemonStats.isStarter);
        Assert.True(host.Shows("Canvas/OngletPokemon/Pokemon/Salameche/Image: [Salameche]"));
        // The shop then offers the six starters that were not chosen.
        Assert.Equal(new[] { "Bulbizarre", "Carapuce", "Pikachu", "Abra", "Machoc", "Fantominus" }, host.Names("Boutique"));
    }

    [Fact]
    public void ContinueRestoresWhatWasSaved()
    {
        Host host = Play.NewGame();
        Play.Player.coin = 5000;
        // 5000 coins make Pikachu affordable. It is then stored and Bulbizarre selected, so the
        // save has one team member and one in storage.
        host.Press("Pikachu/Acheter");
        host.Press("Pikachu/Stocker");
        host.Press("Bulbizarre/Select");
        PokemonScriptableObjectPlayer stats = Play.Player.currentPlayerPokemonStats;
        stats.damage = 1000;
        host.Press("Badge Roche");
        host.Click();
        host.Click();
        (int coin, int lvl, int xp, int maxXp, int damage) saved = (Play.Player.coin, stats.lvl, stats.xp, stats.maxXp, stats.damage);
        host.Press("Sauvegarder");

        host = new Host();
        host.Press("Continuer");
        stats = host.Assets.TeamCards["Bulbizarre"].GetComponent<IncrementPrefabsWithScriptableObject>().pokemon;
        Assert.Equal(saved, (Play.Player.coin, stats.lvl, stats.xp, stats.maxXp, stats.damage));
        Assert.True(stats.isStarter);
        Assert.Equal(new[] { "Bulbizarre" }, host.Names("Pokemon"));
        Assert.Equal(new[] { "Pikachu" }, host.Names("Stockage"));
        // The shop lists every starter except the owned Bulbizarre and Pikachu.
        Assert.Equal(new[] { "Salameche", "Carapuce", "Abra", "Machoc", "Fantominus" }, host.Names("Boutique"));
        Assert.True(host.Shows("Canvas/Badges/Badge Roche: [Badge Roche]"));
        host.Press("IconeCarte");
        Assert.Equal(new[] { "Route 2", "Foret de Jade", "Route 3", "Route 1" }, host.Routes());
    }

    [Fact]
    public void EscapeEndsTheGame()
    {
        Play.NewGame().Escape();
        Assert.True(Engine.QuitRequested);
    }
}
