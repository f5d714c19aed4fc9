/// <summary>
/// Sends the player's NavMeshAgent to wherever a left click's camera ray hits a collider. It drives
/// an Animator: the bool "speed" is true while the object moved since the last frame, and the
/// "damage" trigger fires on touching an Enemy-tagged collider. Start must cache components and the
/// start position before Update runs.
/// </summary>
[System.Serializable]
public class PlayerController : UnityEngine.MonoBehaviour
{
    private UnityEngine.NavMeshAgent agent;
    private float velocity;
    private UnityEngine.Vector3 lastPosition;
    private UnityEngine.Animator anim;
    
    public virtual void Start()
    {
        agent = (UnityEngine.NavMeshAgent)this.GetComponent(typeof(UnityEngine.NavMeshAgent));
        anim = (UnityEngine.Animator)this.GetComponent(typeof(UnityEngine.Animator));
        lastPosition = this.transform.position;
    }
    
    public virtual void Update()
    {
        // Distance per second: moving 0.1 units in a 0.02 s frame gives 5; any movement at all
        // makes it positive.
        velocity = (this.transform.position - lastPosition).magnitude / UnityEngine.Time.deltaTime;
        lastPosition = this.transform.position;
        UnityEngine.Ray ray;
        UnityEngine.RaycastHit rh;
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
            if (UnityEngine.Physics.Raycast(ray, out rh))
            {
                agent.SetDestination(rh.point);
            }
        }
        if (velocity > 0)
        {
            anim.SetBool("speed", true);
        }
        else
        {
            anim.SetBool("speed", false);
        }
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.tag == "Enemy")
        {
            anim.SetTrigger("damage");
        }
    }
}
