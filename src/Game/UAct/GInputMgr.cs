/*
 * Adds mouse and keyboard input to the base input manager and turns mouse clicks into scene
 * clicks. Each click goes to the base handler as received. When the pointer is not over UI,
 * presses are also sent as Down and releases as Up. A press also raycasts from the main camera to
 * report a ground point, a scene object id or an unknown hit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityBase.UAct;
using SceneBase.SceneObjects;

namespace Game.UAct
{
    public class GInputMgr : InputMgr
    {
        public override void Init()
        {
            base.Init();
            AddInputSource<MouseInput>();

            keyInput = AddInputSource<KeyInput>();
        }

        /// <summary>
        /// 允许射线检测时碰撞的层，跟Camera的cullingMask一样
        /// </summary>
        private LayerMask m_rayCastLayerMask;
        /// <summary>
        /// Raycasts use this mask. Its value is 0 until set, so nothing is hit before then.
        /// </summary>
        public int rayCastLayerMask
        {
            get { return m_rayCastLayerMask.value; }
            set { m_rayCastLayerMask.value = value; }
        }

        //判断鼠标是否点击在UGUI上
        private bool CanClickEvent()
        {
            // No event system counts as a click on the world. The mouse pointer, or the first
            // touch, is checked against the UI.
            if (EventSystem.current == null)
            {
                return true;
            }

            // -1 asks about the mouse pointer; when there are touches, the first touch's finger id
            // is tested.
            if (EventSystem.current.IsPointerOverGameObject(Input.touchCount == 0 ? -1 : Input.GetTouch(0).fingerId))
            {
                return false;
            }

            return true;
        }

        public override void EventClick(IClickSource source, int typeNum, object value = null)
        {
            // The raw type is forwarded before the UI check, so the base handler gets it even for
            // clicks on UI.
            base.EventClick(source, typeNum, value);
            if (source == null || !CanClickEvent())
            {
                return;
            }

            switch (typeNum)
            {
                case MouseType.MouseDownLeftBtn:
                case MouseType.MouseDownRightBtn:
                    {
                        base.EventClick(source, ActType.Down, value);
                        // Only presses raycast into the scene; releases just report Up.
                        OnSceneClickDown(mousePosition);
                        break;
                    }
                case MouseType.MouseUpLeftBtn:
                case MouseType.MouseUpRightBtn:
                    {
                        base.EventClick(source, ActType.Up, value);
                        break;
                    }
                default: break;
            }
        }

		private bool OnSceneClickDown(Vector3 vMousePos)
		{
			if (Camera.main == null)
			{
				return false;
			}
			
			Ray ray = Camera.main.ScreenPointToRay(vMousePos);
			RaycastHit hit;
			// The ray is limited to 1000 units from the camera.
			bool rayCastHit = Physics.Raycast(ray, out hit, 1000, m_rayCastLayerMask);
			if (rayCastHit && hit.collider != null)
			{
				int layer = hit.collider.gameObject.layer;
				switch (layer)
				{
					case GLayer.Ground:
					{
						m_clickEvt.Event(ActType.ClickGround, hit.point);
						break;
					}
					case GLayer.SceneObj:
					{
						SceneObject sceneObj = GI.soMgr.GetObjByRenderObj(hit.collider.gameObject);
						// A collider with no matching scene object reports id -1.
						m_clickEvt.Event(ActType.ClickSceneObj, sceneObj == null ? -1 : sceneObj.id);
						break;
					}
					default:
					{
						m_clickEvt.Event(ActType.ClickUnknow, hit);
						break;
					}
				}
			}
			// Returns whether anything was hit, even a collider on a layer that was reported as
			// unknown.
			return rayCastHit;
		}

		public Vector3 GetScenePos()
		{
			if (Camera.main == null)
			{
				return Vector3.zero;
			}

			Ray ray = Camera.main.ScreenPointToRay(mousePosition);
			RaycastHit hit;
			bool rayCastHit = Physics.Raycast(ray, out hit, 1000, m_rayCastLayerMask);
			if (rayCastHit && hit.collider != null)
			{
				return hit.point;
			}

			// A missing camera and a missed ray both return Vector3.zero, which can't be told
			// apart from a real hit at the origin.
			return Vector3.zero;
		}
	}
}
