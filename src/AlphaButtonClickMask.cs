using UnityEngine;
using UnityEngine.UI;

public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter
{
    protected Image _image;

    public void Start()
    {
        this._image = this.GetComponent<Image>();

        Texture2D tex = this._image.sprite.texture;

        bool setupError = false;

        if (tex != null)
        {
            try
            {
                // Called only to test readability; Unity throws when the texture is not marked
                // readable.
                tex.GetPixels32();
            }
            catch (UnityException ex)
            {
                Debug.LogError(ex.Message);
                setupError = true;
            }
        }
        else
        {
            setupError = true;
        }

        if (setupError)
        {
            Debug.LogError("This script need an Image with a readbale Texture2D to work.");
        }
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        Vector2 local;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this._image.rectTransform, sp, eventCamera, out local);

        // local is relative to the rect's pivot and rect.x is the left edge from it; for example,
        // local.x = -50 on a 200-wide rect pivoted at its centre gives 0.25.
        Vector2 normalized = new Vector2((local.x - this._image.rectTransform.rect.x) / this._image.rectTransform.rect.width, (local.y - this._image.rectTransform.rect.y) / this._image.rectTransform.rect.height);

        Vector2 coord = new Vector2(this._image.sprite.rect.x + normalized.x * this._image.sprite.rect.width, this._image.sprite.rect.y + normalized.y * this._image.sprite.rect.height);

        // Convert to UV corrds and sample it    
        coord.x /= this._image.sprite.texture.width;
        coord.y /= this._image.sprite.texture.height;

        // Only pixels with alpha above 0.1 accept the click; transparent areas let it pass
        // through.
        return this._image.sprite.texture.GetPixelBilinear(coord.x, coord.y).a > 0.1f;
    }
}
