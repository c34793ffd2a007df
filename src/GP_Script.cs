using UnityEngine;

/// <summary>
/// Keeps the GP object alive across scene loads, activating it only when no active object named
/// "GP" is found; a scene's copy is kept only then.
/// </summary>
public class GP_Script : MonoBehaviour
{
	public GameObject GP;

	/// <summary>
	/// Unity's Find returns only active objects.
	/// </summary>
	private void Start()
	{
		if (!GameObject.Find ("GP")) {
			GP.SetActive (true);
			DontDestroyOnLoad (GP);
		}
	}
	
	private void Update()
	{
		
	}
}
