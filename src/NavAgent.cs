/// <summary>
/// Each frame, points this object's NavMeshAgent at the target's current position, so it follows a
/// moving target.
/// </summary>
[System.Serializable]
public class NavAgent : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform target;
    private UnityEngine.NavMeshAgent nav;
    
    public virtual void Start()
    {
        nav = (UnityEngine.NavMeshAgent)this.GetComponent(typeof(UnityEngine.NavMeshAgent));
    }
    
    public virtual void Update()
    {
        nav.SetDestination(target.position);
    }
}
