/*
 * Stores the loaded scene's build index under the currentLevel PlayerPrefs key on Start, then logs
 * it with the total scene count.
 */
using System;
using UnityEngine;
[Serializable]
public class LevelSaver : MonoBehaviour
{
	public virtual void Start()
	{
		PlayerPrefs.SetInt("currentLevel", Application.loadedLevel);
		print("level saved as Level " + PlayerPrefs.GetInt("currentLevel") + " of " + Application.levelCount);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
