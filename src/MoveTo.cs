/*
 * Drives an enemy on a NavMeshAgent through idle, patrol, seek and chase states named in
 * StateName. Each frame Update turns the enemy toward the player, sends the agent to whatever
 * target holds, then picks a state. canIdle alternates idle and patrol spells of idleTime seconds,
 * a player heard within range drops a marker the enemy seeks, and a player within 2 units is
 * chased. An object tagged Mark within 15 units overrides this while the player is more than 2
 * units away. The helpers mostly reassign target, and the next frame's destination assignment
 * moves the agent there.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoveTo : MonoBehaviour
{
    /// <summary>
    /// Transform the agent is steered to every frame; Idle points it at the enemy itself, which
    /// holds the agent in place.
    /// </summary>
    public Transform target;
    public Transform playerPos;
    public GameObject Target;
    public Vector3 faceTarget;

    /// <summary>
    /// Turn rate in radians per second for RotateTowards, not a walking speed.
    /// </summary>
    public float speed;
    public Transform[] waypoints;
    /// <summary>
    /// Index into waypoints; Patrol wraps it to 0 past the end.
    /// </summary>
    public int curWaypoint;
    public float distancePlayer;
    public float distancePlayerToWaypoint;
    public bool sm, med, larg;
    public string size;
    /// <summary>
    /// Seconds spent in the current idle or patrol spell, compared against idleTime.
    /// </summary>
    public float timer = 0;
    public Vector3 myVec;
    public GameObject prefab;
    public string StateName;
    /// <summary>
    /// Drawn with the integer Random.Range(3, 20), so 3 to 19 seconds.
    /// </summary>
    public int idleTime;//Idle time length
    /// <summary>
    /// True selects the idle branch in Update and false the patrol branch; both timers flip it.
    /// </summary>
    public bool canIdle;//If true then idle
    public float hearing;
    public GameObject markerPrefab;
    /// <summary>
    /// At most one marker exists per enemy, because each new one replaces the last.
    /// </summary>
    public GameObject myMarker;
    public bool canSound = true;

    // Use this for initialization
    void Start()
    {
        // Needs a scene object named Player and at least one waypoint.
        playerPos = GameObject.Find("Player").GetComponent<Transform>();
        target = waypoints[0];
        Target = null;
        idleTime = Random.Range(3,20);
        // Idle points target at the enemy, so the first destination is its own position.
        Idle();
        canIdle = true;
        StateName = "Idle";


    }
    void Update()
    {
        // The enemy must carry a NavMeshAgent.
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        faceTarget = new Vector3 (playerPos.position.x, 0f, playerPos.position.z);

        //rotation
        Vector3 dir = faceTarget - transform.position;
        // With speed 3 at 60 frames per second the enemy turns at most 0.05 radians per frame; a
        // magnitude delta of 0 keeps the direction's length unchanged.
        float step = speed * Time.deltaTime;
        var newDirection = Vector3.RotateTowards(transform.forward,dir, step, 0.0f);
        Debug.DrawRay(transform.position, newDirection, Color.red);
        transform.rotation = Quaternion.LookRotation(newDirection);
        

        //First Mechanic
        if (target == null) //If there is not target, idle
        {
            // A destroyed target, such as a marker removed by Seek, compares equal to null;
            // retargeting to self here has to come before the destination assignment below.
            agent.stoppingDistance = 0;//stops it from running, try to avoid using it
            timer = 0;
            Idle();//Nothing to do but Idle
            StateName = "Idle";
        }
        // Uses the target chosen on the previous frame; the state logic below changes target for
        // the next one.
        agent.destination = target.position;
        distancePlayer = Vector3.Distance(playerPos.position, transform.position);
        distancePlayerToWaypoint = Vector3.Distance(playerPos.position, target.transform.position);
        //2nd Mechanic
        if (StateName == "Idle")
        {
            // Counts idle time; at idleTime canIdle turns false and a new length is drawn for the
            // patrol spell.
            timer += Time.deltaTime;

            if (timer >= idleTime)
            {
                timer = 0;
                canIdle = false;
                idleTime = Random.Range(3, 20);
            }
        }

        // A tagged Mark takes priority over noise handling only while the player is more than 2
        // units away; within 2 the else branch runs and can chase.
        if (GameObject.FindGameObjectWithTag("Mark") != null && distancePlayer > 2) //Seek State
        {
            float mark = Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Mark").transform.position);
            //Mark made
            if (mark <= 15) //Enemy sees a mark
            {
                // Within 15 units the enemy heads for the Mark, and the state name Mark stops the
                // idle timer above.
                StateName = "Mark";
                target = GameObject.FindGameObjectWithTag("Mark").transform;
            }
            if (target == null) //If there is not target, idle
            {
                agent.stoppingDistance = 0;//stops it from running, try to avoid using it
                timer = 0;
                Idle();//Nothing to do but Idle
                StateName = "Idle";
            }
        }
        else
        {
            if (target == null) //If there is not target, idle
            {
                agent.stoppingDistance = 0;//stops it from running, try to avoid using it
                timer = 0;
                Idle();//Nothing to do but Idle
                StateName = "Idle";
            }

            // Patrol phase: noise checks first, then chase, patrol or seek.
            if (canIdle == false)
            {

//load in marker when looked upon
  
                if(playerPos.gameObject.GetComponentInChildren<MakePing>().Loudness == "Loud")
                {
                    if (distancePlayer <= 8)
                    {
                        //cmake marker
                        if (myMarker == null)
                        {
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                        else
                        {
                            // While the player stays in range the marker is recreated at the
                            // player's current position each frame, so it follows them.
                            Destroy(myMarker);
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                    }
                }
                else if (playerPos.gameObject.GetComponentInChildren<MakePing>().Loudness == "Medium")
                {
                    if (distancePlayer <= 5)
                    {
                        //cmake marker
                        if (myMarker == null)
                        {
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                        else
                        {
                            Destroy(myMarker);
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                    }
                }
                else if (playerPos.gameObject.GetComponentInChildren<MakePing>().Loudness == "Quiet")
                {
                    if (distancePlayer <= 3)
                    {
                        //cmake marker
                        if (myMarker == null)
                        {
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                        else
                        {
                            Destroy(myMarker);
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                    }
                }
                else if (distancePlayer <= 2)
                {
                    // With any other Loudness value, coming within 2 units removes the marker.
                    Destroy(myMarker);
                }


                // Destroy takes effect at the end of the frame, so a marker destroyed above still
                // counts as present until the next frame.
                if(myMarker == null)
                {

                    //chase
                    if (distancePlayer <= 2)
                    {
                        // A stopping distance of 1 halts the agent one unit short of the player.
                        agent.stoppingDistance = 1;//stops it from running, try to avoid using it
                        Debug.DrawLine(playerPos.position, transform.position);
                        Chase();
                        StateName = "Chase";
                    }
                    else
                    {
                        agent.stoppingDistance = 0;//stops it from running, try to avoid using it
                        Patrol();
                        StateName = "Patrol";
                        // Patrol time counts up too; after idleTime seconds canIdle turns true and
                        // the enemy idles again.
                        timer += Time.deltaTime;

                        if (timer >= idleTime)
                        {
                            timer = 0;
                            canIdle = true;
                            idleTime = Random.Range(3, 20);
                        }
                    }
                }

                if (myMarker != null)
                {
                  //seek
                        agent.stoppingDistance = 0;//stops it from running, try to avoid using it
                        Seek();//Seeking
                        StateName = "Seek";
                }


            }
          // A separate if rather than else: when the patrol branch sets canIdle true, this branch
          // also runs in the same frame and its state is the one kept.
          if(canIdle == true)
            {

//load in marker when looked upon

                if (playerPos.gameObject.GetComponentInChildren<MakePing>().Loudness == "Loud")
                {
                    if (distancePlayer <= 8)
                    {
                        //cmake marker
                        if (myMarker == null)
                        {
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                        else
                        {
                            Destroy(myMarker);
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                    }
                }
                else if (playerPos.gameObject.GetComponentInChildren<MakePing>().Loudness == "Medium")
                {
                    if (distancePlayer <= 5)
                    {
                        //cmake marker
                        if (myMarker == null)
                        {
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                        else
                        {
                            Destroy(myMarker);
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                    }
                }
                else if (playerPos.gameObject.GetComponentInChildren<MakePing>().Loudness == "Quiet")
                {
                    if (distancePlayer <= 3)
                    {
                        //cmake marker
                        if (myMarker == null)
                        {
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                        else
                        {
                            Destroy(myMarker);
                            myMarker = Instantiate(markerPrefab, playerPos.position, Quaternion.identity);
                        }
                    }
                }
                else if (distancePlayer <= 2)
                {
                    Destroy(myMarker);
                }

                //if no marker, idle
                if (distancePlayer >= 2)
                {
                    if (myMarker == null)
                    {
                        agent.stoppingDistance = 0;//stops it from running, try to avoid using it
                        Idle();
                        StateName = "Idle";
                    }

                    if (myMarker != null)
                    {

                        //seek
                        agent.stoppingDistance = 0;//stops it from running, try to avoid using it
                        Seek();//Seeking
                        StateName = "Seek";
                    }
                }
                else if (distancePlayer <= 2)
                {
                    //chase
                    agent.stoppingDistance = 1;//stops it from running, try to avoid using it
                    Debug.DrawLine(playerPos.position, transform.position);
                    Chase();
                    StateName = "Chase";

                }


            }

        }

    }


    void Patrol()
    {
        target = waypoints[curWaypoint];
        target.position = waypoints[curWaypoint].transform.position;
        //If enemy reaches it's waypoint, it goes to the next
        if (Mathf.Abs(transform.position.x - waypoints[curWaypoint].transform.position.x) < 0.1f &&
            Mathf.Abs(transform.position.z - waypoints[curWaypoint].transform.position.z) < 0.1f)
        {
            // Arrival counts when x and z are both within 0.1 units; height is ignored. With 3
            // waypoints, reaching index 2 makes it 3, which wraps to 0.
            curWaypoint++;
        }

        if (curWaypoint >= waypoints.Length)
        {
            curWaypoint = 0;
        }
    }

    void Chase()
    {
        // Targeting the player's Transform makes the destination follow the player each frame.
        target = playerPos;
        target.position = playerPos.position;
    }

    void Idle()
    {
        target = gameObject.transform;
    }

    void Seek()
    {
        // Callers check myMarker first. On arrival within 0.1 units on x and z the enemy spawns
        // the small trigger prefab from Resources at its own position, removes the marker,
        // restarts its timer and goes idle.
        target = myMarker.transform;
        if (Mathf.Abs(transform.position.x - myMarker.transform.position.x) < 0.1f
            && Mathf.Abs(transform.position.z - myMarker.transform.position.z) < 0.1f)
        {
            Instantiate(Resources.Load("Prefab/Small/Trigger_Small_Enemy"), transform.position, Quaternion.identity);
            Destroy(myMarker);
            timer = 0;
            Idle();
            StateName = "Idle";
        }
    }

    void Dead()
    {
        // Removes the whole enemy object, its agent included.
        Destroy(gameObject);//just deletes the game object
    }
}
