using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Lornevel.Networking
{
    /// <summary>
    /// The picture of a child's avatar that the game uploads (child/files/avatar), read from
    /// &lt;ApiURL&gt;&lt;child id&gt;/avatar.png. It is downloaded once and then shown in any number of
    /// images. A child without a picture leaves the images as they are.
    /// </summary>
    public class ProfilePicture : IDisposable
    {
        private readonly string url;
        private Texture2D texture;
        private Sprite sprite;
        private bool isLoading;

        public ProfilePicture(string apiUrl, int profileId)
        {
            url = string.Format("{0}{1}/avatar.png", apiUrl, profileId);
        }

        /// <summary>
        /// True once the download has ended, whether or not it found a picture.
        /// </summary>
        public bool IsLoaded { get; private set; }

        public void LoadIntoImage(Image image)
        {
            MonoSingleton<ProfileMan>.Instance.StartCoroutine(DoLoadIntoImage(image));
        }

        public IEnumerator DoLoadIntoImage(Image image)
        {
            if (!IsLoaded && !isLoading)
            {
                isLoading = true;
                using (WWW www = new WWW(url))
                {
                    yield return www;
                    if (string.IsNullOrEmpty(www.error) && www.texture != null)
                    {
                        texture = www.texture;
                        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    }
                    else
                    {
                        Debug.LogWarningFormat("No profile picture at {0}: {1}", url, www.error);
                    }
                }
                isLoading = false;
                IsLoaded = true;
            }

            // A second caller waits for the download the first one started.
            while (!IsLoaded)
            {
                yield return null;
            }

            if (image != null && sprite != null)
            {
                image.sprite = sprite;
            }
        }

        public void Dispose()
        {
            if (sprite != null)
            {
                UnityEngine.Object.Destroy(sprite);
                sprite = null;
            }
            if (texture != null)
            {
                UnityEngine.Object.Destroy(texture);
                texture = null;
            }
            IsLoaded = false;
        }
    }
}
