/*
 * Moves a minion toward a hero on the NavMesh, halts within 2 units, and strikes that hero at most
 * once per second with its own Strength.
 */
using UnityEngine;

public class MinionAI : MonoBehaviour {
    NavMeshAgent Agent;
    float recalcTimer = 0;
    float recalcTimeout = 1;
    float attackTimer = 1;
    float attackTimeout = 1;

    bool IsAttacking = false;
    bool IsStopped = false;
    GameObject targetedHero;
    // Use this for initialization
    void Start () {
        Agent = GetComponent<NavMeshAgent>();
        Agent.speed = GetComponent<EntityProperties>().MoveSpeed;
    }
	
	// Update is called once per frame
	void Update () {

        IsAttacking = false;
        //stop when it gets close to the hero
        if (targetedHero)
        {
            if (Vector3.Distance(this.transform.position, targetedHero.transform.position) < 2)
            {
                if (!IsStopped)
                {
                    Agent.Stop();
                    IsStopped = true;
                }
                IsAttacking = true;
            }
            else
            {
                if (IsStopped)
                {
                    IsStopped = false;
                    Agent.Resume();
                }
                IsAttacking = false;
            }
            
        }
        else
        {
            IsAttacking = false;
        }

        // && binds tighter than ||, so the minion retargets when it is idle with no path, or when
        // recalcTimer has reached 1 second; recalcTimer only grows, so after that first second it
        // retargets every frame.
        if(!IsAttacking && !Agent.hasPath || recalcTimer >= recalcTimeout) {
            // This returns some Hero-tagged object, not necessarily the nearest one.
            targetedHero = GameObject.FindGameObjectWithTag("Hero");
            if (targetedHero)
            {
                Agent.SetDestination(targetedHero.transform.position);
            }
        }

        // attackTimer starts at attackTimeout, so the first hit is immediate; a destroyed hero
        // fails the check above and leaves IsAttacking false.
        if (IsAttacking && attackTimer >= attackTimeout) {
            targetedHero.GetComponent<EntityProperties>().Attacked(GetComponent<EntityProperties>().Strength);
            attackTimer = 0;
        }
        attackTimer += Time.deltaTime;
        recalcTimer += Time.deltaTime;
    }
}
