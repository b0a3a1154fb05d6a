/*
 * Data asset for a shop entry: displayed name, sprite and price.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data3", menuName = "ScriptableObjects/PokemonScriptableObjectShop", order = 3)]

public class PokemonScriptableObjectShop : ScriptableObject
{
    public string namePoke;
    public Sprite sprite;
    public int cost;
}
