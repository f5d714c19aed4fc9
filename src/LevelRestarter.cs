/// <summary>
/// Restart reloads the scene that is currently loaded, by its index.
/// </summary>
[System.Serializable]
public class LevelRestarter : UnityEngine.MonoBehaviour
{
    public virtual void Restart()
    {
        UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
    }
}
