/*
 * Fills a team card from its creature asset at Start: child 0 name, 1 sprite, 2 level, 3 XP bar.
 * Button child 4 selects the creature, and button child 5 selects it and then sends storagePrefabs
 * to storage. Both buttons look up the GameObject named Player at each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncrementPrefabsWithScriptableObject : MonoBehaviour
{

    public PokemonScriptableObjectPlayer pokemon;
    public GameObject storagePrefabs;
    // Start is called before the first frame update
    void Start()
    {
        transform.GetChild(0).GetComponent<TMPro.TMP_Text>().text = pokemon.namePoke;
        transform.GetChild(1).GetComponent<Image>().sprite = pokemon.sprite;
        transform.GetChild(2).GetComponent<TMPro.TMP_Text>().text = "Lvl." + pokemon.lvl.ToString();
        // Max is set before value so the value is not clamped to the old range.
        transform.GetChild(3).GetComponent<Slider>().maxValue = pokemon.maxXp;
        transform.GetChild(3).GetComponent<Slider>().value = pokemon.xp;

        transform.GetChild(4).GetComponent<Button>().onClick.AddListener(() =>
        {
            GameObject.Find("Player").GetComponent<PlayerCore>().SelectCurrentPokemon();
        });

        transform.GetChild(5).GetComponent<Button>().onClick.AddListener(() =>
        {
            GameObject.Find("Player").GetComponent<PlayerCore>().SelectCurrentPokemon();
            GameObject.Find("Player").GetComponent<PlayerCore>().StoragePokemon(storagePrefabs);
        });

    }

    // Update is called once per frame
    void Update()
    {

    }
}
