/*
 * Contract for loading a scene by name; Single is the only mode defined.
 */
namespace WelbeVel.LoadingScreen.Api
{
    public enum LoadMode { Single }

    public interface ISceneLoader
    {
        void LoadScene(string name, LoadMode mode);
    }
}
