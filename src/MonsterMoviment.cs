/*
 * Drives a 2D monster's wandering or chasing movement with a coroutine that restarts itself. anda
 * picks a direction, either random left or right, or toward or away from the player after a
 * one-second wait. It then sets the speed, waits up to three seconds and starts again. Update
 * turns direction and speed into Rigidbody2D velocity each frame, and flipScale keeps the sign of
 * the horizontal scale matching the direction. During the level animation, a monster near the
 * camera is killed through MonsterStats.morreu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterMoviment : MonoBehaviour
{

public Vector3 direcao;

public float velocidade;

public Rigidbody2D body;

float velocidadeAtual;

public bool segueJogador;
public bool correDoJogador;
public bool terrestre;

public bool fixo;

    void OnEnable()
    {
        body=GetComponent<Rigidbody2D>();
        // StartCoroutine runs anda up to its first yield at once. For a wanderer, the next line
        // then clears the speed anda just set, so the monster stands still until the following
        // cycle.
        StartCoroutine("anda");

        velocidadeAtual=0;

        flipScale();
    }

    void OnDisable(){
        StopAllCoroutines();
    }

    void Update()
    {

        // Near means less than 10 units horizontally and less than 8 units vertically from the
        // main camera.
        if(PlayerStats.script.animacaoLevel && checaSeEstaNaCameraX() && checaSeEstaNaCameraY()){
            gameObject.GetComponent<MonsterStats>().morreu();
        }

        // Ground monsters keep the vertical velocity from physics, so gravity still applies to
        // them; other monsters move along both axes of direcao.
        if(terrestre){
            body.velocity=new Vector2(direcao.x*velocidadeAtual,body.velocity.y);
        }else{
            body.velocity=new Vector2(direcao.x*velocidadeAtual,direcao.y*velocidadeAtual);
        }
        

        // The speed is reset after the velocity has been written for this frame.
        if(fixo){
            velocidadeAtual=0;
        }
    }

    public bool checaSeEstaNaCameraX(){
        float cameraPosX=Camera.main.transform.position.x;

        // A monster at exactly the camera's x matches neither branch, so it counts as outside.
        if(gameObject.transform.position.x>cameraPosX){
            if(gameObject.transform.position.x-cameraPosX<10){
                return true;
            }
        }

        if(gameObject.transform.position.x<cameraPosX){
            if(cameraPosX-gameObject.transform.position.x<10){
                return true;
            }
        }

        return false;

    }

    public bool checaSeEstaNaCameraY(){
        float cameraPosY=Camera.main.transform.position.y;

        if(gameObject.transform.position.y>cameraPosY){
            if(gameObject.transform.position.y-cameraPosY<8){
                return true;
            }
        }

        if(gameObject.transform.position.y<cameraPosY){
            if(cameraPosY-gameObject.transform.position.y<8){
                return true;
            }
        }

        return false;

    }

    IEnumerator anda(){

        velocidadeAtual=0;

        if(!segueJogador){
            // Range(0,100) yields 0 to 99, so 51 to 99 (49 of 100 values) go right and the rest go
            // left.
            int random=Random.Range(0,100);
            if(random>50){
            direcao=Vector3.right;
            flipScale();
            }else{
            direcao=Vector3.left;
            flipScale();
            }
        }else{

            yield return new WaitForSeconds(1);

            if(StageManager.script.player!=null){

            direcao=StageManager.script.player.transform.position-gameObject.transform.position;

            direcao.Normalize();

            if(correDoJogador){
                direcao*=-1;
            }

            flipScale();

            }

        }


        body.velocity = Vector2.zero;

        velocidadeAtual=velocidade;

        yield return new WaitForSeconds(Random.Range(0f,3f));
        // The coroutine is started by name, and the StopAllCoroutines in OnDisable ends the chain.
        StartCoroutine("anda");

    }

    public void flipScale(){

            // A direction with x equal to 0 leaves the scale as it is.
            if(direcao.x>0){
            if(gameObject.transform.localScale.x<0){
            gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x*-1,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
            }
        }

        if(direcao.x<0){
            if(gameObject.transform.localScale.x>0){
            gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x*-1,gameObject.transform.localScale.y,gameObject.transform.localScale.z);
            }
        }

    }
}
