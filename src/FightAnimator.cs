/*
 * Drives a character's Animator and yaw. PlayUAnim plays on layer -1 and PlayDAnim on layer 1, and
 * each skips a name it last played. Move picks a run clip from the input and, with no locked
 * enemy, turns the node given to SetRoleInfo; with an enemy, Update turns that node toward it
 * every frame.
 */
using System;
using UnityEngine;

public class FightAnimator : MonoBehaviour
{
    private string m_UAnim = "";
    private string m_DAnim = "";

    private Animator m_Anim;
    private Transform m_RotateRoleNode;
    // 这个变量放在这里，方便调试各种感觉
    private Transform m_LockGameEnemy = null;
    private float m_OfferAngleY = -17.9f;

    public void Awake()
    {
        m_Anim = GetComponent<Animator>();
        // 默认的状态，不需要加载，在awake载入
        m_OfferAngleY = 0;
        PlayAnim("idle", "idle");
    }

    public void Start()
    {
    }

    public void Update()
    {
        // 旋转逻辑
        // 如果有锁定目标，朝向当前方向不停旋转
        if (m_LockGameEnemy  != null)
        {
            Vector3 v = (m_LockGameEnemy.transform.position - m_RotateRoleNode.position);
            float angleY = SignedAngleBetween(v, Vector3.forward);
            CalcAngles(angleY);
        }
    }

    public void SetRoleInfo(Transform trans, Transform enemy)
    {
        m_RotateRoleNode = trans;
        m_LockGameEnemy = enemy;
    }

    private void CalcAngles(float angleY)
    {
        Vector3 v = m_RotateRoleNode.localEulerAngles;
        float deltaAngle = angleY - v.y;
        if (m_LockGameEnemy != null)
        {
            // The yaw offset applies only with a locked enemy; Awake zeroes it.
            deltaAngle -= m_OfferAngleY;
        }
        // Wraps the gap into -180..180 so the node turns the short way round: from yaw 350 toward
        // 10, -340 becomes +20.
        if (deltaAngle > 180)
        {
            deltaAngle -= 360;
        }
        else if (deltaAngle < -180)
        {
            deltaAngle += 360;
        }

        // Closes deltaTime*10 of the remaining gap per frame, so a 20 degree gap at 60 fps turns
        // about 3.3 degrees, easing in rather than snapping.
        angleY = v.y + deltaAngle * Time.deltaTime * 10.0f;

        m_RotateRoleNode.localEulerAngles = new Vector3(0, angleY, 0);
    }

    public void PlayUAnim(string anim)
    {
        if (anim != null)
        {
            if (!m_UAnim.Equals(anim))
            {
                m_UAnim = anim;
                m_Anim.Play(anim, -1);
            }
        }
    }

    public void PlayAnim(string uAnim = null, string dAnim = null)
    {
        PlayUAnim(uAnim);
        PlayDAnim(dAnim);
    }

    public void PlayDAnim(string anim)
    {
        if (anim != null)
        {
            if (!m_DAnim.Equals(anim))
            {
                m_DAnim = anim;
                m_Anim.Play(anim, 1);
            }
        }
    }

    public void PlayShoot(string anim)
    {
        // Always restarts at time 0 and records the name, so a later PlayUAnim("idle") sees a
        // change and switches back.
        m_UAnim = anim;
        m_Anim.Play(anim, -1, 0.00f);
    }

    // 预留接口，角色死亡的时候，这里传空字符串，这样死亡后，可以由其他方式播放死亡动作
    // 表现更加灵活
    public void ClearAnimName()
    {
        // The next PlayUAnim or PlayDAnim then plays even an unchanged name.
        m_DAnim = "";
        m_UAnim = "";
    }

    public void CalcCurAnim(float sx, float sy)
    {
        if (m_RotateRoleNode == null || Time.deltaTime <= 0)
        {
            return;
        }
        if (sx != 0 || sy != 0)
        {
            //角色应该转到这个角度
            float needAng = GI.util.CoverLookAt(sx, 0, sy);
            //角色实际的角度
            float nowAng = m_RotateRoleNode.eulerAngles.y;
            //实际角度与应该转到的角度的偏移角度
            float gapAng = needAng - nowAng;

            // After negatives are lifted by 360: a gap within 60 of zero plays run, 60 to 120
            // plays run_right, 120 to 240 plays run_back, and anything else plays run_left; for
            // example, -90 becomes 270 and plays run_left.
            gapAng = gapAng >= 0 ? gapAng : gapAng + 360;

            if (gapAng <= 60 || gapAng >= 300)
            {
                PlayDAnim("run");
            }
            else if (gapAng >= 60 && gapAng <= 120)
            {
                PlayDAnim("run_right");
            }
            else if (gapAng >= 120 && gapAng <= 240)
            {
                PlayDAnim("run_back");
            }
            else
            {
                PlayDAnim("run_left");
            }
            return;
        }
        PlayDAnim("idle");  
    }

    public void Move(float sx, float sy)
    {
        // Unity's Equals treats a destroyed object as null, so calls after destruction stop here.
        if (gameObject.Equals(null))
        {
            return;
        }
        CalcCurAnim(sx, sy);
        MoveImp(sx,sy);
    }

    public void MoveImp(float sx,float sy)
    {
        // 没有锁定目标
        if (m_LockGameEnemy == null)
        {
            if (sx != 0 || sy != 0)
            {
                float angleY = GI.util.CoverLookAt(sx, 0, sy);
                CalcAngles(angleY);
            }
            PlayUAnim("idle");
        }
    }

    public void Destroy()
    {
        // 这里不需要释放，随着obj的释放而释放
    }

    public float SignedAngleBetween(Vector3 from_, Vector3 to_)
    {
        // A target along +x from forward gives 90, along -x gives 270, and straight ahead gives
        // 360.
        if (Vector3.Cross(from_, to_).y >= 0)
        {
            return 360.0f - Vector3.Angle(from_, to_);
        }
        return Vector3.Angle(from_, to_);
    }
}
