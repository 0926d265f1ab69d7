/*
 * Moves its object to one stored position, either at once or through a LeanTween move over the
 * given time.
 */
using UnityEngine;

public class AnimateTweenUsingPositionArray : MonoBehaviour
{
	public Vector3[] positions;

	public void MoveToPostion(int index, bool instant, float time)
	{
		if (instant)
			transform.position = positions[index];
		else
			LeanTween.move(gameObject, positions[index], time);
	}
}
