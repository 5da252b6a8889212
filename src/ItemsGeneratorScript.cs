/*
 * Places collectible moonshines and special objects onto newly generated map segments while
 * generation mode is RANDOM. Update runs only in a running state and compares the controller's
 * distance with two thresholds. It raises a flag every 35 units for a moonshine chain and every
 * Config.SPECIAL_OBJECT_DISTANCE units for a special object. The segment generator consumes these
 * flags through onSegmentsGenerated, because Start registers this object as its listener. A chain
 * fills two segment batches along paths that share one name, and the call after that clears the
 * flag. Each coin comes from one of three poolers, chosen from a persisted value and the current
 * distance.
 */
using UnityEngine;

public class ItemsGeneratorScript : MonoBehaviour, SegmentGeneratedListener {

	/// <summary>
	/// Scene object whose GameController supplies distance and sceneState; resolved in Start.
	/// </summary>
	public GameObject gameControllerObject;
	
	private GameController gameController;

	public GameObject segmentDetectorScriptGameObject;

	private SegmentDetectorScript segmentDetectorScript;

	/// <summary>
	/// Together with the blue and red pooler objects below, supplies the coins that
	/// getMoonshineObject picks among.
	/// </summary>
	public GameObject moonShinesObjectPoolerGameObject;

	private MoonShinesObjectPooler moonShinesObjectPooler;

	public GameObject blueMoonShinesObjectPoolerGameObject;

	private BlueMoonShinesObjectPooler blueMoonShinesObjectPooler;

	public GameObject redMoonShinesObjectPoolerGameObject;
	
	private RedMoonShinesObjectPooler redMoonShinesObjectPooler;
	
	/// <summary>
	/// Distance that must be exceeded before the next chain is requested; advanced by 35 each time.
	/// </summary>
	private int nextMoonshinesChain;

	private int moonshine3Segments;

	public GameObject segmentsGeneratorPoint;


	public GameObject auxiliarItemGeneratorPoint;


	/// <summary>
	/// Distance threshold for the next special object, advanced by Config.SPECIAL_OBJECT_DISTANCE
	/// each time it is passed.
	/// </summary>
	private int nextSpecialObject;
	/// <summary>
	/// createSpecialObject only indexes 0 to 2, so at least three prefabs are needed here.
	/// </summary>
	public GameObject[] specialObjects;

	public GameObject moonshinePrefab;

	/// <summary>
	/// Found by name in Start; its box collider bounds are read only by checkInsideDestroyerCube.
	/// </summary>
	private GameObject destroyerCube;
	
	private GameObject playerFather;

	/// <summary>
	/// Set by Update when the special-object distance is passed, and cleared once a batch without
	/// turn segments receives the objects.
	/// </summary>
	private bool mCreateSpecialObject;
	/// <summary>
	/// Start registers this object as a listener here, which is what makes onSegmentsGenerated run.
	/// </summary>
	public SegmentsGenerator segmentGenerator;

	/// <summary>
	/// True while a chain is in progress; moonshinesCreated counts the batches already filled, from
	/// 0 up to 2.
	/// </summary>
	private bool mCreatingMoonshines;
	private int moonshinesCreated;


	/// <summary>
	/// Name of the path child picked for the first batch of a chain, looked up again in later
	/// batches so the coins continue along a path of the same name.
	/// </summary>
	private string lastPathName;


	private GenerationMode generationMode;



	//moonShineTypeManager

	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	/// <summary>
	/// Persisted value that selects the coin-colour branch in getMoonshineObject; it is read in
	/// Start and again by SetMoonshineTypeSelector.
	/// </summary>
	private int moonshineTypeSelector;


	public void setGenerationMode(GenerationMode mode) {
		this.generationMode = mode;
	}

	// Use this for initialization
	void Start () {

		//numero de frames por sec en ejecucion.
		Application.targetFrameRate = 60;
		this.gameController = gameControllerObject.GetComponent<GameController>();
		this.moonShinesObjectPooler = moonShinesObjectPoolerGameObject.GetComponent<MoonShinesObjectPooler>();
		this.blueMoonShinesObjectPooler = blueMoonShinesObjectPoolerGameObject.GetComponent<BlueMoonShinesObjectPooler>();
		this.redMoonShinesObjectPooler = redMoonShinesObjectPoolerGameObject.GetComponent<RedMoonShinesObjectPooler>();
		this.segmentDetectorScript = segmentDetectorScriptGameObject.GetComponent<SegmentDetectorScript>();
		// GameObject.Find matches the exact name and yields null when no such object exists in the
		// scene.
		this.destroyerCube = GameObject.Find("ObjectDestroyerCube");
		this.playerFather = GameObject.Find("Player_Father");

		this.mCreatingMoonshines = false;
		this.mCreateSpecialObject = false;

		this.segmentGenerator.addSegmentGeneratedListener(this);

		//moonshinetype
		this.persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		this.moonshineTypeSelector = persistentPlayerDataManager.GetIncreaseMoonshinesDoubleValue();

	}

	/// <summary>
	/// Re-reads the stored value, so a change made after Start affects the coins created
	/// afterwards.
	/// </summary>
	public void SetMoonshineTypeSelector() {
		this.moonshineTypeSelector = persistentPlayerDataManager.GetIncreaseMoonshinesDoubleValue();
		
	}



	// Update is called once per frame
	void Update () {
		if (this.generationMode == GenerationMode.RANDOM) {
			// Truncation means 35.9 reads as 35, which does not yet exceed a threshold of 35.
			int distance = (int)this.gameController.distance;

			//chequeo por si acaso al inicio no esten en cero los valores.

			if (this.gameController.sceneState == (int)GameStateDouble.Estado_Corriendo || 
			    this.gameController.sceneState == (int)GameStateDouble.Estado_Corriendo_After_Pause) {
				// A distance of 0 at the start of a run resets both thresholds, so every run
				// requests its first chain at distance 36.
				if (distance == 0) {
					this.nextMoonshinesChain = 35;
					this.nextSpecialObject = Config.SPECIAL_OBJECT_DISTANCE;
				}
				
				// Strictly greater: with a threshold of 35, distance 36 requests a chain and moves
				// the threshold to 70. If the distance jumps several steps, only one step is
				// caught up per frame.
				if (distance > this.nextMoonshinesChain) {
					this.nextMoonshinesChain += 35;
					this.CreateMoonShines();
				}
				
				if (distance > this.nextSpecialObject) {
					this.nextSpecialObject += Config.SPECIAL_OBJECT_DISTANCE;
					this.mCreateSpecialObject = true;
				}
			}
		}

	}

	/// <summary>
	/// Only raises the flag; the coins are placed later, when segment batches arrive in
	/// onSegmentsGenerated.
	/// </summary>
	private void CreateMoonShines() {
		this.mCreatingMoonshines = true;
	}

	/// <summary>
	/// Handles one batch of segments. A pending chain takes priority, and special objects are
	/// considered only when no chain is active.
	/// </summary>
	public void onSegmentsGenerated(System.Collections.Generic.List<MapSegment> segments) {
		//ENTRO aqui cada 35metros de distancia que el monito ha cruzado. Esto es cuando se vienen los moonshines
		//esto es para crear el cluster de monedas.
		if (this.mCreatingMoonshines) {
			// This is the third call after a chain started, and both earlier batches were already
			// filled, so the chain ends and this batch gets no coins.
			if (this.moonshinesCreated == 2) {
				this.mCreatingMoonshines = false;
				this.moonshinesCreated = 0;
			} else {
				//obtener el padre de todas las secciones del segmento.
				foreach (MapSegment segment in segments) {
					// Segments without a "paths" child are skipped.
					Transform pathsTransform = segment.gameObject.transform.FindChild("paths");
					if (pathsTransform != null) {
						//EN ESTE METODO APARECEN POSIBLES TRAYECTORIAS PARA LOS MONEDAS.
						this.createMoonshinePath(pathsTransform);						
					}
				}
				// Counted once per batch rather than per segment, so a chain covers two batches
				// whatever their segment count.
				this.moonshinesCreated++;
			}
		} else {

			//se vienen objetos especiales?
			bool hasTurnSegments = false;
			foreach (MapSegment segment in segments) {
				if (segment.getSegmentType() == MapSegmentType.SegmentTurnLeft ||
				    segment.getSegmentType() == MapSegmentType.SegmentTurnRight) {
					hasTurnSegments = true;
				}
			}

			//si se vienen especiales
			if (this.mCreateSpecialObject && !hasTurnSegments) {
				this.mCreateSpecialObject = false;
				//obtener el padre de todas las secciones del segmento.
				foreach (MapSegment segment in segments) {
					Transform pathsTransform = segment.gameObject.transform.FindChild("paths");
					if (pathsTransform != null) {
						this.createSpecialObject(pathsTransform);						
					}
				}
			}
		}
	}

	/// <summary>
	/// Picks a random path child and then a random placeholder on it, and instantiates one special
	/// prefab there. Expects at least one path, and at least one placeholder on the chosen path.
	/// </summary>
	private void createSpecialObject(Transform pathsTransform) {
		int childCount = pathsTransform.childCount;
		int randomPathIndex = 0;

		//lực chọn ngẫu nhiên đường đi để tạo vật phẩm đặc biệt
		randomPathIndex = Random.Range(0, childCount);
		Transform randomPathTransform = pathsTransform.GetChild(randomPathIndex);

		int placeholdersCount = randomPathTransform.childCount;
		int randomChildIndex = Random.Range(0, placeholdersCount);
		// The float range 0.0–2.99 truncates to 0, 1 or 2. Index 2 is slightly less likely,
		// because it covers only 2.0–2.99.
		int specialObjectSelector = (int)Random.Range(0.0f, 2.99f);
		GameObject specialObject = Instantiate(
			this.specialObjects[specialObjectSelector], 
			randomPathTransform.GetChild(randomChildIndex).position, 
			Quaternion.identity) as GameObject;

	}

	/// <summary>
	/// Fills every placeholder of every path under the segment's "paths" child, unlike
	/// createMoonshinePath, which fills only one path. The segment must have a "paths" child.
	/// </summary>
	public void createMoonshinePathForSegment(MapSegment segment) {
			Transform pathsTransform = segment.gameObject.transform.FindChild("paths");
			int pathsCount = pathsTransform.childCount;
			
			for (int i = 0; i < pathsCount; i++) {
				Transform childPaths = pathsTransform.GetChild(i);
				int placeholdersCount = childPaths.childCount;
				
				for(int j=0; j < placeholdersCount; j++) {
					Transform placeholder = childPaths.GetChild(j);
					// The placeholder index sets each coin's rotation in createMoonshineObject.
					this.createMoonshineObject(j, placeholder);
				}
			}
	}
	
	/// <summary>
	/// On the first batch of a chain, picks a random path and records its name. On later batches,
	/// reuses the path with that name so the coin line continues across segments.
	/// </summary>
	private void createMoonshinePath(Transform pathsTransform) {

		int randomPathIndex;
		Transform randomPathTransform;
		if (moonshinesCreated == 0) {
			int childCount = pathsTransform.childCount;
			randomPathIndex = Random.Range(0, childCount);
			randomPathTransform = pathsTransform.GetChild(randomPathIndex);
			
			this.lastPathName = pathsTransform.GetChild(randomPathIndex).name;
			
		} else {
			//basicamente chequeamos que el anterior path tenga los nombres iguales.
			Transform nextPathTransform = pathsTransform.Find(lastPathName);
			
			// When this segment has no path with the recorded name, the name is cleared and this
			// segment gets no coins.
			if (nextPathTransform == null){
				this.lastPathName = string.Empty;
				return;
			}
			
			randomPathTransform = pathsTransform.Find(lastPathName);
		}
		
		//Cream β monedes A aquesta trajectòria
		int placeholdersCount = randomPathTransform.childCount;
		for(int j=0; j < placeholdersCount; j++) {
			Transform placeholder = randomPathTransform.GetChild(j);
			this.createMoonshineObject(j, placeholder);
		}
	}

	//ESTO IMPRIME EL MONEDON
	private void createMoonshineObject(int placeholderIndex, Transform placeholderTransform) {
		GameObject moonshineObject = getMoonshineObject();

		moonshineObject.transform.position = placeholderTransform.position;
		// Tilts each coin 45° on X and turns it 12° per placeholder on Y, so the coin at index 3
		// is turned 36°.
		moonshineObject.transform.rotation = Quaternion.Euler(new Vector3(45, placeholderIndex*12, 0));
		// Position and rotation are set before the pooled object is activated.
		moonshineObject.SetActive(true);
	}


	/// <summary>
	/// Logs the positions of the segment, paths, path, placeholder, generator point, coin and
	/// player when the coin lies outside the destroyer cube's bounds. It changes no state.
	/// </summary>
	private void checkInsideDestroyerCube(Transform randomPathTransform, GameObject moonshineObject,
	                                      Transform placeholderTransform, GameObject closerSegmentGameObject, Transform pathsTransform) {

			// The cast requires the destroyer cube's collider to be a BoxCollider.
			BoxCollider boxCollider = (BoxCollider)this.destroyerCube.collider;
			bool contains = boxCollider.bounds.Contains(moonshineObject.transform.position);
			if (!contains) {
				Debug.Log ("Segment: " + closerSegmentGameObject.name);
				Debug.Log ("Segment position: " + closerSegmentGameObject.transform.position);
				Debug.Log ("Paths position: " + pathsTransform.position);
				Debug.Log ("Current path position: " + randomPathTransform.position);
				Debug.Log ("Current placeholder position: " + placeholderTransform.position);
				Debug.Log ("Segment generator point position: " + this.segmentsGeneratorPoint.transform.position);
				Debug.Log ("Moonshine created outside bounds: " + moonshineObject.transform.position);
				Debug.Log ("Player position: " + this.playerFather.transform.position);
			}
	}

	/// <summary>
	/// Chooses a pooler from moonshineTypeSelector and the current distance, and higher selectors
	/// bring in blue and red coins earlier. For example, selector 2 at distance 1500 picks plain or
	/// blue, and at 3500 picks plain, red or blue.
	/// </summary>
	private GameObject getMoonshineObject() {
		GameObject moonshineObject = null;
		switch (this.moonshineTypeSelector) {
			case 0:
				moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
				break;
			case 1:
				if (this.gameController.distance < 3000f) {
					moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
				} else if (this.gameController.distance > 3000f) {
					// The float range 1.0–2.99 truncates to 1 or 2, which are nearly equally
					// likely.
					int selector = (int)Random.Range(1.0f, 2.99f);
					switch (selector) {
						case 1:
							moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
						break;
						case 2:
							moonshineObject = this.redMoonShinesObjectPooler.GetPooledObject();
						break;
					}
				}
				break;
			case 2:
				if (this.gameController.distance < 1000f) {
					moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
				} else if (this.gameController.distance > 1000f 
				           && this.gameController.distance < 3000f) {
					int selector = (int)Random.Range(1.0f, 2.99f);
					switch (selector) {
						case 1:
							moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
						break;
						case 2:
							moonshineObject = this.blueMoonShinesObjectPooler.GetPooledObject();
						break;
					}
				} else if (this.gameController.distance > 3000f) {
					// The float range 1.0–3.99 truncates to 1, 2 or 3, so all three colours are
					// about equally likely.
					int selector = (int)Random.Range(1.0f, 3.99f);
					switch (selector) {
						case 1:
							moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
						break;
						case 2:
							moonshineObject = this.redMoonShinesObjectPooler.GetPooledObject();
						break;
						case 3:
							moonshineObject = this.blueMoonShinesObjectPooler.GetPooledObject();
						break;
					}
				}
				break;
			case 3:
				if (this.gameController.distance < 1000f) {
					moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
				} else if (this.gameController.distance > 1000f 
				           && this.gameController.distance < 2500f) {
					int selector = (int)Random.Range(1.0f, 2.99f);
					switch (selector) {
						case 1:
							moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
							break;
						case 2:
							moonshineObject = this.blueMoonShinesObjectPooler.GetPooledObject();
							break;
					}
				} else if (this.gameController.distance > 2500f) {
					int selector = (int)Random.Range(1.0f, 3.99f);
					switch (selector) {
						case 1:
							moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
							break;
						case 2:
							moonshineObject = this.redMoonShinesObjectPooler.GetPooledObject();
							break;
						case 3:
							moonshineObject = this.blueMoonShinesObjectPooler.GetPooledObject();
							break;
					}
				}
				break;
			// Selectors 4 and 5 share one branch, which mixes all three colours beyond 1000
			// instead of selector 3's 2500.
			case 4:
			case 5:
				//aumentar la cantidad de monedas azules y rojas.
				if (this.gameController.distance < 1000f) {
					moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
				} else if (this.gameController.distance > 1000f) {
					int selector = (int)Random.Range(1.0f, 3.99f);
					switch (selector) {
						case 1:
							moonshineObject = this.moonShinesObjectPooler.GetPooledObject();
							break;
						case 2:
							moonshineObject = this.redMoonShinesObjectPooler.GetPooledObject();
							break;
						case 3:
							moonshineObject = this.blueMoonShinesObjectPooler.GetPooledObject();
							break;
					}
				}
				break;
		}

		return moonshineObject;
	}


}
