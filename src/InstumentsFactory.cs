/*
 * Loads a model prefab and a material from Resources, parents the model instance under a given
 * transform, and puts the material on the model's first child renderer. Both Create overloads
 * return early when the requested paths equal the cached ones, otherwise reload the material, and
 * rebuild the model only when its path changed. UnloadAll releases both and clears the cached
 * paths.
 */
using UnityEngine;

public class InstumentsFactory
{
		private string								modelPath;
		private string								materialPath;
		private Material    						material;
		private Renderer    						renderer;
		public GameObject   						go;

		public InstumentsFactory ()
		{
		}
	
		public void Create (GameUIInstrumentsTextureIconSpriteButton pItem, Transform pRoot)
		{
				if (pRoot == null)
				    return;

				// 已经生成了相同的材质（贴图）
				if (materialPath == pItem.ItemInfo.materials [0] && modelPath == pItem.modelPath)
				    return;
		
				if (material != null) {
					// 清空资源
					UnloadMaterial ();
				}
				LoadMaterial (pItem.ItemInfo.materials [0]);
		
				if (modelPath != pItem.modelPath) {
					modelPath = pItem.modelPath;
					UnloadModel ();
					LoadModel (pRoot);
					// The renderer is looked up only after a rebuild; a material-only change
					// reuses the one cached from the current model.
					renderer = go.GetComponentInChildren<Renderer> ();
				}
		
				renderer.material = material;
		}
	
		public void Create (Transform pRoot, string pModelPath, string pMaterialPath)
		{
				if (pRoot == null)
				    return;
				
				// 已经生成了相同的材质（贴图）
				if (materialPath == pMaterialPath && modelPath == pModelPath)
				    return;

				if (material != null) {
						// 清空资源
						UnloadMaterial ();
				}
				LoadMaterial (pMaterialPath);

				if (modelPath != pModelPath) {
						modelPath = pModelPath;
						UnloadModel ();
						LoadModel (pRoot);
						renderer = go.GetComponentInChildren<Renderer> ();
				}
				renderer.material = material;
		}

		public void UnloadAll ()
		{
				// 结束调用函数
				if (material != null)
				    UnloadMaterial ();
				if (renderer != null)
						renderer = null;
				if (go != null)
				    UnloadModel ();
				// Clearing the paths makes the next Create's cache check fail, so both assets are
				// loaded again.
				modelPath = null;
				materialPath = null;
		}

		private void LoadMaterial (string pMaterialPath)
		{
				materialPath = pMaterialPath;
				material = Resources.Load<Material> (materialPath);
		}

		private void UnloadMaterial ()
		{
				if (material != null) {
						Resources.UnloadAsset (material.mainTexture);
						Resources.UnloadAsset (material);
						material = null;
				}
		}

		private void LoadModel (Transform pRoot)
		{
				GameObject item = Resources.Load (modelPath, typeof(GameObject)) as GameObject;
				go = TallenorCommon.GlobalCommon.TallenorGlobalDefs.AddChild (pRoot.gameObject, item);
		}

		private void UnloadModel ()
		{
				if (go != null) {
						// Destroy is deferred to the end of the frame, so deactivating hides the
						// instance at once.
						go.SetActive (false);
						Object.Destroy (go);
						go = null;
				}
		}
}
