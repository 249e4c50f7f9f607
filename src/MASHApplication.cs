/*
 * Loads a scene by name through SceneManager, which first ends the current scene's objects.
 */
using UnityEngine.SceneManagement;

public static class MASHApplication
{
	public static void LoadLevel (string levelName)
	{
		SceneManager.LoadScene (levelName);
	}
}
