    /*
     * Shows a win panel with a badge sprite for 1.5 seconds. RemplirVarWin must store the sprite
     * before startCorou runs the Win coroutine, which hides the panel again; Start hides the panel
     * at launch.
     */
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using TMPro;
    using UnityEngine.UI;
    
    public class WinBadgesOrLigues : MonoBehaviour
    {
        public bool winBadge;
        public GameObject panelWin;
    
        public Sprite spriteBadge;
    
        void Start()
        {
            panelWin.SetActive(false);
        }
    
        // Update is called once per frame
        void Update()
        {
            
        }
    
        public void RemplirVarWin(Sprite spriteBadgeTemp, string textWinTemp){
            spriteBadge = spriteBadgeTemp;
        }
    
        public IEnumerator Win(){
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = spriteBadge;
            panelWin.SetActive(true);
            // WaitForSeconds uses scaled time, so with a timeScale of 0 the panel stays visible.
            yield return new WaitForSeconds(1.5f);
            panelWin.SetActive(false);    
        }
    
        public void startCorou(){
            StartCoroutine(Win());
        }
    }
