using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// テキストウィンドウのデータ
    /// The talks are read from the text resource named resourcename (Resources/TextWindowData.csv):
    /// one line of the talk per row, columns
    /// leveltag,calltag,text,charatag,charaname,facetag,point,sendspeed.
    /// Rows with the same leveltag and calltag are the lines of one talk, in file order. Empty rows
    /// and rows starting with # are skipped. The portraits are sprites, so they are given in the
    /// scene (charadatas).
    /// </summary>
    [Serializable]
    public class TextDataAsset
    {
        [SerializeField]
        string resourcename = "TextWindowData";

        [SerializeField]
        List<CharaData> charadatas = new List<CharaData>();

        /// <summary>
        /// Read on the first GetTextData.
        /// </summary>
        Dictionary<(string, string), TextData> textdatas = null;

        /// <summary>
        /// テキストデータの取得
        /// null when the pair is not in the data.
        /// </summary>
        public TextData GetTextData(string leveltag, string calltag)
        {
            if (textdatas == null) Load();
            TextData textdata;
            textdatas.TryGetValue((leveltag, calltag), out textdata);
            return textdata;
        }

        /// <summary>
        /// キャラデータの取得
        /// </summary>
        public CharaData GetCharaData(string charatag)
        {
            return charadatas.Where(chara => chara.charatag == charatag).FirstOrDefault();
        }

        void Load()
        {
            textdatas = new Dictionary<(string, string), TextData>();
            string text = Resources.Load<TextAsset>(resourcename).text;
            foreach (string row in text.Split('\n'))
            {
                string line = row.TrimEnd('\r');
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] cols = line.Split(',');
                var key = (cols[0], cols[1]);
                TextData textdata;
                if (!textdatas.TryGetValue(key, out textdata))
                {
                    textdata = new TextData();
                    textdatas.Add(key, textdata);
                }
                textdata.dataobjs.Add(new DataObj()
                {
                    text = cols[2],
                    charatag = cols[3],
                    charaname = cols[4],
                    facetag = cols[5],
                    point = cols[6],
                    sendspeed = float.Parse(cols[7], CultureInfo.InvariantCulture),
                });
            }
        }

        /// <summary>
        /// 一回の会話
        /// </summary>
        [Serializable]
        public class TextData
        {
            public List<DataObj> dataobjs = new List<DataObj>();
            /// <summary>
            /// 会話の最初と最後に実行する
            /// </summary>
            public EventObj start = new EventObj();
            public EventObj end = new EventObj();
        }

        /// <summary>
        /// 会話の一行
        /// </summary>
        [Serializable]
        public class DataObj
        {
            public string text;
            public string charatag;
            public string charaname;
            public string facetag;
            /// <summary>
            /// 立ち位置(UITextWindowCharaの表示枠のタグ)
            /// </summary>
            public string point;
            /// <summary>
            /// Seconds per character; 0 or less shows the line whole.
            /// </summary>
            public float sendspeed;
            /// <summary>
            /// 行の最初と最後に実行する
            /// </summary>
            public EventObj start = new EventObj();
            public EventObj end = new EventObj();
        }

        /// <summary>
        /// 実行するもの: an action, a coroutine, both or none.
        /// </summary>
        [Serializable]
        public class EventObj
        {
            public Action action;
            public IEnumerator ienumerator;
        }

        /// <summary>
        /// キャラクターの立ち絵と表情
        /// </summary>
        [Serializable]
        public class CharaData
        {
            public string charatag;
            public Sprite chara;
            public List<FaceData> faces = new List<FaceData>();

            public Sprite GetFaceSprite(string facetag)
            {
                return faces.Where(face => face.facetag == facetag).Select(face => face.face).FirstOrDefault();
            }
        }

        [Serializable]
        public class FaceData
        {
            public string facetag;
            public Sprite face;
        }
    }
}
