/*
 * Makes its owning scene object rise 3 units along local Y over 0.4 s with an ease-out tween, wait
 * 0.2 s, then fly toward the main role every frame until it arrives, and finally recycle it. Start
 * must run after Added has set the owner, and Removed clears both timers.
 */
using DG.Tweening;
using GameData;
using UnityBase.Timer;
using UnityEngine;

namespace Game.Comp
{
    public class Fly2MainroleComp : SceneBase.Components.Component
    {
        private SceneBase.SceneObjects.SceneObject _so;
        private float _speed, _addSpeed;

        public Fly2MainroleComp()
        {
            compName = "Fly2MainroleComp";
        }

        public override void Added()
        {
            base.Added();

            _so = owner as SceneBase.SceneObjects.SceneObject;
        }

        public override void Removed()
        {
            // Clearing both timers stops pending callbacks from touching the object after removal.
            GI.timerMgr.ClearUpdateTimer(OnDelay);
            GI.timerMgr.ClearUpdateTimer(OnUpdate);

            _so = null;

            base.Removed();
        }

        public void Start()
        {
            DOTween.Sequence().Append(_so.transform.DOLocalMoveY(3f, .4f).SetEase(Ease.OutQuart).OnComplete(Fly2Mr));
        }

        private void Fly2Mr()
        {
            if (_so == null)
                return;

            GI.timerMgr.DoOnce(.2f, OnDelay);
        }

        private void OnDelay(object args, TimerHandler timer)
        {
            _speed = 10f;
            _addSpeed = 5f;

            GI.timerMgr.DoFrameLoop(1f, OnUpdate);
        }

        private void OnUpdate(object args, TimerHandler timer)
        {
            var mr = GI.soMgr.mainRole;
            if (mr == null || mr.transform == null || _so == null || _so.transform == null)
            {
                OnEnd();
                return;
            }

            var mrT = mr.transform;
            var dt = Time.deltaTime;
            if (dt <= 0)
                return;

            // Speed grows by 5 per second from 10; after one second of frames it is about 15.
            _speed += _addSpeed * dt;

            var dist = Vector3.Distance(mrT.position, _so.position);
            var add = _speed * dt;
            // Ending once the remaining distance fits in this frame's step keeps the object from
            // overshooting the target.
            if (dist <= add)
            {
                OnEnd();
                return;
            }

            var forward = (mrT.position - _so.position).normalized;
            _so.forward = forward;
            _so.position += forward * add;
        }

        private void OnEnd()
        {
            GI.soMgr.RecycleObj(_so);
        }
    }
}
