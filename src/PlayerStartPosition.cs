/*
 * Marks the level's spawn point. Awake stores this object's position in the static posicaoInicial.
 * When a StageManager exists, it also moves that manager's player there: the body is made
 * kinematic, its velocity cleared and its position set, then it is made dynamic again and
 * PlayerScript snaps it to the stored point. Start repeats the placement, and deNovo re-records
 * the point and sends the player back.
 */
using UnityEngine;

public class PlayerStartPosition : MonoBehaviour
{

    /// <summary>
    /// This field is static, so the spawner that ran Awake, Start or deNovo last decides where
    /// every PlayerScript returns.
    /// </summary>
    public static Vector3 posicaoInicial;

    void Awake(){

        // The position is stored even without a StageManager, so vaiParaStartingPoint still has a
        // target.
        posicaoInicial=gameObject.transform.position;

        if(StageManager.script==null){return;}

        if(StageManager.script!=null){

        posicaoInicial=gameObject.transform.position;
        StageManager.script.player.GetComponent<Rigidbody2D>().isKinematic=true;
       StageManager.script.player.GetComponent<Rigidbody2D>().velocity=new Vector2(0,0);
        StageManager.script.player.transform.position=gameObject.transform.position;
        StageManager.script.player.GetComponent<Rigidbody2D>().isKinematic=false;

        StageManager.script.player.GetComponent<PlayerScript>().vaiParaStartingPoint();
        
        }

    }

    void Start()
    {
        if(StageManager.script==null){return;}
        posicaoInicial=gameObject.transform.position;
        StageManager.script.player.GetComponent<Rigidbody2D>().isKinematic=true;
       StageManager.script.player.GetComponent<Rigidbody2D>().velocity=new Vector2(0,0);
        StageManager.script.player.transform.position=gameObject.transform.position;
        StageManager.script.player.GetComponent<Rigidbody2D>().isKinematic=false;

        StageManager.script.player.GetComponent<PlayerScript>().vaiParaStartingPoint();

        
    }


    public void deNovo(){

        posicaoInicial=gameObject.transform.position;
        StageManager.script.player.GetComponent<Rigidbody2D>().isKinematic=true;
       StageManager.script.player.GetComponent<Rigidbody2D>().velocity=new Vector2(0,0);
       
        
       StageManager.script.player.GetComponent<Rigidbody2D>().isKinematic=false;

        // deNovo does not set the transform itself; the move back happens only through
        // vaiParaStartingPoint.
        StageManager.script.player.GetComponent<PlayerScript>().vaiParaStartingPoint();

    }
}
