/*
 * Switches the fight to a map location. Route writes the location's GameObject name into the route
 * label, picks a background sprite from the object's tag, and hands this location's enemy set to
 * EnemyCore. It then draws a new wild enemy, returns to the team tab and ends any running champion
 * fight. PokemonChampion instead installs the same set as the champion's line-up.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ChangeMapCore : MonoBehaviour
{
    public EnemyCore enemyScript;
    public PlayerCore playerScript;

    public GameObject routeNameText;

    public List<Sprite> RoutePanelBack;
    public GameObject RoutePanelBackObject;

    public PokemonScriptableObjectEnemy[] pokemonRoute;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Route()
    {
        this.routeNameText.GetComponent<TMPro.TMP_Text>().text = this.gameObject.name;
        ChooseRoutePanelBack();
        // Must be assigned before InstancePokemonEnemy, which heals and draws from this array.
        enemyScript.pokemonInstanceObject = this.pokemonRoute;
        enemyScript.InstancePokemonEnemy();
        this.playerScript.GetComponent<GestionUIPanel>().OpenPanelPokemon();
        enemyScript.EndChampionFight();
    }

    public void PokemonChampion()
    {
        enemyScript.pokemonInstanceObjectChampion = this.pokemonRoute;
    }

    /// <summary>
    /// Each tag maps to a fixed index in RoutePanelBack, so the list needs at least five sprites.
    /// An object with none of these tags keeps the previous background.
    /// </summary>
    public void ChooseRoutePanelBack()
    {
        if(this.gameObject.tag == "Route")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[0];
        }

        if (this.gameObject.tag == "Chenal")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[1];
        }

        if (this.gameObject.tag == "Foret")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[2];
        }

        if (this.gameObject.tag == "Grotte")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[3];
        }

        if (this.gameObject.tag == "Centrale")
        {
            RoutePanelBackObject.GetComponent<Image>().sprite = RoutePanelBack[4];
        }

    }
}
