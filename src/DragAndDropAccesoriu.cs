/*
 * Drags copies of an accessory out of a source item onto the current thing and records where they
 * land. A non-clone item acts as the source: starting a drag on it while TotalAccesorii is above
 * zero spawns a clone under elements, adds a new Accesoriu entry to CurrentThing and uses up one
 * from the total. The clone keeps its list index, so later drags of the clone move it directly and
 * update that same entry. Each completed drag writes the position back and saves through
 * GameControl.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Linq;


public class DragAndDropAccesoriu : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private DragAndDropAccesoriu draggedItem;
    private Vector3 delta;
    private bool isClone = false;
    /// <summary>
    /// Index of this item's entry in CurrentThing.Accessories; it is set on the clone when the
    /// clone is created and read in OnEndDrag.
    /// </summary>
    private int draggedItemListIndex;
    public GameObject shape;
    public GameObject elements;

    public void SetIsClone(bool isClone) {
        this.isClone = isClone;
    }
    
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!isClone)
        {
            if (GameControl.instance.data.TotalAccesorii > 0)
            {
                draggedItem = Instantiate(this);
                draggedItem.SetIsClone(true);
                draggedItem.transform.SetParent(elements.transform, false);
                GameControl.instance.data.CurrentThing.Accessories.Add(new Accesoriu { Name = draggedItem.GetComponent<Image>().name });
                GameControl.instance.data.CurrentThing.nrAccesorii++;
                GameControl.instance.data.TotalAccesorii--;
                draggedItemListIndex = GameControl.instance.data.CurrentThing.Accessories.Count - 1;
                // The source keeps the index too, because the Unity event system still sends the
                // end event for this drag to the source, which then updates the clone's entry.
                draggedItem.draggedItemListIndex = draggedItemListIndex;
                
                // Update UI 
                UtilityScripts.UpdateInterface();		
            }
            else {
                // With no accessories left, a null draggedItem makes OnDrag and OnEndDrag do
                // nothing for this drag.
                draggedItem = null;
            }
        }
        else
        {
            draggedItem = this;
        }

        Vector3 pos = GetMousePosition();
        delta = pos - transform.position;
        delta.z = 0.0f;
    }

    public void OnDrag(PointerEventData data)
    {
        if (draggedItem != null && draggedItem.transform != null)
        {
            Vector3 pos = GetMousePosition(); // Pozitia mouse
            Vector3 newPos = pos - delta; // Pozitia PNG facut drag
            newPos.z = 0.0f;
            draggedItem.transform.position = newPos;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {        
        if (draggedItem != null)
        {
            Accesoriu accesoriu = GameControl.instance.data.CurrentThing.Accessories[draggedItemListIndex];
            accesoriu.PositionX = draggedItem.transform.position.x;
            accesoriu.PositionY = draggedItem.transform.position.y;
            // The position is saved on every drop, so the stored layout follows the last move.
            GameControl.instance.Save();
            CastRay();
            draggedItem = null;            
        }
    }

    /// <summary>
    /// Logs the names of the 2D colliders hit by a short ray from the pointer position and changes
    /// no state.
    /// </summary>
    private void CastRay() {
        Vector3 point = GetMousePosition();
        RaycastHit2D[] hits = Physics2D.RaycastAll(point, point, 0.5f);
        foreach (RaycastHit2D hit in hits)
        {
            Debug.Log(hit.collider.gameObject.name);            
        }
    }

    static RaycastHit? RaycastWithTransparency(Ray ray)
    {
        var hits = Physics.RaycastAll(ray, float.MaxValue).ToList().OrderBy(h => h.distance);
        foreach (RaycastHit hit in hits)
        {
            var collider = hit.collider;
            var meshRenderer = hit.transform.GetComponent<Renderer>();
            var texture2D = meshRenderer.material.mainTexture as Texture2D;

            var pixelUV = hit.textureCoord;
            int u = (int)(pixelUV.x * texture2D.width);
            int v = (int)(pixelUV.y * texture2D.height);
            var color = texture2D.GetPixel(u, v);
            if (color.a > 0)
                return hit;
        }
        return null;
    }


    private Vector3 GetMousePosition()
    {
        Vector3 pos;
        Camera cam = Camera.main;
        Vector2 mousePos = new Vector2();

        mousePos.x = Input.mousePosition.x;
        mousePos.y = cam.pixelHeight - Input.mousePosition.y;

        pos = cam.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, cam.nearClipPlane));
        pos.z = 0.0f;
        pos.y = -pos.y;

        return pos;
    }
}
