/*
 * Aims the Animator's IK look-at, at full weight, at a point 2 units from this object toward head
 * on the horizontal plane and 1 unit above this object's height.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class LookAt : MonoBehaviour
{
    public Transform head;
    private Vector3 lookAtPosition;
    private Animator anim;
    private Transform parent;

    void Start()
    {
        anim = GetComponent<Animator>();
        parent = transform.parent;
    }

    public void SetHead(Transform head)
    {
        this.head = head;
    }

    void OnAnimatorIK()
    {
        // Does nothing until a head is assigned, in the Inspector or by SetHead.
        if (!head)
            return;
        //LookAt position is slightly in front of the player
        lookAtPosition = new Vector3(head.position.x, transform.position.y, head.position.z);
        var targetPos = transform.position + (lookAtPosition - transform.position).normalized * 2.0f;
        targetPos = new Vector3(targetPos.x,targetPos.y+1,targetPos.z);
        anim.SetLookAtWeight(1, 1, 1);
        anim.SetLookAtPosition(targetPos);
    }
}
