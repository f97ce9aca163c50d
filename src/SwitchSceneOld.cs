/*
 * Three entry points that each load the named scene directly, with no loading screen or ad in
 * between.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchSceneOld : MonoBehaviour {
	public void LoadLevel(string levelName)
	{
		SceneManager.LoadScene(levelName);
	}

	public void LoadLevelWithLoadingScreen(string levelName)
	{
		SceneManager.LoadScene(levelName);
	}

	public void LoadLevelWithLoadingScreenAndAd(string levelName)
	{
		SceneManager.LoadScene(levelName);
	}
}
