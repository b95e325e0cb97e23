/*
 * Flies this object along its local up axis and, after a delay, steers it toward MeterSlider's
 * first child; hitting MeterSlider replays that object's scale tween and destroys this one.
 */
using UnityEngine;

public class ScoreMissleMgr : MonoBehaviour
{
    public float MoveSpeed = 1f;
    public float RotateSpeed = 1f;
    public float Tracking = 0.5f;

    private Transform TargetParent;
    private Transform Target;
    private float time;    
    private bool moveStartChk;
    private float ti;

    void Start()
    {
        TargetParent = GameObject.Find("MeterSlider").transform;
        Target = TargetParent.GetChild(0);        
        moveStartChk = true;
        ti = 0;
        time = Time.time;
    }

    void Update()
    {
        if (moveStartChk)
        {
            transform.Translate(Vector2.up * MoveSpeed * Time.deltaTime);

            if (Time.time - time >= Tracking)
            {
                Vector2 dir = Target.position - transform.position;
                // Subtracting 90 points local up at the target: a target straight to the right
                // gives atan2 0°, so angle -90 turns up to face right.
                float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90;

                Quaternion rot = Quaternion.AngleAxis(angle, Vector3.forward);
                transform.rotation = Quaternion.Slerp(transform.rotation, rot, RotateSpeed * Time.deltaTime);

                // Reaching the exact aim restarts the delay, so steering pauses for another
                // Tracking seconds.
                if (transform.rotation == rot) { time = Time.time; }
            }
        }
    }
    
    void OnTriggerEnter(Collider col)
    {        
        if (col.name.Equals("MeterSlider"))
        {
            col.GetComponent<TweenScale>().ResetToBeginning();            
            col.GetComponent<TweenScale>().PlayForward();
            Destroy(gameObject);                        
        }
    }   
}
