/*
 * Builds the puzzle's part list from children whose names contain "part-". It records each part's
 * starting position as its final slot, then stacks the parts in a column along the table's left
 * edge. DragAndDrop reads these records to restore sizes and snap parts into their slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuzzlePart
{
    public int index;
    public bool placed;
    public GameObject gameObject;
    public RectTransform transform;
    public Vector3 posFinal;
    public Vector3 posTable;
    public Vector2 sizeDelta;
}

public class ModelPuzzle : MonoBehaviour
{

    private int noParts;
    public PuzzlePart[] parts;

    public GameObject table;
    public GameObject buttonNext;

    void Start()
    {
        // In development the next button stays visible from the start.
        if(GameConfig.IsDevelopment == false && buttonNext != null)
        {
            buttonNext.SetActive(false);
        }

        // Aflam cate parti avem
        noParts = 0;
        // Parts are counted first so the array can be sized exactly.
        foreach(Transform child in gameObject.transform)
        {
            if(child.name.Contains("part-"))
            {
                noParts++;
            }
        }

        parts = new PuzzlePart[noParts];
        int currentIndex = 0;
        foreach(Transform child in gameObject.transform)
        {
            if(child.name.Contains("part-"))
            {
                parts[currentIndex] = new PuzzlePart();
                parts[currentIndex].index = currentIndex;
                parts[currentIndex].placed = false;
                parts[currentIndex].gameObject = child.gameObject;
                parts[currentIndex].transform = child.gameObject.transform as RectTransform;
                // The editor-placed position becomes the snap target before the part is moved to
                // the table.
                parts[currentIndex].posFinal = child.transform.position;
                parts[currentIndex].sizeDelta = parts[currentIndex].transform.sizeDelta;
                currentIndex++;
            }
        }

        // Luam informatii despre tavita
        RectTransform tableRect = table.transform as RectTransform;
        Vector3 tablePosition = tableRect.localPosition;
        Vector2 tableSize = tableRect.rect.size;

        // Modificam datele in functie de elementele din puzzle
        currentIndex = 0;
        foreach (PuzzlePart puzzlePart in parts)
        {
            // Each part gets an equal row of the table height and fills 70% of it, centred in the
            // row. For example, with height 400 and 4 parts, stepY is 100, the size is 70, and
            // posY is tableY - 150 + 100 × index. With zero parts the loop body never runs.
            float stepY = tableSize.y / noParts;
            float objectFinalSize = stepY * 0.7f;

            float posX = tablePosition.x - tableSize.x / 2; // calculam marginea stanga
            float posY = tablePosition.y - tableSize.y / 2 + stepY * currentIndex + (stepY - objectFinalSize) / 2 + objectFinalSize / 2;

            puzzlePart.transform.sizeDelta = new Vector2(objectFinalSize, objectFinalSize);
            puzzlePart.gameObject.transform.localPosition = new Vector2(posX, posY);
            puzzlePart.posTable = puzzlePart.gameObject.transform.localPosition;
            currentIndex++;
        }
    }
}
