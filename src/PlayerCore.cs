    /*
     * Holds the player's team and storage as lists of monster prefabs, along with the coin count
     * and the selected monster card, and keeps the team, storage and shop UI in step with them.
     * Each frame, Update copies the selected monster's xp into its slider and the coins into text,
     * levels the monster up when xp reaches maxXp, and sets goStorage when the team is full. Team
     * and storage membership is matched by GameObject name, while the selected card is found again
     * through its shared stats object. After any change to either list, a tagged UI container is
     * cleared and every card is re-instantiated through instanceStarter.
     */
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using TMPro;
    
    public class PlayerCore : MonoBehaviour
    {
        /// <summary>
        /// Static, so it must be assigned before Start runs; Start both instantiates it and adds it
        /// to the team.
        /// </summary>
        public static GameObject starter;
        public InstanciatePokemon instanceStarter;
    
        /// <summary>
        /// Holds prefabs, not scene instances: team cards are rebuilt from these whenever the team
        /// changes.
        /// </summary>
        public List<GameObject> playerPokemon;
        public int maxPlayerPokemon;
    
        public bool goStorage;
    
        //STATS PLAYER POKEMON
        public GameObject currentPlayerPokemon;
        public GameObject oldCurrentPlayerPokemon;
        /// <summary>
        /// Stats object of the selected card. Level-ups write to it directly, and rebuilds compare
        /// this reference to find the selected card again.
        /// </summary>
        public PokemonScriptableObjectPlayer currentPlayerPokemonStats;
    
        public int sliderCurrentPokemon;
        public int coin;
        public GameObject coinUI;
    
        public EnemyCore enemyPokemon;
    
    
        public List<GameObject> shopPokemon;
        public List<GameObject> storagePokemon;
    
        private void Start() {
            maxPlayerPokemon = 6;
    
            instanceStarter.InstantiatePokemon(starter);
            playerPokemon.Add(starter);
            
            // instanceStarter.poke holds the card just created, so reading it right after
            // InstantiatePokemon gives the starter's card; white marks it as selected.
            currentPlayerPokemon = instanceStarter.poke;
            currentPlayerPokemonStats = currentPlayerPokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon;
            currentPlayerPokemon.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            // Building the shop here also drops any shop entry whose name matches the starter.
            InstantiateShop2();
        }
    
        
        private void Update() {
            if(currentPlayerPokemon != null){
                // On every team card, child 3 is the xp slider, child 2 the level text and child 1
                // the highlight image.
                currentPlayerPokemon.transform.GetChild(3).GetComponent<Slider>().maxValue = currentPlayerPokemonStats.maxXp;
                currentPlayerPokemon.transform.GetChild(3).GetComponent<Slider>().value = currentPlayerPokemonStats.xp;
                coinUI.GetComponent<TMP_Text>().text = coin + " PokeDollars";
    
                // Checked every frame, so xp gained in OnDeathPokemon becomes a level on the next
                // frame; any xp beyond maxXp is lost when LevelUpPlayerPokemon resets it to 0.
                if(currentPlayerPokemonStats.xp >= currentPlayerPokemonStats.maxXp){
                    LevelUpPlayerPokemon();
                }
            }
            // This is equality, not >=: goStorage is true only while exactly maxPlayerPokemon
            // monsters are on the team, and it only catches up with a change when Update next
            // runs.
            if(playerPokemon.Count == maxPlayerPokemon){
                goStorage = true;
            }
            else{
                goStorage = false;
            }
        }
    
        
        public void LevelUpPlayerPokemon(){
            currentPlayerPokemonStats.xp = 0;
            // The cast truncates: maxXp 100 becomes 130, then 169, then 219 (169 * 1.3 = 219.7).
            currentPlayerPokemonStats.maxXp = (int)(currentPlayerPokemonStats.maxXp * 1.3f);
            currentPlayerPokemonStats.lvl++;
            currentPlayerPokemonStats.damage += 1; // Damage of the current player pokemon
            currentPlayerPokemon.transform.GetChild(2).GetComponent<TMP_Text>().text = "Lvl." + currentPlayerPokemonStats.lvl.ToString();
        }
    
        
        public void OnDeathPokemon(){
            // Rewards come from the champion object during a champion fight and from the normal
            // enemy object otherwise; the level-up itself waits for Update.
            if(enemyPokemon.isInChampionsFight){
                coin += enemyPokemon.pokemonChampionObject.coinGiven;
                currentPlayerPokemonStats.xp += enemyPokemon.pokemonChampionObject.xpGiven;
            }else{
                coin += enemyPokemon.pokemonObject.coinGiven;
                currentPlayerPokemonStats.xp += enemyPokemon.pokemonObject.xpGiven;
            }
        }
        
        public void SelectCurrentPokemon(){
            oldCurrentPlayerPokemon = currentPlayerPokemon;
            // Called from a button on a team card: the selected UI object is that button, so its
            // parent is the card itself.
            currentPlayerPokemon = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;
            if(currentPlayerPokemon != null){
                currentPlayerPokemonStats = currentPlayerPokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon;
                if(oldCurrentPlayerPokemon != null){
                    // Gray marks the card that lost selection; if the same card is clicked again,
                    // it is grayed here and then set back to white below.
                    oldCurrentPlayerPokemon.transform.GetChild(1).GetComponent<Image>().color = new Color32(94, 94, 94, 255);
                }
                currentPlayerPokemon.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            }
        }

        public void BuyPokemon(GameObject poke){
            
            // The clicked buy button sits on a shop card, and that card's UIPokemonShop holds the
            // price.
            GameObject shopEntry = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;
            
            if(coin >= shopEntry.GetComponent<UIPokemonShop>().statPokemonShop.cost){
                
                
                // With a full team no card is made here, but the cost is still taken;
                // BuyPokemonStorage runs next on the same click while goStorage is still true.
                if(playerPokemon.Count < maxPlayerPokemon){
                    instanceStarter.InstantiatePokemon(poke);
                    playerPokemon.Add(poke);
                }
                coin -= shopEntry.GetComponent<UIPokemonShop>().statPokemonShop.cost;
            }else{
                // Refused, so the storage purchase on the same click is refused too.
                goStorage = false;
            }     

        }

        /// <summary>
        /// Runs after BuyPokemon on the same click, so goStorage still holds the value from the
        /// last Update unless BuyPokemon refused the price.
        /// </summary>
        public void BuyPokemonStorage(GameObject poke){
            // True only when the team was full at the last Update and the price was paid; in that
            // case AddPokemon below finds the team full and does nothing.
            if(goStorage == true){
                instanceStarter.InstantiateStorage(poke);
                storagePokemon.Add(poke);
            
            InstantiateShop2();
            AddPokemon(poke);
            }
        }
    
        public void ClearUIShop(){
                // Counts down from the last child; Destroy takes effect at the end of the frame,
                // while the instancer's placement field is reset to 0 at once for the next cards.
                for(int i = GameObject.FindGameObjectWithTag("Shop").transform.childCount - 1; i >= 0; i--){
                    Destroy(GameObject.FindGameObjectWithTag("Shop").transform.GetChild(i).gameObject);
                }
                instanceStarter.posXShopInstantiate = 0;
            }
    
        public void ClearUIPokemon(){
                for(int i = GameObject.FindGameObjectWithTag("Pokemon").transform.childCount - 1; i >= 0; i--){
                    Destroy(GameObject.FindGameObjectWithTag("Pokemon").transform.GetChild(i).gameObject);
                }
                instanceStarter.posPokeInstantiate = 0;
            }
    
        public void ClearUIStorage(){
                for(int i = GameObject.FindGameObjectWithTag("Storage").transform.childCount - 1; i >= 0; i--){
                    Destroy(GameObject.FindGameObjectWithTag("Storage").transform.GetChild(i).gameObject);
                }
                instanceStarter.posXStorageInstantiate = 0;
                instanceStarter.posYStorageInstantiate = 0;
                instanceStarter.compteurStorage = 0;
            }
    
        public void InstantiateShop2(){
            //Efface les pokemon du shop 
            ClearUIShop();
    
            //Retire les pokemons players des pokemons du shop
            for(int i = 0; i < playerPokemon.Count; i++){
                // Removal is by name and nothing shown ever adds to shopPokemon, so an entry
                // removed here never returns to the shop.
                shopPokemon.RemoveAll(entry => entry.name == playerPokemon[i].name);
            }
            for(int i = 0; i < storagePokemon.Count; i++){
                shopPokemon.RemoveAll(entry => entry.name == storagePokemon[i].name);
            }
    
    
            // The shop is laid out again from 0 on each call; ClearUIShop has already reset the x
            // position.
            instanceStarter.posYShopInstantiate = 0;
            instanceStarter.compteurShop = 0;
            //Instancie les pokemons restant du shop
            for(int i = 0; i < shopPokemon.Count; i++){
                instanceStarter.InstantiateShop(shopPokemon[i]);
            }
    
    
        } 
    
        /// <summary>
        /// Moves the selected monster from the team to storage, but only while at least one other
        /// monster would stay on the team; storage receives prefab, not the team entry.
        /// </summary>
        public void StoragePokemon(GameObject prefab){
            if(currentPlayerPokemon != null){
                //Faire gaffe lors de la selection des poképmons
                if(playerPokemon.Count > 1){
                    for(int i = 0; i < playerPokemon.Count; i++){                   
                        // Matches a team prefab's name against the selected card instance's name.
                        if(playerPokemon[i].name == currentPlayerPokemon.name){
                            storagePokemon.Add(prefab);
                            playerPokemon.Remove(playerPokemon[i]);
                        }
                    }
                    //Efface les pokemons du player et du storage
                    ClearUIPokemon();
                    for(int i = 0; i < playerPokemon.Count; i++){
                        instanceStarter.InstantiatePokemon(playerPokemon[i]);
                        // The selected monster's new card stays selected; the first card is selected
                        // when that monster left the team.
                        if(i == 0 || instanceStarter.poke.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon == currentPlayerPokemonStats){
                            currentPlayerPokemon = instanceStarter.poke;
                        }
                    }
                    // Every card was just recreated, so the stats reference and the white
                    // highlight are taken again from whichever card ended up selected.
                    currentPlayerPokemonStats = currentPlayerPokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon;
                    currentPlayerPokemon.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    // Storage cards are all rebuilt from storagePokemon so that the newly stored
                    // monster appears.
                    ClearUIStorage();
                    for(int i = 0; i < storagePokemon.Count; i++){
                        instanceStarter.InstantiateStorage(storagePokemon[i]);
                    }
                }
            }
        }
    
        /// <summary>
        /// Adds prefab to the team if there is room, then removes every storage entry named like
        /// any team member, so a monster taken from storage is no longer listed there.
        /// </summary>
        public void AddPokemon(GameObject prefab){
            if(playerPokemon.Count < maxPlayerPokemon){
                playerPokemon.Add(prefab);
                for(int i = 0; i < playerPokemon.Count; i++){ 
                    storagePokemon.RemoveAll(entry => entry.name == playerPokemon[i].name);
                }
                ClearUIPokemon();
                for(int i = 0; i < playerPokemon.Count; i++){
                    instanceStarter.InstantiatePokemon(playerPokemon[i]);
                    // The selected monster's new card stays selected; the first card is selected
                    // when that monster left the team.
                    if(i == 0 || instanceStarter.poke.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon == currentPlayerPokemonStats){
                        currentPlayerPokemon = instanceStarter.poke;
                    }
                }
                currentPlayerPokemonStats = currentPlayerPokemon.GetComponent<IncrementPrefabsWithScriptableObject>().pokemon;
                currentPlayerPokemon.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                ClearUIStorage();
                for(int i = 0; i < storagePokemon.Count; i++){
                    instanceStarter.InstantiateStorage(storagePokemon[i]);
                }
            }
        }
    
    
    }
