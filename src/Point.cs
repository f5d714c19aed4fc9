/// <summary>
/// A collectible that spins about Y once per second; a Player-tagged trigger contact adds one to
/// Score.point and destroys it.
/// </summary>
[System.Serializable]
public class Point : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        // At 2.25 s, Repeat gives 0.25, so 90 degrees.
        float rotY = UnityEngine.Mathf.Repeat(UnityEngine.Time.time, 1) * 360;
        UnityEngine.Vector3 rot = this.transform.eulerAngles;
        rot.y = rotY;
        this.transform.eulerAngles = rot;
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.tag == "Player")
        {
            Score.point++;
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
