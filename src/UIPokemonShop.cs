    /*
     * Fills a shop card on Start with the shop entry's name, price and sprite, and wires its buy
     * button to the player's purchase. Each click runs three PlayerCore calls in a fixed order:
     * BuyPokemonStorage relies on goStorage as BuyPokemon left it, and the shop is rebuilt last.
     */
    using UnityEngine;
    using UnityEngine.UI;
    using TMPro;
    
    public class UIPokemonShop : MonoBehaviour
    {
        public PokemonScriptableObjectShop statPokemonShop;
    
    
        //Dans shop
        public GameObject pokemonObject;
        //Dans storage
        public GameObject storageObject;
    
        void Start()
        {
            transform.GetChild(0).GetComponent<TMP_Text>().text = statPokemonShop.namePoke;
            transform.GetChild(1).GetComponent<TMP_Text>().text = statPokemonShop.cost.ToString() + " Poke";
            transform.GetChild(2).GetComponent<Image>().sprite = statPokemonShop.sprite;
    
            transform.GetChild(3).GetComponent<Button>().onClick.AddListener(() => {
                // The player is looked up by the GameObject name "Player" on every click.
                GameObject.Find("Player").GetComponent<PlayerCore>().BuyPokemon(pokemonObject);
                GameObject.Find("Player").GetComponent<PlayerCore>().BuyPokemonStorage(storageObject);
                GameObject.Find("Player").GetComponent<PlayerCore>().InstantiateShop2();
            });
    
        }
    
        // Update is called once per frame
        void Update()
        {
    
        }
    }
