/// <summary>
/// Hides a game-over text at start. GameOver must be called from elsewhere; it then shows the text,
/// destroys every active object tagged "point" and sets flag. While flag is set, OnGUI draws a
/// Retry button that reloads the current scene.
/// </summary>
[System.Serializable]
public class GameOverController : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Text text;
    private UnityEngine.GameObject[] points;
    private bool flag;
    
    public virtual void Start()
    {
        text.enabled = false;
        flag = false;
    }
    
    public virtual void GameOver()
    {
        text.enabled = true;
        PointDestroy();
        flag = true;
    }
    
    public virtual void PointDestroy()
    {
        points = UnityEngine.GameObject.FindGameObjectsWithTag("point");
        {
            int i = 0;
            for (; i < points.Length; i++)
            {
                UnityEngine.Object.Destroy(points[i]);
            }
        }
    }
    
    public virtual void OnGUI()
    {
        // GUI.Button returns true only on the frame it is clicked; the Rect places a 100 by 100
        // pixel button at screen position (100, 100).
        if (flag && UnityEngine.GUI.Button(new UnityEngine.Rect(100, 100, 100, 100), "Retry"))
        {
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
            flag = false;
        }
    }
}
