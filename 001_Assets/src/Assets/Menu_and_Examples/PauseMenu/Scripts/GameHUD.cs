/*
 * Draws a health pie at the bottom center of the screen, choosing one texture per health point of
 * the Player-tagged object's ClickToMove.
 */
using System;
using UnityEngine;

[Serializable]
public class GameHUD : MonoBehaviour
{
	public Texture2D[] healthPieImages;

	public Vector2 healthPieImageOffset;

	public int ImageSize;

	public Transform shot;

	public GameObject target;

	public ClickToMove krog;

	public GameHUD()
	{
		healthPieImageOffset = new Vector2(0, 0);
		ImageSize = 256;
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
		// Replaces the constructor's default of 256, so the pie is a square a quarter of the
		// screen width wide.
		ImageSize = Screen.width / 4;
	}

	public virtual void OnGUI()
	{
		// Health above the image count clamps to the last image. With 5 images and Health 3, index
		// 2 is drawn, and nothing is drawn at zero or below.
		float clampedHealth = Mathf.Clamp(krog.Health, 0, healthPieImages.Length);
		if (!(krog.Health <= 0))
		{
			Texture2D pieImage = healthPieImages[(int)(clampedHealth - 1)];
			DrawImageBottomAligned(pieImage);
		}
	}

	public virtual void DrawImageBottomAligned(Texture2D image)
	{
		GUI.Label(new Rect(Screen.width / 2 - ImageSize / 2, Screen.height - ImageSize, ImageSize, ImageSize), image);
	}

	public virtual void Main()
	{
	}
}
