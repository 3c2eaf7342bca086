/*
 * Walks this character to PointToMove once GoBack is set, then reports the level as won through
 * GameLevels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class JhonController : MonoBehaviour {
	public Transform PointToMove;
    public NavMeshAgent agent;
	public Animator anim;
    public bool GoBack;
    void Start()
    {
        agent = transform.GetComponent<NavMeshAgent>();
		anim = transform.GetComponent<Animator>();
		anim.Play("Idle");
    }
	void Update () {
		if (GoBack) {
			StartCoroutine (Wait_Back());
		}
	}
	IEnumerator Wait_Back()
	{
		// Cleared before the first yield, so Update starts only one coroutine each time GoBack is
		// set; the move starts after 3 seconds and LevelUp runs 1 second later.
		GoBack = false;
		anim.Play("Walk");
		yield return new WaitForSeconds(3);
		agent.SetDestination(PointToMove.position);
		yield return new WaitForSeconds(1);
		GameLevels.ins.LevelUp(true);
	}
}
