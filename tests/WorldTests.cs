/*
 * Checks the navigation tabs, map routes, cheat panel, music fading and pop-ups through a Host
 * from Play.NewGame. Panel order is read from the Canvas children, where a later sibling draws on
 * top in Unity UI. Time-based behaviour is driven by host.Wait, which allows assertions both
 * during a fade or pop-up and after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void TabsBringTheirPanelToTheFrontAndLightTheirIcon()
    {
        Host host = Play.NewGame();
        Transform canvas = GameObject.Find("Canvas").transform;
        host.Press("IconeStockage");
        // The chosen tab becomes second to last, so Argent stays last and the money text stays
        // above every tab panel.
        Assert.Equal(("OngletStockage", "Argent"), (canvas.GetChild(canvas.childCount - 2).gameObject.name, canvas.GetChild(canvas.childCount - 1).gameObject.name));
        Assert.True(host.Shows("Canvas/Onglets/IconeStockage: [IconeStockage]"));
        // The active icon shows no colour suffix, while inactive icons carry the listed colour.
        Assert.True(host.Shows("Canvas/Onglets/IconePokemon: [IconePokemon] (100,100,100,255)"));
        Assert.True(host.Shows("Canvas/Argent/Texte: 0 PokeDollars"));

        host.Press("IconeCarte");
        // Unlike the other tabs, the map goes last, above Argent.
        Assert.Equal("OngletCarte", canvas.GetChild(canvas.childCount - 1).gameObject.name);
        // A new game lists only Route 1, and leaving the map removes the route buttons.
        Assert.Equal(new[] { "Route 1" }, host.Routes());
        host.Press("IconeBoutique");
        Assert.Empty(host.Routes());
        Assert.Equal("OngletBoutique", canvas.GetChild(canvas.childCount - 2).gameObject.name);
    }

    [Fact]
    public void ARouteEndsAFightAndSwitchesTheArea()
    {
        Host host = Play.NewGame();
        // The badge press starts the fight that the route choice below must end, closing the
        // champion panel and the route list.
        host.Press("Badge Roche");
        host.Press("IconeCarte");
        host.Press("Route 1");
        Assert.False(Play.Enemy.isInChampionsFight);
        Assert.False(Play.Enemy.championPanel.activeSelf);
        Assert.Empty(host.Routes());

        host.Press("OuvrirTriche");
        // The badges cheat unlocks further routes such as Chenal 19.
        host.Press("PanneauTriche/Badges");
        host.Press("IconeCarte");
        // Choosing a route changes the title, background and music together.
        host.Press("Chenal 19");
        Assert.True(host.Shows("Canvas/Titre: Chenal 19"));
        Assert.True(host.Shows("Canvas/Fond: [Chenal]"));
        Assert.True(host.Shows("Musique: playing Chenal"));
        PokemonScriptableObjectEnemy[] pool = host.Assets.Routes.First(route => route.name == "Chenal 19").pool;
        // The new wild Pokemon must come from that route's pool and must show its image.
        Assert.Contains(Play.Enemy.pokemonObject, pool);
        Assert.True(host.Shows("Canvas/Sauvage/Image: [" + Play.Enemy.pokemonObject.namePoke + "]"));
    }

    [Fact]
    public void CheatsGiveCoinsLevelsAndEveryBadge()
    {
        Host host = Play.NewGame();
        host.Press("OuvrirTriche");
        host.Press("PanneauTriche/Argent");
        Assert.Equal(10000, Play.Player.coin);
        host.Press("PanneauTriche/Niveau");
        int lvl = Play.Player.currentPlayerPokemonStats.lvl;
        // Only checks that the level rose above 5 and that the card's Niveau text matches it.
        Assert.True(lvl > 5);
        Assert.True(host.Shows("Canvas/OngletPokemon/Pokemon/Bulbizarre/Niveau: Lvl." + lvl));
        host.Press("PanneauTriche/Badges");
        // The badges cheat fills the list with 8 badges.
        Assert.Equal(8, Play.Enemy.badgePlayerObtain.Count);
        host.Press("PanneauTriche/Fermer");
        Assert.False(host.Shows("Canvas/PanneauTriche/Fermer [button]"));
        host.Press("IconeCarte");
        // With every badge, the map lists all asset routes in asset order.
        Assert.Equal(host.Assets.Routes.Select(route => route.name), host.Routes());
    }

    [Fact]
    public void MusicFadesOutAndIntoANewClip()
    {
        Host host = Play.NewGame();
        MusicManager music = GameObject.Find("Musique").GetComponent<MusicManager>();
        AudioSource source = music.objetMusic;
        Assert.True(host.Shows("Musique: playing Route1Et2"));
        host.Press("CouperMusique");
        host.Wait(1);
        // After one second the fade is under way: the clip still plays at reduced volume.
        Assert.True(source.isPlaying && source.volume < 1);
        host.Wait(20);
        Assert.False(source.isPlaying);

        // From silence the new clip starts playing within a second.
        music.StartCoroutine(music.ChangeMusic(music.music[1]));
        host.Wait(1);
        Assert.True(host.Shows("Musique: playing ForetJade"));
        music.StartCoroutine(music.ChangeMusic(music.music[2]));
        host.Wait(1);
        // Switching while a clip plays first fades out the old clip, then plays the new one at
        // full volume.
        Assert.True(source.volume < 1 && source.clip == music.music[1]);
        host.Wait(20);
        Assert.True(host.Shows("Musique: playing MontSelenite"));
        Assert.Equal(1, source.volume);
    }

    [Fact]
    public void APopUpClosesAfterASecondOrAtOnce()
    {
        Host host = Play.NewGame();
        host.Press("Sauvegarder");
        Assert.True(host.Shows("Canvas/Info/Cadre/Texte: Partie sauvegardée"));
        // The save message closes by itself after a second, and the close button dismisses it at
        // once.
        host.Wait(1);
        Assert.False(host.Shows("Canvas/Info/Cadre/Texte: Partie sauvegardée"));
        host.Press("Sauvegarder");
        host.Press("Info/Fermer");
        Assert.False(host.Shows("Canvas/Info/Fermer [button]"));
    }
}
