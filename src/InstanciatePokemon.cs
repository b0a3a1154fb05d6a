/*
 * Spawns team, shop and storage cards as children of the objects tagged Pokemon, Shop and Storage,
 * and lays them out by hand. Team cards go in one row, 250 units apart. Shop and storage cards
 * fill rows of six, then drop 400 units. Each method strips the (Clone) suffix that Instantiate
 * adds to the name.
 */
using UnityEngine;

public class InstanciatePokemon : MonoBehaviour
{
    public int posPokeInstantiate;
    public GameObject poke;

    public int posXShopInstantiate;
    public int posYShopInstantiate;
    public int compteurShop;
    public GameObject shop;


    public int posXStorageInstantiate;
    public int posYStorageInstantiate;
    public int compteurStorage;
    public GameObject storage;

    // Start is called before the first frame update
    void Start()
    {
        // Resets the team and shop layout; the storage counters start from their serialized
        // values.
        this.posPokeInstantiate = 0;
        this.posXShopInstantiate = 0;
        this.posYShopInstantiate = 0;
        this.compteurShop = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InstantiatePokemon(GameObject prefabPoke)
    {
        poke = Instantiate(prefabPoke, new Vector3(this.posPokeInstantiate + 50 , -100, 0), Quaternion.identity);
        // Passing false keeps local values, so the spawn coordinates become offsets from the
        // tagged parent.
        poke.transform.SetParent(GameObject.FindGameObjectWithTag("Pokemon").transform, false);
        poke.name = poke.name.Replace("(Clone)", "");
        this.posPokeInstantiate += 250;
    }

    public void InstantiateShop(GameObject prefabPoke)
    {
        // Example: the seventh shop card sees a count of 6, so X returns to 0 and Y drops to -400,
        // which places it at (50, -500).
        if(compteurShop == 6)
        {
            this.posYShopInstantiate -= 400;
            this.posXShopInstantiate = 0;
            this.compteurShop = 0;
        }
        shop = Instantiate(prefabPoke, new Vector3(this.posXShopInstantiate + 50, this.posYShopInstantiate - 100, 0), Quaternion.identity);
        shop.transform.SetParent(GameObject.FindGameObjectWithTag("Shop").transform, false);
        shop.name = shop.name.Replace("(Clone)", "");
        this.posXShopInstantiate += 250;
        this.compteurShop++;
    }

    public void InstantiateStorage(GameObject prefabPoke)
    {

        if (compteurStorage == 6)
        {
            this.posYStorageInstantiate -= 400;
            this.posXStorageInstantiate = 0;
            this.compteurStorage = 0;
        }

        storage = Instantiate(prefabPoke, new Vector3(this.posXStorageInstantiate + 50, this.posYStorageInstantiate - 100, 0), Quaternion.identity);
        storage.transform.SetParent(GameObject.FindGameObjectWithTag("Storage").transform, false);
        storage.name = storage.name.Replace("(Clone)", "");
        this.posXStorageInstantiate += 250;
        this.compteurStorage++;
    }

}
