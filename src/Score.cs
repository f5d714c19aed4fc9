/// <summary>
/// Shows the static point count in this object's Text each frame. Once the count reaches 50, it
/// destroys Enemy-tagged objects, shows the button and clear text, and switches to the player
/// camera. Start resets point to 0, so a scene reload restarts the count.
/// </summary>
[System.Serializable]
public class Score : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Static, so Point adds to it without a reference.
    /// </summary>
    [System.NonSerialized()]
    public static int point;
    public UnityEngine.GameObject button;
    private UnityEngine.UI.Text text;
    private UnityEngine.GameObject[] enemies;
    public UnityEngine.Camera mainCamera;
    public UnityEngine.Camera playerCamCamera;
    public UnityEngine.UI.Text clearText;
    
    public virtual void Start()
    {
        button.SetActive(false);
        mainCamera.enabled = true;
        playerCamCamera.enabled = false;
        point = 0;
        text = (UnityEngine.UI.Text)this.GetComponent(typeof(UnityEngine.UI.Text));
        clearText.enabled = false;
    }
    
    public virtual void Update()
    {
        text.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("SCORE: ", point);
        // This stays true on every later frame, so the enemy search and display changes repeat
        // each frame.
        if (point >= 50)
        {
            EnemyDestroy();
            button.SetActive(true);
            mainCamera.enabled = false;
            playerCamCamera.enabled = true;
            clearText.enabled = true;
        }
    }
    
    public virtual void EnemyDestroy()
    {
        enemies = UnityEngine.GameObject.FindGameObjectsWithTag("Enemy");
        {
            int i = 0;
            for (; i < enemies.Length; i++)
            {
                UnityEngine.Object.Destroy(enemies[i]);
            }
        }
    }
}
