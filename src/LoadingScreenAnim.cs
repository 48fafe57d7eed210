using UnityEngine;

/// <summary>
/// The loading overlay that covers the wait before a battle or a warp; it closes by itself after
/// tempoAberto seconds.
/// </summary>
public class LoadingScreenAnim : MonoBehaviour
{
    public static LoadingScreenAnim script;
    public GameObject loadingOverlay;
    public float tempoAberto = 1.2f;

    void Awake()
    {
        script = this;
    }

    public void openLoading()
    {
        loadingOverlay.SetActive(true);
        CancelInvoke("closeLoading");
        Invoke("closeLoading", tempoAberto);
    }

    public void closeLoading()
    {
        loadingOverlay.SetActive(false);
    }
}
