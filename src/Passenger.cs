using UnityEngine;

public class Passenger : MonoBehaviour {

    public Transform target;
    bool isMove = false;
    public float speed = 1.0f;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        if (isMove == true)
        {
            // Moves at speed units per second whatever the frame rate.
            transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);

            Vector3 targetDir = target.position - transform.position;
            // At the target there is no direction left, so the passenger keeps facing its last one.
            if (targetDir.magnitude > 0)
            {
                transform.rotation = Quaternion.LookRotation(targetDir);
            }
        }
    }

    /// <summary>
    /// Needs an Animation component on the same object with a clip named Walk.
    /// </summary>
    public void MoveTowards(GameObject mTarget)
    {
        target = mTarget.transform;
        isMove = true;
        gameObject.GetComponent<Animation>().Play("Walk");
    }
}
