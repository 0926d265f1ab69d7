/*
 * Marks an object as a prisoner and records whether it is the boss.
 */
using UnityEngine;

public class PrisonerBehaviour : MonoBehaviour
{
	public bool IsBoss;
}
