/*
 * Game helpers on top of UBUtil: ground raycasts against the Ground layer, n-point Bezier
 * evaluation, look-at and point-to-line geometry, network and simulator checks, random ids and
 * DOTween number tweens, plus fixed build flags. The methods do not depend on each other. The
 * raycast methods share rayLayerMask, and GetGroundY(x, y, z) and CoverLookAt write the inherited
 * tv3 vector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityBase;
using DG.Tweening;
using UnityBase.Util;
using Game;
using ICSharpCode.SharpZipLib.Zip;

namespace Game.Util
{
    public class GUtil : UBUtil
    {
        /// <summary>
        /// Built once per instance from the Ground layer name; every raycast here hits only that
        /// layer.
        /// </summary>
        int rayLayerMask = LayerMask.GetMask(GameLayer.Ground.ToString());

        public GUtil()
            : base(true)
        {

        }

        /// <summary>
        /// Fixed values: isPublish is always true, useSdk always false and abManifest always
        /// "Android".
        /// </summary>
        public bool isPublish
        {
            get
            {
                return true;
            }
        }

        public bool useSdk
        {
            get
            {
                return false;
            }
        }
        public string abManifest
        {
            get
            {
                return "Android";
            }
        }

        public bool isSimulator()
        {
            // Works only where the Android Java bridge exists. Reports a simulator when the
            // device's sensor service returns no default sensor of the requested type.
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject obj = unity.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject sensor_service = obj.Call<AndroidJavaObject>("getSystemService", "sensor");
            AndroidJavaObject default_sensor = sensor_service.Call<AndroidJavaObject>("getDefaultSensor", 5);
            if (default_sensor == null)
            {
                return true;
            }

            return false;
        }

        public void QuitGame()
        {
            GI.platformMgr.CallMethod("ExitGame", null);
        }


        //射线检测
        public bool Raycast(Vector3 pos, bool downOnly, out RaycastHit hit)
        {
            // Casts 1000 units down. When downOnly is false and that cast misses, a second
            // 1000-unit cast goes up from the same point and overwrites hit.
            bool rcRet = Physics.Raycast(pos, Vector3.down, out hit, 1000f, rayLayerMask);
            if (downOnly)
            {
                return rcRet;
            }
            else
            {
                if (!rcRet)
                {
                    rcRet = Physics.Raycast(pos, Vector3.up, out hit, 1000f, rayLayerMask);
                }
                return rcRet;
            }
        }

        public float GetGroundY(Vector3 pos)
        {
            // Starting 10 units above pos finds ground up to 10 units above and about 990 below; a
            // miss returns 1.
            pos.y += 10;
            RaycastHit hit;
            if (Physics.Raycast(pos, Vector3.down, out hit, 1000f, rayLayerMask))
            {
                return hit.point.y;
            }
            return 1f;
        }
        public float GetGroundY(float x, float y, float z)
        {
            y += 10;
            // Works like the Vector3 overload, with the start point staged in tv3.
            tv3.Set(x, y, z);
            RaycastHit hit;
            if (Physics.Raycast(tv3, Vector3.down, out hit, 1000f, rayLayerMask))
            {
                return hit.point.y;
            }
            return 1f;
        }

        //使用n个点做贝塞尔曲线
        public float BezierFloat(float t, float[] p)
        {
            // Each pass lerps neighbouring points, leaving one fewer each time, until a single
            // value is left. Example: p = {0, 10, 20} with t = 0.5 gives {5, 15}, then {10}. p
            // needs at least one element.
            if (p.Length < 2)
            {
                return p[0];
            }
            float[] points = new float[p.Length - 1];
            for (int i = 0; i < p.Length - 1; i++)
            {
                float newP = (1f - t) * p[i] + t * p[i + 1];
                points[i] = newP;
            }
            return BezierFloat(t, points);
        }

        /// <summary>
        /// Uses the same scheme as BezierFloat, applied to vectors.
        /// </summary>
        public Vector3 BezierVector3(float t, Vector3[] p)
        {
            if (p.Length < 2)
            {
                return p[0];
            }
            Vector3[] points = new Vector3[p.Length - 1];
            for (int i = 0; i < p.Length - 1; i++)
            {
                Vector3 newP = (1f - t) * p[i] + t * p[i + 1];
                points[i] = newP;
            }
            return BezierVector3(t, points);
        }

        public UIBehaviour FindUiChild(GameObject go, string childName, bool bSearchChild = true)
        {
            return FindChild<UIBehaviour>(go, childName, bSearchChild);
        }

        public float CoverLookAt(float x, float y, float z)
        {
            tv3.Set(x, y, z);
            // qua turns forward onto the given direction. orientation is world up with its part
            // along that direction removed, and z2 rolls about the direction by the unsigned angle
            // between orientation and qua's up. The yaw of z2 * qua * the main camera's rotation
            // is returned in degrees, so Camera.main must exist.
            Quaternion qua = Quaternion.FromToRotation(Vector3.forward, tv3);
            Vector3 forward = qua * Vector3.forward;
            Vector3 up = Vector3.up;
            float dot = Vector3.Dot(forward, up);
            Vector3 orientation = (up - forward * dot);
            orientation.Normalize();
            Vector3 upRotated = qua * Vector3.up;
            Quaternion z2 = Quaternion.AngleAxis((Mathf.Acos(Vector3.Dot(orientation, upRotated)) * Mathf.Rad2Deg), forward);
            Quaternion mainCamRot = Camera.main.transform.rotation;
            return (z2 * qua * mainCamRot).eulerAngles.y;
        }

        public float DistanceOfPoint2Vector(UnityEngine.Vector3 point, UnityEngine.Vector3 startPoint, UnityEngine.Vector3 endPoint)
        {
            // a, b and c describe the line through start and end in the XZ plane, with y ignored,
            // and the result is the distance to that infinite line. Example: start (0,0,0), end
            // (0,0,10) and point (3,0,5) give a = 10, b = 0, c = 0 and d = 10, so the distance is
            // 3.
            float a = endPoint.z - startPoint.z;
            float b = startPoint.x - endPoint.x;
            float c = endPoint.x * startPoint.z - startPoint.x * endPoint.z;
            float d = Mathf.Sqrt(a * a + b * b);
            return Mathf.Abs((a * point.x + b * point.z + c) / d);
        }

        public Vector3 GerLerpPoint(Vector3[] list)
        {
            // Starts at the first point and moves a random fraction toward each point in turn,
            // with the first pass leaving it unchanged, so the result lies inside the points'
            // convex hull. list needs at least one element.
            Vector3 p = list[0];
            foreach (Vector3 t in list)
            {
                p = Vector3.Lerp(p, t, UnityEngine.Random.value);
            }
            return p;
        }

        public bool NetAvailable
        {
            get
            {
                return Application.internetReachability != NetworkReachability.NotReachable;
            }
        }

        public bool IsWifi
        {
            get
            {
                // Local network reachability counts as wifi, so a wired connection does too.
                return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
            }
        }

        public int RandomGuid()
        {
            // Takes the first four bytes of a new Guid; negative values are negated and 0 stays 0.
            int guid = BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(), 0);
            if (guid <= 0)
            {
                return -guid;
            }
            return guid;
        }

        public void HandheldVibrate()
        {
            Handheld.Vibrate();
        }

        public Tweener NumberChangeByDotween(int fromValue, int toValue, int duration, Action<int> ingFunc, Action endFunc, Ease ease = Ease.Linear)
        {
            int temp = 0;
            // The tween drives temp from fromValue to toValue over duration seconds, and ingFunc
            // receives the current value on each update. Only when ingFunc is given does
            // SetUpdate(true) make the tween ignore Time.timeScale.
            Tweener tw = DOTween.To(() => fromValue, x => temp = x, toValue, duration).SetAutoKill(true).SetEase(ease);
            if (ingFunc != null)
            {
                tw.OnUpdate(() =>
                {
                    ingFunc(temp);
                }).SetUpdate(true);
            }
            if (endFunc != null)
            {
                tw.OnComplete(() =>
                {
                    endFunc();
                });
            }
            return tw;
        }

        public Tweener FloatChangeByDotween(float fromValue, float toValue, float duration, Action<float> ingFunc, Action endFunc, Ease ease = Ease.Linear)
        {
            float temp = 0f;
            // Float version of NumberChangeByDotween, with the same callback and time-scale rules.
            Tweener tw = DOTween.To(() => fromValue, x => temp = x, toValue, duration).SetAutoKill(true).SetEase(ease);
            if (ingFunc != null)
            {
                tw.OnUpdate(() =>
                {
                    ingFunc(temp);
                }).SetUpdate(true);
            }
            if (endFunc != null)
            {
                tw.OnComplete(() =>
                {
                    endFunc();
                });
            }
            return tw;
        }



       
    }
}
