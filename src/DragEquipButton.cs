/*
 * Scrolls a parent equipment panel vertically by dragging. Each drag event moves the panel a fixed
 * distance set by velocidade in the pointer's vertical direction, and the panel is never allowed
 * to stay below its starting y.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragEquipButton : MonoBehaviour ,IDragHandler, IEndDragHandler, IPointerEnterHandler, IPointerExitHandler, IBeginDragHandler {

	public RectTransform paiEquipsRectTransform;
	public Vector2 posicaoInicialRect;
	public Vector2 direcao;
	public Vector2 posClickInicial;
	public float velocidade;

	// Use this for initialization
	void Start () 
	{
		posicaoInicialRect = paiEquipsRectTransform.anchoredPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The clamp runs every frame, so a drag that pushes the panel below its start is undone on
		// the next Update.
		if (paiEquipsRectTransform.anchoredPosition.y < posicaoInicialRect.y ) 
		{
			paiEquipsRectTransform.anchoredPosition = new Vector2 (paiEquipsRectTransform.anchoredPosition.x,posicaoInicialRect.y);
		}
	}

	public void retornaInicio()
	{
		paiEquipsRectTransform.anchoredPosition = new Vector2 (paiEquipsRectTransform.anchoredPosition.x, posicaoInicialRect.y);

	}

	public void OnDrag(PointerEventData data)
	{
		// Normalizing keeps only the direction, so the distance moved is ignored. For example, a
		// pointer moving straight up gives (0,-1), which the flip below turns into (0,1), raising
		// the panel by velocidade. If the pointer has not moved, the vector is zero and the panel
		// stays put.
		direcao = posClickInicial-data.position;
		direcao.Normalize ();

		direcao = direcao * -1f;
		paiEquipsRectTransform.anchoredPosition = new Vector2 (paiEquipsRectTransform.anchoredPosition.x,paiEquipsRectTransform.anchoredPosition.y+direcao.y*velocidade);
		posClickInicial = data.position;
	}
	public void OnBeginDrag(PointerEventData data)
	{
		posClickInicial = data.position;
	}
	public void OnEndDrag(PointerEventData data)
	{
		direcao = Vector3.zero;
	}
	public void OnPointerEnter(PointerEventData data)
	{
		posClickInicial = data.position;
	}
	public void OnPointerExit(PointerEventData data)
	{
		posClickInicial = Vector3.zero;
	}
}
