/*
 * Keeps an off-screen indicator pointing at a target. Each Update projects the target's world
 * position through the main camera and hides the arrow while the target is on screen in front of
 * the camera. Otherwise it shows the arrow, rotates a separate transform toward the target, and
 * pins the arrow to the left or right edge of the UI. SetArrows supplies the arrow and rotation
 * transforms and SetGuide the target; until the arrow and the target are both set, Update does
 * nothing.
 */
using System;
using SceneBase;
using SceneBase.Components;
using UnityBase.Event;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Game.Comp
{
    public class ArrowGuideComp : LateFrameComponent
    {
        private Transform arrow;

        private Transform roateTran;

        private Transform targets;

        public ArrowGuideComp()
        {
            compName = "ArrowGuideComp";
            frameRate = 1;
        }

        public void SetGuide(Transform _target)
        {
            this.targets = _target;
        }

        public void SetArrows(Transform trans, Transform _rotateTrans)
        {
            // The arrow starts hidden; from then on UpdateArrow decides when it is shown.
            arrow = trans;
            arrow.gameObject.SetActive(false);
            roateTran = _rotateTrans;
        }

        public override void Update()
        {
            UpdateArrow(arrow, roateTran, targets);
        }

        private void UpdateArrow(Transform arrows, Transform roateTrans, Transform target)
        {
            // With no target or no arrow the method returns early, so the arrow keeps whatever
            // visibility it last had.
            if (target == null || arrows == null)
                return;

            Vector3 targetDir = Camera.main.WorldToScreenPoint(target.transform.position);
            // Visible means inside the screen rectangle and in front of the camera (z > 0); a
            // target at exactly z == 0 falls through and gets an arrow.
            if (0 < targetDir.x && targetDir.x < Screen.width && targetDir.y > 0 && targetDir.y < Screen.height && targetDir.z > 0)
            {
                arrows.gameObject.SetActive(false);
                return;
            }
            arrows.gameObject.SetActive(true);
            if (targetDir.z < 0)
            {
                // A point behind the camera projects mirrored through the screen centre, so mirroring
                // it back makes the arrow point the correct way.
                targetDir = new Vector3(Screen.width - targetDir.x, Screen.height - targetDir.y, -targetDir.z);
            }
            //获取屏幕中央的位置
            Vector3 centerPos = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            //将坐標值轉換成相對中心點的値
            Vector3 dir = targetDir - centerPos;
            //获取角度
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            roateTrans.localEulerAngles = new Vector3(0, 0, angle);

            //箭头的位置坐标
            var aspect = (float)Screen.height / Screen.width;

            var spriteW = arrows.GetComponent<RectTransform>().sizeDelta.x;
            Vector3 pos;
            // Only the y of GetNode's result is kept, because x is then overwritten with a fixed
            // edge offset. Example: on a 1920x1080 screen with sprite width 100 and the target at
            // (-960, 1040), dir is (-1920, 500). It is scaled by 910/1920, which gives y ≈ 237.
            if (targetDir.x < centerPos.x)
            {
                pos = GetNode(targetDir, centerPos, spriteW * 0.5f);
                pos.x = -UIRoot.Instance.canvasScaler.referenceResolution.x * 0.5f + spriteW * 1.5f / aspect;
            }
            else
            {
                pos = GetNode(targetDir, centerPos, Screen.width - spriteW * 0.5f);
                pos.x = UIRoot.Instance.canvasScaler.referenceResolution.x * 0.5f - spriteW * 1.5f / aspect;
            }
            // y is clamped inside the UI root height, with a margin of 1.8 sprite widths times aspect.
            if (pos.y <= -UIRoot.Instance.rectTransform().sizeDelta.y * 0.5f + spriteW * 1.8f * aspect)
            {
                pos.y = -UIRoot.Instance.rectTransform().sizeDelta.y * 0.5f + spriteW * 1.8f * aspect;
            }
            else if (pos.y > UIRoot.Instance.rectTransform().sizeDelta.y * 0.5f - spriteW * 1.8f * aspect)
            {
                pos.y = UIRoot.Instance.rectTransform().sizeDelta.y * 0.5f - spriteW * 1.8f * aspect;
            }
            arrows.transform.localPosition = pos;
        }

        /// <summary>
        /// Flattens pos to z 0 and returns pos - startpos scaled by |startpos.x - v| / |pos.x -
        /// startpos.x|, so the result is relative to startpos and its x length equals that first
        /// distance.
        /// </summary>
        private Vector3 GetNode(Vector3 pos, Vector3 startpos, float v)
        {
            pos = new Vector3(pos.x, pos.y, 0);
            return (pos - startpos) * (Mathf.Abs(startpos.x - v) / Mathf.Abs(pos.x - startpos.x));
        }

    }
}
