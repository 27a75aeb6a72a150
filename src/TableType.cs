using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Type chart of the fifteen first-generation types; the Game scene holds it on an object named
/// "TableType", with one icon a type.
/// </summary>
public class TableType : MonoBehaviour
{
    // Each sprite is named after its type.
    public List<Sprite> spritesTypes;

    static readonly string[] types = { "normal", "feu", "eau", "plante", "electrik", "glace", "combat", "poison", "sol", "vol", "psy", "insecte", "roche", "spectre", "dragon" };

    // One row an attacking type, one column a defending type, both in the order of types:
    // 0 no effect, 0.5 not very effective, 1 normal, 2 super effective.
    static readonly float[,] table =
    {
        //            nor  feu  eau  pla  ele  gla  com  poi  sol  vol  psy  ins  roc  spe  dra
        /* normal */ { 1,   1,   1,   1,   1,   1,   1,   1,   1,   1,   1,   1,  .5f,  0,   1 },
        /* feu    */ { 1,  .5f, .5f,  2,   1,   2,   1,   1,   1,   1,   1,   2,  .5f,  1,  .5f },
        /* eau    */ { 1,   2,  .5f, .5f,  1,   1,   1,   1,   2,   1,   1,   1,   2,   1,  .5f },
        /* plante */ { 1,  .5f,  2,  .5f,  1,   1,   1,  .5f,  2,  .5f,  1,  .5f,  2,   1,  .5f },
        /* elec   */ { 1,   1,   2,  .5f, .5f,  1,   1,   1,   0,   2,   1,   1,   1,   1,  .5f },
        /* glace  */ { 1,  .5f, .5f,  2,   1,  .5f,  1,   1,   2,   2,   1,   1,   1,   1,   2 },
        /* combat */ { 2,   1,   1,   1,   1,   2,   1,  .5f,  1,  .5f, .5f, .5f,  2,   0,   1 },
        /* poison */ { 1,   1,   1,   2,   1,   1,   1,  .5f, .5f,  1,   1,   1,  .5f, .5f,  1 },
        /* sol    */ { 1,   2,   1,  .5f,  2,   1,   1,   2,   1,   0,   1,  .5f,  2,   1,   1 },
        /* vol    */ { 1,   1,   1,   2,  .5f,  1,   2,   1,   1,   1,   1,   2,  .5f,  1,   1 },
        /* psy    */ { 1,   1,   1,   1,   1,   1,   2,   2,   1,   1,  .5f,  1,   1,   1,   1 },
        /* insect */ { 1,  .5f,  1,   2,   1,   1,  .5f, .5f,  1,  .5f,  2,   1,   1,  .5f,  1 },
        /* roche  */ { 1,   2,   1,   1,   1,   2,  .5f,  1,  .5f,  2,   1,   2,   1,   1,   1 },
        /* spectr */ { 0,   1,   1,   1,   1,   1,   1,   1,   1,   1,   2,   1,   1,   2,   1 },
        /* dragon */ { 1,   1,   1,   1,   1,   1,   1,   1,   1,   1,   1,   1,   1,   1,   2 },
    };

    /// <summary>
    /// "aucun", "faible", "normal" or "fort": the attacker uses its better type, each type's
    /// factor being the product against both defending types; an empty type ("") neither attacks
    /// nor defends.
    /// </summary>
    public static string ResultatTableType(string typeAttaque1, string typeAttaque2, string typeDefense1, string typeDefense2)
    {
        float meilleur = 0;
        foreach (string attaque in new[] { typeAttaque1, typeAttaque2 })
        {
            if (string.IsNullOrEmpty(attaque))
            {
                continue;
            }
            meilleur = Math.Max(meilleur, Facteur(attaque, typeDefense1) * Facteur(attaque, typeDefense2));
        }

        if (meilleur == 0)
        {
            return "aucun";
        }
        if (meilleur < 1)
        {
            return "faible";
        }
        return meilleur > 1 ? "fort" : "normal";
    }

    static float Facteur(string attaque, string defense)
    {
        return string.IsNullOrEmpty(defense) ? 1 : table[Array.IndexOf(types, attaque), Array.IndexOf(types, defense)];
    }

    /// <summary>
    /// The icon named after the type; null for "" or an unknown type.
    /// </summary>
    public Sprite SpriteForType(string type)
    {
        foreach (Sprite sprite in spritesTypes)
        {
            if (sprite.name == type)
            {
                return sprite;
            }
        }
        return null;
    }
}
