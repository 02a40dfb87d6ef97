using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CivilCarsController : MonoBehaviour
{
    private List<AudioClip> trafficEngine;
    public float[] lanesSpeeds = new float[6];
    public float[] catchUpSpeedPercentage = new float[6];
    public int maxCarsToSpawn = 20;
    public List<int> lanesQueuesMinDistances = new List<int>(6);
    public List<int> lanesQueuesMaxDistances = new List<int>(6);
    
    /// <summary>
    /// The key is the x position at which to spawn next and the value is the lane (0 to 5). Keys
    /// must be unique, so colliding positions are shifted.
    /// </summary>
    public SortedList<int, int> carQueue = new SortedList<int, int>();

    private int maxTrafficEngineClips = 3;
    private List<GameObject> civilCars;
    private List<int> carLane;
    private List<bool> carStatus;
    private List<GameObject> carModels;
    private Vector3 translation = new Vector3(0f, 0f, 0f);
    private GameObject carsList;
    private bool spawnPaused;
    private float height;
    public int catchUpTargetSpeed = 20;
    private GameObject player;
    private bool spawnPolice = false;
    private bool spawnStopped = false;    
    public float attachSoundProbability = 0.25f;   
    private bool catchUp = false;
    private bool trafficFreezed = false;
    public float volumePercentage = 0.50f;

    #region Unity Methods

    void Awake()
    {
        //Set height of cars.
        height = GameObject.Find("PlayerStart").transform.position.y + 0.2f;
        player = SceneController.Instance.playerCtrl.gameObject;
        //Initialize collections.
        civilCars = new List<GameObject>();
        carLane = new List<int>();
        carStatus = new List<bool>();
        trafficEngine = new List<AudioClip>();
        carModels = new List<GameObject>();

        //Create cars.
        CreateCars();

    }

    void Start()
    {
        if (QualityManager.Instance.CurrentQuality == QualityManager.Quality.Low)
        {
            for (int i = 0; i < carModels.Count; i++)
            {
                if (carModels[i].transform.childCount == 1)
                {
                    Destroy(carModels[i].transform.GetChild(0).gameObject);
                }
            }
        }
    }

    #endregion

    public void Restart()
    {
        StartCoroutine(StopSpawn());
        // i-- revisits the shifted index, so the first car is removed on every pass until the
        // list is empty.
        for (int i = 0; i < civilCars.Count; i++)
        {
            DeleteCarNow(civilCars[i]);
            RemoveFromLists(i);
            i--;
        }

        //Reset spawn variables.
        spawnPaused = false;

        //Reset lists.
        civilCars.Clear();
        carLane.Clear();
        carStatus.Clear();
        carQueue.Clear();
    
        trafficFreezed = false;
        spawnPolice = false;
        catchUp = false;
    }

    public float GetLaneSpeed(int lane)
    {
        return lanesSpeeds[lane];
    }

    #region Private Methods

    private void CreateCars()
    {
        for (int i = 1; i <= maxTrafficEngineClips; i++)
        {
            trafficEngine.Add((AudioClip)Resources.Load("Sounds/TrafficCars/car_engine_0" + i + "_loop"));
        }

        GameObject carsPrefab = Instantiate(Resources.Load("Cars/CARS")) as GameObject;

        GameObject[] carsToSpawn = GameObject.FindGameObjectsWithTag("carModels");

        carsList = new GameObject("CARS_LIST");
        GameObject carsLP = new GameObject("CARS_LP");

        int modelToSpawn = 0;
        for (int i = 0; i < maxCarsToSpawn; i++)
        {
            // Cycles through the available models, back to the first after the last.
            if (modelToSpawn > carsToSpawn.Length - 1)
            {
                modelToSpawn = 0;
            }
            GameObject a = (GameObject)Instantiate(carsToSpawn[modelToSpawn]);
            a.name = "traffic_car";
            a.transform.parent = carsList.transform;
            a.layer = 12;

            //Add Rigidbody.
            a.AddComponent<Rigidbody>();
            // The car is kinematic and frozen while pooled or driving. Only a crash-related change
            // to the rigidbody lets physics act on it.
            a.rigidbody.drag = 1f;
            a.rigidbody.angularDrag = 1f;
            a.rigidbody.useGravity = false;
            a.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            a.rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
            a.rigidbody.isKinematic = true;

            //Add Box Collider.
            BoxCollider bc = a.AddComponent<BoxCollider>();
            bc.isTrigger = false;
            // The collider stays disabled while the car is in the pool; CreateCar enables it on
            // spawn.
            bc.enabled = false;
            bc.size = new Vector3(2.82f, 1f, 1.14f);
            bc.center = new Vector3(0.48f, 0f, 0f);

            //Add AudioSource if needed
            if (UnityEngine.Random.Range(0, 100) < attachSoundProbability * 100)
            {
                a.AddComponent<AudioSource>();
                a.audio.clip = trafficEngine[UnityEngine.Random.Range(0, maxTrafficEngineClips)];
                a.audio.rolloffMode = AudioRolloffMode.Linear;
                a.audio.playOnAwake = false;
                a.audio.Stop();
            }

            carModels.Add(a);

            modelToSpawn++;

            GameObject lp = new GameObject("car_lp");
            a.GetComponent<MeshRenderer>().lightProbeAnchor = lp.transform;

            if (QualityManager.Instance.CurrentQuality == QualityManager.Quality.High)
            {
                lp.transform.parent = carsLP.transform;
                LightProbesHelper lph = a.AddComponent<LightProbesHelper>();
                lph.lightProbeAnchor = lp;
            }
            else
            {
                // Below high quality the probe anchor is parked far off the road and is not
                // parented.
                lp.transform.position = new Vector3(0, 0, -1000);
            }
        }

        Destroy(carsPrefab);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Spawns a police car.
    /// </summary>
    public void SpawnPolice()
    {
        if (!spawnPolice)
        {
            spawnPolice = true;
        }
    }

    /// <summary>
    /// Pause cars spawn mechanism.
    /// </summary>
    public void PauseSpawn()
    {
        spawnPaused = true;
    }

    /// <summary>
    /// Start cars spawn mechanism.
    /// </summary>
    public void StartSpawn()
    {
        
        //If starting spawn from paused state
        if (spawnPaused && (carQueue.Count >= 6 || trafficFreezed))
        {
            
        }
        else
        {
            //Stop all coroutines of this script (to ensure proper starting of coroutine mechanism).
            this.StopAllCoroutines();
            //Calculate start position.
            int pos = (int)player.transform.position.x + 70;
            //Fill car queue with new spawn points.
            for (int i = 0; i < 6; i++)
            {
                // Seeds each lane that has no queued entry, spacing the lanes 5 units apart
                // starting 70 ahead of the player so the keys never collide.
                if (!carQueue.ContainsValue(i))
                {
                    carQueue.Add(pos, i);
                }
                pos += 5;
            }
            //Start car spawner.
            StartCoroutine("ControlSpawn");

        }
        trafficFreezed = false;
        spawnPaused = false;
    }

    /// <summary>
    /// Freezes/unfreezes the traffic.
    /// </summary>
    /// <param name="freeze">Freeze state: TRUE to freeze, FALSE to unfreeze.</param>
    public void FreezeTraffic(bool freeze)
    {
        trafficFreezed = freeze;
    }

    #endregion

    #region Unity Methods

    void Update()
    {
        //Update all cars in cars list.
        for (int i = 0; i < civilCars.Count; i++)
        {
            //Move car
            if (carStatus[i])
            {
                // Cars move toward negative x at their lane speed; the light probe anchor is moved
                // by the same amount so lighting follows the car.
                translation.x = -lanesSpeeds[carLane[i]] * Time.deltaTime;
                civilCars[i].transform.position += translation;
                civilCars[i].renderer.lightProbeAnchor.position += translation;
                
            }

            //If this car is behind, remove it.
            if ((civilCars[i].transform.position.x < player.transform.position.x - 20f) || (spawnPaused && civilCars[i].transform.position.x > player.transform.position.x + 60f))
            {
                // The pool return is delayed one frame, but the car leaves the tracking lists
                // right away; i-- revisits the shifted index.
                StartCoroutine(DeleteCar(civilCars[i]));
                RemoveFromLists(i);
                i--;
            }
        }

    }

    private void RemoveFromLists(int i)
    {
        carStatus.RemoveAt(i);
        civilCars.RemoveAt(i);
        carLane.RemoveAt(i);
    }

    #endregion

    #region Coroutines

    // Coroutine - control enemy spawn algorithm - searches spawn queue for proper car moment.
    private IEnumerator ControlSpawn()
    {
        int pos = 0, lane = 0;
        while (true)
        {
            //Check catch up state
            if (!catchUp && SceneController.Instance.SpeedValue >= catchUpTargetSpeed)
            {
                catchUp = true;
            }

            //Check queue
            if (carQueue.Count > 0)
            {
                //If position matches
                if ((carQueue.Keys[0] < (player.transform.position.x + 70f)) && !spawnPaused)
                {
                    //If police should be spawned
                    if (spawnPolice && carQueue.Values[0] == 2)
                    {
                        //Flag off
                        spawnPolice = false;
                        //Spawn police
                        StartCoroutine(SceneController.Instance.policeCtrl.SpawnPolice());
                    }
                    else
                    {
                        //Spawn car
                        CreateCar(carQueue.Values[0], carQueue.Keys[0]);
                    }
                    //Get lane
                    lane = carQueue.Values[0];
                    //Remove car from queue.
                    carQueue.RemoveAt(0);

                    //Calculate new queue key/position.
                    pos = (int)player.transform.position.x + 70 + UnityEngine.Random.Range(lanesQueuesMinDistances[lane], lanesQueuesMaxDistances[lane]);

                    //If catch up phase, add extra distance to the next car.
                    if (catchUp)
                    {
                        pos += (int)(SceneController.Instance.SpeedValue / 2f);
                    }

                    //Avoid exceptin by incremeting key value while key value is in queue.
                    while (carQueue.Keys.Contains(pos))
                    {
                        pos += 3;
                    }

                    //Add the new key and a new position value - this represents the next spawn moment.
                    carQueue.Add(pos, lane);
                }
            }

            //Wait 0.1 seconds.
            yield return new WaitForSeconds(0.1f);
        }
    }

    // Method for instant deletion.
    private void DeleteCarNow(GameObject car)
    {
        //Disable rigidbody.
        car.rigidbody.isKinematic = true;
        car.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        car.rigidbody.Sleep();

        //Disable box collider.
        car.collider.enabled = false;

        //Place car in the pool.
        car.transform.position = Vector3.zero;
        carModels.Add(car);
    }

    // Method for waiting deletion.
    private IEnumerator DeleteCar(GameObject car)
    {
        yield return null;
        //Disable rigidbody.
        car.rigidbody.isKinematic = true;
        car.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        car.rigidbody.Sleep();

        //Disable box collider.
        car.collider.enabled = false;

        //Place car in the pool.
        car.transform.position = Vector3.zero;
        carModels.Add(car);
    }

    /// <summary>
    /// Destroys the passed car.
    /// </summary>
    /// <param name="traffic">The car to be destroyed.</param>
    public void CrashCar(GameObject traffic)
    {
        int index = this.civilCars.IndexOf(traffic);
        if (index >= 0 && index < this.carStatus.Count)
        {
            // A crashed car stays in the lists but stops being moved by Update.
            this.carStatus[index] = false;
        }
        this.StartCoroutine(this.DisableRigidbody(traffic));
    }

    // Deactivates the ridigbody.
    private IEnumerator DisableRigidbody(GameObject car)
    {
        //Wait 1 second.
        yield return new WaitForSeconds(1f);
        //Disable rigidbody.
        car.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        
        car.rigidbody.isKinematic = true;
        car.rigidbody.Sleep();

        //Disable box collider.
        car.collider.enabled = false;
    }

    /// <summary>
    /// Stops the car spawning and destroys all cars on the roadway.
    /// </summary>
    /// <returns>Empty object.</returns>
    public IEnumerator StopSpawn()
    {
        //Wait one frame.
        yield return null;

        //Set flag.
        spawnStopped = true;
        //Stop control coroutine.
        StopCoroutine("ControlSpawn");

        //Destroy all cars on the roadway.
        for (int i = 0; i < civilCars.Count; i++)
        {
            //If this car is too far behind or ahead, remove it.
            if ((civilCars[i].transform.position.x < player.transform.position.x - 20f) || (civilCars[i].transform.position.x > player.transform.position.x + 70f))
            {
                StartCoroutine(DeleteCar(civilCars[i]));
                RemoveFromLists(i);
                i--;
            }
        }

        //Clear the queue.
        carQueue.Clear();

    }
    #endregion

    #region Create Cars

    //Creates a new car.
    private void CreateCar(int lane, int position)
    {
        //Check the number of remaining cars
        if (carModels.Count == 0)
        {
            // The pool is empty, so this spawn is skipped and the queue still advances.
            Debug.Log("No more cars to spawn!");
            return;
        }

        //Get the car
        GameObject car = carModels[0];
        //Remove it from the list
        carModels.RemoveAt(0);

        //Calculate position in lane space.
        float posIndex = 22.8f + lane*2.48f;

        //Calculate spwan position.
        float pos = player.transform.position.x+60f;

        carLane.Add(lane);
        carStatus.Add(true);
        
        //Correct car model rotation.
        if (lane >= 4)
        {
            car.transform.rotation = Quaternion.Euler(270, -180, 0);
        }
        else
        {
            car.transform.rotation = Quaternion.Euler(270, 0, 0);
        }

        //Set position.
        car.transform.position = new Vector3(pos, height, posIndex);

        //Enable traffic collider.
        car.collider.enabled = true;

        //Add car's transform to the list of cars.
        civilCars.Add(car);

        //Start engine sound
        if (car.audio != null)
        {
            car.audio.volume = MusicManager.Instance.SoundVolume * volumePercentage;
            car.audio.Play();
        }
    }

    #endregion  
}
