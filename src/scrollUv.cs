/*
 * Scrolls a material's texture offset at a steady rate per second.
 */
using UnityEngine;

public class scrollUv: MonoBehaviour
{
  public Material mat;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
  void Start(){
    if( mat == null ){
      mat = GetComponent<Renderer>().material;
    }
  }
	void LateUpdate()
	{
		// Scaled by frame time, so a rate of (1, 0) moves the offset one unit in x per second at
		// any frame rate.
		uvOffset += ( uvAnimationRate * Time.deltaTime );

    mat.SetTextureOffset( textureName, uvOffset );

  }
}
