using System;
using System.Collections;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// ステージクリア画面
    /// Sits on an object that stays active (the menu's Home / Select / Mail use it too); only
    /// body is shown by EventStart. The clear screen's buttons are bound in the scene to OnHome,
    /// OnSelect and OnMail.
    /// </summary>
    public class UIStageClear : MonoBehaviour
    {
        [SerializeField]
        GameObject body = null;

        float fadetime;
        Action onfadeend;

        /// <summary>
        /// クリア画面を表示してクリアと次のステージの解放を保存する
        /// </summary>
        public void EventStart()
        {
            int stageid = SceneMerge.GetActiveSceneID();
            PlayerPrefs.SetInt(PublicMethod.StringBuild("ステージ", stageid, "_クリア"), 1);
            PlayerPrefs.SetInt(PublicMethod.StringBuild("ステージ", stageid + 1, "_解放"), 1);
            PlayerPrefs.Save();

            body.SetActive(true);
        }

        /// <summary>
        /// Prepares the clear fade: FadeStart fades over fadetime and calls onend while the screen
        /// is covered.
        /// </summary>
        public void FadeInit(float _fadetime, Action onend)
        {
            fadetime = _fadetime;
            onfadeend = onend;
        }

        public void FadeStart()
        {
            CameraFade.IsLoadingTextShow = false;
            CameraFade.Trans(fadetime, onfadeend);
        }

        /// <summary>
        /// ホームへ
        /// </summary>
        public void OnHome()
        {
            if (CameraFade.IsActive) return;
            // The lock keeps the screen covered until the next scene releases it.
            CameraFade.IsFadeLock = true;
            CameraFade.Trans(1.0f, "Home", 0.1f);
        }

        /// <summary>
        /// ステージセレクトへ
        /// </summary>
        public void OnSelect()
        {
            if (CameraFade.IsActive) return;
            CameraFade.IsFadeLock = true;
            CameraFade.Trans(1.0f, "Select", 0.1f);
        }

        /// <summary>
        /// 問い合わせメール
        /// </summary>
        public void OnMail()
        {
            if (CameraFade.IsActive) return;
            StartCoroutine(IReport());
        }

        IEnumerator IReport()
        {
            //SE
            AudioObject audio = AudioController.Play("item");

            //SEを流れるの待ち
            yield return new WaitForSeconds(audio.clipLength);

            //メールアドレス
            string email = "support@example.com";

            //件名
            string subject = PublicMethod.StringBuild("ゲームの改善点など");
            subject = PublicMethod.StringBuild(PublicMethod.MyEscapeURL(subject));

            //URL作成
            string url = PublicMethod.StringBuild("mailto:", email, "?subject=", subject);

            //メーラー起動
            Application.OpenURL(url);
        }
    }
}
