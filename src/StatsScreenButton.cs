using UnityEngine;
using UnityEngine.EventSystems;

public class StatsScreenButton : MonoBehaviour, IPointerUpHandler
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Acts on release rather than press; the screen is opened before its stats are filled.
    /// </summary>
    public virtual void OnPointerUp(PointerEventData data)
    {
        HudCanvasManager.script.openStatsScreen();
        HudCanvasManager.script.UpdateStats();
    }
}
