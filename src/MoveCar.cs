/*
 * Passes the stored destination to the NavMeshAgent on the same object when moveCar is called.
 */
using UnityEngine;

public class MoveCar : MonoBehaviour
{
	public Vector3 destination;

	public void moveCar()
	{
		GetComponent<NavMeshAgent>().SetDestination(destination);
	}
}
