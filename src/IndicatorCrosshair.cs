using UnityEngine;

public class IndicatorCrosshair : MonoBehaviour
{
	private GameStatistics stats;
	public Texture targetInSight;										//Textur die angezeigt wir wenn der Gegner im Visier ist
	public Texture lockedOn;											//Textur die angezeigt wir wenn der Gegner ins Visier genommen ist (Locked On)
	public Texture arrowPointer;
	public Texture upArrow;
	public Texture leftArrow;
	public Texture rightArrow;
	
	public Vector3 offset = Vector3.up;								//einen Offset in die Y Richtung, so dass es sich über dem Gegner befindet
	public Transform target;											//der veränderbare Gegner um die Textur, welcher angezeigt werden soll zu platzieren
	
	public float clampBorderSize = 0.05f;							// Wieviel Abstand von 0 bis 1 (Das sind die Grenzen der Viewport) 
	public bool clampToScreen = false;								// damit Target immer auf neue herausgerechnete Position gesetzt wird
	
	public bool useMainCamera = true;
	public Camera cameraToUse;
	private Camera cam;												// Eine temporäre Camera, die für die Berechnung der Zielposition verwendet wird
	
	private Transform thisTransform;									//Die Textur Position
	private Transform camTransform;									//Die Kameraposition
	
	private float startTime;
	public float inSightTime;
	public bool targetLocked;
	public bool targetLockedOn;
	public bool isChoosenOne;
	public int distance;
	
	private GameObject player;
	
	//Referenzen holen und die Größe des Fadenkreuzes relativ zum Fenster setzen
	void Start()
	{
		startTime = Time.timeSinceLevelLoad;
		
		stats = GameStatistics.GetInstance("IndicatorCrosshair");
		player = GameObject.FindGameObjectWithTag("PlayerPlane");
		
        thisTransform = transform; //Die texture position bekommen;
        
		cam = stats.currentCamera;
        camTransform = cam.transform; //Die Kameraposition bekommen;
        //Positioning the normal crosshair correctly
        //^This positiones and sets the Size of the crosshair relative to the Window
	    guiTexture.pixelInset = new Rect( -1 * (Screen.width / 30f / 2f), -1 * (Screen.height / 20f / 2f), (Screen.width / 30f), (Screen.height / 20));  //IndicatorCrosshair-(Größe in Pixeleinheiten /2)
	}


	//Berechnungen in der update-Methode ausgeführt
	void Update()
	{
		if(stats.showControls)
		{
			//überprüfen, ob eine Referenz zu einem Zielobjekt besteht
			if (target != null)
			{
				//wenn in den Einstellungen eine Bildschirmbegrenzung konfiguriert wurde, dann wird eine neue Position berechnet
				if (clampToScreen)
				{
					//Es wird ein neuer Vektor zu Berechnungszwecken erstellt und bekommt die Position des Objektes, das anvisiert werden soll
					Vector3 relativePosition = Vector3.zero;
					if (target != null)
					{
						relativePosition = camTransform.InverseTransformPoint(target.position); //Ziel Objekt seine Position wird durch die Transformation der Kameraparametern kalkuliert (From World Space to Local Space)
					}
					
					//Dann kommt der Algorithmus, der dafür zuständig ist, dass wenn das Ziel hinter der Kamera ist trotzdem die Koordinaten werden normal transformiert werden
					relativePosition.z = Mathf.Max(relativePosition.z, 1.0f); //ist das z nach der Transformation kleiner als 1, so wird es als 1 gesetzt und ist somit sicht bar
					
					//Positionen werden neu zugeordnet
					thisTransform.position = cam.WorldToViewportPoint(camTransform.TransformPoint(relativePosition + offset));   // positionieren der Textur (Translate points from Local Space to World Space) und Position in den Koordinatenraum der Viewports bringen 
					// With a border of 0.05, x and y stay within 0.05 to 0.95.
					thisTransform.position =  new Vector3(Mathf.Clamp(thisTransform.position.x,clampBorderSize,1.0f-clampBorderSize), Mathf.Clamp(thisTransform.position.y,clampBorderSize,1.0f-clampBorderSize),thisTransform.position.z);
				}
				else //ansonsten wird der Rechner einfach an die koordinates des Gegners gestellt somit immer auf dem Ziel ist, auch außerhalb der Sicht
				{
					thisTransform.position = cam.WorldToViewportPoint(target.position + offset);
				}
			}
		}
	}
	
	void LateUpdate()
	{
		distance = GetDistance();
		if(stats.showControls)
		{
			if (target != null)
			{
				// These checks only match when clampBorderSize is 0.05, so the marker has been
				// pushed to the viewport edge; the branches below also match values just off 0.95
				// and 0.05. Any edge hit shows an arrow and resets the lock.
				if (thisTransform.position.y == 0.95f)
				{
					transform.guiTexture.texture = (upArrow);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if (thisTransform.position.y == 0.05f)
				{
					transform.guiTexture.texture = (arrowPointer);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if (thisTransform.position.x == 0.95f)
				{
					transform.guiTexture.texture = (rightArrow);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if (thisTransform.position.x == 0.05f)
				{
					transform.guiTexture.texture = (leftArrow);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if(thisTransform.position.y == 0.9500122f)
				{
					transform.guiTexture.texture = (upArrow);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if (thisTransform.position.y == 0.04998779f)
				{
					transform.guiTexture.texture = (arrowPointer);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if (thisTransform.position.x == 0.9500122f)
				{
					transform.guiTexture.texture = (rightArrow);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if (thisTransform.position.x == 0.04998779f)
				{
					transform.guiTexture.texture = (leftArrow);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if(thisTransform.position.y == 0.9499512f)
				{
					transform.guiTexture.texture = (upArrow);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if (thisTransform.position.y == 0.05004883f)
				{
					transform.guiTexture.texture = (arrowPointer);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if (thisTransform.position.x == 0.9499512f)
				{
					transform.guiTexture.texture = (rightArrow);
					targetLocked = false;
					targetLockedOn = false;
				}
				else if (thisTransform.position.x == 0.05004883f)
				{
					transform.guiTexture.texture = (leftArrow);
					targetLocked = false;
					targetLockedOn = false;
				}
				else
				{
					// While not locked, the timer start follows the current time each frame; once
					// targetLocked is set it stays fixed, so the two seconds count from the first
					// frame in sight.
					if (!targetLocked)
						inSightTime = Time.timeSinceLevelLoad;
					
					// Lock needs two unbroken seconds in sight and isChoosenOne; the lock-on flag
					// also needs the distance under 400.
					if (inSightTime + 2 < Time.timeSinceLevelLoad && isChoosenOne)
					{
						stats.enemyInSight = true;
						if (distance < 400)
							targetLockedOn = true;
					}
					else
					{
						transform.guiTexture.texture = (targetInSight);
						targetLocked = true;
						targetLockedOn = false;
					}
				}
				// Whenever the lock was reset, the shared in-sight flag is cleared too.
				if (!targetLocked)
				{
					stats.enemyInSight = false;
				}
			}
		}
		
		if (target == null)
		{
			// The marker lives only as long as its target.
			Destroy(gameObject);
		}
		
		// The camera and its transform are fetched again each frame so later projections follow a
		// camera switch.
		cam = stats.currentCamera;
		camTransform = cam.transform;
	}
	
	public int GetDistance()
	{
		if (target != null && player != null)
		{
			Vector3 offset = ( target.transform.position ) - player.transform.position;
			// The cast truncates, e.g. 399.9 becomes 399.
			int dist = (int)offset.magnitude;
			return dist;
		}
		// 401 is just above the 400 lock-on limit, so a missing target or player never locks on.
		return 401;
	}
	
}
