/*
 * Turns a desktop click, or the start of a first touch on handheld devices, into an attack. This
 * happens only when the pointer is not over a UI element and the player has an active creature.
 * The player's damage is subtracted from either the wild enemy or the current champion creature,
 * chosen by EnemyCore.isInChampionsFight. Once that HP reaches zero or below, the player is
 * notified first, and then the enemy side replaces its creature. Escape quits the application.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickScript : MonoBehaviour
{
    public EnemyCore enemy;
    public PlayerCore player;

    // Start is called before the first frame update
    void Start()
    {
        print(SystemInfo.deviceType);

    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyUp on Mouse0 is true for one frame on release, so holding the button does not
        // repeat hits.
        if (SystemInfo.deviceType == DeviceType.Desktop && Input.GetKeyUp(KeyCode.Mouse0) && !EventSystem.current.IsPointerOverGameObject() && player.currentPlayerPokemon != null)
        {

            if (enemy.isInChampionsFight == false)
            {
                enemy.pokemonObject.hp -= player.currentPlayerPokemonStats.damage;

                if (enemy.pokemonObject.hp <= 0)
                {
                    player.OnDeathPokemon();
                    enemy.OnDeathPokemon();
                }
            }

            else if (enemy.isInChampionsFight == true)
            {
                enemy.pokemonChampionObject.hp -= player.currentPlayerPokemonStats.damage;

                if (enemy.pokemonChampionObject.hp <= 0)
                {
                    player.OnDeathPokemon();
                    enemy.OnDeathPokemonChampion();
                }
            }
        }

        // Only touch zero is checked, and only in its Began phase, so each tap hits once. Its
        // fingerId lets the UI test apply to that touch.
        if (SystemInfo.deviceType == DeviceType.Handheld && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began && !EventSystem.current.IsPointerOverGameObject(Input.touches[0].fingerId) && player.currentPlayerPokemon != null)
        {
            if (enemy.isInChampionsFight == false)
            {
                print("ok android");
                enemy.pokemonObject.hp -= player.currentPlayerPokemonStats.damage;

                    if (enemy.pokemonObject.hp <= 0)
                    {
                        player.OnDeathPokemon();
                        enemy.OnDeathPokemon();
                    }
                
            }

            else if (enemy.isInChampionsFight == true)
            {
                enemy.pokemonChampionObject.hp -= player.currentPlayerPokemonStats.damage;

                if (enemy.pokemonChampionObject.hp <= 0)
                {
                    player.OnDeathPokemon();
                    enemy.OnDeathPokemonChampion();
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
