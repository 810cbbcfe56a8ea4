/*
 * Shows a 3D model inside a RawImage: a camera renders into a temporary RenderTexture, and that
 * texture becomes the image's texture. The camera is either built by CreateCamera as an
 * orthographic camera with a transparent background or adopted through BindCamera, and either path
 * must run before BindImage, which reads the camera's target texture. Horizontal drags on the
 * image rotate the object given to BindGameObject. OnDestroy returns the texture to the pool and
 * destroys the camera's GameObject, including one adopted through BindCamera.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class UI3DShow : MonoBehaviour, IDragHandler, IEventSystemHandler, IEndDragHandler, IBeginDragHandler
    {
        /// <summary>
        /// Scales the turn per drag event: 20 pixels right at speed 10 and a 0.016-second frame
        /// gives -3.2 degrees; zero or below disables drag handling.
        /// </summary>
        private float _rotateSpeed = 10;
        private bool _enableDrag = true;

        private Vector2 curDiff;
        private Vector2 prePos;

        private RawImage _rawImage;
        private Transform _objTransform;

        private Camera _camera;
        private RenderTexture _renderTexture;

        /// <summary>
        /// Set by CreateCamera and BindCamera and only read by GetPosition, so later camera moves
        /// are not reflected.
        /// </summary>
        private Vector3 _basePosition; //模型的基础位置

        void Awake()
        {
            _rawImage = GetComponent<RawImage>();
            // Covers a texture created before Awake ran, when CreateCamera or BindCamera found no
            // RawImage to assign.
            if (_renderTexture != null)
            {
                _rawImage.texture = _renderTexture;
            }
        }

        void OnDestroy()
        {
            if (_renderTexture != null)
            {
                // Temporary textures go back to Unity's pool through ReleaseTemporary instead of
                // being destroyed.
                RenderTexture.ReleaseTemporary(_renderTexture);
            }

            if (_camera != null)
            {
                UnityEngine.Object.Destroy(_camera.gameObject);
            }
        }

        /// <summary>
        /// 绑定需要旋转的obj
        /// </summary>
        /// <param name="obj"></param>
        public void BindGameObject(GameObject obj)
        {
            if (obj == null)
            {
                // Passing null clears the binding, so later drags rotate nothing.
                _objTransform = null;
                return;
            }
            _objTransform = obj.transform;
        }

        /// <summary>
        /// 设置角度调试
        /// </summary>
        /// <param name="func"></param>
        public void SetAngleDebugFunc(Action<float> func)
        {
        }

        /// <summary>
        /// 创建相机
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="rot"></param>
        public void CreateCamera(Vector3 pos, Vector3 rot, int width, int height, string layerName, float size)
        {
            _basePosition = pos;
            // A second call replaces the earlier camera and its texture.
            if (_camera != null)
            {
                UnityEngine.Object.Destroy(_camera.gameObject);
            }
            if (_renderTexture != null)
            {
                RenderTexture.ReleaseTemporary(_renderTexture);
            }
            var camObj = new GameObject("ModelCamera");
            _camera = camObj.AddComponent<Camera>();
            // Solid colour with alpha 0 leaves only the model visible over the UI behind the
            // image.
            _camera.clearFlags = CameraClearFlags.SolidColor;
            _camera.transform.position = pos;
            _camera.transform.rotation = Quaternion.Euler(rot);
            // Only objects on the named layer are drawn, so the model must be placed on that
            // layer.
            _camera.cullingMask = LayerMask.GetMask(layerName);
            _camera.orthographic = true; // 开启正交投影
            _camera.orthographicSize = size;
            _camera.backgroundColor = new Color(0, 0, 0, 0);
            // The texture size comes from the caller and is independent of the RawImage's
            // on-screen size.
            _renderTexture = RenderTexture.GetTemporary(width, height, 8);
            _camera.targetTexture = _renderTexture;
            if (_rawImage != null)
            {
                _rawImage.texture = _renderTexture;
            }
        }

        public void BindCamera(GameObject modelCamera, Vector3 pos, int width, int height)
        {
            _basePosition = pos;
            // Adds pos to the camera's current position instead of setting it, so calling this
            // twice on the same camera offsets it twice.
            modelCamera.transform.position += pos;
            // modelCamera must carry a Camera component, or assigning targetTexture below fails.
            _camera = modelCamera.GetComponent<Camera>();
            if (_renderTexture != null)
            {
                RenderTexture.ReleaseTemporary(_renderTexture);
            }
            _renderTexture = RenderTexture.GetTemporary(width, height, 8);
            _camera.targetTexture = _renderTexture;
            if (_rawImage != null)
            {
                _rawImage.texture = _renderTexture;
            }
        }

        /// <summary>
        /// 设置相机的FOV
        /// </summary>
        /// <param name="fov"></param>
        public void SetCameraFOV(float fov)
        {
            if (_camera != null)
            {
                // Unity ignores fieldOfView while the camera is orthographic, as CreateCamera sets
                // it.
                _camera.fieldOfView = fov;
            }
        }

        /// <summary>
        /// 获取相机位置
        /// </summary>
        /// <returns></returns>
        public Vector3 GetPosition()
        {
            return _basePosition;
        }

        public void SetRotateSpeed(float speed)
        {
            _rotateSpeed = speed;
        }

        public void EnableDrag(bool enable)
        {
            _enableDrag = enable;
        }

        public void BindImage(RawImage rawImage)
        {
            // Needs CreateCamera or BindCamera first, since _camera is otherwise unset.
            rawImage.texture = _camera.targetTexture;
        }


        #region 界面处理

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!_enableDrag || _rotateSpeed <= 0) return;
            prePos = eventData.position;
            curDiff = Vector2.zero;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!_enableDrag || _rotateSpeed <= 0) return;
            Vector2 curPos = eventData.position;
            Vector2 diff = curPos - prePos;
            // Each event rotates by the movement since the previous event, and zero-movement
            // events are skipped so they add no rotation.
            if (diff != Vector2.zero)
            {
                prePos = curPos;
                curDiff = diff;
                RotateModel();
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!_enableDrag || _rotateSpeed <= 0) return;
            // Clearing the difference means rotation stops with the drag, with no carry-over.
            curDiff = Vector2.zero;
        }

        #endregion

        private void RotateModel()
        {
            if (_objTransform == null) return;
            // Unscaled delta time keeps rotation working while timeScale is 0, but the same pixel
            // distance turns by a different angle at different frame rates.
            float value = curDiff.x * -_rotateSpeed * Time.unscaledDeltaTime;
            // Rotate with only an axis and angle works in Space.Self, so the turn is about the
            // object's own up axis.
            _objTransform.Rotate(Vector3.up, value);
        }
    }
}
