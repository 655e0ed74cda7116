/*
 * Animates a mode button between inactive and active text color and scale, depending on whether
 * the shared game mode equals the number derived from this object's name. Start snaps to the
 * matching end state, then Update eases toward it each frame. Action sets that shared mode, saves
 * options and asks the preview to update its photo, so every other such button then fades out.
 */
using UnityEngine;

public class ButtonGM : MonoBehaviour {

	public GameObject Preview;
	public GameObject ButtonSize;
	public Color inactive;
	public Color active;
	public Vector3 activeScale;
	public Vector3 inactiveScale;
	public float lerfFactor = 1.0f;
	/// <summary>
	/// At 6 per second the blend crosses from 0 to 1 in about a sixth of a second.
	/// </summary>
	private float speed=6.0f;
	void Start () {
		if(GM_Script.instance.GameMode == TileMode()){
			gameObject.GetComponentInChildren<TextMesh>().color = active;
			gameObject.transform.localScale = activeScale;
			lerfFactor=1.0f;
		}else{
			gameObject.GetComponentInChildren<TextMesh>().color = inactive;
			gameObject.transform.localScale = inactiveScale;
			lerfFactor=0.0f;
		}
	}

	int TileMode(){
		// Any unmatched name maps to mode 3.
		if(gameObject.name == "Tile_Mode_Cl")return 0;
		if(gameObject.name == "Tile_Mode_Jm")return 1;
		if(gameObject.name == "Tile_Mode_Sw")return 2;
		return 3;
	}

	public void Action(){
		GM_Script.instance.GameMode = TileMode();
		GM_Script.instance.SaveOptions();
		Preview.GetComponent<FotoPreview>().SendMessage("UpdateFoto");
	}



	void Update () {
		if(GM_Script.instance.GameMode == TileMode()){
			if(lerfFactor < 1.0f) { 
				lerfFactor += speed * Time.deltaTime;
				// Clamping means an overshoot such as 0.9 + 0.15 = 1.05 ends exactly at 1, after
				// which the check above stops further updates.
				if(lerfFactor>1.0)lerfFactor=1.0f;
                gameObject.GetComponentInChildren<TextMesh>().color = Color.Lerp(inactive, active, lerfFactor);
				gameObject.transform.localScale = Vector3.Lerp(inactiveScale, activeScale, lerfFactor);
			}
		}else{
			if(lerfFactor > 0.0f) { 
			    lerfFactor -= speed * Time.deltaTime;
			    if(lerfFactor<0.0)lerfFactor=0.0f;
                gameObject.GetComponentInChildren<TextMesh>().color = Color.Lerp(inactive, active, lerfFactor);
				gameObject.transform.localScale = Vector3.Lerp(inactiveScale, activeScale, lerfFactor);
			}
		}
	}
}
