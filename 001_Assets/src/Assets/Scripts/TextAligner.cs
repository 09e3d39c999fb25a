/*
 * Sets the GUIText pixel offset to a percentage of the screen size on every GUI pass.
 */
using UnityEngine;

public class TextAligner : MonoBehaviour {
	public float percentageY;
	public float percentageX;

    public virtual void OnGUI()
	{
		// Zero leaves that axis alone; 25 on a 768-high screen gives 192 pixels.
		if (percentageY != 0)
		{
			var ofsY = Screen.height * (percentageY*0.01f);
			var pixelOffset = guiText.pixelOffset;
		    pixelOffset.y = ofsY;
		    guiText.pixelOffset = pixelOffset;
		}
		
		if (percentageX != 0)
		{
			var ofsX = Screen.width * (percentageX*0.01f);
			var pixelOffset = guiText.pixelOffset;
		    pixelOffset.x = ofsX;
		    guiText.pixelOffset = pixelOffset;
		}
	}
}
