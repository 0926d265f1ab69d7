/*
 * Tweens its object to flyBackPoint over five seconds each time HeliFlyBack is called.
 */
using UnityEngine;

public class HeliMovement : MonoBehaviour
{
	public Vector3 flyBackPoint;

	public void HeliFlyBack()
	{
		LeanTween.move(gameObject, flyBackPoint, 5);
	}
}
