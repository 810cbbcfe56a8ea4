/*
 * Merges on-screen joystick and keyboard axis input into one x/y pair and announces start, move
 * and end through the event manager with no payload, so listeners read x and y from this
 * component. Joystick values arrive through the listeners registered in Start. The keyboard is
 * polled in Update only while the joystick is idle.
 */
using UnityEngine;
using DataCenter;
using UnityBase;
using UnityBase.Event;
using Debug = UnityEngine.Debug;

namespace Game.Comp
{
    public class Joystick : MonoBehaviour
    {
        public ETCJoystick etcJoystick;
        private bool _movingByJoystick = false;
        private bool _movingByKey = false;

        public float x { get; set; }
        public float y { get; set; }

        private void Start()
        {
            etcJoystick.onMoveStart.AddListener(OnMoveStart);
            etcJoystick.onMove.AddListener(OnMove);
            etcJoystick.onMoveEnd.AddListener(OnMoveEnd);
        }

        private void OnMoveStart()
        {
            _movingByJoystick=true;
            GI.evtMgr.Event(EvtEnum.JOYSTICK_START_MOVE, null);
        }

        private void OnMove( Vector2 offset )
        {
            x = offset.x;
            y = offset.y;
            GI.evtMgr.Event(EvtEnum.JOYSTICK_MOVE, null);
        }

        private void OnMoveEnd()
        {
            _movingByJoystick=false;
            GI.evtMgr.Event(EvtEnum.JOYSTICK_END_MOVE, null);
        }

        private void Update()
        {
            if(_movingByJoystick)
            {
                return;
            }

            // Start and end events fire only on the transitions into and out of key movement,
            // which _movingByKey tracks, while a move event fires on every frame a key is held.
            if(Input.GetButton("Horizontal") || Input.GetButton("Vertical"))
            {
                if (!_movingByKey)
                {
                    GI.evtMgr.Event(EvtEnum.JOYSTICK_START_MOVE, null);
                }

                x = Input.GetAxis("Horizontal");
                y = Input.GetAxis("Vertical");
                GI.evtMgr.Event(EvtEnum.JOYSTICK_MOVE, null);

                _movingByKey=true;
            }
            else
            {
                if(_movingByKey)
                {
                    _movingByKey = false;
                    GI.evtMgr.Event(EvtEnum.JOYSTICK_END_MOVE, null);
                }
            }
        }
    }
}
