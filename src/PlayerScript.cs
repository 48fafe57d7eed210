/*
 * Controls the side-scrolling player through on-screen buttons. Start subscribes andaDireita,
 * andaEsquerda, para and pula to ButtonsManager events, which set direction, speed, facing and
 * jumps. Update turns direction and speed into horizontal velocity and leaves the vertical part to
 * physics. Three child objects show the idle, moving and jumping poses. Update prefers the jumping
 * pose over the moving one, and only para shows the idle pose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PlayerScript : MonoBehaviour
{
    public Vector3 direcao;
    public float velocidadeMovimento;
    public float forcaPulo;

    private float velocidadeAtual;

    public GameObject playerIdle;
    public GameObject playerMoving;
    public GameObject playerJumping;

    Rigidbody2D body;

    public bool isGrounded;
    bool isMoving;

    public bool isJumping;

    public bool canDoubleJump;

    public GameObject canvasCastTime;
    
    void Awake()
    {

    }

 
    void Start()
    {
        canDoubleJump=true;
        body=gameObject.GetComponent<Rigidbody2D>();
        ButtonsManager.script.botaoDireitoClicado.AddListener(andaDireita);
        ButtonsManager.script.botaoPara.AddListener(para);
        ButtonsManager.script.botaoEsquerdaClidado.AddListener(andaEsquerda);
        ButtonsManager.script.botaoPuloClicado.AddListener(pula);

        // Calling para here starts the player at rest with the idle pose shown.
        para();
    }

    void OnEnable(){
    }

    /// <summary>
    /// After 0.3 s, finds the first child named sombra and moves it under the BattleScript pet
    /// sprite. The loop breaks right after the reparenting, once the child list has changed.
    /// </summary>
    IEnumerator fixShadow(){
        yield return new WaitForSeconds(0.3f);
        Debug.Log("Start looking for sombra");
        foreach (Transform child in gameObject.transform)
         {  
             if(child.gameObject.name.Equals("sombra")){
             Debug.Log("achou sombra");
                  child.gameObject.transform.SetParent(gameObject.GetComponent<BattleScript>().petSprite.gameObject.transform);
                  break;
             }
         }
    }
 
    void Update()
    {
        // Only x follows input; keeping body.velocity.y leaves jumps and falls to physics.
        body.velocity=new Vector2(direcao.x*velocidadeAtual,body.velocity.y);

        if(isJumping){
            
            playerIdle.gameObject.SetActive(false);
            playerMoving.gameObject.SetActive(false);
            playerJumping.gameObject.SetActive(true);

        }else if(isMoving){
            playerIdle.gameObject.SetActive(false);
            playerMoving.gameObject.SetActive(true);
            playerJumping.gameObject.SetActive(false);
        }

    }

    public void andaDireita(){
        
        direcao=Vector3.right;
        velocidadeAtual=velocidadeMovimento;
        isMoving=true;
        // Flipping only when the sign is wrong keeps the scale's size and stops repeated presses
        // from toggling the facing.
        if(gameObject.transform.localScale.x<0){
        gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x*-1,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
        }
        

    }
    public void andaEsquerda(){

        

        direcao=Vector3.left;
        velocidadeAtual=velocidadeMovimento;
        isMoving=true;
        if(gameObject.transform.localScale.x>0){
        gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x*-1,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
        }
    }
    public void para(){
        velocidadeAtual=0;
        isMoving=false;

        playerIdle.gameObject.SetActive(true);
        playerMoving.gameObject.SetActive(false);

    }
    public void pula(){

        if(isGrounded){

            isJumping=true;

        // Zeroing vertical velocity before the impulse makes the jump height the same whether the
        // player was rising or falling.
        gameObject.GetComponent<Rigidbody2D>().velocity=new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x,0);
        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up*forcaPulo);

        playerIdle.gameObject.SetActive(false);
        
                 SoundEffectsManager.script.criaSomPersistente( playerJumping.GetComponent<AudioSource>(),1,0.15f);
        playerMoving.gameObject.SetActive(false);
        playerJumping.gameObject.SetActive(true);

        }else if(PlayerPrefs.GetInt("doubleJumpLevel")>=1 && canDoubleJump || PlayerPrefs.GetInt("wing")>=1){

            isJumping=true;

            if(PlayerPrefs.GetInt("wingStrikeLevel")>=1){

                SlashSkillScript.script.usaWingStrike();

            }

            // This spends the air jump. With the wing it is restored at the end of pula, so the
            // wing allows repeated air jumps.
            canDoubleJump=false;

          gameObject.GetComponent<Rigidbody2D>().velocity=new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x,0);
        // The air jump uses 80% of the force, for example 400 for a forcaPulo of 500.
        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up*(forcaPulo*0.8f));

        playerIdle.gameObject.SetActive(false);
       
                 SoundEffectsManager.script.criaSomPersistente( playerJumping.GetComponent<AudioSource>(),1,0.15f);
        playerMoving.gameObject.SetActive(false);
        playerJumping.gameObject.SetActive(true);

        }

        if(PlayerPrefs.GetInt("wing")>=1){
            canDoubleJump=true;
        }

    }

    public void vaiParaStartingPoint(){

        // Teleports the player to the shared spawn point recorded by PlayerStartPosition.
        gameObject.transform.position=PlayerStartPosition.posicaoInicial;

    }
}
