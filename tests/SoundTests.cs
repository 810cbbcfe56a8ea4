/*
 * Tests the sound manager on top of the resource manager. Setup resets the engine, writes files
 * into a temporary persistent-data folder and starts the managers. In the file text, a bundle's
 * content lists asset names with their types, and the contents text maps each bundle to its
 * tab-indented assets. SetupSound then sets the clip lengths to 2 and 10 seconds, so the timings
 * in the tests follow from those lengths.
 */
using UnityBase.Res;
using UnityEngine;
using UnityEngine.U2D;
using Xunit;

namespace Tests
{
    public class SoundTests
    {
        // Fresh managers over a temp data folder holding the given files (bundles are asset lists).
        private static void Setup(params string[] files)
        {
            Engine.Reset();
            string dir = EngineSettings.persistentDataPath = Engine.TempDir("sound");
            // files alternates path and content, which is why the loop steps by two.
            for (int i = 0; i < files.Length; i += 2)
            {
                Engine.Write(dir, files[i], files[i + 1]);
            }
            Engine.StartManagers();
        }

        private static void SetupSound()
        {
            Setup("sound/a", "a.wav\tAudioClip", "sound/m", "m.mp3\tAudioClip",
                "ab_contains_assets.txt", "sound/a\n\tsound/a.wav\nsound/m\n\tsound/m.mp3\n");
            GI.resMgr.SetAbContains(GI.resMgr.PreLoad<ResData>("ab_contains_assets.txt"));
            GI.resMgr.PreLoad<AbData>("sound/a").GetSubObj<AudioClip>().length = 2;
            GI.resMgr.PreLoad<AbData>("sound/m").GetSubObj<AudioClip>().length = 10;
        }

        [Fact]
        public void PlaySoundLoopsCachesReplaysStopsAndRecycles()
        {
            SetupSound();
            int ends = 0;
            var ch = GI.soundMgr.PlaySound("sound/a.wav", 2, p => ends += (int)p, 1);
            Assert.True(ch.isPlaying);
            // A playing channel holds one reference on its bundle.
            Assert.Equal(1, GI.resMgr.GetResData("sound/a").refCount);
            // 21 steps of 0.1 s make 2.1 s, just past one 2-second clip: the first loop ends while
            // the channel keeps playing. The second pass ends the play.
            Engine.Frames(21, 0.1f);
            Assert.Equal(1, ends);
            Assert.True(ch.isPlaying);
            Engine.Frames(21, 0.1f);
            Assert.Equal(2, ends);
            Assert.False(ch.isPlaying);

            // The cached channel is reused for its url, then StopAllSound ends it without the callback.
            Assert.Same(ch, GI.soundMgr.PlaySound("sound/a.wav", 1, p => ends++));
            Assert.True(ch.isPlaying);
            Engine.Frames(5, 0.1f);
            GI.soundMgr.StopAllSound();
            Assert.False(ch.isPlaying);
            // After the stop the channel keeps its url for 59 seconds. Two seconds later its url
            // is cleared, its reference is released and the bundle is unloaded.
            Engine.Frames(59, 1f);
            Assert.Equal(2, ends);
            Assert.Equal("sound/a.wav", ch.url);

            Engine.Frames(2, 1f);
            Assert.Equal("", ch.url);
            Assert.Equal(0, GI.resMgr.GetResData("sound/a").refCount);
            Assert.Null(GI.resMgr.GetResData<AbData>("sound/a").bundle);
        }

        [Fact]
        public void MusicControllerVolumeAndMute()
        {
            SetupSound();
            var music = GI.soundMgr.PlayMusic("sound/m.mp3", 0);
            var sound = GI.soundMgr.PlaySound("sound/a.wav", 0);
            Assert.True(music.isPlaying);
            Assert.Equal(1f, music.volume);
            // Default volumes: 1 for music, 0.6 for sounds.
            Assert.Equal(0.6f, sound.volume);

            GI.soundMgr.musicVolume = 0.5f;
            GI.soundMgr.soundVolume = 2f;
            Assert.Equal(0.5f, music.volume);
            Assert.Equal(1f, sound.volume);
            // Volumes are kept within 0..1: −1 becomes 0, and a sound volume of 2 yields 1 on the
            // channel.
            GI.soundMgr.musicVolume = -1f;
            Assert.Equal(0f, GI.soundMgr.musicVolume);
            Assert.Equal(0f, music.volume);

            GI.soundMgr.soundMuted = true;
            GI.soundMgr.TriggerMuted();
            Assert.True(music.muted && sound.muted);
            GI.soundMgr.TriggerMuted();
            Assert.False(music.muted || sound.muted);
            GI.soundMgr.musicMuted = true;
            Assert.True(music.muted);
            Assert.False(sound.muted);

            GI.soundMgr.StopAllMusic();
            Assert.False(music.isPlaying);
            Assert.True(sound.isPlaying);
            // A loop count of 0 keeps the 2-second clip playing after 2.5 s.
            Engine.Frames(25, 0.1f);
            Assert.True(sound.isPlaying);
            // The stopped music channel, given another url, lets its old bundle go.
            music.url = "sound/a.wav";
            // The music channel now refers to sound/a as well, so sound/a has 2 references and
            // sound/m has none.
            Assert.Equal((0, 2), (GI.resMgr.GetResData("sound/m").refCount, GI.resMgr.GetResData("sound/a").refCount));
        }

        [Fact]
        public void UIPrefabAndAtlasReferencesReturnToStart()
        {
            Setup("ui/panel/bag", "Bag\tGameObject", "ui/spriteatlas/common", "common\tSpriteAtlas",
                "prefab_depends.txt", "ui/spriteatlas/common|ui/panel/bag\n");
            GI.resMgr.SetUIDepends(GI.resMgr.PreLoad<ResData>("prefab_depends.txt"));
            var bag = GI.resMgr.GetResData<AbData>("ui/panel/bag");
            var atlas = GI.resMgr.GetResData<AbData>("ui/spriteatlas/common");

            // Paths are matched in lower case: loading the panel adds one reference on the bag and
            // loads its atlas.
            var go = UIResouse.LoadUIPrefab("UI/Panel/Bag");
            Assert.StartsWith("Bag", go.name);
            Assert.Equal(1, bag.refCount);
            Assert.Equal(ResState.Loaded, atlas.state);
            int atlasRefs = atlas.refCount;
            var got = new List<SpriteAtlas>();
            UIResouse.GetAtlasSprite("Common", "a", "UI/Panel/Bag", got.Add);
            UIResouse.GetAtlasSprite("Common", "b", "UI/Panel/Bag", got.Add);
            Engine.Frames(2);
            Assert.Equal(2, got.Count);
            Assert.NotNull(got[0]);
            // Both sprite requests together add a single reference on the atlas.
            Assert.Equal(atlasRefs + 1, atlas.refCount);

            UIResouse.UnLoadUIPrefab("UI/Panel/Bag");
            Assert.Equal(0, bag.refCount);
            // Unloading the panel drops both counts to 0 and takes the atlas back to
            // ResState.None.
            Assert.Equal(0, atlas.refCount);
            Assert.Equal(ResState.None, atlas.state);
        }
    }
}
