using UnityEngine;

public class RoadPoint : MonoBehaviour
{
    public RoadPoint next;
    // Start is called before the first frame update
    void Start()
    {
        // Destroy takes effect after this frame, so trigger merges can still run briefly before
        // removal.
        Destroy(this.gameObject);
    }
    void LoadCar()
    {
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnDrawGizmos()
    {
    }
    private void OnTriggerEnter(Collider other)
    {
        // Only an unlinked point absorbs another, taking its successor and deleting it.
        if (next==null)
        {
            if (other.GetComponent<RoadPoint>())
            {
                next = other.GetComponent<RoadPoint>().next;
                    Destroy(other.gameObject);
            }
        }
    }
}
