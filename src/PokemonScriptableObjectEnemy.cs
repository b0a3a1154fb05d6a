/*
 * Data asset for a wild or champion creature. hp is the live value that EnemyCore resets to maxHp
 * and that attacks lower.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/PokemonScriptableObjectEnemy", order = 1)]
public class PokemonScriptableObjectEnemy : ScriptableObject
{
    public int lvl;
    public int maxHp;
    [HideInInspector] public int hp;
    public int coinGiven;
    public string namePoke;
    public Sprite sprite;
    public int xpGiven;

}
