using UnityEngine;

/// <summary>
/// Aim marker that follows a locked monster and is removed when that monster dies.
/// </summary>
public class MiraScript : MonoBehaviour
{
    public GameObject objetoLocked;
    public Vector3 posInicial;

    //se deu Lock dentro do range do player
    public bool deuLock;

    public GameObject paiSkill;

    private void OnEnable()
    {
        // Where the marker first appeared, saved each time it is enabled.
        posInicial = gameObject.transform.position;
    }

    // Update is called once per frame
    void Update ()
    {
        if (objetoLocked != null)
        {
            gameObject.transform.position = objetoLocked.gameObject.transform.position;
            //se o monstro morrer, morre tambem
            if (objetoLocked.GetComponent<MonsterStats>().jaMorreu)
            {
                Destroy(gameObject);
            }
               
        }
    }
    /// <summary>
    /// Ignores invincible monsters; it only snaps to an existing lock and never assigns
    /// objetoLocked.
    /// </summary>
    public void LockOn(GameObject monstro)
    {
        //se ja deu Lock, ignora o resto
        if (deuLock)
        {
            return;
        }
        //se ele estiver invencivel, ignora ele
        if (monstro.GetComponent<MonsterStats>().invencivel)
        {
            return;
        }

        if (objetoLocked != null)
        {
            gameObject.transform.position = objetoLocked.gameObject.transform.position;
        }


    }
}
