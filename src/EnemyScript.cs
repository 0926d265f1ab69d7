/*
 * Subtracts damage from health, which starts at 100, and deactivates the object once health
 * reaches zero or less.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
	public bool isVehical;
	public float health = 100;

	public void setDamage(float damage, Vector3 hitPoint)
	{
		health -= damage;
		if (health <= 0)
			gameObject.SetActive(false);
	}
}
