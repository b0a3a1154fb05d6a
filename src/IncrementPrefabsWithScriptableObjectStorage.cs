/*
 * Fills a stored-creature card from its asset at Start, using the team card's child layout: name,
 * sprite, level, XP bar. Child 4 passes pokemonPrefabs to AddPokemon on the PlayerCore of the
 * object named Player, looked up again at each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncrementPrefabsWithScriptableObjectStorage : MonoBehaviour
{

    public PokemonScriptableObjectPlayer pokemon;
    public GameObject pokemonPrefabs;

    // Start is called before the first frame update
    void Start()
    {
        transform.GetChild(0).GetComponent<TMPro.TMP_Text>().text = pokemon.namePoke;
        transform.GetChild(1).GetComponent<Image>().sprite = pokemon.sprite;
        transform.GetChild(2).GetComponent<TMPro.TMP_Text>().text = "Lvl." + pokemon.lvl.ToString();
        transform.GetChild(3).GetComponent<Slider>().maxValue = pokemon.maxXp;
        transform.GetChild(3).GetComponent<Slider>().value = pokemon.xp;

       transform.GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
        {
            GameObject.Find("Player").GetComponent<PlayerCore>().AddPokemon(pokemonPrefabs);
        });
           }

    // Update is called once per frame
    void Update()
    {
    }
}
