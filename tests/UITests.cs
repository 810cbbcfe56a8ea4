/*
 * Exercises the custom UI layer against a scripted engine. Each test resets it through Engine,
 * builds GameObjects by hand, drives frames with Engine.Frames and then checks layout, events,
 * effects and utility results. The helpers at the top set the reported screen size, add
 * RectTransform children, build a root canvas and make pointer events. RunEffect feeds a fixed
 * 10x10 quad through a mesh effect. The screen size is set before each root, FullScreen image or
 * camera is built, because each one is checked against the size current when it was made.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using CustomUI;
using TMPro;
using UnityBase.Event;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class UITests
    {
        /// <summary>
        /// Writes the screen size into EngineSettings; the tests call it before the UI or camera
        /// code that should see that size.
        /// </summary>
        static void SetScreen(int w, int h)
        {
            EngineSettings.screenWidth = w;
            EngineSettings.screenHeight = h;
        }

        /// <summary>
        /// SetParent with worldPositionStays false keeps the new child's local position, rotation
        /// and scale as created, instead of compensating for the parent's transform.
        /// </summary>
        static RectTransform Child(Transform parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            return (RectTransform)go.transform;
        }

        // A root canvas scaled to a 1080x1920 reference by width, as the UI prefab sets it up.
        static UIRoot MakeRoot()
        {
            var go = new GameObject("UIRoot", typeof(RectTransform));
            go.AddComponent<Canvas>();
            var cs = go.AddComponent<CanvasScaler>();
            cs.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            cs.referenceResolution = new Vector2(1080, 1920);
            return go.AddComponent<UIRoot>();
        }

        /// <summary>
        /// Pointer event built with no EventSystem and only a screen position; the default (0, 0)
        /// is used where the position does not matter.
        /// </summary>
        static PointerEventData Ptr(float x = 0, float y = 0)
        {
            return new PointerEventData(null) { position = new Vector2(x, y) };
        }

        [Fact]
        public void ScreenAdaptResizesChildrenAndFullScreenAndSceneCameraFitsAspect()
        {
            Engine.Reset();
            SetScreen(1080, 2400);
            var root = MakeRoot();
            var a = Child(root.transform, "a");
            var b = Child(root.transform, "b");
            var bg = Child(a, "bg");
            bg.gameObject.AddComponent<Image>();
            bg.gameObject.AddComponent<FullScreen>();
            // With a width-matched 1080x1920 reference on a 1080x2400 screen, FullScreen is
            // expected to size the image to 1200x2400 as soon as it is added.
            Assert.Equal(new Vector2(1200, 2400), bg.sizeDelta);

            int raised = 0;
            System.Action cb = () => raised++;
            UIRoot.ResizeCallback += cb;
            SetScreen(1440, 1920);
            // Every direct child of the root is expected to stretch with offsetMin (44, 34), which
            // takes 44 and the fourth value, and offsetMax (-44, 0), which takes -44 and the
            // negated second value.
            root.ScreenAdapt(new Vector4(44, 0, 44, 34));
            // ResizeCallback is static, so the lambda is removed right away; otherwise it would
            // stay subscribed across tests.
            UIRoot.ResizeCallback -= cb;
            foreach (var rt in new[] { a, b })
            {
                Assert.Equal((Vector2.zero, Vector2.one), (rt.anchorMin, rt.anchorMax));
                Assert.Equal((new Vector2(44, 34), new Vector2(-44, 0)), (rt.offsetMin, rt.offsetMax));
            }
            Assert.Equal(1, raised);
            // After the resize to 1440x1920, the same FullScreen image is expected at 1080x2160,
            // still 1:2 like its first size.
            Assert.Equal(new Vector2(1080, 2160), bg.sizeDelta);

            var cams = new List<Camera>();
            // Each camera is created after its screen size is set and gets one frame for
            // SetSceneCamera: 1080x2400 gives an orthographic size near 11.4056, and 1536x2048
            // gives 10.3.
            foreach (var (w, h) in new[] { (1080, 2400), (1536, 2048) })
            {
                SetScreen(w, h);
                var cam = new GameObject("cam").AddComponent<Camera>();
                cam.gameObject.AddComponent<SetSceneCamera>();
                Engine.Frames(1);
                cams.Add(cam);
            }
            Assert.Equal(11.4056f, cams[0].orthographicSize, 3);
            Assert.Equal(10.3f, cams[1].orthographicSize, 3);
        }

        [Fact]
        public void UIEventListenerCallsClickOncePressOffAndValueChanged()
        {
            Engine.Reset();
            var go = new GameObject("btn", typeof(RectTransform));
            var toggle = go.AddComponent<Toggle>();
            var got = new List<(object, object)>();
            EvtCallback cb = (v, p) => got.Add((v, p));
            // Click, Enter and ValueChanged pass a parameter that comes back as the second
            // callback value; Press has none, so it reports null.
            UIEventListener.On(EUIMessage.Click, go.transform, cb, "p");
            // With the trailing true, the second OnPointerEnter below adds nothing; only one (ev,
            // "e") pair is expected.
            UIEventListener.On(EUIMessage.Enter, go.transform, cb, "e", true);
            UIEventListener.On(EUIMessage.Press, go.transform, cb);
            UIEventListener.On(EUIMessage.ValueChanged, go.transform, cb, "v");
            // The trigger is fetched from the object after the On calls and is then driven
            // directly, without an EventSystem.
            var trigger = go.GetComponent<UIEventTrigger>();
            var ev = Ptr();
            trigger.OnPointerClick(ev);
            trigger.OnPointerEnter(ev);
            trigger.OnPointerEnter(ev);
            Assert.Equal(new[] { ((object)ev, (object)"p"), (ev, "e") }, got);

            got.Clear();
            // Frames are 0.125 s each. Three frames after pointer down (0.375 s) give nothing, and
            // three more (0.75 s) give one Press with a null value and a null parameter.
            Engine.Frames(1, 0.125f);
            trigger.OnPointerDown(ev);
            Engine.Frames(3, 0.125f);
            Assert.Empty(got);
            Engine.Frames(3, 0.125f);
            Assert.Equal(new[] { ((object)null, (object)null) }, got);

            got.Clear();
            // Released after 0.25 s, then 0.5 s more: this short press must not fire Press, and
            // after Off the click must not reach cb, so only the ValueChanged from isOn remains.
            trigger.OnPointerDown(ev);
            Engine.Frames(2, 0.125f);
            trigger.OnPointerUp(ev);
            Engine.Frames(4, 0.125f);
            UIEventListener.Off(EUIMessage.Click, go.transform, cb);
            trigger.OnPointerClick(ev);
            toggle.isOn = true;
            Assert.Equal(new[] { ((object)true, (object)"v") }, got);
        }

        [Fact]
        public void UIToggleClickShowsSelectedGraphicAndTextWritesEveryLabel()
        {
            Engine.Reset();
            var go = new GameObject("toggle", typeof(RectTransform));
            var off = Child(go.transform, "off").gameObject.AddComponent<Image>();
            var on = Child(go.transform, "on").gameObject.AddComponent<Image>();
            var offLabel = Child(off.transform, "t").gameObject.AddComponent<TextMeshProUGUI>();
            var onLabel = Child(on.transform, "t").gameObject.AddComponent<TextMeshProUGUI>();
            var tg = go.AddComponent<UIToggle>();
            tg.graphic = off;
            tg.graphicSelect = on;
            // After the first frame the unselected state shows: the off label is opaque and the on
            // label is hidden.
            Engine.Frames(1);
            Assert.Equal((1f, 0f), (offLabel.canvasRenderer.GetAlpha(), onLabel.canvasRenderer.GetAlpha()));

            // Five frames let the click settle; the selected graphic becomes targetGraphic, with
            // it and its label at alpha 1 and the unselected pair at alpha 0.
            tg.OnPointerClick(Ptr());
            Engine.Frames(5);
            Assert.True(tg.isOn);
            Assert.Same(on, tg.targetGraphic);
            foreach (var g in new Graphic[] { on, onLabel })
                Assert.Equal(1f, g.canvasRenderer.GetAlpha());
            foreach (var g in new Graphic[] { off, offLabel })
                Assert.Equal(0f, g.canvasRenderer.GetAlpha());

            // The text setter writes every label under the toggle, both the off one and the on
            // one.
            tg.text = "Hi";
            Assert.Equal(("Hi", "Hi"), (offLabel.text, onLabel.text));
        }

        [Fact]
        public void UIScrollRectRoundsContentAndUI3DShowDragTurnsModel()
        {
            Engine.Reset();
            var view = new GameObject("view", typeof(RectTransform));
            var content = Child(view.transform, "content");
            var sr = view.AddComponent<UIScrollRect>();
            sr.content = content;
            sr.pixelPerfect = true;
            sr.movementType = ScrollRect.MovementType.Unrestricted;
            // Unrestricted movement leaves the position unclamped; with pixelPerfect, 12.6 rounds
            // to 13 and the vertical 3.4 ends at -3, inverted and rounded.
            sr.OnScroll(new PointerEventData(null) { scrollDelta = new Vector2(12.6f, 3.4f) });
            Assert.Equal(new Vector2(13, -3), content.anchoredPosition);

            var show = new GameObject("show", typeof(RectTransform)).AddComponent<UI3DShow>();
            var model = new GameObject("model");
            // One 0.016 s frame runs before the drag. Dragging 20 px right (100 to 120) is
            // expected to turn the model to -3.2 degrees about y, which eulerAngles reports in the
            // 0-360 range as 356.8.
            show.BindGameObject(model);
            Engine.Frames(1, 0.016f);
            show.OnBeginDrag(Ptr(100));
            show.OnDrag(Ptr(120));
            Assert.Equal(356.8f, model.transform.eulerAngles.y, 2);
        }

        [Fact]
        public void UIMouseDragControllerPutsItemBackAtItsIndex()
        {
            Engine.Reset();
            SetScreen(1080, 1920);
            var root = MakeRoot();
            root.popRoot = Child(root.transform, "pop");
            var list = Child(root.transform, "list");
            for (int i = 0; i < 4; i++)
                Child(list, "item" + i);
            var item = list.GetChild(2).gameObject;
            var drag = new UIMouseDragController();
            drag.Init();
            // Screen and reference are both 1080x1920, so the scale is 1; the mouse at (550, 980)
            // lies (10, 20) from the screen centre (540, 960), which matches the local position
            // expected under DragPanel.
            Input.mousePosition = new Vector3(550, 980, 0);
            drag.SetData(item);
            Assert.Equal("DragPanel", item.transform.parent.name);
            Assert.Equal(new Vector3(10, 20, 0), item.transform.localPosition);
            // Clear returns the item to its original parent at its old sibling index 2, not at the
            // end of the list.
            drag.Clear();
            Assert.Same(list, item.transform.parent);
            Assert.Equal(2, item.transform.GetSiblingIndex());
        }

        /// <summary>
        /// Builds one 10x10 quad and returns two six-vertex triangle streams: the stream before the
        /// effect through quad, and the stream after it as the result.
        /// </summary>
        static List<UIVertex> RunEffect(ModifiedShadow effect, out List<UIVertex> quad)
        {
            var vh = new VertexHelper();
            var v = UIVertex.simpleVert;
            var corners = new UIVertex[4];
            for (int i = 0; i < 4; i++)
            {
                // Corners 1 and 2 take x 10 and corners 2 and 3 take y 10, so the corners go round
                // the square from (0,0) to (0,10).
                v.position = new Vector3(i == 1 || i == 2 ? 10 : 0, i >= 2 ? 10 : 0, 0);
                corners[i] = v;
            }
            vh.AddUIVertexQuad(corners);
            quad = new List<UIVertex>();
            vh.GetUIVertexStream(quad);
            effect.ModifyMesh(vh);
            var output = new List<UIVertex>();
            vh.GetUIVertexStream(output);
            return output;
        }

        [Fact]
        public void Outline8AndCircleOutlineCopyTheQuadAtTheirOffsets()
        {
            Engine.Reset();
            var go = new GameObject("label", typeof(RectTransform));
            go.AddComponent<Image>();
            var o8 = go.AddComponent<Outline8>();
            o8.effectDistance = new Vector2(1, 1);
            var verts = RunEffect(o8, out var quad);
            // Nine blocks of six vertices: one block per neighbour offset at distance 1, in the
            // order of offsets below, then the untouched quad in vertices 48 to 53.
            Assert.Equal(54, verts.Count);
            var offsets = new[] { (-1, -1), (-1, 0), (-1, 1), (0, -1), (0, 1), (1, -1), (1, 0), (1, 1) };
            for (int k = 0; k < 8; k++)
                Assert.Equal(quad[5].position + new Vector3(offsets[k].Item1, offsets[k].Item2, 0), verts[6 * k + 5].position);
            Assert.Equal(quad.ConvertAll(u => u.position), verts.GetRange(48, 6).ConvertAll(u => u.position));

            var co = go.AddComponent<CircleOutline>();
            co.effectDistance = new Vector2(2, 2);
            verts = RunEffect(co, out quad);
            // Distance 2 gives eleven blocks: ten shifted copies, the first moved by about
            // (0.7071, 0.7071) and the fifth (vertex 24) by (2, 0), then the original quad in
            // vertices 60 to 65.
            Assert.Equal(66, verts.Count);
            Engine.Near(new Vector3(0.7071f, 0.7071f, 0), verts[0].position - quad[0].position, 1e-3f);
            Engine.Near(new Vector3(2, 0, 0), verts[24].position - quad[0].position, 1e-3f);
            Assert.Equal(quad.ConvertAll(u => u.position), verts.GetRange(60, 6).ConvertAll(u => u.position));
        }

        [Fact]
        public void MyUnityAndUnityExtensionsHandRuns()
        {
            Engine.Reset();
            // Only x and z count: the difference (3, -5, 4) gives 3² + 4² = 25, not 50.
            Assert.Equal(25f, MyUnity.ComputeVector3Sqr(new Vector3(0, 5, 0), new Vector3(3, 0, 4)));
            // The path length is in full 3D: 5 from the origin to (3, 4, 0), then 12 along z, for
            // a total of 17.
            Assert.Equal(17f, MyUnity.ComputePathV3Dis(new List<Vector3> { Vector3.zero, new Vector3(3, 4, 0), new Vector3(3, 4, 12) }));
            // A start plus a length gives "ell", a start alone runs to the end, and a start equal
            // to the string length yields null.
            Assert.Equal(("ell", "llo", (string)null), (MyUnity.SubString("hello", 1, 3), MyUnity.SubString("hello", 2), MyUnity.SubString("hello", 5)));
            // Each line gets two ideographic spaces (U+3000) in front of it.
            Assert.Equal("\u3000\u3000a\n\u3000\u3000b", MyUnity.GetMailContent("a\nb"));

            var parent = new GameObject("parent", typeof(RectTransform)).transform as RectTransform;
            parent.sizeDelta = new Vector2(400, 800);
            var rt = Child(parent, "rt");
            rt.anchorMin = new Vector2(0.25f, 0.5f);
            rt.anchorMax = new Vector2(0.75f, 0.5f);
            // The x anchors span half of the 400 px parent, 200 px, so a width of 150 needs
            // sizeDelta.x = 150 - 200 = -50; the y anchors coincide, so the height stays 60.
            rt.SetSize(150, 60);
            Assert.Equal(new Vector2(-50, 60), rt.sizeDelta);
            rt.anchorMin = new Vector2(0.5f, 0);
            rt.anchorMax = new Vector2(0.5f, 1);
            // Uses the passed parent size rather than the real one: the x anchors coincide, so the
            // width stays 100; y spans the full 800, so 600 - 800 = -200.
            rt.SetSizeWithParentSize(100, 600, 0, 800);
            Assert.Equal(new Vector2(100, -200), rt.sizeDelta);

            var root = new GameObject("root").transform;
            var panel = new GameObject("panel").transform;
            var child = new GameObject("child").transform;
            panel.SetParent(root);
            child.SetParent(panel);
            panel.localPosition = new Vector3(100, 0, 0);
            child.localPosition = new Vector3(10, 5, 0);
            // With null, the offset sums every parent up the chain: (10, 5) + (100, 0), and the
            // root adds nothing at the origin.
            Assert.Equal(new Vector3(110, 5, 0), UnityExtensions.Cal2ParentDis(child, null));
            Assert.Throws<System.NullReferenceException>(() => root.SetPivot(0, 0));
        }

        [Fact]
        public void GUtilBezierAndNumberTweenAndSaveJsonUnderDataPath()
        {
            Engine.Boot();
            // Quadratic Bezier at t = 0.5: 0.25·0 + 0.5·10 + 0.25·20 = 10.
            Assert.Equal(10f, GI.util.BezierFloat(0.5f, new float[] { 0, 10, 20 }));
            var java = new AndroidJavaObject("java");
            // isSimulator is expected to be true when the getDefaultSensor call returns null, and
            // false when every call returns an object.
            AndroidJavaObject.answer = c => c.method == "getDefaultSensor" ? null : java;
            Assert.True(GI.util.isSimulator());
            AndroidJavaObject.answer = c => java;
            Assert.False(GI.util.isSimulator());

            var vals = new List<int>();
            int ended = 0;
            // Tween from 0 to 100 over 1 s: eight 0.125 s frames give eight values ending at 100
            // and one end call, and a ninth frame adds nothing.
            GI.util.NumberChangeByDotween(0, 100, 1, vals.Add, () => ended++);
            Engine.Frames(8, 0.125f);
            Assert.Equal((8, 100, 1), (vals.Count, vals[7], ended));
            Engine.Frames(1, 0.125f);
            Assert.Equal(8, vals.Count);

            // Two saves in a row each write their own file.
            string file = Path.Combine(GI.resMgr.loadCtrl.dataPathBase, "ui.json"), json = "{\"a\":1}", text = null, text2 = null;
            // Old files are removed first, so the poll can only succeed on content written in this
            // run.
            File.Delete(file);
            File.Delete(file + "2");
            MyUnity.SaveJson(json, "ui.json");
            MyUnity.SaveJson("[2]", "ui.json2");
            // Polls every 20 ms for up to 100 tries (about 2 s), because the files may appear
            // after SaveJson returns; an IOException from a missing or busy file is ignored and
            // retried.
            for (int i = 0; i < 100 && (text != json || text2 != "[2]"); i++)
            {
                System.Threading.Thread.Sleep(20);
                try { text = File.ReadAllText(file); text2 = File.ReadAllText(file + "2"); } catch (IOException) { }
            }
            Assert.Equal((json, "[2]"), (text, text2));
        }

        [Fact]
        public void PostEffectOutlineDrawsEachRendererAndBlurBlitsGreyAndScreenGray()
        {
            Engine.Reset();
            RenderTexture.heldTemporaries.Clear();
            var cam = new GameObject("cam").AddComponent<Camera>();
            // Components added to an inactive object get no Awake or OnEnable until it is
            // activated, so the shaders are in place by then.
            cam.gameObject.SetActive(false);
            var pe = cam.gameObject.AddComponent<PostEffectCmdBuffer>();
            pe.shader = Shader.Find("post");
            pe.outlineShader = Shader.Find("outline");
            pe.grayShader = Shader.Find("gray");
            cam.gameObject.SetActive(true);
            var target = new GameObject("target");
            var r1 = target.AddComponent<MeshRenderer>();
            var kid = new GameObject("kid");
            kid.transform.SetParent(target.transform);
            var r2 = kid.AddComponent<MeshRenderer>();
            // The target has a MeshRenderer and a child with another renderer; both are expected
            // to be drawn.
            pe.SetOutline(target);
            Graphics.calls.Clear();
            cam.Render();

            // The first Graphics call executes a command buffer that draws r1 and then r2; the
            // calls after it are Blits with passes 0, 0, 0, 0, 1, 2.
            var cmds = ((UnityEngine.Rendering.CommandBuffer)Graphics.calls[0].buffer).commands;
            var drawn = cmds.FindAll(c => c.op == "DrawRenderer").ConvertAll(c => c.args[0]);
            Assert.Equal(new object[] { r1, r2 }, drawn);
            Assert.Equal("ExecuteCommandBuffer,0,0,0,0,1,2", string.Join(",", Graphics.calls.ConvertAll(c => c.op == "Blit" ? c.pass.ToString() : c.op)));
            // The outline strength is copied onto the material, and exactly one temporary
            // RenderTexture is still held after the frame.
            Assert.Equal(pe.outLineStrength, pe._Material.GetFloat("_OutlineStrength"));
            Assert.Single(RenderTexture.heldTemporaries);

            // With 2 as the second argument, the frame makes five Graphics calls and none of them
            // reports its source released.
            pe.SetOutline(target, 2);
            Graphics.calls.Clear();
            cam.Render();
            Assert.Equal(5, Graphics.calls.Count);
            Assert.DoesNotContain(Graphics.calls, c => c.sourceReleased);

            // With grayFactor 0.5 and 0 as the second argument, a single call remains: it goes
            // through a material on the gray shader with _GrayFactor 0.5.
            pe.grayFactor = 0.5f;
            pe.SetOutline(target, 0);
            Graphics.calls.Clear();
            cam.Render();
            var gray = Assert.Single(Graphics.calls);
            Assert.Equal(0.5f, gray.material.GetFloat("_GrayFactor"));
            Assert.Equal("gray", gray.material.shader.name);
        }

        [Fact]
        public void LineRendererDrawsASineAndBgScrollWrapsItsUv()
        {
            Engine.Reset();
            var line = new GameObject("line").AddComponent<LineRenderController>();
            line.Head = new GameObject("head");
            line.Tail = new GameObject("tail");
            // Head at the origin and tail at x = 11 give 12 points at x = 0..11 with y = sin(π(i -
            // 5.5)/5.5), one full period from sin(-π) to sin(π).
            line.Tail.transform.position = new Vector3(11, 0, 0);
            var bg = new GameObject("bg", typeof(RectTransform)).AddComponent<BgScroll>();
            var img = bg.GetComponent<RawImage>();
            // One 0.5 s frame at speed_x 0.1 moves x by 0.05: 0.98 + 0.05 = 1.03, which is
            // expected to wrap to 0.03.
            img.uvRect = new Rect(0.98f, 0.2f, 1, 1);
            bg.scrolling = true;
            bg.speed_x = 0.1f;
            Engine.Frames(1, 0.5f);

            var lr = line.GetComponent<LineRenderer>();
            Assert.Equal(12, lr.positionCount);
            for (int i = 0; i < 12; i++)
            {
                Vector3 p = lr.GetPosition(i);
                Assert.Equal(i, p.x, 3);
                Assert.Equal(Mathf.Sin(Mathf.PI * (i - 5.5f) / 5.5f), p.y, 3);
            }
            Assert.Equal(0.03f, img.uvRect.x, 4);
        }
    }
}
