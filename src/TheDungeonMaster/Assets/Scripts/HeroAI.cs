/*
 * Drives a hero with a NavMeshAgent. The hero heads for tagged objects in list order, halts to
 * strike the nearest minion within 2 units, and destroys itself after the last tag. Update chooses
 * between attacking and walking each frame, and SetNewPath picks the next destination once the
 * hero has lingered at the current one.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroAI : MonoBehaviour {
    NavMeshAgent Agent;
    public List<string> TagsToMoveTowards;
    int tagIndex;
    
    float MoveTimer;
    float MoveTimeout = 2;
    /// <summary>
    /// It starts equal to AttackTimeout, so the first strike lands as soon as a minion is in range.
    /// </summary>
    float AttackTimer = 1;
    float AttackTimeout = 1;

    bool IsAttacking;
    GameObject closestMinion;
    public GameObject HeroGameObject;
    // Use this for initialization
    void Start () {
        Agent = GetComponent<NavMeshAgent>();
        Agent.speed = GetComponent<EntityProperties>().MoveSpeed;
    }
	
	// Update is called once per frame
	void Update () {

        IsAttacking = false;
        //stop when it gets close to the minion

        closestMinion = FindClosestGameObjectWithTag("Minion");

        if (closestMinion && !isStopped)
        {
            Debug.Log("Hero has closest minon");
            // Stopping sets isStopped, so the next frame skips this block; if the agent still has
            // a path, the walking branch then resumes the agent and clears the flag.
            if (Vector3.Distance(this.transform.position, closestMinion.transform.position) < 2)
            {
                Agent.Stop();
                isStopped = true;
                IsAttacking = true;
            }
        }

        if (IsAttacking && closestMinion)
        {
            //attack
            Debug.Log("Hero is attacking and has closest minon");

            HeroGameObject.GetComponent<Animator>().SetTrigger("idle");
            // At most one hit lands per AttackTimeout seconds, and the timer keeps growing every
            // frame, even while the hero walks.
            if (AttackTimer >= AttackTimeout)
            {
                closestMinion.GetComponent<EntityProperties>().Attacked(GetComponent<EntityProperties>().Strength);
                AttackTimer = 0;
            }
        }
        AttackTimer += Time.deltaTime;
        
        if(!IsAttacking) {
            if (Agent.hasPath)
            {
                HeroGameObject.GetComponent<Animator>().SetTrigger("run");

                if (isStopped)
                {
                    Debug.Log("Hero path resuming");
                    Agent.Resume();
                    isStopped = false;
                }
            }

            // Within 0.5 units of the destination, the hero idles and calls SetNewPath each frame
            // until a new target is picked.
            if (Vector3.Distance(this.transform.position, Agent.destination) < 0.5f)
            {
                HeroGameObject.GetComponent<Animator>().SetTrigger("idle");
                SetNewPath();
            }
        }
	}

    GameObject FindClosestGameObjectWithTag(string tag) {
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(tag);

        if(gameObjects == null || gameObjects.Length == 0) {
            return null;
        }

        // The scan keeps the strictly nearest object, so on a tie the earlier one in the array
        // wins.
        float closestDistance = Vector3.Distance(gameObjects[0].transform.position, this.transform.position);
        int closestDistanceIndex = 0;

        for (int x=0; x < gameObjects.Length; x++) {
            float distance = Vector3.Distance(gameObjects[x].transform.position, this.transform.position);

            if(distance < closestDistance) {
                closestDistance = distance;
                closestDistanceIndex = x;
            }
        }

        return gameObjects[closestDistanceIndex];
    }

    bool isStopped = false;

    void SetNewPath()
    {
        // MoveTimer counts only frames spent here, so the hero waits 2 seconds at each arrival
        // before moving on.
        if(MoveTimer < MoveTimeout) {
            MoveTimer += Time.deltaTime;
            return;
        }

        if(tagIndex >= TagsToMoveTowards.Count)
        {
            Debug.Log("Hero destroying");
            Destroy(this.gameObject);
            return;
        }

        Debug.Log("Hero setting new destination: " + TagsToMoveTowards[tagIndex]);

        GameObject go = GameObject.FindGameObjectWithTag(TagsToMoveTowards[tagIndex]);
        if (go)
        {
            this.Agent.SetDestination(go.transform.position);
            MoveTimer = 0;
            tagIndex++;
        }
        else
        {
            // A missing tag advances the index without resetting MoveTimer, so the next call tries
            // the following tag at once.
            Debug.Log("Failed to find object with tag " + TagsToMoveTowards[tagIndex]);
            tagIndex++;
        }
    }
}
