/*
 * Checks stand-alone utilities: quadtree placement and retrieval, MD5 of strings and files, number
 * formatting, and Loom's handoff of work from other threads to the frame loop. Only the Loom test
 * needs Engine frames; the others run without booting anything.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Game.Util;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// Minimal IAABB with an id so results can be read as a string; AABB takes x0, x1, y0, y1.
        /// </summary>
        class Item : IAABB
        {
            public string id;
            public AABB aabb { get; set; }
            public Item(string id, float x0, float x1, float y0, float y1) { this.id = id; aabb = new AABB(x0, x1, y0, y1); }
        }

        [Fact]
        public void QuadTreeInsertRetrieveRemove()
        {
            var root = new QuadTree<Item>(null, new AABB(0, 120, 0, 80));
            var a = new Item("a", 8, 12, 4, 6);
            var b = new Item("b", 58, 62, 10, 12);
            var c = new Item("c", 100, 104, 70, 74);
            var d = new Item("d", 9, 11, 5, 7);
            // Outside the root's area (as every object is in SceneObjectMgr's empty tree before a scene loads): kept at the root.
            var e = new Item("e", 130, 140, 0, 10);
            foreach (var i in new[] { a, b, c, d, e }) root.Insert(i);
            // The root splits at x 60 and y 40; b spans x 58 to 62 across the split, so it stays
            // at the root with e, while a, d and c go into quadrants.
            Assert.Equal(new[] { b, e }, root.objectList);

            var rzt = new List<Item>();
            root.Retrieve(rzt, new AABB(5, 15, 2, 8));
            // Retrieval lists the matching quadrant's items first, then the root's, and the root's
            // come back for every query: a and d, then b and e.
            Assert.Equal("adbe", string.Concat(rzt.ConvertAll(i => i.id)));
            rzt.Clear();
            root.Retrieve(rzt, new AABB(50, 70, 30, 50));
            Assert.Equal("be", string.Concat(rzt.ConvertAll(i => i.id)));
            rzt.Clear();
            root.Retrieve(rzt, new AABB(101, 103, 71, 73));
            Assert.Equal("cbe", string.Concat(rzt.ConvertAll(i => i.id)));

            // A second Remove of the same item returns false.
            Assert.True(root.Remove(d));
            Assert.False(root.Remove(d));
        }

        [Fact]
        public void Md5OfStringAndFile()
        {
            // The well-known MD5 digest of abc, as lowercase hex. The file form must give the same
            // digest, and a missing file throws with an md5file() fail message.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Helper.md5ByStr("abc"));
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Helper.md5ByFile(path));
            File.Delete(path);
            var ex = Assert.Throws<System.Exception>(() => MD5Helper.md5ByFile(path));
            Assert.StartsWith("md5file() fail", ex.Message);
        }

        [Fact]
        public void NumberFormats()
        {
            NumUtil.strFormatWan = "{0:F0}亿";
            NumUtil.strFormatWan1 = "{0:F1}万";
            // 9999.9 stays unscaled and is not rounded up; 123456 / 10000 = 12.3456 goes through
            // strFormatWan1 as 12.3, and 200000001 / 10000 = 20000.0001 goes through strFormatWan
            // as 20000.
            Assert.Equal("9999", NumUtil.NumTextFormatWan(9999.9));
            Assert.Equal("12.3万", NumUtil.NumTextFormatWan(123456));
            Assert.Equal("20000亿", NumUtil.NumTextFormatWan(200000001));
            Assert.Equal("1,234.50", NumUtil.NumTextFormatFloat(1234.5));
        }

        [Fact]
        public void LoomRunsQueuedActionsOnTheFrameLoop()
        {
            Engine.Reset();
            // A Loom placed in the scene: Loom.Initialize makes its object only once a run.
            new GameObject("Loom").AddComponent<Loom>();
            Engine.Frames(1);
            var log = new List<string>();
            var t = new Thread(() =>
            {
                Loom.Current.QueueOnMainThread(() => log.Add("A"));
                Loom.Current.QueueOnMainThread(() => log.Add("B"));
            });
            t.Start();
            t.Join();
            // Frames are 0.1 s each. A and B from the worker run on the first frame; F, which
            // waits 3 frames, appears by frame 3, and T, delayed 0.5 s, appears by frame 6.
            Loom.Current.QueueOnMainThread(() => log.Add("T"), 0.5f);
            Loom.Current.QueueOnMainThreadWaitFrame(() => log.Add("F"), 3);
            Engine.Frames(1, 0.1f);
            Assert.Equal("AB", string.Concat(log));
            Engine.Frames(2, 0.1f);
            Assert.Equal("ABF", string.Concat(log));
            Engine.Frames(3, 0.1f);
            Assert.Equal("ABFT", string.Concat(log));
        }
    }
}
