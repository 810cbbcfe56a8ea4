/*
 * Loops a boss between an idle clip and an attack clip on a timer. Start fixes the idle length and
 * the attack end time once, and Update advances the timer each frame. ChangeState plays a clip
 * only when the state differs, so each clip starts once per cycle.
 */
using UnityEngine;
/// <summary>
/// Boss巡逻组件
/// </summary>
public class BossPatrolComp : MonoBehaviour
{
    [Header("动作名")]
    public string animNameIdle;
    public string animNameAttack;

    private float idleTime;
    private float attackTime;
    private Animation animation;
    private float t;

    private enum BossState
    {
        None,
        Idle,
        Attack
    }
    /// <summary>
    /// Starts as None, so the first Update always triggers Idle.
    /// </summary>
    private BossState state;

    private void Start()
    {
        animation = gameObject.GetComponent<Animation>();
        // Random.Range with integer arguments excludes the top bound, so idleTime is a whole 5 to
        // 9 seconds.
        idleTime = Random.Range(5, 10);
        // Attack ends one clip length after idle ends; idle 7 and a 2.5 s clip give attackTime
        // 9.5, reused every cycle.
        attackTime = animation.GetClip(animNameAttack).length + idleTime;
    }

    private void Update()
    {
        t += Time.deltaTime;
        if (t < idleTime)
        {
            ChangeState(BossState.Idle);
        }
        else
        {
            if (t >= idleTime && t < attackTime)
            {
                ChangeState(BossState.Attack);
            }
            else
            {
                if (t >= attackTime)
                {
                    // Resetting the timer makes the next frame fall below idleTime and switch back
                    // to Idle.
                    t = 0;
                }
            }
        }
    }

    private void ChangeState(BossState bossState)
    {
        if (state != bossState)
        {
            state = bossState;
            switch (bossState)
            {
                case BossState.Idle:
                    Idle();
                    break;
                case BossState.Attack:
                    Attack();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 闲置
    /// </summary>
    private void Idle()
    {
        animation.Play(animNameIdle);
    }

    /// <summary>
    /// 攻击
    /// </summary>
    private void Attack()
    {
        animation.Play(animNameAttack);
    }
}
