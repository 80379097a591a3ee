/*
 * Starts loading the scene named "level" plus LevelSelection1.levelNum and fills this Image with
 * the load progress.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class loadingbar: MonoBehaviour 
	{
		public float speed;

	RectTransform rectComponent;
	Image imageComp;

	AsyncOperation asyncLoad;
	IEnumerator Start()
	{

		asyncLoad=Application.LoadLevelAsync ("level"+LevelSelection1.levelNum);
		rectComponent = GetComponent<RectTransform> ();
		imageComp = rectComponent.GetComponent<Image> ();
		imageComp.fillAmount=0;
		yield return asyncLoad;
	}
	
	void Update()
	{
		// When the fill reaches exactly 1, it drops back to 0 on the next frame.
		if (imageComp.fillAmount!=1)
		{
			imageComp.fillAmount=asyncLoad.progress;
		}
		else
		{
			imageComp.fillAmount=0;
		}
	}
	}
