/*
 * Passes a scene name on to SceneManager.LoadScene, which makes it the active scene.
 */
using UnityEngine.SceneManagement;
using WelbeVel.LoadingScreen.Api;

namespace WelbeVel.LoadingScreen
{
    public class SceneLoader : ISceneLoader
    {
        public void LoadScene(string name, LoadMode mode)
        {
            SceneManager.LoadScene(name);
        }
    }
}
