/*
 * Runs the enemy side of the fight. A wild creature is drawn at random from pokemonInstanceObject,
 * and a timed champion fight walks through pokemonInstanceObjectChampion in order. Attacks
 * elsewhere lower hp on these shared assets, and Update mirrors the values into text and sliders
 * every frame while counting the champion timer down. Beating the whole line-up moves the first
 * available badge to the obtained list, unlocks the next batch of routes and passes the badge to
 * the win screen. Timeouts and wins both finish in EndChampionFight.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyCore : MonoBehaviour
{

    /// <summary>
    /// Refers to an element of pokemonInstanceObject, not a copy, so damage written to it changes
    /// that array entry.
    /// </summary>
    [HideInInspector] public PokemonScriptableObjectEnemy pokemonObject;
    public GameObject enemyPrefab;

    public Slider pokemonHpSliderBar;

    public PokemonScriptableObjectEnemy[] pokemonInstanceObject;
    private int aleaPokemonInstanceObject;

    [HideInInspector] public PokemonScriptableObjectEnemy pokemonChampionObject;
    public GameObject championPanel;
    public PokemonScriptableObjectEnemy[] pokemonInstanceObjectChampion;
    /// <summary>
    /// fightTimer counts down in seconds from 20, but only while isInChampionsFight is true.
    /// Reaching zero or below ends the fight as a defeat.
    /// </summary>
    public bool isInChampionsFight = false;
    public float fightTimer;
    public Slider timerChampionSliderBar;

    public Slider pokemonHpChampionSliderBar;

    /// <summary>
    /// Index of the champion's current creature. numberOfPokemonChampion uses the same index for
    /// its markers.
    /// </summary>
    public int indexPokemonChampionUse = 0;

    public GameObject[] numberOfPokemonChampion;

    /// <summary>
    /// The head of badgeAvailable is the next badge to fight for. A win moves it to the front of
    /// badgePlayerObtain, whose Count then decides which routes ActivationRoute unlocks.
    /// </summary>
    public List<GameObject> badgeAvailable;
    public List<GameObject> badgePlayerObtain;

    /// <summary>
    /// champions[0] is the next champion's portrait, removed on each win in step with
    /// badgeAvailable.
    /// </summary>
    public List<Sprite> champions;

    
    /// <summary>
    /// Routes still locked, consumed from the front as badges are won.
    /// </summary>
    public List<GameObject> routeActivate;

    public WinBadgesOrLigues winScript;

    // Start is called before the first frame update
    void Start()
    {
         fightTimer = 20.0f;
        timerChampionSliderBar.maxValue = fightTimer;
        // The loop stops at Count - 1, so the last entry stays active. For example, with 4
        // entries, indexes 0 to 2 are hidden and 3 stays.
        for(int i = 0; i<routeActivate.Count - 1; i++)
        {
            routeActivate[i].SetActive(false);
        }

        // Update reads pokemonObject from its first frame, so this draw must succeed;
        // pokemonInstanceObject needs at least one entry.
        InstancePokemonEnemy();
    }

    // Update is called once per frame
    void Update()
    {

        enemyPrefab.transform.GetChild(4).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonObject.hp.ToString();
        pokemonHpSliderBar.value = pokemonObject.hp;
        // Rounds to two decimals. For example, 12.3456 becomes 1234.56, rounds to 1235, and ends
        // as 12.35.
        championPanel.transform.GetChild(1).gameObject.GetComponent<TMPro.TMP_Text>().text = (Mathf.Round(fightTimer*100.0f)/100.0f).ToString();
        timerChampionSliderBar.value = fightTimer;

        if (isInChampionsFight == true)
        {
            fightTimer -= Time.deltaTime;
            // Champion readouts refresh only during the fight, since pokemonChampionObject is set
            // only when one starts.
            championPanel.transform.GetChild(5).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonChampionObject.hp.ToString();
            pokemonHpChampionSliderBar.value = pokemonChampionObject.hp;
            // The check follows the decrement, so the frame that crosses zero ends the fight at
            // once.
            if (fightTimer <= 0)
            {
                DefeatChampionFight();
            }
        }
    }

    public void OnDeathPokemon()
    {
        // The beaten asset is healed before the draw, because the draw may pick that same asset
        // again.
        pokemonObject.hp = pokemonObject.maxHp;
        aleaPokemonInstanceObject = Random.Range(0, pokemonInstanceObject.Length);
        pokemonObject = pokemonInstanceObject[aleaPokemonInstanceObject];
        // enemyPrefab child layout: 1 is the name and level text, 2 the sprite, 4 the HP text.
        enemyPrefab.transform.GetChild(1).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonObject.namePoke + " lvl." + pokemonObject.lvl.ToString();
        enemyPrefab.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = pokemonObject.sprite;
        enemyPrefab.transform.GetChild(4).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonObject.hp.ToString();
        pokemonHpSliderBar.maxValue = pokemonObject.maxHp;
        pokemonHpSliderBar.value = pokemonObject.maxHp;

    }

    public void InstancePokemonEnemy()
    {
        // Every asset in the set is healed first, so a newly assigned set starts at full HP. The
        // integer Random.Range excludes its maximum, so the index runs from 0 to Length - 1.
        for (int i = 0; i < pokemonInstanceObject.Length; i++)
        {
            pokemonInstanceObject[i].hp = pokemonInstanceObject[i].maxHp;    
        }
        aleaPokemonInstanceObject = Random.Range(0, pokemonInstanceObject.Length);
        pokemonObject = pokemonInstanceObject[aleaPokemonInstanceObject];
        enemyPrefab.transform.GetChild(1).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonObject.namePoke + " lvl." + pokemonObject.lvl.ToString();
        enemyPrefab.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = pokemonObject.sprite;
        enemyPrefab.transform.GetChild(4).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonObject.hp.ToString();
        pokemonHpSliderBar.maxValue = pokemonObject.maxHp;
        pokemonHpSliderBar.value = pokemonObject.maxHp;
    }

    public void InstancePokemonEnemyChampion()
    {
        // champions must still hold an entry here.
        championPanel.transform.GetChild(6).gameObject.GetComponent<Image>().sprite = champions[0];
        
        for (int i = 0; i < pokemonInstanceObjectChampion.Length; i++)
        {
            pokemonInstanceObjectChampion[i].hp = pokemonInstanceObjectChampion[i].maxHp;
        }
        // Setting the flag starts the Update countdown. PokemonChampion then turns every marker
        // white, before the creature at indexPokemonChampionUse (0 after EndChampionFight) is
        // shown. Champion panel children: 3 name, 2 sprite, 5 HP.
        this.isInChampionsFight = true;
        PokemonChampion();
        pokemonChampionObject = pokemonInstanceObjectChampion[indexPokemonChampionUse];
        championPanel.transform.GetChild(3).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonChampionObject.namePoke + " lvl." + pokemonChampionObject.lvl.ToString();
        championPanel.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = pokemonChampionObject.sprite;
        championPanel.transform.GetChild(5).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonChampionObject.hp.ToString();
        pokemonHpChampionSliderBar.maxValue = pokemonChampionObject.maxHp;
        pokemonHpChampionSliderBar.value = pokemonChampionObject.maxHp;
    }

    public void OnDeathPokemonChampion()
    {
        // Greys out the marker of the creature just beaten.
        numberOfPokemonChampion[indexPokemonChampionUse].GetComponent<Image>().color = new Color32(125, 125, 125, 255);
        // Example with 3 creatures: at index 0 and 1 the index advances. At 2 the line-up is done,
        // so WinChampionfight runs and, through EndChampionFight, resets the index to 0.
        if (this.indexPokemonChampionUse < pokemonInstanceObjectChampion.Length - 1)
        {
            this.indexPokemonChampionUse++;
        }
        else
        {
            WinChampionfight();
        }
        // Heals the creature just beaten, then loads the entry at the current index, which is 0
        // again after a win.
        pokemonChampionObject.hp = pokemonChampionObject.maxHp;
        pokemonChampionObject = pokemonInstanceObjectChampion[indexPokemonChampionUse];
        championPanel.transform.GetChild(3).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonChampionObject.namePoke + " lvl." + pokemonChampionObject.lvl.ToString();
        championPanel.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = pokemonChampionObject.sprite;
        championPanel.transform.GetChild(5).gameObject.GetComponent<TMPro.TMP_Text>().text = pokemonChampionObject.hp.ToString();
        pokemonHpChampionSliderBar.maxValue = pokemonChampionObject.maxHp;
        pokemonHpChampionSliderBar.value = pokemonChampionObject.maxHp;
    }

    public void DefeatChampionFight()
    {
        EndChampionFight();
    }

    public void WinChampionfight()
    {

        // Inserting at 0 keeps the newest badge at index 0 of badgePlayerObtain. badgeAvailable
        // must not be empty here.
        this.badgePlayerObtain.Insert(0, badgeAvailable[0]);
        this.badgeAvailable.Remove(badgeAvailable[0]);
        this.champions.Remove(champions[0]);
        this.badgePlayerObtain[0].GetComponent<Image>().color = new Color32(255, 255, 255, 255);

        // The new head, if any, turns grey with its button enabled as the next challenge. The
        // earned badge shows in full colour with its button disabled.
        if (badgeAvailable.Count != 0) 
        {
            this.badgeAvailable[0].GetComponent<Image>().color = new Color32(125, 125, 125, 255);
        }

        this.badgePlayerObtain[0].GetComponent<Button>().enabled = false;

        if (badgeAvailable.Count != 0)
        {
            this.badgeAvailable[0].GetComponent<Button>().enabled = true;
        }

        // Runs after the insert because it keys on the new badgePlayerObtain.Count.
        ActivationRoute();

        // The win screen gets the badge's sprite and GameObject name before its coroutine starts.
        // EndChampionFight runs last and closes the panel.
        this.winScript.RemplirVarWin(this.badgePlayerObtain[0].GetComponent<Image>().sprite, this.badgePlayerObtain[0].name);
        this.winScript.startCorou();
        EndChampionFight();
     
    }

    public void EndChampionFight()
    {
        // Common exit: hides the panel, stops the countdown, restores 20 seconds and slot 0, and
        // draws a fresh wild enemy.
        championPanel.SetActive(false);
        isInChampionsFight = false;
        fightTimer = 20.0f;
        indexPokemonChampionUse = 0;
        InstancePokemonEnemy();
    }

    public void PokemonChampion()
    {
        // numberOfPokemonChampion needs at least as many entries as the champion line-up.
        for (int i = 0; i< pokemonInstanceObjectChampion.Length; i++)
        {
            numberOfPokemonChampion[i].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }

    public void ActivationRoute()
    {

        // Each badge count unlocks a fixed batch from the front: 1 badge 3 routes, 2 badges 9, 3
        // and 4 badges 3 each, 5 badges 4, 6 badges 3, 7 badges 1, and 8 badges 3, for 29 in
        // total. A loop written i <= 2 runs three times. Only one branch matches per call, and
        // routeActivate must still hold that many entries.
        if (this.badgePlayerObtain.Count == 1)
        {

            for (int i = 0; i <= 2; i++)
            {
                this.routeActivate[0].SetActive(true);
                this.routeActivate.Remove(routeActivate[0]);
            }
        }

        if (this.badgePlayerObtain.Count == 2)
        {
            for(int i = 0; i <= 8; i++)
            {
                this.routeActivate[0].SetActive(true);
                this.routeActivate.Remove(routeActivate[0]);
            }
        }

        if(this.badgePlayerObtain.Count == 3)
        {
            for (int i = 0; i <= 2; i++)
            {
                this.routeActivate[0].SetActive(true);
                this.routeActivate.Remove(routeActivate[0]);
            }
        }

        if (this.badgePlayerObtain.Count == 4)
        {
            for (int i = 0; i <= 2; i++)
            {
                this.routeActivate[0].SetActive(true);
                this.routeActivate.Remove(routeActivate[0]);
            }
        }

        if(this.badgePlayerObtain.Count == 5)
        {
            for (int i = 0; i <= 3; i++)
            {
                this.routeActivate[0].SetActive(true);
                this.routeActivate.Remove(routeActivate[0]);
            }
        }

        if (this.badgePlayerObtain.Count == 6)
        {
            for (int i = 0; i <= 2; i++)
            {
                this.routeActivate[0].SetActive(true);
                this.routeActivate.Remove(routeActivate[0]);
            }
        }

        if (this.badgePlayerObtain.Count == 7)
        {
            this.routeActivate[0].SetActive(true);
            this.routeActivate.Remove(routeActivate[0]);
        }

        if (this.badgePlayerObtain.Count == 8)
        {
            for (int i = 0; i <= 2; i++)
            {
                this.routeActivate[0].SetActive(true);
                this.routeActivate.Remove(routeActivate[0]);
            }
        }
    }
}
