/*
 * Runs the options screen. The volume slider is loaded from PlayerPrefs on Start and written back
 * every frame. The language buttons store idioma (1 Portuguese, 0 English) and turn the chosen
 * button green. entraIntro opens stageSelect when a saved game exists, and the intro otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class OptionsManager : MonoBehaviour
{
    public GameObject botaoPortugues;
    public GameObject botaoIngles;
    public Slider barraVolume;

    void Start(){

        barraVolume.value=PlayerPrefs.GetFloat("volume");

    }
   
   void Update(){

    PlayerPrefs.SetFloat("volume",barraVolume.value);

   }

   public void setaPortugues(){
       PlayerPrefs.SetInt("idioma",1);
       botaoPortugues.GetComponent<Image>().color=Color.green;
       botaoIngles.GetComponent<Image>().color=Color.white;
   }
   public void setaIngles(){
       PlayerPrefs.SetInt("idioma",0);
       botaoPortugues.GetComponent<Image>().color=Color.white;
       botaoIngles.GetComponent<Image>().color=Color.green;
   }
   public void entraIntro(){
       
       if(PlayerPrefs.GetInt("savedGame")>=1){
        SceneManager.LoadScene("stageSelect");
       }else{
      SceneManager.LoadScene("intro");
       }

   }


}
