/*
 * Holds three tutorial panels, of which DisableAll deactivates only SlowMotion and Elimination.
 */
using UnityEngine;

public class Sniper3DGameplayTutorialManager : MonoBehaviour
{
	public GameObject SlowMotion, Elimination, EnemyEscaped;

	public void DisableAll()
	{
		SlowMotion.SetActive(false);
		Elimination.SetActive(false);
	}
}
