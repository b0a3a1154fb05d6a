/*
 * Starter buttons. Each method stores one prefab in the static PlayerCore.starter and loads the
 * scene named SampleScene. A static field keeps its value across that scene load, so the choice
 * reaches the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChooseStarter : MonoBehaviour
{
    public GameObject bulbizarrePrefabs;
    public GameObject salamechePrefabs;
    public GameObject carapucePrefabs;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Starter1()
    {
        PlayerCore.starter = bulbizarrePrefabs;
        SceneManager.LoadScene("SampleScene");

    }

    public void Starter2()
    {
        PlayerCore.starter = salamechePrefabs;
        SceneManager.LoadScene("SampleScene");
    }

    public void Starter3()
    {
        PlayerCore.starter = carapucePrefabs;
        SceneManager.LoadScene("SampleScene");
    }

}
