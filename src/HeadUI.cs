/*
 * Builds a character head from prefabs. SetHead replaces any previous head with a hair prefab
 * chosen by parsing hairId as a HairIds name. It tints the non-skin sprites, optionally attaches a
 * face accessory, then places a FaceUI on the sprite tagged 'skin' and tints that skin. AddDepth
 * and SetEkspresi later act on the stored head and face, so SetHead must run first.
 */
using System;
using UnityEngine;

public class HeadUI : MonoBehaviour {
	public GameObject[] HairTypePrefabs;
	public GameObject[] FaceAccTypePrefabs;
	public GameObject FacePrefab;

	FaceUI face;
	GameObject head;
	int gender;

	public void SetHead(string skinColor, string hairId, string hairColor, string faceAccId = null, float scale = 0.75f, int depthAdd = 0, int gender_ = 0){
		// A null or empty skin color returns at once and leaves any existing head in place.
		if (string.IsNullOrEmpty(skinColor))
			return;

		gender = gender_;

		GameObject goSkin = null;
		// Removes the previous head so that repeated calls do not stack heads.
		if (head != null)
			DestroyImmediate (head);

		//hair
		head = Instantiate (HairTypePrefabs[(int)Enum.Parse (typeof(HairIds), hairId)]);
		Vector3 oldPos = head.transform.localPosition;
		head.transform.parent = transform;
		head.transform.localPosition = oldPos + new Vector3(0, 0);

		var children = head.GetComponentsInChildren<Transform> ();
		foreach (var item in children) {
			if(item.gameObject.GetComponent<UI2DSprite>()!=null){
				if(item.tag!="skin"){
					item.gameObject.GetComponent<UI2DSprite> ().color = ContentSettings.HAIR_COLORS [hairColor];
				}else{
					// If more than one sprite is tagged 'skin', the last one found becomes the
					// face parent and receives the skin color.
					goSkin = item.gameObject;
				}
			}
		}

		//face
		if (!string.IsNullOrEmpty(faceAccId)) {
			GameObject faceAcc = Instantiate (FaceAccTypePrefabs[((int)Enum.Parse (typeof(FaceAccIds), faceAccId))]);

			oldPos = faceAcc.transform.localPosition;

			// Sets sorting order 3000 or widget depth 3000, depending on which renderer the
			// accessory has.
			if (faceAcc.GetComponent<SpriteRenderer> () != null) {
				faceAcc.GetComponent<SpriteRenderer> ().sortingOrder = 3000;
			} else if (faceAcc.GetComponent<UI2DSprite> () != null) {
				faceAcc.GetComponent<UI2DSprite> ().MakePixelPerfect ();
				faceAcc.GetComponent<UI2DSprite> ().depth = 3000;
			}
			faceAcc.transform.parent = head.transform;
			faceAcc.transform.localScale = Vector3.one;
			faceAcc.transform.localPosition = new Vector3 (0,0)+ oldPos; 
		}

		face = Instantiate (FacePrefab).GetComponent<FaceUI>();

		face.transform.parent = goSkin.transform;
		face.transform.localScale = Vector3.one;
		face.transform.localPosition = new Vector3 (28, 9);

		face.gender = gender;

		//skinColor		
		goSkin.GetComponent<UI2DSprite>().color = ContentSettings.SKIN_COLORS [skinColor];

		head.transform.localScale = new Vector3 (scale, scale);

		gender = gender_;
	}

	public void AddDepth(int addDepth = 0){
		var children = head.GetComponentsInChildren<Transform> ();
		foreach (var item in children) {
			if(item.gameObject.GetComponent<UI2DSprite>()!=null){
				item.gameObject.GetComponent<UI2DSprite> ().depth += addDepth;
			}
		}
	}

	public void SetEkspresi(string ekspresi){
		face.SetEkspresi (ekspresi);
	}
}
