using UnityEngine;

namespace UI
{
    /// <summary>
    /// セレクト画面のスプライト読み込み
    /// The art is blank placeholder sprites set in the scene, so there is nothing to swap in.
    /// </summary>
    public class SpriteAssetChange : MonoBehaviour
    {
        public void SpriteAssetLoad()
        {
        }
    }
}
