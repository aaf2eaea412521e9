/*
 * Steps a sprite-sheet texture on the shared material through its columns × rows cells at
 * framesPerSecond, wrapping back to cell 0 after the last cell.
 */
using UnityEngine;
using System.Collections;

internal class AnimatedTexture : MonoBehaviour {
	private int index = 0;
	public int columns = 3;
	public int rows = 4;
	public float framesPerSecond = 10;
	
	void Start() {
		StartCoroutine(updateTiling());
		Vector2 size = new Vector2 (1.0f / columns, 1.0f / rows);
		GetComponent<Renderer>().sharedMaterial.SetTextureScale("_MainTex", size);
	}
	
	private IEnumerator updateTiling() {
		while (true) {
			index++;
			if (index >= rows * columns) index = 0;
			
			// x is the fractional part of index/columns; e.g. columns 3, rows 4, index 4 gives
			// offset (0.333, 0.25).
			Vector2 offset = new Vector2((float)index / columns - (index / columns), (float)(index / columns) / rows);	
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);

			yield return new WaitForSeconds(1.0f / framesPerSecond);
		}
	}
}
