/*
 * Maps a screen point onto the pixel of an Image's sprite under it, so a hit test can count only
 * non-transparent pixels. OnPointerDown only logs a pixel. Start caches the Image and its sprite,
 * and the hit test re-reads the sprite before each use. If the sprite texture can't be read, the
 * component removes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class GetPixel : MonoBehaviour
{
    Image _image;
    Sprite _sprite;

    public RawImage _rawImage;

    void Start()
    {
        _image = GetComponent<Image>();
        _sprite = _image.sprite;
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
        print(123123);
        // The raw screen position is cast straight to texture coordinates here, with no conversion
        // into the image's rect.
        Vector2 pp = eventData.position;
        print (_sprite.texture.GetPixel((int)pp.x, (int)pp.y));
    }

   

    public bool ___IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        // Re-read so that a sprite swapped on the Image after Start is the one sampled.
        _sprite = _image.sprite;

        RectTransform rt = (RectTransform)transform;
        Vector2 localPos;


        // Gives a point relative to the rect's pivot. The shift below moves the origin to the
        // rect's minimum corner; for example, pivot (0.5, 0.5) on a 200 by 100 rect turns (-100,
        // -50) into (0, 0).
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            rt,
            sp,
            eventCamera,
            out localPos);

        // Convert to have upper left corner as reference point.
        localPos = new Vector2(
            localPos.x + rt.pivot.x * rt.rect.width,
            localPos.y + rt.pivot.y * rt.rect.height);

        // Sprite rect is assumed to be the whole texture
        Rect spriteRect = _sprite.textureRect;
        Rect rect = rt.rect;

        // Convert Image space position to sprite texture space
        int x = 0;
        int y = 0;

        switch (_image.type)
        {
            // For sliced images, border.x, y, z and w are the left, bottom, right and top border
            // widths in pixels. Points over a border map one to one onto the sprite's border
            // strip, and points in the middle are scaled across the sprite's centre.
            case Image.Type.Sliced:
                {
                    Vector4 border = _sprite.border;

                    if (localPos.x < border.x)
                    {
                        x = Mathf.FloorToInt(spriteRect.x + localPos.x);
                    }
                    else if (localPos.x > (rect.width - border.z))
                    {
                        // A point over the right border keeps its distance from the rect's right
                        // edge, now measured from the sprite's right edge.
                        x = Mathf.FloorToInt(spriteRect.x + spriteRect.width - (rect.width - localPos.x));
                    }
                    else
                    {
                        // Example: rect width 300, sprite width 100 and borders of 20 and 20 put
                        // local x 150 at 20 + 130 / 260 * 60 = 50 pixels from the sprite's left
                        // edge.
                        x = Mathf.FloorToInt(spriteRect.x + border.x + (localPos.x - border.x) / (rect.width - border.x - border.z) * (spriteRect.width - border.x - border.z));
                    }

                    if (localPos.y < border.y)
                    {
                        y = Mathf.FloorToInt(spriteRect.y + localPos.y);
                    }
                    else if (localPos.y > (rect.height - border.w))
                    {
                        y = Mathf.FloorToInt(spriteRect.y + spriteRect.height - (rect.height - localPos.y));
                    }
                    else
                    {
                        y = Mathf.FloorToInt(spriteRect.y + border.y + (localPos.y - border.y) / (rect.height - border.y - border.w) * (spriteRect.height - border.y - border.w));
                    }
                }
                break;

            default:
                {
                    // Other image types scale linearly; for example, a 64-pixel-wide sprite on a
                    // 128-wide rect maps local x 64 to pixel 32.
                    x = Mathf.FloorToInt(spriteRect.x + (spriteRect.width * localPos.x) / rect.width);
                    y = Mathf.FloorToInt(spriteRect.y + (spriteRect.height * localPos.y) / rect.height);
                }
                break;
        }

        try
        {
            var color = _sprite.texture.GetPixel(x, y);
            // Any pixel with alpha above zero counts as a hit, so fully transparent pixels let the
            // raycast pass.
            return color.a > 0;
        }
        catch (UnityException)
        {
            Debug.LogWarning("Mask texture not readable, set your sprite to Texture Type 'Advanced' and check 'Read/Write Enabled'");
            // GetPixel throws on a texture that isn't readable, and removing the component stops
            // the warning from repeating on every check.
            Destroy(this);
            return false;
        }
    }
}
