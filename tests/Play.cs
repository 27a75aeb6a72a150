using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game from the host as a player does, each run with its own save folder.</summary>
static class Play
{
    public static Host Start(bool handheld = false)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        return new Host(handheld);
    }

    public static Host NewGame(bool handheld = false)
    {
        Host host = Start(handheld);
        host.Press("NouvellePartie");
        host.Press("Bulbizarre");
        return host;
    }

    public static PlayerCore Player => GameObject.Find("Player").GetComponent<PlayerCore>();
    public static EnemyCore Enemy => GameObject.Find("EnemyCore").GetComponent<EnemyCore>();

    public static bool Shows(this Host host, string line) => host.Screen().Contains(line);

    /// <summary>The names shown in a container: "Pokemon", "Stockage" or "Boutique".</summary>
    public static List<string> Names(this Host host, string container) =>
        host.Screen().Where(line => line.Contains("/" + container + "/") && line.Contains("/Nom: ")).Select(line => line.Split(": ")[1]).ToList();

    public static List<string> Routes(this Host host) =>
        host.Screen().Where(line => line.StartsWith("Canvas/OngletCarte/Carte/")).Select(line => line[25..^9]).ToList();
}
