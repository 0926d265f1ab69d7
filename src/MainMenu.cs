/*
 * Stores the ignoreInput flag that SetIgnoreInput sets and that the tests read back.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public bool ignoreInput;

	public void SetIgnoreInput(bool ignore)
	{
		ignoreInput = ignore;
	}
}
