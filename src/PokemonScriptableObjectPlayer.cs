using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "Data2", menuName = "ScriptableObjects/PokemonScriptableObjectPlayer", order = 2)]
public class PokemonScriptableObjectPlayer : ScriptableObject
{
    /// <summary>
    /// Static card data read by the team and storage cards.
    /// </summary>
    public int lvl;
    public int damage;
    public string namePoke;
    public Sprite sprite;
    public int xp;
    public int maxXp;
}
