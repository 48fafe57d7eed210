using UnityEngine;

/// <summary>
/// Picks one random child as the room's monster each time this is enabled.
/// </summary>
public class MonsterManager : MonoBehaviour
{
    //posicoes de spawn do monstro da dungeon
    //os filhos desse objeto tem que ser os monstros
    public GameObject[] monsters;
    public GameObject clone;


    private void OnEnable()
    {
        reiniciaMonsters();
    }
    public void reiniciaMonsters()
    {
        //desativa todos os monstros
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);

        }

        //ativa 1 aleatorio
        int sorteio = Random.Range(0, transform.childCount);
        transform.GetChild(sorteio).gameObject.SetActive(true);

    }
}
