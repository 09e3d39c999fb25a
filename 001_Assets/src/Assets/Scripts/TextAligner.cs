using UnityEngine;

public class TextAligner : MonoBehaviour {
	public float percentageY;
	public float percentageX;

    public virtual void OnGUI()
	{
		if (percentageY != 0)
		{
			var ofsY = Screen.height * (percentageY*0.01f);
			var po = guiText.pixelOffset;
		    po.y = ofsY;
		    guiText.pixelOffset = po;
		}
		
		if (percentageX != 0)
		{
			var ofsX = Screen.width * (percentageX*0.01f);
			var po2 = guiText.pixelOffset;
		    po2.x = ofsX;
		    guiText.pixelOffset = po2;
		}
	}
}
