/*
 * Scrolls a texture offset by uvAnimationRate per second, falling back to this renderer's material
 * when none is assigned.
 */
using UnityEngine;

public class scrollUv : MonoBehaviour {
	public Material mat;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
	
	void Start() {
		if( mat == null ) {
			mat = GetComponent<Renderer>().material;
		}
	}
	
	void LateUpdate() {
		uvOffset += ( uvAnimationRate * Time.deltaTime );
			mat.SetTextureOffset( textureName, uvOffset );
	}
}
