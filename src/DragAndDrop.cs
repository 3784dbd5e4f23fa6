/*
 * Lets a puzzle piece be dragged under the mouse and snapped into its slot. Each piece finds its
 * own PuzzlePart record in the parent ModelPuzzle by GameObject name, so the parent must carry
 * ModelPuzzle and piece names must be unique. Dragging restores the piece's full size and brings
 * it to the front. Releasing within 0.5 world units of posFinal marks the piece placed, snaps it
 * there and removes this component. Placing the last piece shows the parent's next button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragAndDrop : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private DragAndDrop draggedItem;
    /// <summary>
    /// Offset from the pointer to the piece at drag start, kept so the piece does not jump to
    /// centre on the cursor; z is zeroed so only x and y are offset.
    /// </summary>
    private Vector3 delta;


    public void OnBeginDrag(PointerEventData eventData)
    {
        draggedItem = this;
        Vector3 pos = GetMousePosition();
        delta = pos - transform.position;
        delta.z = 0.0f;
    }

    public void OnDrag(PointerEventData data)
    {
        Vector3 pos = GetMousePosition(); // Pozitia mouse
        Vector3 newPos = pos - delta; // Pozitia PNG facut drag
        newPos.z = 0.0f;
        draggedItem.transform.position = newPos;
        

        PuzzlePart puzzlePart = FindPuzzlePart();
        if (puzzlePart != null)
        {
            // Restores the size the part had in its slot, undoing the shrink ModelPuzzle applied
            // when it laid the part on the table.
            puzzlePart.transform.sizeDelta = puzzlePart.sizeDelta;
            puzzlePart.transform.position = new Vector3(puzzlePart.transform.position.x, puzzlePart.transform.position.y, puzzlePart.transform.position.z - 1.0f);
            // In a UI hierarchy the last sibling is drawn on top, so the dragged piece covers the
            // others.
            puzzlePart.transform.SetAsLastSibling();
        }
    }

    private PuzzlePart FindPuzzlePart()
    {
        GameObject modelPuzzle = transform.parent.gameObject;
        ModelPuzzle modelPuzzleControl = modelPuzzle.GetComponent<ModelPuzzle>();
        if (modelPuzzleControl != null)
        {
            if (modelPuzzleControl.parts != null)
            {
                foreach (PuzzlePart piecesFromPuzzle in modelPuzzleControl.parts)
                {
                    // The first name match wins; the result is null when nothing matches or the
                    // parent lacks ModelPuzzle.
                    if (piecesFromPuzzle.gameObject.name == this.gameObject.name)
                    {
                        return piecesFromPuzzle;
                    }
                }
            }
        }

        return null;
    }

    // Verifica daca mai exista piese neplasate in nivel
    private bool FindPuzzlePartsNotPlaced()
    {
        GameObject modelPuzzle = transform.parent.gameObject;
        ModelPuzzle modelPuzzleControl = modelPuzzle.GetComponent<ModelPuzzle>();
        if (modelPuzzleControl != null)
        {
            if (modelPuzzleControl.parts != null)
            {
                foreach (PuzzlePart piecesFromPuzzle in modelPuzzleControl.parts)
                {
                    if (piecesFromPuzzle.placed == false)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

        // Facem datele din Parts auto placed
        public void OnEndDrag(PointerEventData eventData)
    {
        draggedItem = null;
        PuzzlePart puzzlePart = FindPuzzlePart();

        if(puzzlePart != null)
        {
            // Distanta intre pieseCasutele
            float distance = Vector2.Distance(transform.position, puzzlePart.posFinal);
            // Distance is measured in x and y only, so the z offsets set elsewhere do not affect
            // snapping.
            if(distance < 0.5f)
            {
                puzzlePart.placed = true;
                puzzlePart.transform.position = puzzlePart.posFinal; // Casuta finala

                puzzlePart.transform.position = new Vector3(puzzlePart.transform.position.x, puzzlePart.transform.position.y, puzzlePart.posFinal.z + 0.01f);  // Sa apara deasupra casutei

                // Sa nu mai vina altceva deasupra lui shape
                Image image = puzzlePart.gameObject.GetComponent<Image>();
                if (image != null)
                {
                    image.raycastTarget = false;
                }


                // Remove draggable pe piesele
                Destroy(GetComponent<DragAndDrop>());

                if(!FindPuzzlePartsNotPlaced())
                {
                    GameObject modelPuzzle = transform.parent.gameObject;
                    ModelPuzzle modelPuzzleControl = modelPuzzle.GetComponent<ModelPuzzle>();
                    if (modelPuzzleControl != null && modelPuzzleControl.buttonNext != null)
                    {
                        modelPuzzleControl.buttonNext.SetActive(true);
                    }
                }
            }
            else
            {
                // Returnam in pozitia in care obiectul a fost la mom de drag
                puzzlePart.transform.position = new Vector3(puzzlePart.transform.position.x, puzzlePart.transform.position.y, puzzlePart.posFinal.z);
            }
        }

    }


    /// <summary>
    /// Converts the mouse position to world space: screen y is flipped against the camera's pixel
    /// height before conversion and world y is negated after it, and z is forced to 0 so positions
    /// compare in the 2D plane.
    /// </summary>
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
