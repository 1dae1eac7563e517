/*
 * Serializable data for one character slot in a text window: a point tag that identifies the slot,
 * a body sprite and a face sprite. Setting the body sprite re-anchors it and resizes it to pixel
 * size, while setting the face sprite only swaps the image. GrayScale tints the body to mark a
 * slot that is not speaking.
 */
using System;
using UnityEngine;

namespace UI.TextWindowExtention.Chara
{
    [Serializable]
    public class CharaSprite
    {
        [SerializeField]
        string point = string.Empty;
        [SerializeField]
        UI2DSprite img = null;
        [SerializeField]
        UI2DSprite face = null;

        UIAnchor anchor = null;

        public bool IsImgActive { get => img.cachedGameObject.activeSelf; set => img.SetActive(value); }
        public bool IsFaceActive { get => face.cachedGameObject.activeSelf; set => face.SetActive(value); }

        public string GetPointTag { get => point; }
        public Sprite SetImgSprite { set
            {
                img.sprite2D = value;
                img.UpdateAnchors();
                img.MakePixelPerfect();
            }
        }

        /// <summary>
        /// 表示をグレースケールに.
        /// </summary>
        /// <param name="isgray"></param>
        public void GrayScale(bool isgray)
        {
            if (img != null) { 
                // Gray is used while another slot speaks, and white restores the normal tint.
                img.SetColor(isgray == false ? Color.white : Color.gray);
            }
        }

        public Sprite SetFaceSprite
        {
            set
            {
                face.sprite2D = value;
            }
        }
    }
}
