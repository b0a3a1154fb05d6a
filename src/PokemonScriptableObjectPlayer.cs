using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A team creature's stats, read by its team and storage cards; a level-up changes them.
/// </summary>
[CreateAssetMenu(fileName = "Data2", menuName = "ScriptableObjects/PokemonScriptableObjectPlayer", order = 2)]
public class PokemonScriptableObjectPlayer : ScriptableObject
{
    public int lvl;
    public int damage;
    public string namePoke;
    public Sprite sprite;
    public int xp;
    public int maxXp;
}
