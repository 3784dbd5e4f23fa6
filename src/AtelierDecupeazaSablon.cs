using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AtelierDecupeazaSablon : MonoBehaviour {
	
	public GameObject Contur;
	public GameObject Material;
	
	private List<GameObject> hiddenLines;    
	private Color colorGray;
	private Color colorWhite;
	
	// Use this for initialization
	void Start () 
	{
		// Same white tint, used at 30% opacity for points not yet traced and fully opaque once
		// hit.
		colorGray = new Color(1f, 1f, 1f, 0.3f);
		colorWhite = new Color(1f, 1f, 1f, 1f);
        if (!GameConfig.IsDevelopment)
        {
            // Outside development the next button stays locked until every contour point has been
            // traced.
            GameObject.Find("Buton Inainte").GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
		SetupPath();
	}

	//setup images for points
	private void SetupPath()
	{
		hiddenLines = new List<GameObject>();
		
		if (Contur != null)
		{
			for (int i = 0; i < Contur.transform.childCount; i++) // Iterate through all the tiles
			{
				Transform t = Contur.transform.GetChild(i);					
				// Children at even indices (0, 2, 4...) start hidden, yet every child, hidden or
				// not, is added to the list to be found.
				if (i %2 == 0)	//odd points are hidden
					t.gameObject.SetActive(false);
				
				t.gameObject.GetComponent<UnityEngine.UI.Image>().color = colorGray;
				hiddenLines.Add(t.gameObject);
			}
		}
	}

	//return the position of mouse within game window
	private Vector3 GetMousePosition()
	{
		Vector3 mousePosWorldPoint = new Vector3();
		
		Camera camera = Camera.main;
		Vector2 pos = new Vector2();
		
		pos.x = Input.mousePosition.x;
		// Screen y is flipped here and the world y is negated again below, so the two flips cancel
		// out on the y axis.
		pos.y = camera.pixelHeight - Input.mousePosition.y;
		
		mousePosWorldPoint = camera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, camera.nearClipPlane));
		mousePosWorldPoint.z = 0f; //or what ever you want it to be. 
		mousePosWorldPoint.y = -mousePosWorldPoint.y; 
		
		
		return mousePosWorldPoint;
	}
	
	// Update is called once per frame
	public void Update() 
	{
		Vector3 mousePosWorldPoint = GetMousePosition();
		int hitPoints = 0;
		
		for (int i=0; i< hiddenLines.Count; i++ )
		{
			GameObject line = hiddenLines[i];
			
			// Hit radius is 0.3 world units, measured in 2D so the z value is ignored.
			float distance = Vector2.Distance(mousePosWorldPoint, line.transform.position);			
			if (distance < 0.3)
			{
                hitPoints++;
				line.SetActive(true);
				line.gameObject.GetComponent<UnityEngine.UI.Image>().color = colorWhite;
				// Only one point is removed per frame; the break right after keeps the loop from
				// skipping the element that shifted into index i.
				hiddenLines.RemoveAt(i);
				if (hiddenLines.Count == 0) //clean the model when all the points have been found
				{
					if (Material != null)
					{
						Material.GetComponent<UnityEngine.UI.Image>().enabled = false;
					}
                    // Looked up by name on every completion, so the scene must contain an object
                    // called "Buton Inainte".
                    GameObject.Find("Buton Inainte").GetComponent<UnityEngine.UI.Button>().interactable = true;
                }
                break;
			}
		}

    }   
}
