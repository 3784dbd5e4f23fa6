/*
 * Lets the player drag a card UI element across the screen until its left edge passes the screen x
 * position of the object named "POS". When that happens, the card is marked as paid, NextButton is
 * shown, BackButton is hidden and Sound plays. OnBeginDrag records the grab offset, OnDrag moves
 * the card and tests the edge, and OnEndDrag drops the reference. The payed flag is reset only in
 * Start, so the card stops moving after the first success.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragAndDropCardPOS : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    DragAndDropCardPOS draggedItem;
    Vector3 delta;

    public GameObject BackButton;
    public GameObject NextButton;

    public AudioClip Sound;

    bool payed;
    
    public void Start()
    {
        payed = false;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        draggedItem = this;
        Vector3 mousePosition = GetMousePosition();
        // Offset between the pointer and the card, kept so the card moves with the grab point
        // instead of snapping its pivot under the pointer; z is dropped so only the screen plane
        // matters.
        delta = mousePosition - this.transform.position;
        delta.z = 0;
    }

    public void OnDrag(PointerEventData data)
    {
        if (!payed)
        {
            if (draggedItem != null)
            {
                Vector3 mousePosition = GetMousePosition();
                Vector3 target = mousePosition - delta;
                target.z = 0;
                draggedItem.transform.position = target;

                Vector2 v2 = Camera.main.WorldToScreenPoint(draggedItem.transform.position);
                RectTransform rectTransform = draggedItem.GetComponent<RectTransform>();
                // Pivot screen x minus the part of the width left of the pivot: the card's left
                // border.
                float cardBorder = v2.x - rectTransform.rect.width * rectTransform.pivot.x;
                Debug.Log("card: " + cardBorder);

                GameObject pos = GameObject.Find("POS");
                if (pos != null)
                {
                    Vector2 vpos = Camera.main.WorldToScreenPoint(pos.transform.position);

                    float between = vpos.x;
                    Debug.Log("pos: " + between);

                    if (cardBorder < between)
                    {
                        // Once this is set, the outer check blocks every later move for the rest
                        // of this component's life, and clearing draggedItem below ends the
                        // current drag.
                        payed = true;

                        if (NextButton != null)
                            NextButton.SetActive(true);

                        if (BackButton != null)
                            BackButton.SetActive(false);

                        AudioSource.PlayClipAtPoint(Sound, new Vector3(0, 0, -10));

                        draggedItem = null;
                    }
                }
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        draggedItem = null;
    }

    Vector3 GetMousePosition()
    {
        Vector3 pos = new Vector3();
        
        var cam = Camera.main;

        Vector2 mousePos = new Vector2();

        mousePos.x = Input.mousePosition.x;
        // The screen y is flipped against the camera pixel height before conversion and the world
        // y is negated afterwards; z is pinned to 0 to match the plane the card is placed on.
        mousePos.y = cam.pixelHeight - Input.mousePosition.y;

        pos = cam.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, cam.nearClipPlane));
        pos.z = 0;
        pos.y = -pos.y;
        return pos;
    }

}
