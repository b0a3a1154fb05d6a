/*
 * Acts as a tab bar. Each Open method shows its own icon in full colour and greys the other three,
 * then moves its panel's parent to the end of its sibling list. UI siblings later in the list draw
 * over earlier ones, so this brings the chosen panel to the front. The currency panel is raised
 * right after, keeping it above whichever panel was raised. The map, which is shown by activation
 * rather than by order, is hidden whenever another tab opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestionUIPanel : MonoBehaviour
{
    public GameObject panelPokemon;
    public GameObject panelStorage;
    public GameObject panelShop;
    public GameObject panelMap;
    public GameObject panelPokedollars;


    public GameObject iconePokemon;
    public GameObject iconeStorage;
    public GameObject iconeShop;
    public GameObject iconeMap;

    public GameObject panelChampionsFight;


    // Start is called before the first frame update
    void Start()
    {
        // Start sets up the team-tab state with the map and champion panels hidden. The team icon
        // keeps its scene colour until OpenPanelPokemon runs.
        this.panelChampionsFight.SetActive(false);
        this.panelMap.SetActive(false);
        this.iconeStorage.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeShop.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeMap.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        // Raising the parent moves the whole container forward, not just the panel.
        this.panelPokemon.transform.parent.SetAsLastSibling();
        this.panelPokedollars.transform.SetAsLastSibling();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenPanelPokemon()
    {
        this.iconePokemon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        this.iconeStorage.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeShop.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeMap.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.panelPokemon.transform.parent.SetAsLastSibling();
        this.panelPokedollars.transform.SetAsLastSibling();
        this.panelMap.SetActive(false);
    }

    public void OpenPanelStorage()
    {
        this.iconePokemon.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeStorage.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        this.iconeShop.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeMap.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.panelStorage.transform.parent.SetAsLastSibling();
        this.panelPokedollars.transform.SetAsLastSibling();
        this.panelMap.SetActive(false);
    }

    public void OpenPanelShop()
    {
        this.iconePokemon.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeStorage.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeShop.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        this.iconeMap.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.panelShop.transform.parent.SetAsLastSibling();
        this.panelPokedollars.transform.SetAsLastSibling();
        this.panelMap.SetActive(false);
    }

    public void OpenPanelMap()
    {
        this.iconePokemon.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeStorage.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeShop.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        this.iconeMap.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        // The map raises its grandparent instead, and leaves panelPokedollars where it is.
        this.panelMap.transform.parent.parent.SetAsLastSibling();
        this.panelMap.SetActive(true);
    }

    public void OpenPanelChampionsFight()
    {
        // Only shows the champion panel and switches to the team tab; the fight state is set in
        // EnemyCore.
        this.panelChampionsFight.SetActive(true);
        OpenPanelPokemon(); 
    }
}
