/*
 * Lets LocalizationManager load assets from its AssetBundle while this component is enabled;
 * LoadFromBundle yields null when there is no bundle, no path or no matching asset.
 */
using System;
using UnityEngine;

namespace I2.Loc
{
    public class RegisterBundlesManager : MonoBehaviour, IResourceManager_Bundles
    {
		public void OnEnable()
		{
			LocalizationManager.RegisterResourceManager(this);
		}
		
		public void OnDisable()
		{
			LocalizationManager.UnregisterResourceManager(this);
		}

        public virtual UnityEngine.Object LoadFromBundle(string path, Type assetType)
        {
            var loc = LocalizationManager.AssetBundle;
            if (loc != null)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    //--[ Trim the extension if the path has one ]--------
                    int idx = path.LastIndexOf('.');
                    // Only a dot after index 0 with at most three characters after it is stripped,
                    // so "Icons/flag.png" loads as "Icons/flag" and "x.jpeg" stays as it is.
                    if (idx > 0 && (path.Length - idx) <= 4)
                        path = path.Substring(0, idx);

                    var prefab = loc.LoadAsset(path, assetType);
                    if (prefab != null)
                        return prefab;
                }
            }
            return null;
        }
	}
}
