/*
 * Holds court texture data and pixel helpers that blend a source image onto a target pixel array,
 * centred at a fractional position.
 */
using UnityEngine;

public class CourtModifier2 : MonoBehaviour {
	public AdsConfig adsConfig; 
	public Texture2D courtTexture;
	private Texture2D topLeftAd;
	private Texture2D topRightAd;
	private Texture2D bottomLeftAd;
	private Texture2D bottomRightAd;
	private Vector2 courtCenter = new Vector2(0.497f, 0.25f);
	private float xOffset = 0.09f;
	private float yOffset = 0.17f;

	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Centres the source at offset times originalSize: with originalSize.x 1024, offset.x 0.5 and
	/// sourceSize.x 100, the first column lands at 462. Pixels whose index is not above 0 or not
	/// below the array length are skipped.
	/// </summary>
	private Color[] MergeTextureColors (Color[] originalColors, Color[] sourceColors, Vector2 originalSize,  Vector2 sourceSize, Vector2 offset) {
		for (int x = 0, maxX = (int)sourceSize.x; x < maxX; x++) {
			for (int y = 0, maxY = (int)sourceSize.y; y < maxY; y++) {
				Color analogColor = sourceColors[GetIndexFromXY(x, y, maxX)];
				int offsetX = (int)((offset.x * originalSize.x) - sourceSize.x / 2);
				int offsetY = (int)((offset.y * originalSize.y) - sourceSize.y / 2);
				int i = GetIndexFromXY(offsetX + x, offsetY + y, (int)originalSize.x);
				if (i <= 0 || i >= originalColors.Length) {
					continue;
				}
				Color originalColor = originalColors[i];
				// Over-blend by source alpha; the two alphas are then summed and clamped to 1.
				Color colorResult = analogColor * analogColor.a + originalColor * (1 - analogColor.a);
				colorResult.a = analogColor.a + originalColor.a  ;
				colorResult.a = colorResult.a > 1 ? 1 : colorResult.a;
				if (colorResult == Color.black) {
					colorResult.a = 0.5f;
				}
				originalColors[i] = colorResult;
			}
		}
		return originalColors;
	}

	/// <summary>
	/// Row-major index where x wraps modulo w, e.g. w 4, x 5, y 1 gives 1 + 4 = 5.
	/// </summary>
	private int GetIndexFromXY (int x, int y, int w) {
		return x % w + y * w;
	} 
}
