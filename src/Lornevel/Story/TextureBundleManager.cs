/*
 * Loads every texture of one language-specific asset bundle into a name-keyed cache on first
 * request, then puts a named texture into a material property or an Image sprite. Both public
 * entry points start a coroutine that first awaits DoLoadTextureBundle while nothing is loaded.
 * Concurrent callers wait on _isLoading, so the bundle downloads only once, and lookups go through
 * GetTexture with lowercased names.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel.Loca;
using UnityEngine;
using UnityEngine.UI;

namespace Lornevel.Story {
    public class TextureBundleManager : MonoSingleton<TextureBundleManager> {
        private bool _texturesLoaded = false;
        /// <summary>
        /// Stays true for the whole download. A second caller arriving meanwhile waits for it to
        /// clear instead of starting another download.
        /// </summary>
        private bool _isLoading = false;

        private readonly Dictionary<string, Texture2D> _loadedTextures = new Dictionary<string, Texture2D>();

        /// <summary>
        /// Built from the current language and read only when a load starts.
        /// </summary>
        private static string AssetBundleUrl => $"{TextLocalization.CurrentLanguage}/texturebundles/textures.assetbundle";

        public void LoadIntoMaterial(Material material, string property, string bundle, Renderer renderer = null) {
            StartCoroutine(DoLoadIntoMaterial(material, property, bundle, renderer));
        }

        private IEnumerator DoLoadIntoMaterial(Material material, string property, string bundle, Renderer renderer) {
            if (!_texturesLoaded) {
                yield return DoLoadTextureBundle();
            }

            var texture = GetTexture(bundle);
            if (texture != null) {
                material.SetTexture(property, texture);
            }

            // The renderer is enabled even when no texture was found, in which case the material
            // is left unchanged.
            if (renderer != null) {
                renderer.enabled = true;
            }
        }

        public void LoadIntoImage(Image image, string bundle) {
            StartCoroutine(DoLoadIntoImage(image, bundle));
        }

        private IEnumerator DoLoadIntoImage(Image image, string textureName) {
            if (!_texturesLoaded) {
                yield return DoLoadTextureBundle();
            }

            var texture = GetTexture(textureName);
            var sprite = new Sprite();
            if (texture != null) {
                // The rectangle covers the whole texture, and the pivot Vector2.one*0.5f places it
                // at the centre.
                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one*0.5f);
            } else {
                sprite = new Sprite();
            }
            image.sprite = sprite;
            image.enabled = true;
        }

        private IEnumerator DoLoadTextureBundle() {
            if (_isLoading) {
                while (_isLoading) {
                    yield return null;
                }

                yield break;
            }

            _isLoading = true;
            var assetBundleUrl = AssetBundleUrl;
            yield return MonoSingleton<GameController>.Instance.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(assetBundleUrl));

            var textureBundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(assetBundleUrl);
            if (textureBundle != null) {
                var request = textureBundle.LoadAllAssetsAsync<Texture2D>();
                yield return request;
                var textures = request.allAssets;
                foreach (var texture in textures) {
                    // Keys are lowercased so that GetTexture matches names regardless of case. Of
                    // two textures whose names differ only in case, the later one wins.
                    _loadedTextures[texture.name.ToLower()] = texture as Texture2D;
                }

                MonoSingleton<AssetBundleManager>.Instance.Unload(assetBundleUrl, false);
            }

            // This is set even when no bundle came back, so later requests skip loading and
            // GetTexture returns null.
            _texturesLoaded = true;
            _isLoading = false;
        }

        private Texture2D GetTexture(string textureName) {
            textureName = textureName.ToLower();
            if (_loadedTextures.ContainsKey(textureName)) {
                return _loadedTextures[textureName];
            }

            return null;
        }
    }
}
