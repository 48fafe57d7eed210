using UnityEngine;

/// <summary>
/// What a food item is; the feed buttons, the feed menu and the pet that eats it read tipoComida.
/// </summary>
public class ItemStats : MonoBehaviour
{
    public comidas tipoComida;
}
