/*
 * Loads a prefab from Resources by name and instantiates it as a child of the given transform. It
 * keeps the instance so desdroyUI can destroy it, unload unused assets and force a garbage
 * collection.
 */
using UnityEngine;

public class UICreator {

	private GameObject ojUI;

	public bool willDestroy;

	public GameObject createUI(Transform transform,string UIPrefabName){

		Object prefabUI=Resources.Load(UIPrefabName);
		if(prefabUI==null){Debug.LogWarning("forget make a "+UIPrefabName+" prefab in Resources folder");}

		ojUI=Object.Instantiate(prefabUI) as GameObject;
		if(ojUI!=null){
			ojUI.transform.parent=transform;
		}else{
			Debug.LogWarning("create "+transform.name+" UI failed");
		}

		return ojUI;

	}

	public void desdroyUI(){
		Object.Destroy(ojUI);
		ojUI=null;
		
		Resources.UnloadUnusedAssets();
		
		System.GC.Collect();
	}

}
