/*
 * Gives access to bundled IAP thumbnails and to promo title images cached as files under the app's
 * persistent data folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "ResourcesSystem", menuName = "ScriptableObject/ResourcesSystem", order = 1)]
public class ResourcesSystem : SingletonScriptableObject<ResourcesSystem> {
    public List<Sprite> iapItemThumbs;

    public const string PROMO_TITLE_IMAGES_PATH = "/PromoTitleImages/";

    public Sprite GetIAPItemThumbByID(string id) {
        // Matches by sprite name and returns null when no sprite matches.
        return iapItemThumbs.FirstOrDefault(thumb => thumb.name == id);
    }

    public Texture GetPromoTitleTextureByID(string id) {
        if (File.Exists(Application.persistentDataPath + PROMO_TITLE_IMAGES_PATH + id) == true) {
            var fileData = File.ReadAllBytes(Application.persistentDataPath + PROMO_TITLE_IMAGES_PATH + id);
            // The 4×4 size is a placeholder, because LoadImage resizes the texture to the decoded
            // image.
            var texture = new Texture2D(4, 4, TextureFormat.RGBA32, false);
            texture.LoadImage(fileData);
            return texture;
        }
        // Null means that this ID has not been cached.
        return null;
    }

    public void SetPromoTitleTexture(string id, Texture texture) {
        if (!Directory.Exists(Application.persistentDataPath + PROMO_TITLE_IMAGES_PATH)) {
            Directory.CreateDirectory(Application.persistentDataPath + PROMO_TITLE_IMAGES_PATH);
        }
        // IDs ending in .png are stored as PNG, and all others as JPG. The texture must be a
        // readable Texture2D.
        var bytes = id.EndsWith(".png") ? (texture as Texture2D).EncodeToPNG() : (texture as Texture2D).EncodeToJPG();
        File.WriteAllBytes(Application.persistentDataPath + PROMO_TITLE_IMAGES_PATH + id, bytes);
    }
}
