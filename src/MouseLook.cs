/*
 * Turns its object's transform toward the given enemy object's transform.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public void LookAtEnemy(GameObject enemy)
	{
		transform.LookAt(enemy.transform);
	}
}
