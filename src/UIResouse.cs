/*
 * Loads UI prefabs, sprite atlases and textures through GI.resMgr and keeps reference counts on
 * their bundles so they can be released with a panel. LoadUIPrefab references the prefab bundle
 * and its dependencies, and UnLoadUIPrefab removes those plus any bundles recorded for the panel
 * in panelDependElse. The getters record an atlas or texture bundle under a panel path at most
 * once, so repeated requests from one panel hold a single reference. Without a panel path, every
 * call adds a reference that nothing here removes.
 */
using System.Collections.Generic;
using Game.Res;
using Game.UI;
using UnityBase.Res;
using UnityEngine;
using UnityEngine.U2D;


public class UIResouse
{
	/// <summary>
	/// Maps a panel path to the bundle URLs referenced on its behalf. Keys are stored as given, not
	/// lowercased, so the panelPath passed to the getters must match exactly the path later given
	/// to UnLoadUIPrefab.
	/// </summary>
	private static Dictionary<string, List<string>> panelDependElse = new Dictionary<string, List<string>>();
	public static GameObject LoadUIPrefab(string path)
	{
		if (string.IsNullOrEmpty(path)) return null;
		GameObject prefab = null;

		AbData abNode = GI.resMgr.Load<AbData>(path.ToLower(), null, true);
		// The prefab bundle and each of its dependencies gain one reference here; UnLoadUIPrefab
		// removes the same set.
		abNode.AddResRefer();
		string[] deps = GI.resMgr.GetDepends(abNode);
		if (deps != null)
		{
			for (int i = 0; i < deps.Length; i++)
			{
				GI.resMgr.GetResData(deps[i]).AddResRefer();
			}
		}
		prefab = abNode.GetSubObj<GameObject>() as GameObject;
		if (prefab == null)
		{
			GI.LogError("找不到面板UI Prefab:" + path);
			return null;
		}
		// Returns a new instance; the prefab itself stays in the bundle.
		return GameObject.Instantiate(prefab);
	}
	public static void UnLoadUIPrefab(string path)
	{
		if (string.IsNullOrEmpty(path)) return;

		GI.resMgr.GetResData(path.ToLower()).RemoveResRefer();
		var dep = GI.resMgr.GetDepends(GI.resMgr.GetResData(path.ToLower()));
		if (dep != null)
		{
			for (int i = 0; i < dep.Length; i++)
			{
				GI.resMgr.GetResData(dep[i]).RemoveResRefer();
			}
		}

		List<string> panelDepList = null;
		// Drops the references the getters recorded for this panel and forgets the list, so a
		// second unload finds none.
		if (panelDependElse.TryGetValue(path, out panelDepList))
		{
			for (int i = 0; i < panelDepList.Count; i++)
			{
				GI.resMgr.GetResData(panelDepList[i]).RemoveResRefer();
			}
			panelDependElse.Remove(path);
		}
	}

	//图集Sprite
	public static void GetAtlasSprite(string atlasName, string spriteName, string panelPath, System.Action<SpriteAtlas> endFunc)
	{
		if (string.IsNullOrEmpty(atlasName) || string.IsNullOrEmpty(spriteName)) return;

		SpriteAtlas atlas = null;
		// The lowercased URL is also the string stored for the panel, so the Contains check and
		// the unload use the same key.
		string bundleUrl = "UI/SpriteAtlas/" + atlasName;
		bundleUrl = bundleUrl.ToLower();

		AbData abData = GI.resMgr.Load<AbData>(bundleUrl, resData =>
		{
			atlas = (resData as AbData).GetSubObj<SpriteAtlas>();
			// endFunc runs when Load invokes the callback; the reference counting below does not
			// wait for it.
			endFunc(atlas);
		},false);

		if (!string.IsNullOrEmpty(panelPath))
		{
			List<string> panelDepList = null;
			if (panelDependElse.TryGetValue(panelPath, out panelDepList))
			{
				// A bundle already recorded for this panel gains no further reference.
				if (!panelDepList.Contains(bundleUrl))
				{
					panelDepList.Add(bundleUrl);
					abData.AddResRefer();
				}
			}
			else
			{
				panelDepList = new List<string>();
				panelDepList.Add(bundleUrl);
				panelDependElse[panelPath] = panelDepList;
				abData.AddResRefer();
			}
		}
		else
		{
			// Without a panel path, a reference is added on each call and nothing here records it.
			abData.AddResRefer();
		}
	}
	//Texture2D
	public static void GetAtlasTexture(string texName, string panelPath, System.Action<Texture2D> endFunc)
	{
		if (string.IsNullOrEmpty(texName)) return;

		Texture2D texture = null;
		string assetPath = "UI/Texture/" + texName;
		// "bg" becomes "UI/Texture/bg.png".
		if (!assetPath.EndsWith(".png"))
			assetPath += ".png";

		var node = GI.resMgr.GetAbAssetNode(assetPath);
		// An unknown asset path does nothing, and endFunc is never called.
		if (node != null)
		{
			AbData abData = GI.resMgr.Load<AbData>(node.bundleUrl, resData =>
			{
				// The texture is picked by asset name inside its bundle.
				texture = (resData as AbData).GetSubObj<Texture2D>(node.assetName);
				endFunc(texture);
			}, true);

			if (!string.IsNullOrEmpty(panelPath))
			{
				List<string> panelDepList = null;
				if (panelDependElse.TryGetValue(panelPath, out panelDepList))
				{
					if (!panelDepList.Contains(node.bundleUrl))
					{
						panelDepList.Add(node.bundleUrl);
						abData.AddResRefer();
					}
				}
				else
				{
					panelDepList = new List<string>();
					panelDepList.Add(node.bundleUrl);
					panelDependElse[panelPath] = panelDepList;
					abData.AddResRefer();
				}
			}
			else
			{
				abData.AddResRefer();
			}
		}

	}
}
