/*
 * Wraps a Unity GameObject, the render object, as a pooled scene entity. OnRecycleUse creates it
 * and takes an event controller, and ResetData or GiveUp destroy both, so members that go through
 * transform work only between those calls. An optional main body GameObject sits under the render
 * object with its own offset and rotation. When released, the main body is either destroyed or
 * handed to TryRecycleMainBody. Position, rotation, euler and scale accessors forward to the
 * render object's transform, changing one axis through the shared scratch values in UB.ubUtil.
 * Configured size, center and radius are multiplied by the scale into real values, and the aabb is
 * built from world x, z and realRadius.
 */
using UnityBase.Event;
using SceneBase.Components;
using UnityEngine;

namespace SceneBase.SceneObjects
{
    /// <summary>
    /// The constructor only counts the instance and sets ClassType; the render object and event
    /// controller arrive in OnRecycleUse, so a freshly constructed object has a null transform
    /// until that runs.
    /// </summary>
    public class SceneObject : ComponentObject, IAABB
    {
        /// <summary>
        /// Null except between OnRecycleUse and the DiposeEvt call in ResetData or GiveUp.
        /// </summary>
        private EvtCtrl m_evtCtrl;
        public string ClassType { get; protected set; }
        public int soType { get; set; }

        public EvtCtrl evtCtrl
        {
            get { return m_evtCtrl; }
        }

        /// <summary>
        /// ResetData puts this back to 0, and SceneObjectMgr.AddObjToList refuses ids of 0 or less,
        /// so each reuse needs a fresh positive id before it is listed.
        /// </summary>
        public virtual int id { get; set; }

        public SceneObject()
        {
            // Each construction bumps the manager's maxID; an object reused from the pool goes
            // through OnRecycleUse instead and does not bump it again.
            GI.soMgr.maxID++;
            ClassType = "SceneObject";
        }

        // 世界中正前方的y朝向
        protected float m_vWorldForwardY = 0;
        protected bool m_posIsChange;

        /// <summary>
        /// Tracks the render object's active state; the visible setter calls SetActive only when
        /// the new value differs from this flag.
        /// </summary>
        protected bool m_bVisible = true;

        //  渲染容器 用于添加位置 角度
        protected GameObject m_RenderObject;
        /// <summary>
        /// Kept so SetAttachGameObject can reapply it to a newly attached main body and its
        /// children.
        /// </summary>
        protected int m_Layer;
        /// <summary>
        /// Held even while there is no render object; only the tag setter writes it onto the
        /// GameObject.
        /// </summary>
        private string _tag;

        // 主体渲染对象
        protected GameObject m_MainBody;

        // 主体渲染对象偏移
        protected Vector3 m_MainBodyOffectPos = Vector3.zero;

        // 主体渲染对象旋转
        protected Vector3 m_MainBodyEulerAngles = Vector3.zero;

        /// <summary>
        /// Configured size and center are unscaled. m_realSize and m_realCenter hold them
        /// multiplied per axis by the current localScale, and the scale setters refresh them;
        /// cfgSize and radius also refresh the size.
        /// </summary>
        protected Vector3 m_cfgSize = Vector3.one;
        protected Vector3 m_realSize = Vector3.one;
        protected Vector3 m_cfgCenter = Vector3.zero;
        protected Vector3 m_realCenter = Vector3.zero;

        //  外联资源是否要回收
        public bool needRecycleRes;


        /// <summary>
        /// Runs the base hook first, then makes the render object and takes an event controller.
        /// Both steps skip work when one is already held, so repeated calls keep the existing ones.
        /// </summary>
        public override void OnRecycleUse()
        {
            base.OnRecycleUse();
            CreateRenderObj();
            if (m_evtCtrl == null)
            {
                m_evtCtrl = UB.evtMgr.GetFreeEvtCtrl();
            }
        }

        /// <summary>
        /// Order matters here. The transform, rotation, tag and visibility writes need the render
        /// object, and the main body must be released while it is still under that object. Only
        /// after that is the render object destroyed and the base reset run.
        /// </summary>
        public override void ResetData()
        {
            m_vWorldForwardY = 0;
            eulerAnglesY = 0;
            m_posIsChange = false;
            id = 0;
            tag = null;
            transform.localScale = Vector3.one;
            transform.parent = null;
            
            
            // Clearing the flag first makes the visible setter below return early, so SetActive is
            // not called on a render object that is destroyed a few steps later.
            m_bVisible = false;
            visible = false;
            
            // Released before DestroyRenderObj because the main body is a child of the render
            // object, and destroying a GameObject also destroys its children, which would bypass
            // TryRecycleMainBody.
            TryRemoveMainBody();
            DestroyRenderObj();
            // Offsets go back to zero so the next SetAttachGameObject starts from an unshifted,
            // unrotated body.
            m_MainBodyOffectPos = Vector3.zero;
            m_MainBodyEulerAngles = Vector3.zero;
            base.ResetData();
            // After the components' Removed, which take their handlers off the controller.
            DiposeEvt();
        }

        /// <summary>
        /// Tears down without the field resets of ResetData; a main body still parented is
        /// destroyed together with the render object rather than through TryRemoveMainBody.
        /// </summary>
        public override void GiveUp()
        {
            DestroyRenderObj();
            DiposeEvt();

            base.GiveUp();
        }

        /// <summary>
        /// Returns at once when no controller is held, so ResetData and GiveUp can both call it; it
        /// drops the reference so the next OnRecycleUse fetches a new controller.
        /// </summary>
        public virtual void DiposeEvt()
        {
            if (m_evtCtrl == null)
            {
                return;
            }

            m_evtCtrl.Dispose();
            m_evtCtrl = null;
        }

        /// <summary>
        /// Null before OnRecycleUse and after ResetData or GiveUp.
        /// </summary>
        public virtual GameObject renderObject
        {
            get { return m_RenderObject; }
        }

        /// <summary>
        /// 状态属性
        /// </summary>
        public virtual bool visible
        {
            get { return m_bVisible; }
            // Needs a render object whenever the value actually changes, since it calls SetActive
            // on it directly.
            set
            {
                if (m_bVisible == value) return;
                m_bVisible = value;
                m_RenderObject.SetActive(m_bVisible);
            }
        }

        /// <summary>
        /// 设置当前物体及子物体的渲染层
        /// </summary>
        public virtual int layer
        {
            get { return m_Layer; }
            // Stores the layer and pushes it down the whole render hierarchy at once.
            set
            {
                m_Layer = value;
                UpdateLayer();
            }
        }

        protected virtual void UpdateLayer()
        {
            UpdateLayerRecursively(m_RenderObject, m_Layer);
        }

        /// <summary>
        /// 递归更新子节点的layer，使子节点的层匹配Owner的层
        /// </summary>
        protected virtual void UpdateLayerRecursively(GameObject target, int iLayer)
        {
            if (target == null) return;

            target.layer = iLayer;

            for (int curChildIndex = 0; curChildIndex < target.transform.childCount; curChildIndex++)
            {
                UpdateLayerRecursively(target.transform.GetChild(curChildIndex).gameObject, iLayer);
            }
        }


        /// <summary>
        /// Does nothing if a render object already exists, so a reused object keeps its GameObject.
        /// </summary>
        protected virtual void CreateRenderObj()
        {
            if (m_RenderObject != null)
            {
                return;
            }
            
            m_RenderObject = new GameObject();
            // A new GameObject starts active, so the flag is set to match what the visible setter
            // compares against.
            m_bVisible = true;
            // Keeps the render object alive across scene loads; its lifetime ends only through
            // DestroyRenderObj.
            GameObject.DontDestroyOnLoad(m_RenderObject);
        }

        protected virtual void DestroyRenderObj()
        {
            if (m_RenderObject != null)
            {
                // Unity's Destroy is deferred to the end of the frame, so unparenting first
                // removes it from the parent's children at once.
                transform.parent = null;
                GameObject.Destroy(m_RenderObject);
            }

            // Cleared even when nothing was destroyed, so transform reads as null afterwards.
            m_RenderObject = null;
        }

        /// <summary>
        /// Uses Unity's bool conversion, so a destroyed render object also yields null; most
        /// members below dereference this and need a live render object.
        /// </summary>
        public Transform transform { get { return m_RenderObject?m_RenderObject.transform:null; }}

        /// <summary>
        /// 物体tag
        /// </summary>
        public string tag
        {
            get { return _tag; }
            // The value is stored first and applied only if a render object exists, with null or
            // empty written as Unity's built-in Untagged tag. CreateRenderObj does not reapply a
            // stored tag.
            set
            {
                _tag = value;
                if (m_RenderObject != null)
                {
                    m_RenderObject.tag = string.IsNullOrEmpty(_tag) ? "Untagged" : _tag;
                }
            }
        }

        /// <summary>
        /// 获取渲染物体上绑定的某个unitycomponent的引用
        /// </summary>
        public T GetUComp<T>() where T : UnityEngine.Component
        {
            if (m_RenderObject == null)
            {
                return null;
            }

            return m_RenderObject.GetComponent<T>();
        }

        /// <summary>
        /// 在渲染物体上添加一个unitycomponent
        /// </summary>
        public T AddUComp<T>() where T : UnityEngine.Component
        {
            if (m_RenderObject == null)
            {
                return null;
            }

            return m_RenderObject.AddComponent<T>();
        }

        /// <summary>
        /// 如果有渲染物体上绑定的某unitycomponent的引用，返回引用，否则添加一个component
        /// </summary>
        public T GetAddUComp<T>() where T : UnityEngine.Component
        {
            T com = GetUComp<T>();
            if (com != null)
            {
                return com;
            }

            return AddUComp<T>();
        }

        /// <summary>
        /// 移除渲染物体上绑定的某unitycomponent
        /// </summary>
        public void RemoveUComp<T>() where T : UnityEngine.Component
        {
            T com = GetUComp<T>();
            if (com != null)
            {
                GameObject.Destroy(com);
            }
        }
        /// <summary>
        /// Type-based twin of the generic version, for callers that only have a System.Type.
        /// </summary>
        public UnityEngine.Component GetAddUComp(System.Type t)
        {
            UnityEngine.Component com = GetUComp(t);
            if (com != null)
            {
                return com;
            }
            return AddUComp(t);
        }

        /// <summary>
        /// 在渲染物体上添加一个unitycomponent
        /// </summary>
        public UnityEngine.Component AddUComp(System.Type t)
        {
            if (m_RenderObject == null)
            {
                return null;
            }

            return m_RenderObject.AddComponent(t);
        }

        /// <summary>
        /// 获取渲染物体上绑定的某unitycomponent的引用
        /// </summary>
        public UnityEngine.Component GetUComp(System.Type t)
        {
            if (m_RenderObject == null)
            {
                return null;
            }
            // Besides a real null, a component whose ToString returns "null" is also treated as
            // absent, so GetAddUComp(Type) and RemoveUComp(Type) see it as missing.
            UnityEngine.Component com = m_RenderObject.GetComponent(t);
            if (com == null || com.ToString() == "null")
            {
                return null;
            }
            return com;
        }


        /// <summary>
        /// 移除渲染物体上绑定的某unitycomponent
        /// </summary>
        public void RemoveUComp(System.Type t)
        {
            UnityEngine.Component com = GetUComp(t);
            if (com == null)
            {
                return;
            }
            GameObject.Destroy(com);
        }

        /// <summary>
        /// Searches the render object's hierarchy; transform must be non-null.
        /// </summary>
        public Transform FindChildTransform(string childName)
        {
            return FindChildTransform(transform, childName);
        }

        /// <summary>
        /// At each level, Transform.Find checks direct children by name first, and then the search
        /// goes depth-first through each child. Example: the root has children A and B, with hand
        /// under B. Find on the root fails, the A subtree fails, and the call for B finds hand.
        /// When names repeat, the first match wins.
        /// </summary>
        protected Transform FindChildTransform(Transform transform, string childName)
        {
            Transform t = transform.Find(childName);
            if (t != null) return t;
            for (int i = 0; i < transform.childCount; i++)
            {
                t = FindChildTransform(transform.GetChild(i), childName);
                if (t != null) return t;
            }
            return null;
        }

        /// <summary>
        /// With a matching node, offset is taken in that node's local space. Otherwise it is taken
        /// in the render object's space and Y is replaced by renderY. Example: root at (5,0,5),
        /// unscaled and unrotated, offset (0,1,0) and main body at world y 2 give (5,2,5); the
        /// offset's y is dropped.
        /// </summary>
        public Vector3 GetPositionForGameObject(string nodeName, Vector3 offset)
        {
            Transform bone = FindChildTransform(nodeName);
            if (bone)
            {
                return bone.localToWorldMatrix.MultiplyPoint(offset);
            }
            else
            {
                Vector3 pos = transform.localToWorldMatrix.MultiplyPoint(offset);
                pos.y = renderY;
                return pos;
            }
        }

        public GameObject mainBody { get { return m_MainBody; } }

        /// <summary>
        /// 逻辑上并不会增加引用，unity层面给这个go增加引用
        /// </summary>
        protected virtual void SetAttachGameObject(GameObject go)
        {
            TryRemoveMainBody();
            this.m_MainBody = go;
            m_MainBody.transform.parent = transform;
            m_MainBody.transform.localPosition = m_MainBodyOffectPos;
            m_MainBody.transform.localEulerAngles = m_MainBodyEulerAngles;
            m_MainBody.transform.localScale = Vector3.one;
            m_MainBody.SetActive(true);
            // These self-assignments run the virtual setters again so overrides can react to the
            // new body; scale = scale also refreshes real size, real radius and real center.
            position = position;
            eulerAngles = eulerAngles;
            scale = scale;
            // Reapplies the stored layer to the new body's whole subtree.
            layer = m_Layer;
            // Raised last, once the body is fully placed, so listeners see its final transform.
            evtCtrl.Event(SceneEvent.MAIN_BODY_ATTACHED, this);
        }

        /// <summary>
        /// 释放主模型
        /// </summary>
        protected virtual void TryRemoveMainBody()
        {
            if (needRecycleRes)
            {
                TryRecycleMainBody();
            }
            else if(m_MainBody != null)
            {
                GameObject.Destroy(m_MainBody);
            
            }
            m_MainBody = null;
        }


        /// <summary>
        /// 回收主资源
        /// </summary>
        protected virtual void TryRecycleMainBody()
        {
        }


        /// <summary>
        /// 设置主模型位置偏移
        /// </summary>
        public void SetMainBodyOffectPos(Vector3 pos)
        {
            m_MainBodyOffectPos = pos;
            if (m_MainBody != null)
            {
                m_MainBody.transform.localPosition = m_MainBodyOffectPos;
            }
        }

        /// <summary>
        /// 设置主模型旋转偏移
        /// </summary>
        public void SetMainBodyEulerAngles(Vector3 eulerAngles)
        {
            m_MainBodyEulerAngles = eulerAngles;
            if (m_MainBody != null)
            {
                m_MainBody.transform.localEulerAngles = m_MainBodyEulerAngles;
            }
        }

        public void TryShowMainbody()
        {
            if (m_MainBody != null)
            {
                m_MainBody.SetActive(true);
            }
        }

        public void TryHideMainbody()
        {
            if (m_MainBody != null)
            {
                m_MainBody.SetActive(false);
            }
        }

        /// <summary>
        /// Reads activeInHierarchy, not activeSelf, so while the render object is hidden the body
        /// counts as inactive and a toggle sets it active.
        /// </summary>
        public void TryTriggerMainbody()
        {
            if (m_MainBody != null)
            {
                m_MainBody.SetActive(!m_MainBody.activeInHierarchy);
            }
        }

        /// <summary>
        /// 局部坐标：缩放
        /// </summary>
        public virtual Vector3 scale
        {
            get { return transform.localScale; }
            set
            {
                transform.localScale = value;
                UpdateRealSize();
                UpdateRealCenter();
            }
        }

        /// <summary>
        /// 局部坐标：缩放
        /// </summary>
        public virtual float scaleX
        {
            get { return transform.localScale.x; }
            set
            {
                UB.ubUtil.tv3.Set(value, transform.localScale.y, transform.localScale.z);
                transform.localScale = UB.ubUtil.tv3;
                m_realSize.x = m_cfgSize.x * value;
                m_realCenter.x = m_cfgCenter.x * value;
            }
        }

        /// <summary>
        /// 局部坐标：缩放
        /// </summary>
        public virtual float scaleY
        {
            get { return transform.localScale.y; }
            set
            {
                UB.ubUtil.tv3.Set(transform.localScale.x, value, transform.localScale.z);
                transform.localScale = UB.ubUtil.tv3;
                m_realSize.y = m_cfgSize.y * value;
                m_realCenter.y = m_cfgCenter.y * value;
            }
        }

        /// <summary>
        /// 局部坐标：缩放
        /// </summary>
        public virtual float scaleZ
        {
            get { return transform.localScale.z; }
            set
            {
                UB.ubUtil.tv3.Set(transform.localScale.x, transform.localScale.y, value);
                transform.localScale = UB.ubUtil.tv3;
                m_realSize.z = m_cfgSize.z * value;
                m_realCenter.z = m_cfgCenter.z * value;
            }
        }

        /// <summary>
        /// 局部坐标：缩放
        /// </summary>
        public virtual float scaleXYZ
        {
            get { return transform.localScale.x; }
            set
            {
                UB.ubUtil.tv3.Set(value, value, value);
                transform.localScale = UB.ubUtil.tv3;
                UpdateRealSize();
                UpdateRealCenter();
            }
        }

        /// <summary>
        /// 局部坐标：缩放
        /// </summary>
        public virtual float soScaleXYZ
        {
            get { return scaleXYZ; }
            set { scaleXYZ = value; }
        }

        public virtual void SetXYZScale(float value)
        {
            UB.ubUtil.tv3.Set(value, value, value);
            transform.localScale = UB.ubUtil.tv3;
            UpdateRealSize();
            UpdateRealCenter();
        }

        /// <summary>
        /// 局部坐标：本地坐标
        /// </summary>
        public virtual Vector3 localPosition
        {
            get { return transform.localPosition; }
            set { transform.localPosition = value; }
        }

        /// <summary>
        /// 局部坐标：本地坐标
        /// </summary>
        public virtual float localPositionX
        {
            get { return transform.localPosition.x; }
            set
            {
                // Builds the new value in the shared scratch vector UB.ubUtil.tv3. Vector3 is a
                // struct, so the assignment copies it into the transform. The other single-axis
                // setters work the same way.
                UB.ubUtil.tv3.Set(value, transform.localPosition.y, transform.localPosition.z);
                transform.localPosition = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 局部坐标：本地坐标
        /// </summary>
        public virtual float localPositionY
        {
            get { return transform.localPosition.y; }
            set
            {
                UB.ubUtil.tv3.Set(transform.localPosition.x, value, transform.localPosition.z);
                transform.localPosition = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 局部坐标：本地坐标
        /// </summary>
        public virtual float localPositionZ
        {
            get { return transform.localPosition.z; }
            set
            {
                UB.ubUtil.tv3.Set(transform.localPosition.x, transform.localPosition.y, value);
                transform.localPosition = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 世界坐标：位置
        /// </summary>
        public virtual Vector3 position
        {
            get
            {
                return transform.position;
            }
            set
            {
                transform.position = value;
            }
        }

        /// <summary>
        /// 世界坐标：位置X
        /// </summary>
        public virtual float positionX
        {
            get { return transform.position.x; }
            set
            {
                UB.ubUtil.tv3.Set(value, transform.position.y, transform.position.z);
                transform.position = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 世界坐标：位置Y
        /// </summary>
        public virtual float positionY
        {
            get { return transform.position.y; }
            set
            {
                UB.ubUtil.tv3.Set(transform.position.x, value, transform.position.z);
                transform.position = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 世界坐标：位置Z
        /// </summary>
        public virtual float positionZ
        {
            get { return transform.position.z; }
            set
            {
                UB.ubUtil.tv3.Set(transform.position.x, transform.position.y, value);
                transform.position = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 世界坐标：位置X
        /// </summary>
        public virtual float x
        {
            // x, y and z alias the world position; aabb reads x and z.
            get { return positionX; }
            set { positionX = value; }
        }

        /// <summary>
        /// 世界坐标：位置Y
        /// </summary>
        public virtual float y
        {
            get { return positionY; }
            set { positionY = value; }
        }

        /// <summary>
        /// 世界坐标：位置Z
        /// </summary>
        public virtual float z
        {
            get { return positionZ; }
            set { positionZ = value; }
        }

        public void SetLocalPos(float x, float y, float z)
        {
            UB.ubUtil.tv3.Set(x, y, z);
            transform.localPosition = UB.ubUtil.tv3;
        }

        public virtual void SetPos(float x, float y, float z)
        {
            UB.ubUtil.tv3.Set(x, y, z);
            transform.position = UB.ubUtil.tv3;
        }

        /// <summary>
        /// Keeps the current world Y; only X and Z change.
        /// </summary>
        public virtual void SetPosXZ(float x, float z)
        {
            UB.ubUtil.tv3.Set(x, transform.position.y, z);
            transform.position = UB.ubUtil.tv3;
        }

        public virtual void SetPosXY(float x, float y)
        {
            UB.ubUtil.tv3.Set(x, y, transform.position.z);
            transform.position = UB.ubUtil.tv3;
        }

        /// <summary>
        /// Moves only the main body's local Y, dividing by scaleY so the world offset comes out
        /// right. Example: scaleY 2, value 4 and body offset y 0.5 give local y 2.5. That is 5
        /// units above the render object in world space: 4 plus the scaled offset 1, with no
        /// rotation or parent scale. Without a main body nothing happens.
        /// </summary>
        public virtual void SetTerrainY(float value)
        {
            if (m_MainBody)
            {
                UB.ubUtil.tv3.Set(m_MainBody.transform.localPosition.x, value / scaleY + m_MainBodyOffectPos.y, m_MainBody.transform.localPosition.z);
                m_MainBody.transform.localPosition = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 渲染高度
        /// </summary>
        public virtual float renderY
        {
            // Falls back to the render object's world Y when no main body is attached;
            // GetPositionForGameObject uses this value as its Y.
            get
            {
                if (m_MainBody)
                {
                    return m_MainBody.transform.position.y;
                }
                else
                {
                    return transform.position.y;
                }
            }
        }


        /// <summary>
        /// 世界坐标：旋转
        /// </summary>
        public virtual Quaternion rotation
        {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }

        /// <summary>
        /// 世界坐标：旋转X
        /// </summary>
        public virtual float rotationX
        {
            get { return transform.rotation.x; }
            set
            {
                // These setters write one raw quaternion component and keep the other three, so
                // the value is a component, not an angle.
                UB.ubUtil.tqt.Set(value, transform.rotation.y, transform.rotation.z, transform.rotation.w);
                transform.rotation = UB.ubUtil.tqt;
            }
        }

        /// <summary>
        /// 世界坐标：旋转Y
        /// </summary>
        public virtual float rotationY
        {
            get { return transform.rotation.y; }
            set
            {
                UB.ubUtil.tqt.Set(transform.rotation.x, value, transform.rotation.z, transform.rotation.w);
                transform.rotation = UB.ubUtil.tqt;
            }
        }

        /// <summary>
        /// 世界坐标：旋转Z
        /// </summary>
        public virtual float rotationZ
        {
            get { return transform.rotation.z; }
            set
            {
                UB.ubUtil.tqt.Set(transform.rotation.x, transform.rotation.y, value, transform.rotation.w);
                transform.rotation = UB.ubUtil.tqt;
            }
        }

        /// <summary>
        /// 世界坐标：旋转W
        /// </summary>
        public virtual float rotationW
        {
            get { return transform.rotation.w; }
            set
            {
                UB.ubUtil.tqt.Set(transform.rotation.x, transform.rotation.y, transform.rotation.z, value);
                transform.rotation = UB.ubUtil.tqt;
            }
        }

        /// <summary>
        /// 世界坐标：欧拉角度
        /// </summary>
        public virtual Vector3 eulerAngles
        {
            get { return transform.eulerAngles; }
            set { transform.eulerAngles = value; }
        }

        /// <summary>
        /// 世界坐标：欧拉角度X
        /// </summary>
        public virtual float eulerAnglesX
        {
            get { return transform.eulerAngles.x; }
            set
            {
                UB.ubUtil.tv3.Set(value, transform.eulerAngles.y, transform.eulerAngles.z);
                transform.eulerAngles = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 世界坐标：欧拉角度Y
        /// </summary>
        public virtual float eulerAnglesY
        {
            get { return transform.eulerAngles.y; }
            set
            {
                UB.ubUtil.tv3.Set(transform.eulerAngles.x, value, transform.eulerAngles.z);
                transform.eulerAngles = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 世界坐标：欧拉角度Z
        /// </summary>
        public virtual float eulerAnglesZ
        {
            get { return transform.eulerAngles.z; }
            set
            {
                UB.ubUtil.tv3.Set(transform.eulerAngles.x, transform.eulerAngles.y, value);
                transform.eulerAngles = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 局部坐标：欧拉角度
        /// </summary>
        public virtual Vector3 localEulerAngles
        {
            get { return transform.localEulerAngles; }
            set { transform.localEulerAngles = value; }
        }
        /// <summary>
        /// 局部坐标：欧拉角度X
        /// </summary>
        public virtual float localEulerAnglesX
        {
            get { return transform.localEulerAngles.x; }
            set
            {
                UB.ubUtil.tv3.Set(value, transform.localEulerAngles.y, transform.localEulerAngles.z);
                transform.localEulerAngles = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 局部坐标：欧拉角度Y
        /// </summary>
        public virtual float localEulerAnglesY
        {
            get { return transform.localEulerAngles.y; }
            set
            {
                UB.ubUtil.tv3.Set(transform.localEulerAngles.x, value, transform.localEulerAngles.z);
                transform.localEulerAngles = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 局部坐标：欧拉角度Z
        /// </summary>
        public virtual float localEulerAnglesZ
        {
            get { return transform.localEulerAngles.z; }
            set
            {
                UB.ubUtil.tv3.Set(transform.localEulerAngles.x, transform.localEulerAngles.y, value);
                transform.localEulerAngles = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 世界坐标：欧拉角度Y
        /// </summary>
        public virtual float dir
        {
            // Reads and writes the world Y euler angle through UB.ubUtil's Angle2Server and
            // Angle2Client; the setter scales value by the constant before converting.
            get { return UB.ubUtil.Angle2Server(eulerAnglesY); }
            set { eulerAnglesY = UB.ubUtil.Angle2Client(57.29578f * value); }
        }

        /// <summary>
        /// 世界坐标：面朝向单位向量
        /// </summary>
        public virtual Vector3 forward
        {
            get { return transform.forward; }
            set
            {
                transform.forward = value;
            }
        }

        /// <summary>
        /// 世界坐标：面朝向单位向量X
        /// </summary>
        public virtual float forwardX
        {
            get { return transform.forward.x; }
            set
            {
                UB.ubUtil.tv3.Set(value, transform.forward.y, transform.forward.z);
                transform.forward = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 世界坐标：面朝向单位向量Y
        /// </summary>
        public virtual float forwardY
        {
            get { return transform.forward.y; }
            set
            {
                UB.ubUtil.tv3.Set(transform.forward.x, value, transform.forward.z);
                transform.forward = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// 世界坐标：面朝向单位向量Z
        /// </summary>
        public virtual float forwardZ
        {
            get { return transform.forward.z; }
            set
            {
                UB.ubUtil.tv3.Set(transform.forward.x, transform.forward.y, value);
                transform.forward = UB.ubUtil.tv3;
            }
        }

        /// <summary>
        /// Unlike SetForward(Vector3), this uses y as given instead of the stored m_vWorldForwardY.
        /// </summary>
        public virtual void SetForward(float x, float y, float z)
        {
            UB.ubUtil.tv3.Set(x, y, z);
            transform.forward = UB.ubUtil.tv3;
        }

        public void SetEulerAngles(float x, float y, float z)
        {
            UB.ubUtil.tv3.Set(x, y, z);
            transform.eulerAngles = UB.ubUtil.tv3;
        }

        public void SetLocalEulerAngles(float x, float y, float z)
        {
            UB.ubUtil.tv3.Set(x, y, z);
            transform.localEulerAngles = UB.ubUtil.tv3;
        }

        /// <summary>
        /// 物体活动大小
        /// </summary>
        public virtual Vector3 cfgSize
        {
            // Setting the size recomputes realSize and realRadius from the current scale.
            get { return m_cfgSize; }
            set
            {
                m_cfgSize = value;
                UpdateRealSize();
            }
        }

        /// <summary>
        /// 物体真实大小
        /// </summary>
        public virtual Vector3 realSize
        {
            get { return m_realSize; }
        }
        /// <summary>
        /// realSize is cfgSize times localScale per axis, and realRadius is radius times scaleXYZ,
        /// which is the X scale. Example: cfgSize (1,2,1), scale (2,2,2) and radius 0.5 give
        /// realSize (2,4,2) and realRadius 1.
        /// </summary>
        protected virtual void UpdateRealSize()
        {
            m_realSize.Set(m_cfgSize.x * scale.x, m_cfgSize.y * scale.y, m_cfgSize.z * scale.z);
            m_realRadius = radius * scaleXYZ;
        }

        /// <summary>
        /// 物体宽度 使用真实大小x
        /// </summary>
        public virtual float width
        {
            // Width and height both read the scaled realSize, not cfgSize.
            get { return realSize.x;}
        }
        /// <summary>
        /// 物体高度 使用真实大小y
        /// </summary>
        public virtual float height
        {
            get { return realSize.y; }
        }


        private float m_radius;
        //物体碰撞半径
        public float radius
        {
            get { return m_radius; }
            // Recomputes realRadius at once, which aabb reads.
            set
            {
                m_radius = value;
                UpdateRealSize();
            }
        }

        private float m_realRadius;
        //物体碰撞半径
        public float realRadius
        {
            get { return m_realRadius; }
        }

  

        /// <summary>
        /// 物体活动中心点偏移
        /// </summary>
        public virtual Vector3 cfgCenter
        {
            get { return m_cfgCenter; }
            // Does not refresh realCenter; that is recomputed only when scale, scaleXYZ or
            // SetXYZScale sets the whole scale.
            set
            {
                m_cfgCenter = value;
            }
        }

        /// <summary>
        /// 物体真实中心点偏移
        /// </summary>
        public virtual Vector3 realCenter
        {
            get { return m_realCenter; }
        }
        /// <summary>
        /// Example: cfgCenter (0,1,0) with scale (1,3,1) gives realCenter (0,3,0).
        /// </summary>
        protected virtual void UpdateRealCenter()
        {
            m_realCenter.Set(m_cfgCenter.x * scale.x, m_cfgCenter.y * scale.y, m_cfgCenter.z * scale.z);
        }

        public virtual void SetAsFirstSibling()
        {
            transform.SetAsFirstSibling();
        }

        public virtual void SetAsLastSibling()
        {
            transform.SetAsLastSibling();
        }

        public virtual void SetSiblingIndex(int index)
        {
            transform.SetSiblingIndex(index);
        }

        public virtual int GetSiblingIndex()
        {
            return transform.GetSiblingIndex();
        }

        /// <summary>
        /// With the default true, world position, rotation and scale are kept and the local values
        /// change; with false, the local values are kept instead.
        /// </summary>
        public virtual void SetParent(Transform p, bool stayWorldPosition = true)
        {
            transform.SetParent(p, stayWorldPosition);
        }

        /// <summary>
        /// A null so detaches the object to the scene root.
        /// </summary>
        public virtual void SetParentSo(SceneObject so, bool stayWorldPosition = true)
        {
            if (so != null)
            {
                SetParent(so.transform, stayWorldPosition);
            }
            else
            {
                SetParent(null, stayWorldPosition);
            }
        }

        /// <summary>
        /// Transform.parent keeps the child's world position; a null child is ignored.
        /// </summary>
        public virtual void AddChild(Transform child)
        {
            if (child != null)
            {
                child.parent = transform;
            }
        }

        // 设置3d朝向
        public void SetForward(Vector3 vForward)
        {
            // Near-zero vectors are ignored, since they give no direction. Otherwise Y is replaced
            // by the stored world forward Y: with it at 0, (1,5,0) becomes (1,0,0), a level
            // facing.
            if (vForward.sqrMagnitude < Mathf.Epsilon)
            {
                return;
            }

            vForward.y = m_vWorldForwardY;
            forward = vForward;
        }

        public void SetForwardY(float forwardY)
        {
            // Stores the Y for later SetForward(Vector3) calls and reapplies it to the current
            // forward at once.
            m_vWorldForwardY = forwardY;
            Vector3 vect = forward;
            vect.y = m_vWorldForwardY;
            forward = vect;
        }

        private AABB _aabb;
        public AABB aabb
        {
            // Rebuilt on every read from the current world x and z and realRadius. The same
            // three-value Set is what GetObjsInCircle uses for (x, y, r), so the second axis of
            // this box is world z.
            get
            {
                _aabb.Set(x, z, realRadius);
                return _aabb;
            }
        }
    }
}
