/*
 * Pins a UI element above its owning scene object. In each late update it converts the owner's
 * position plus an offset to UI coordinates and writes the result as the element's local position.
 */
using UnityEngine;
using SceneBase.Components;
using SceneBase.SceneObjects;

namespace Game.Comp
{
    public class OverheadComp : LateFrameComponent
    {
        private SceneObject _so;
        private Transform _ui;
        private Vector3 _offset;

        public OverheadComp()
        {
            compName = "OverheadComp";
            frameRate = 1;
        }

        public override void Added()
        {
            base.Added();
            _so = owner as SceneObject;
        }

        public override void Removed()
        {
            _so = null;
            _ui = null;
            _offset = Vector3.zero;
            base.Removed();
        }

        public void SetFloatUI(GameObject ui)
        {
            // A null argument is ignored, so any element set earlier keeps following.
            if (ui != null)
            {
                _ui = ui.transform;
            }
        }

        public void SetOffset(float x, float y, float z)
        {
            _offset.Set(x, y, z);
        }

        public override void Update()
        {
            // Nothing moves until SetFloatUI has supplied an element.
            if (_ui != null)
            {
                _ui.localPosition = MyUnity.WorldToUIPos(_so.position + _offset);
            }
        }
    }
}
