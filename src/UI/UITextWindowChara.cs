/*
 * Shows the speaking character in a text window, choosing from a list of character slots by point
 * tag. Show displays the matching slot's image in full colour, grays every other slot, sets the
 * body sprite from the asset's character data, and shows the face only when a face tag is given.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UI.TextWindowExtention.Chara;
using EscapeSystem;

namespace UI
{
    public class UITextWindowChara : MonoBehaviour
    {
        [SerializeField]
        List<CharaSprite> charas = new List<CharaSprite>();

        /// <summary>
        /// 両方とも非表示にする.
        /// </summary>
        public void AllDisable()
        {
            // Only the body images are hidden here, and the faces keep their current active state.
            charas.ForEach((chara) =>
            {
                chara.IsImgActive = false;
            });
        }

        /// <summary>
        /// 表示する.
        /// </summary>
        /// <param name="dataobj"></param>
        public void Show(TextDataAsset textasset , TextDataAsset.DataObj dataobj)
        {
            var others = charas.Where((ch) => ch.GetPointTag != dataobj.point).ToList();
            // If no slot matches the point, nothing changes, and the other slots are not grayed
            // either.
            var chara = charas.Where((ch) => ch.GetPointTag == dataobj.point).FirstOrDefault();

            if (chara != null)
            {
                chara.IsImgActive = true;
                chara.GrayScale(false);
                if(others != null)
                {
                    for (int i = 0; i < others.Count; i++)
                    {
                        others[i].GrayScale(true);
                    }
                }
                var data = textasset.GetCharaData(dataobj.charatag);
                chara.SetImgSprite = data.chara;
                chara.IsFaceActive = string.IsNullOrEmpty(dataobj.facetag) ? false : true;
                if (chara.IsFaceActive)
                {
                    chara.SetFaceSprite = data.GetFaceSprite(dataobj.facetag);
                }
            }
        }
    }
}
