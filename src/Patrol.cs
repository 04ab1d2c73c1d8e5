/*
 * Drives a NavMeshAgent through points in order, looping forever; Start sets the first
 * destination, and Update moves on whenever the agent is within 0.5 units.
 */
using UnityEngine;
using UnityEngine.AI;

public class Patrol : MonoBehaviour
{
    public Transform[] points;
    private int destPoint = 0;
    private NavMeshAgent agent;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();

        agent.autoBraking = false;

        GotoNextPoint();
    }

    void GotoNextPoint()
    {
        if (points.Length == 0)
            return;

        agent.destination = points[destPoint].position;
        // With three points destPoint cycles 0, 1, 2, 0, and it already holds the next target.
        destPoint = (destPoint + 1) % points.Length;
    }

    void Update()
    {
        if (!agent.pathPending && agent.remainingDistance < 0.5f)
        {
            GotoNextPoint();
            Debug.Log("UpdatedConditionIsCalled");
        }
    }
}
